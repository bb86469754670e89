/*
 * Runs the sliding and overturning checks for a gravity wall under this LRFD design and reports
 * pass or fail for each. Every method gets the shared Results object through
 * Routines.GetResultsData(WallStructureRef). It writes factored resisting forces or moments into
 * that object and divides them by driving values already stored there. The resulting ratios go to
 * OFoS for the static case and seisOFoS for the seismic case, and each is compared with 1.0 or
 * with a required value from IFoS/seisIFoS. Several methods overwrite the same Results fields, so
 * the in-wall values must be read before CalcSlidingAtBaseBlock replaces them. The seismic branch
 * of CalcSlidingInWall reads the Pae/Pir fields that the seismic sliding methods below also write.
 */
using System;

namespace CydaZo
{/// <summary>
 /// Sliding and overturning checks for gravity walls designed to LRFD 2020.
 /// </summary>
 	public class GravityLRFD2020Gravix : GravityLrfd2020Design
	{
        public GravityLRFD2020Gravix(Section section) : base(section)
        {

        }
		/// <summary>
		/// Static sliding within the wall. The factored vertical load is split 25% onto concrete
		/// contact, with friction 0.6, and 75% onto infill, with the tangent of the infill Phi; Phi
		/// is used as radians. The top row's intercept is then added. Example: load 100 and Phi
		/// 0.5236 (tan 0.577) give 15 + 43.3 + intercept, times RfGsl[0].
		/// </summary>
		public override bool CalcSlidingInWall()
		{
			Results result = Routines.Routines.GetResultsData(WallStructureRef);
			bool temp = true;
            double InFillSoilPhi = WallStructureRef.InFillSoil.Phi;
            // Takes the last WallRows entry; an empty list makes Count - 1 equal -1 and the
            // indexer throws.
            double Intercept_M =  WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Intercept_M;
            if (GlobalVar.Preferences.IgnoreInterUnitShear) {
                Intercept_M = 0;
            }
            double TanPhiFactor = 0.6;
			double SimpsonLengthFactor = 0.75;
			double SimpsonAreaFactor = 0.25;

			// The 0.25 and 0.75 factors sum to 1, so the whole vertical load is shared between the
			// two contact types.
			result.SumVLRFD_S1aSldngOnConcrete = SimpsonAreaFactor * result.SumVLRFD_S1aSldng;
			result.SumVLRFD_S1aSldngOnInfill = SimpsonLengthFactor * result.SumVLRFD_S1aSldng;
			result.SumForcesReLRFD_S1a_Concrete = result.SumVLRFD_S1aSldngOnConcrete * TanPhiFactor;
            result.SumForcesReLRFD_S1a_Infill = result.SumVLRFD_S1aSldngOnInfill * Math.Tan(InFillSoilPhi);
            result.SumForcesReLRFD_S1a = (result.SumForcesReLRFD_S1a_Concrete + result.SumForcesReLRFD_S1a_Infill + Intercept_M) * WallStructureRef.Factors.RfGsl[0];
            // The service resistance uses RfGsl[2] and is only stored; the pass result below
            // depends on the strength value alone.
            result.SumForcesReLRFD_Service = (result.SumVLRFD_S1aSldngOnConcrete * TanPhiFactor + result.SumVLRFD_S1aSldngOnInfill * Math.Tan(InFillSoilPhi) + Intercept_M) * WallStructureRef.Factors.RfGsl[2];

			result.SumForcesReLRFD_S1a -= result.Horiz[23];
			// Double division: a zero driving force gives infinity or NaN rather than an
			// exception.
			WallStructureRef.OFoS.Sliding = result.SumForcesReLRFD_S1a / result.SumForcesDrLRFD_S1a;

			result.SumForcesReLRFD_Service -= result.Horiz[23];

			// A strict comparison with no rounding, so a ratio of exactly 1.0 fails here.
			temp = result.SumForcesReLRFD_S1a/result.SumForcesDrLRFD_S1a > 1; //minimum required is 1.0

			if (WallStructureRef.Seismic.SeismicOn)
			{
				// The seismic resistances use 0.6 on the whole seismic vertical sum without the
				// 25/75 split, and a factor of 1.0. They are stored but not used in the result.
				result.SumForcesReSLRFD_S1a = (result.SumVsLRFD_S1a * TanPhiFactor + Intercept_M) * 1.0;
				result.SumForcesReSLRFD_Service = (result.SumVsLRFD_Service * TanPhiFactor + Intercept_M) * 1.0;
				result.SumForcesReSLRFD_S1a -= result.Horiz[23];
				result.SumForcesReSLRFD_Service -= result.Horiz[23];

				// This check is skipped unless the Pae resistance is positive; when it runs, the
				// lower of the Pae and Pir ratios must reach 1.0.
				if (result.SumForcesReS_Pae_LRFD_S1a > 0)
				{
					double ResistanceOverDrivingAe = result.SumForcesReS_Pae_LRFD_S1a / result.SumForcesDrS_Pae_LRFD_S1a;
					double ResistanceOverDrivingie = result.SumForcesReS_Pir_LRFD_S1a / result.SumForcesDrS_Pir_LRFD_S1a;
					if (Math.Min(ResistanceOverDrivingAe, ResistanceOverDrivingie) < 1.0) //minimum required is 1.0
					{
						temp = false;
					}
				}
				WallStructureRef.OFoS.Sliding = result.SumForcesReLRFD_S1a / result.SumForcesDrLRFD_S1a;
			}
			return temp;
		}
		/// <summary>
		/// Static sliding of the base block on its pad. 25% of the load uses 0.8 times tan of the
		/// pad Phi, and 75% uses tan of the lower of the infill and pad Phi, with no intercept.
		/// Example: load 100 with both Phi at tan 0.577 gives 11.5 + 43.3 = 54.8, times RfGsl[0].
		/// This overwrites the in-wall resistances in Results.
		/// </summary>
		public override bool CalcSlidingAtBaseBlock()
		{
			bool temp = true;
			Results result = Routines.Routines.GetResultsData(WallStructureRef);

			double tempPhi = Math.Min(WallStructureRef.InFillSoil.Phi, WallStructureRef.LevelingPadSoil.Phi);
			double Intercept_M = 0; //ignore interface shear value //base's intercept M will be used = 0

            double TanPhiFactorBlockOnPad = 0.8;  //unit on pad sliding, resisting RE shall be lowered down to reduce sliding, used Factor is 0.8
			//Interface shear - concrete to soil contact area
			double SimpsonLengthFactor = 0.75;
			double SimpsonAreaFactor = 0.25;

            result.SumForcesReLRFD_S1a = (result.SumVLRFD_S1aSldng * SimpsonAreaFactor * TanPhiFactorBlockOnPad * Math.Tan(WallStructureRef.LevelingPadSoil.Phi) +
				result.SumVLRFD_S1aSldng * SimpsonLengthFactor * Math.Tan(tempPhi) + Intercept_M) * WallStructureRef.Factors.RfGsl[0];
			result.SumForcesReLRFD_Service = (result.SumVLRFD_S1aSldng * SimpsonAreaFactor * TanPhiFactorBlockOnPad * Math.Tan(WallStructureRef.LevelingPadSoil.Phi) +
				result.SumVLRFD_S1aSldng * SimpsonLengthFactor * Math.Tan(tempPhi) + Intercept_M) * WallStructureRef.Factors.RfGsl[2];
			result.SumForcesReLRFD_S1a -= result.Horiz[23];
			result.SumForcesReLRFD_Service -= result.Horiz[23];

			// When the PassiveDepth preference is set, passive resistance from CalcPpWall is
			// added, factored by RfPs[0] for strength and RfPs[2] for service.
			if (GlobalVar.Preferences.PassiveDepth) // added explicitly LRFD test 2022
			{
				result.SumForcesReLRFD_S1a += WallStructureRef.ExternalEP.CalcPpWall(WallStructureRef, false) *
					WallStructureRef.Factors.RfPs[0];
				result.SumForcesReLRFD_Service += WallStructureRef.ExternalEP.CalcPpWall(WallStructureRef, false) *
					WallStructureRef.Factors.RfPs[2];
			}
			WallStructureRef.OFoS.SlidingBase = result.SumForcesReLRFD_S1a / result.SumForcesDrLRFD_S1a;

			// Sliding now holds the base value, replacing the in-wall ratio written earlier.
			WallStructureRef.OFoS.Sliding = WallStructureRef.OFoS.SlidingBase;
			// The ratio is rounded to two decimals before the comparison: 0.996 becomes 1.00 and
			// passes, while 0.994 becomes 0.99 and fails.
			temp = Math.Round(WallStructureRef.OFoS.SlidingBase, 2) >= 1.0; // minium required is 1.0
			return temp;
		}
		/// <summary>
		/// Chooses the seismic sliding checks from the wall height. The flags that a branch does
		/// not compute start as true, so they cannot cause a failure.
		/// </summary>
		public override bool CalcSlidingForSeismic()
		{
			Results Result = Routines.Routines.GetResultsData(WallStructureRef);
			bool temp = false;
			bool temp1 = false;
			bool temp2 = true;
			bool temp3 = true;

			// When DesignHt is less than Ht, as judged by Routines.LT, only the block-on-block
			// check runs. Otherwise both the leveling-pad check and the foundation check run,
			// since each is called separately.
			if (Routines.Routines.LT(WallStructureRef.Geometry.DesignHt, WallStructureRef.Geometry.Ht))
			{
				temp1 = CalcSlidingForSeismicBlockBlock();
			}
			else
			{
				temp1 = true;
				temp2 = CalcSlidingForSeismicBlockLevelingPad();
				temp3 = CalcSlidingForSeismicFoundation();
			}

			if(temp1 && temp2 && temp3)
			{
				temp = true;
			}
			else
				temp = false;
			return temp;
		}
		/// <summary>
		/// Seismic form of the base-block formula, run once for the Pae case and once for the Pir
		/// case, with RfGsl[1] and RfPs[1]. It writes both the Base ratios and the general Pae/Pir
		/// ratios. The pass test uses the lower ratio rounded to two decimals.
		/// </summary>
		public override bool CalcSlidingForSeismicBlockLevelingPad()
		{
			bool temp = true;
			Results result = Routines.Routines.GetResultsData(WallStructureRef);

			double tempPhi = Math.Min(WallStructureRef.InFillSoil.Phi, WallStructureRef.LevelingPadSoil.Phi);
			double Intercept_M = 0; //ignore interface shear value //base's intercept M will be used = 0

            double TanPhiFactorBlockOnPad = 0.8;  //unit on pad sliding, resisting RE shall be lowered down to reduce sliding, used Factor is 0.8
			//Interface shear - concrete to soil contact area
			double SimpsonLengthFactor = 0.75;
			double SimpsonAreaFactor = 0.25;

			result.SumForcesReS_Pae_LRFD_S1a = (result.SumVsLRFD_Pae_S1aSldg * SimpsonAreaFactor * TanPhiFactorBlockOnPad * Math.Tan(WallStructureRef.LevelingPadSoil.Phi) +
				result.SumVsLRFD_Pae_S1aSldg * SimpsonLengthFactor * Math.Tan(tempPhi) + Intercept_M) * WallStructureRef.Factors.RfGsl[1];
			result.SumForcesReS_Pir_LRFD_S1a = (result.SumVsLRFD_Pir_S1aSldg * SimpsonAreaFactor * TanPhiFactorBlockOnPad * Math.Tan(WallStructureRef.LevelingPadSoil.Phi) +
				result.SumVsLRFD_Pir_S1aSldg * SimpsonLengthFactor * Math.Tan(tempPhi) + Intercept_M) * WallStructureRef.Factors.RfGsl[1];
			result.SumForcesReS_Pae_LRFD_S1a -= result.Horiz[23];
			result.SumForcesReS_Pir_LRFD_S1a -= result.Horiz[23];

			if (GlobalVar.Preferences.PassiveDepth) // added explicitly LRFD test 2022
			{
				result.SumForcesReS_Pae_LRFD_S1a += WallStructureRef.ExternalEP.CalcPpWall(WallStructureRef, false) *
					WallStructureRef.Factors.RfPs[1];
				result.SumForcesReS_Pir_LRFD_S1a += WallStructureRef.ExternalEP.CalcPpWall(WallStructureRef, false) *
					WallStructureRef.Factors.RfPs[1];
			}
			
			WallStructureRef.seisOFoS.SlidingPaeBase = result.SumForcesReS_Pae_LRFD_S1a / result.SumForcesDrS_Pae_LRFD_S1a;
			WallStructureRef.seisOFoS.SlidingPirBase = result.SumForcesReS_Pir_LRFD_S1a / result.SumForcesDrS_Pir_LRFD_S1a;
			WallStructureRef.seisOFoS.SlidingPae = WallStructureRef.seisOFoS.SlidingPaeBase;
			WallStructureRef.seisOFoS.SlidingPir = WallStructureRef.seisOFoS.SlidingPirBase;

			temp = Math.Round(Math.Min(WallStructureRef.seisOFoS.SlidingPaeBase, WallStructureRef.seisOFoS.SlidingPirBase), 2) >= 1.0; // minium required is 1.0
			return temp;
		}
		/// <summary>
		/// Same resistance formula as the leveling-pad check. It differs in that Horiz[23] is not
		/// subtracted and only SlidingPae and SlidingPir are set, not the Base fields.
		/// </summary>
		public override bool CalcSlidingForSeismicBlockBlock()
		{
			bool temp = true;
			Results result = Routines.Routines.GetResultsData(WallStructureRef);

			double tempPhi = Math.Min(WallStructureRef.InFillSoil.Phi, WallStructureRef.LevelingPadSoil.Phi);
			double Intercept_M = 0; //ignore interface shear value //base's intercept M will be used = 0

            double TanPhiFactorBlockOnPad = 0.8;  //unit on pad sliding, resisting RE shall be lowered down to reduce sliding, used Factor is 0.8
			//Interface shear - concrete to soil contact area
			double SimpsonLengthFactor = 0.75;
			double SimpsonAreaFactor = 0.25;

			result.SumForcesReS_Pae_LRFD_S1a = (result.SumVsLRFD_Pae_S1aSldg * SimpsonAreaFactor * TanPhiFactorBlockOnPad * Math.Tan(WallStructureRef.LevelingPadSoil.Phi) +
				result.SumVsLRFD_Pae_S1aSldg * SimpsonLengthFactor * Math.Tan(tempPhi) + Intercept_M) * WallStructureRef.Factors.RfGsl[1];
			result.SumForcesReS_Pir_LRFD_S1a = (result.SumVsLRFD_Pir_S1aSldg * SimpsonAreaFactor * TanPhiFactorBlockOnPad * Math.Tan(WallStructureRef.LevelingPadSoil.Phi) +
				result.SumVsLRFD_Pir_S1aSldg * SimpsonLengthFactor * Math.Tan(tempPhi) + Intercept_M) * WallStructureRef.Factors.RfGsl[1];

			if (GlobalVar.Preferences.PassiveDepth) // added explicitly LRFD test 2022
			{
				result.SumForcesReS_Pae_LRFD_S1a += WallStructureRef.ExternalEP.CalcPpWall(WallStructureRef, false) *
					WallStructureRef.Factors.RfPs[1];
				result.SumForcesReS_Pir_LRFD_S1a += WallStructureRef.ExternalEP.CalcPpWall(WallStructureRef, false) *
					WallStructureRef.Factors.RfPs[1];
			}
			WallStructureRef.seisOFoS.SlidingPae = result.SumForcesReS_Pae_LRFD_S1a / result.SumForcesDrS_Pae_LRFD_S1a;
			WallStructureRef.seisOFoS.SlidingPir = result.SumForcesReS_Pir_LRFD_S1a / result.SumForcesDrS_Pir_LRFD_S1a;		

			temp = Math.Round(Math.Min(WallStructureRef.seisOFoS.SlidingPae,WallStructureRef.seisOFoS.SlidingPir), 2) >= 1.0; // minium required is 1.0
			return temp;
		}
		/// <summary>
		/// Seismic sliding at the foundation for the Pae and Pir cases. Passive resistance from
		/// CalcPp is added after the RfGsl[1] factor, so it is not factored.
		/// </summary>
		public override bool CalcSlidingForSeismicFoundation()
		{
			bool temp = false;
			Results result = Routines.Routines.GetResultsData(WallStructureRef);
			EarthPressure ExternalEP = Routines.Routines.GetEarthPressureExternal(WallStructureRef);
			
			double tempPhi;
			// The normal force used for friction is the seismic vertical sum minus Weight[7] and
			// Weight[26].
			double tempWeights = result.Weight[7] + result.Weight[26];
			// FrictionFactors is treated as a tangent: 0.5 gives Atan 0.4636 rad, and Math.Tan
			// below returns 0.5 again.
			if(WallStructureRef.FoundationSoil.UseFrictionFactors)
			{tempPhi = Math.Atan(WallStructureRef.FoundationSoil.FrictionFactors);} 
			else { tempPhi = Math.Min(WallStructureRef.FoundationSoil.Phi, WallStructureRef.LevelingPadSoil.Phi); }
			
			// Cohesion acts over BottomBack.X plus the front and rear pad widths.
			result.SumForcesReS_Pae_LRFD_S1aF = ((result.SumVsLRFD_Pae_S1aSldg - tempWeights) * Math.Tan(tempPhi) +
				WallStructureRef.FoundationSoil.Coh * (WallStructureRef.GeoPts.BottomBack.X + //half of foundation width
				WallStructureRef.Geometry.LpWidthFront + WallStructureRef.Geometry.LpWidthRear)
				) * WallStructureRef.Factors.RfGsl[1];
			result.SumForcesReS_Pae_LRFD_S1aF -= result.Horiz[23];
			result.SumForcesReS_Pae_LRFD_S1aF += ExternalEP.CalcPp(WallStructureRef); // added explictly LRFD test 2022
			double Res_FoundationAeGravix = result.SumForcesReS_Pae_LRFD_S1aF / result.SumForcesDrS_Pae_LRFD_S1a; 
			result.SumForcesReS_Pir_LRFD_S1aF = ((result.SumVsLRFD_Pir_S1aSldg - tempWeights) * Math.Tan(tempPhi) +
				WallStructureRef.FoundationSoil.Coh * (WallStructureRef.GeoPts.BottomBack.X + //half of foundation width
				WallStructureRef.Geometry.LpWidthFront + WallStructureRef.Geometry.LpWidthRear)
				) * WallStructureRef.Factors.RfGsl[1];
			result.SumForcesReS_Pir_LRFD_S1aF -= result.Horiz[23];
			result.SumForcesReS_Pir_LRFD_S1aF += ExternalEP.CalcPp(WallStructureRef); // added explictly LRFD test 2022
			double Res_FoundationieGravix = result.SumForcesReS_Pir_LRFD_S1aF / result.SumForcesDrS_Pir_LRFD_S1a; 
			// The governing foundation ratio is the lower of the Pae and Pir cases.
			WallStructureRef.seisOFoS.SlidingFndn = Math.Min(Res_FoundationAeGravix, Res_FoundationieGravix);
			
			// Compared with the required seisIFoS value without rounding, and equality passes.
			if (WallStructureRef.seisOFoS.SlidingFndn >= WallStructureRef.seisIFoS.SlidingFndn)
			{
				temp = true;
			}
			return temp;
		}
		/// <summary>
		/// Overturning ratio |SumMomRe / SumMomDr|, capped at 100. Example: 250 / 100 gives 2.5,
		/// and 500 / 1 gives 100. When the driving moment is zero or negative, the ratio is set to
		/// 100.
		/// </summary>
		public override bool CalcOverturning()
		{
			Results Result = Routines.Routines.GetResultsData(WallStructureRef);
			double Gravix_Resistance_DrivingFoundation = 0;

			if (Result.SumMomDr > 0)
			{
				if (GlobalVar.Gravity)
				{
					Gravix_Resistance_DrivingFoundation = Math.Abs(Result.SumMomRe / Result.SumMomDr);
					if (Gravix_Resistance_DrivingFoundation > 100) Gravix_Resistance_DrivingFoundation = 100;
				}
				else if (Result.SumMomDr > 0) // !GlobalVar.Gravity
				{
					Gravix_Resistance_DrivingFoundation = Math.Abs(Result.SumMomRe / Result.SumMomDr);
					if (Gravix_Resistance_DrivingFoundation > 100) Gravix_Resistance_DrivingFoundation = 100;
				}
			}
			else
			{
				Gravix_Resistance_DrivingFoundation = 100;
			}

			// Gravity mode fills both Gr_Overturning and Overturning; otherwise only Overturning
			// is set.
			if (GlobalVar.Gravity)
			{
				WallStructureRef.OFoS.Gr_Overturning = Gravix_Resistance_DrivingFoundation;
				WallStructureRef.OFoS.Overturning = Gravix_Resistance_DrivingFoundation;
			}
			else //!GlobalVar.Gravity
			{
				WallStructureRef.OFoS.Overturning = Gravix_Resistance_DrivingFoundation;
			}
			
			double OverturnSeismicFndn = 0;
			// With seismic on, the seismic ratio uses the same cap and default of 100. The check
			// passes only if the rounded seismic ratio is at least the seisIFoS requirement and
			// the unrounded static ratio is strictly above the IFoS requirement.
			if (WallStructureRef.Seismic.SeismicOn)
			{
				if (Result.SumMomDrS > 0)
				{
					OverturnSeismicFndn = Math.Abs(Result.SumMomReS / Result.SumMomDrS);
					if (OverturnSeismicFndn > 100) OverturnSeismicFndn = 100;
				}
				else
				{
					OverturnSeismicFndn = 100;
				}
				// The raw seismic moments are kept in Results for later reporting.
				Result.ResistingMomentS = Result.SumMomReS;
				Result.DrivingMomentS = Result.SumMomDrS;
				
				if (GlobalVar.Gravity)
				{
					WallStructureRef.seisOFoS.Gr_Overturning = OverturnSeismicFndn;
					// Under NCMA_09_3rd_Ed the non-internal requirements apply whatever
					// BottomBack.Y is.
					if (Section.DesignMethod != TDesignMethod.NCMA_09_3rd_Ed)
					{
						// A base point higher than 0.1 switches the requirements to the _Internal
						// values.
						if (WallStructureRef.GeoPts.BottomBack.Y > 0.1) //'being reinforced concrete (Ref. 3.5.1 and 3.5.2 in 2009 Ed.).
						{
							if (Math.Round(OverturnSeismicFndn, 2) < WallStructureRef.seisIFoS.Gr_Overturning_Internal)
								return false;
							if (Gravix_Resistance_DrivingFoundation <= WallStructureRef.IFoS.Gr_Overturning_Internal)
								return false;
							
							return true;
						}
						else
						{
							if (Math.Round(OverturnSeismicFndn, 2) < WallStructureRef.seisIFoS.Gr_Overturning)
								return false;
							if (Gravix_Resistance_DrivingFoundation <= WallStructureRef.IFoS.Gr_Overturning)
								return false;
							
							return true;
						}
					}
					else
					{
						if (Math.Round(OverturnSeismicFndn, 2) < WallStructureRef.seisIFoS.Gr_Overturning)
							return false;
						if (Gravix_Resistance_DrivingFoundation <= WallStructureRef.IFoS.Gr_Overturning)
							return false;
						
						return true;
					}
				}
				else //Not GlobalVar.Gravity
				{
					// Outside gravity mode the stored seismic ratio is rounded to two decimals.
					WallStructureRef.seisOFoS.Overturning = Math.Round(OverturnSeismicFndn, 2);
					
					if (Math.Round(OverturnSeismicFndn, 2) < WallStructureRef.seisIFoS.Overturning) return false;
					if (Math.Round(Gravix_Resistance_DrivingFoundation,2) <= WallStructureRef.IFoS.Overturning) return false;
					return true;
				}
			}
			else //Not Seismic
			{
				// In the non-seismic case, a wall with one row or none passes without any
				// comparison.
				if (WallStructureRef.WallRows.Count > 1)
				{
					if (GlobalVar.Gravity)
					{
						if (WallStructureRef.GeoPts.BottomBack.Y > 0.1) //'being reinforced concrete (Ref. 3.5.1 and 3.5.2 in 2009 Ed.).
						{
							if (Math.Round(Gravix_Resistance_DrivingFoundation, 2) < WallStructureRef.IFoS.Gr_Overturning_Internal)
							{
								return false;
							}
							
							return true;
						}
						else
						{
							if (Math.Round(Gravix_Resistance_DrivingFoundation, 2) < WallStructureRef.IFoS.Gr_Overturning)
							{
								return false;
							}
							
							return true;
						}
					}
					else
						return Math.Round(Gravix_Resistance_DrivingFoundation, 2) >= WallStructureRef.IFoS.Overturning;
				}
				return true;
			}
		}

	}

}
