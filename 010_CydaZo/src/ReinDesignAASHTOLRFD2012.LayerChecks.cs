/*
 * Computes reinforcement tensions layer by layer for the LRFD 2012 design. AddLoadFactors
 * multiplies one layer's component tensions in place by service load factors, and by strength
 * factors when seismic is on, then sums them into Tmax, Tmax_cn and Tmax_po. TestLayer repeats for
 * the current layer Idx: it gets component pressures, scales them to the layer's tributary height,
 * finds connection capacity from the weight of the rows above, and in new-calc mode swaps in the
 * next stronger grid until the tension check passes. CalcSeismicTension adds dynamic tensions that
 * are shared equally across all layers.
 */
using System;
using System.Windows.Forms;

namespace CydaZo
{
	public partial class ReinDesignAASHTOLRFD2012: ReinDesignAASHTO2002
	{
		#region Load Factors
		/// <summary>
		/// Works in place with *=, so a second call on the same layer applies the factors again.
		/// idx must be a valid index into Reinforcing.
		/// </summary>
		private void AddLoadFactors(int idx)
		{
			if (GlobalVar.Preferences.NhiDesign)
			{
				// With NhiDesign on, the vertical earth factor GdEv scales the active and slope
				// components; otherwise the horizontal factor GdEh does.
				WallStructureRef.Reinforcing[idx].Tmax_Pa *= WallStructureRef.Factors.GdEv[(int) TLFTypes.lfService];
				WallStructureRef.Reinforcing[idx].Tmax_Pqslp *= WallStructureRef.Factors.GdEv[(int) TLFTypes.lfService];
			}
			else		
			{
				WallStructureRef.Reinforcing[idx].Tmax_Pa *= WallStructureRef.Factors.GdEh[(int) TLFTypes.lfService];
				WallStructureRef.Reinforcing[idx].Tmax_Pqslp *= WallStructureRef.Factors.GdEh[(int) TLFTypes.lfService];
			}
			// Water components are factored only when water is present and the back water
			// elevation is above zero.
			if (WallStructureRef.Geometry.Water && (WallStructureRef.GeoPts.W_ElevBack.Y > 0))
			{
				WallStructureRef.Reinforcing[idx].Tmax_Paw1 *= WallStructureRef.Factors.GdEh[(int) TLFTypes.lfService];
				WallStructureRef.Reinforcing[idx].Tmax_Paw2 *= WallStructureRef.Factors.GdEh[(int) TLFTypes.lfService];
				WallStructureRef.Reinforcing[idx].Tmax_Paw3 *= WallStructureRef.Factors.GdEh[(int) TLFTypes.lfService];
			}
			// Live load uses GdEv under NhiDesign and GdLl otherwise. The TmaxCn copies keep the
			// factored live load, which CalcSeismicTension later subtracts from Tmax to get
			// Srs_cn.
			if (GlobalVar.Preferences.NhiDesign)
			{
				WallStructureRef.Reinforcing[idx].Tmax_Pqll *= WallStructureRef.Factors.GdEv[(int) TLFTypes.lfService];
				WallStructureRef.Reinforcing[idx].TmaxCn_Pqll = WallStructureRef.Reinforcing[idx].Tmax_Pqll;
				WallStructureRef.Reinforcing[idx].Tmax_Pqll2 *= WallStructureRef.Factors.GdEv[(int) TLFTypes.lfService];
				WallStructureRef.Reinforcing[idx].TmaxCn_Pqll2 = WallStructureRef.Reinforcing[idx].Tmax_Pqll2;
			}
			else					
			{
				WallStructureRef.Reinforcing[idx].Tmax_Pqll *= WallStructureRef.Factors.GdLl[(int) TLFTypes.lfService];
				WallStructureRef.Reinforcing[idx].TmaxCn_Pqll = WallStructureRef.Reinforcing[idx].Tmax_Pqll;
				WallStructureRef.Reinforcing[idx].Tmax_Pqll2 *= WallStructureRef.Factors.GdLl[(int) TLFTypes.lfService];
				WallStructureRef.Reinforcing[idx].TmaxCn_Pqll2 = WallStructureRef.Reinforcing[idx].Tmax_Pqll2;
			}

			// Dead surcharge always uses GdEs, and uniform dead load always uses GdEv, whichever
			// NhiDesign setting is active.
			WallStructureRef.Reinforcing[idx].Tmax_Pqdl *= WallStructureRef.Factors.GdEs[(int) TLFTypes.lfService];
			WallStructureRef.Reinforcing[idx].TmaxCn_Pqdl = WallStructureRef.Reinforcing[idx].Tmax_Pqdl;

			WallStructureRef.Reinforcing[idx].Tmax_Pqdl2 *= WallStructureRef.Factors.GdEs[(int) TLFTypes.lfService];
			WallStructureRef.Reinforcing[idx].TmaxCn_Pqdl2 = WallStructureRef.Reinforcing[idx].Tmax_Pqdl2;

			WallStructureRef.Reinforcing[idx].Tmax_PqUnformdl *= WallStructureRef.Factors.GdEv[(int) TLFTypes.lfService];
			WallStructureRef.Reinforcing[idx].TmaxCn_PqUnformdl = WallStructureRef.Reinforcing[idx].Tmax_PqUnformdl;

			// With water above the base, the water components Paw1 and Paw3 take the place of Pa
			// and Pqslp in the sums.
			if (Routines.Routines.CheckForWaterAboveBase(WallStructureRef))
			{
				WallStructureRef.Reinforcing[idx].Tmax = WallStructureRef.Reinforcing[idx].Tmax_Paw1 +
														WallStructureRef.Reinforcing[idx].Tmax_Paw3 +
														WallStructureRef.Reinforcing[idx].Tmax_Pqll + 
														WallStructureRef.Reinforcing[idx].Tmax_Pqll2 +
														WallStructureRef.Reinforcing[idx].Tmax_Pqdl +
														WallStructureRef.Reinforcing[idx].Tmax_Pqdl2 +
														WallStructureRef.Reinforcing[idx].Tmax_PqUnformdl;
				// If the layer below in the list is not intermediate, the connection carries all
				// of Tmax. If it is intermediate, Tmax is split evenly: with Tmax 10, both layers
				// get Tmax_cn 5. At idx 0 Tmax_cn is left unchanged.
				if (idx > 0 && WallStructureRef.Reinforcing[idx-1].Intermediate == false)
					WallStructureRef.Reinforcing[idx].Tmax_cn = WallStructureRef.Reinforcing[idx].Tmax;
				else if (idx > 0)
				{
					WallStructureRef.Reinforcing[idx].Tmax_cn = WallStructureRef.Reinforcing[idx].Tmax / 2;
					WallStructureRef.Reinforcing[idx-1].Tmax_cn = WallStructureRef.Reinforcing[idx].Tmax / 2; 
				}
				// Tmax_po is the same sum without the two live-load terms.
				WallStructureRef.Reinforcing[idx].Tmax_po = WallStructureRef.Reinforcing[idx].Tmax_Paw1 +
														WallStructureRef.Reinforcing[idx].Tmax_Paw3 +
														WallStructureRef.Reinforcing[idx].Tmax_Pqdl +
														WallStructureRef.Reinforcing[idx].Tmax_Pqdl2 +
														WallStructureRef.Reinforcing[idx].Tmax_PqUnformdl;
			}
			else
			{
				WallStructureRef.Reinforcing[idx].Tmax = WallStructureRef.Reinforcing[idx].Tmax_Pa +
														WallStructureRef.Reinforcing[idx].Tmax_Pqslp +
														WallStructureRef.Reinforcing[idx].Tmax_Pqll + 
														WallStructureRef.Reinforcing[idx].Tmax_Pqll2 +
														WallStructureRef.Reinforcing[idx].Tmax_Pqdl +
														WallStructureRef.Reinforcing[idx].Tmax_Pqdl2 +
														WallStructureRef.Reinforcing[idx].Tmax_PqUnformdl;
				if (idx > 0 && WallStructureRef.Reinforcing[idx-1].Intermediate == false)
					WallStructureRef.Reinforcing[idx].Tmax_cn = WallStructureRef.Reinforcing[idx].Tmax;
				else if (idx > 0)
				{
					WallStructureRef.Reinforcing[idx].Tmax_cn = WallStructureRef.Reinforcing[idx].Tmax / 2;
					WallStructureRef.Reinforcing[idx-1].Tmax_cn = WallStructureRef.Reinforcing[idx].Tmax / 2; 
				}
				WallStructureRef.Reinforcing[idx].Tmax_po = WallStructureRef.Reinforcing[idx].Tmax_Pa +
														WallStructureRef.Reinforcing[idx].Tmax_Pqslp +
														WallStructureRef.Reinforcing[idx].Tmax_Pqdl +
														WallStructureRef.Reinforcing[idx].Tmax_Pqdl2 +
														WallStructureRef.Reinforcing[idx].Tmax_PqUnformdl;
			}
			// Everything below is seismic only.
			if (!WallStructureRef.Seismic.SeismicOn)
				return;

			// The seismic live-load terms use the strength-max factor: GdEv under NhiDesign, GdLl
			// otherwise.
			if (GlobalVar.Preferences.NhiDesign)
			{
				WallStructureRef.Reinforcing[idx].Tult_Pqll *= WallStructureRef.Factors.GdEv[(int) TLFTypes.lfStrMax];
				WallStructureRef.Reinforcing[idx].Tult_Pqll2 *= WallStructureRef.Factors.GdEv[(int) TLFTypes.lfStrMax];
			}
			else	
			{
				WallStructureRef.Reinforcing[idx].Tult_Pqll *= WallStructureRef.Factors.GdLl[(int) TLFTypes.lfStrMax];
				WallStructureRef.Reinforcing[idx].Tult_Pqll2 *= WallStructureRef.Factors.GdLl[(int) TLFTypes.lfStrMax];
			}
			// Srs_tn follows the dry Tmax sum but uses the Tult live-load terms. Srs_po drops the
			// live loads.
			WallStructureRef.Reinforcing[idx].Srs_tn = WallStructureRef.Reinforcing[idx].Tmax_Pa +
										WallStructureRef.Reinforcing[idx].Tmax_Pqslp +
										WallStructureRef.Reinforcing[idx].Tult_Pqll + 
										WallStructureRef.Reinforcing[idx].Tult_Pqll2 +
										WallStructureRef.Reinforcing[idx].Tmax_Pqdl +
										WallStructureRef.Reinforcing[idx].Tmax_Pqdl2 +
										WallStructureRef.Reinforcing[idx].Tmax_PqUnformdl;
			WallStructureRef.Reinforcing[idx].Srs_po = WallStructureRef.Reinforcing[idx].Tmax_Pa +
										WallStructureRef.Reinforcing[idx].Tmax_Pqslp +
										WallStructureRef.Reinforcing[idx].Tmax_Pqdl +
										WallStructureRef.Reinforcing[idx].Tmax_Pqdl2 +
										WallStructureRef.Reinforcing[idx].Tmax_PqUnformdl;
		}
		#endregion

		#region Layer Design
		/// <summary>
		/// Returns true when the layer at Idx passes or is accepted. Returns false on abort, a
		/// missing grid record, or when no stronger grid is left. On a failed check in new-calc
		/// mode, a non-primary layer is replaced with the next grid and the loop runs again. Throws
		/// when TAllow is not positive or is above 1e10.
		/// </summary>
		public override bool TestLayer()
		{
			while (Abort == false)
			{
				// Recomputed on every pass, before any value that depends on VertSection.
				SetVerticalSection();
				SetVerticalSectionIntermediate();
				// fpwb is the differential water pressure at this layer. It stays 0 without water
				// above the base or when the back water level is not above the front level.
				double fpwb = 0.0;

				if (Routines.Routines.CheckForWaterAboveBase(WallStructureRef))
				{
					// Only layers below the back water level get a water term. Example with back
					// 3.0 and front 1.0: a layer at 2.0 gives (3.0 − 2.0)·GammaWater; a layer at
					// 0.5 gives (3.0 − 1.0)·GammaWater, so the head is capped at the difference
					// between the two levels.
					if (WallStructureRef.Reinforcing[Idx].ReinOrigin.Y < WallStructureRef.GeoPts.W_ElevBack.Y)
					{
						if (WallStructureRef.GeoPts.W_ElevBack.Y > WallStructureRef.GeoPts.W_ElevFront.Y)
						{
							if (WallStructureRef.GeoPts.W_ElevFront.Y < WallStructureRef.Reinforcing[Idx].ReinOrigin.Y)
								fpwb = (WallStructureRef.GeoPts.W_ElevBack.Y - WallStructureRef.Reinforcing[Idx].ReinOrigin.Y) * GlobalVar.GammaWater;
							else
								fpwb = (WallStructureRef.GeoPts.W_ElevBack.Y - WallStructureRef.GeoPts.W_ElevFront.Y) * GlobalVar.GammaWater;
						}
						// Tmax_Water is fpwb times VertSection / Rc.
						WallStructureRef.Reinforcing[Idx].Tmax_Water = fpwb * WallStructureRef.Reinforcing[Idx].VertSection / 
								WallStructureRef.Reinforcing[Idx].Rc; 
					}
					else
						WallStructureRef.Reinforcing[Idx].Tmax_Water = 0;
				}

				// CalcGridPressure fills this layer's component tensions at its VertCenter. Every
				// sum below reads those values, so this call must come first.
				CalcGridPressure(WallStructureRef.Reinforcing[Idx].VertCenter, WallStructureRef.Seismic.SeismicOn,WallStructureRef.Reinforcing[Idx]);
				if (Routines.Routines.CheckForWaterAboveBase(WallStructureRef))
				{
					// A positive Paw3 is used in Tmax instead of Paw1. Otherwise Tmax uses Paw1,
					// while Tmax_po takes both Paw1 and Paw3. Tmax_PaC is subtracted in every
					// branch.
					if (WallStructureRef.Reinforcing[Idx].Tmax_Paw3 > 0)
					{
						WallStructureRef.Reinforcing[Idx].Tmax = WallStructureRef.Reinforcing[Idx].Tmax_Paw3 +
																WallStructureRef.Reinforcing[Idx].Tmax_Pqslp +
																WallStructureRef.Reinforcing[Idx].Tmax_Pqll + 
																WallStructureRef.Reinforcing[Idx].Tmax_Pqll2 +
																WallStructureRef.Reinforcing[Idx].Tmax_Pqdl +
																WallStructureRef.Reinforcing[Idx].Tmax_Pqdl2 +
																WallStructureRef.Reinforcing[Idx].Tmax_PqUnformdl -
																WallStructureRef.Reinforcing[Idx].Tmax_PaC;
						WallStructureRef.Reinforcing[Idx].Tmax_po = WallStructureRef.Reinforcing[Idx].Tmax_Paw3 +
																WallStructureRef.Reinforcing[Idx].Tmax_Pqslp +
																WallStructureRef.Reinforcing[Idx].Tmax_Pqdl +
																WallStructureRef.Reinforcing[Idx].Tmax_Pqdl2 +
																WallStructureRef.Reinforcing[Idx].Tmax_PqUnformdl -
																WallStructureRef.Reinforcing[Idx].Tmax_PaC;
						if (Idx > 0 && WallStructureRef.Reinforcing[Idx-1].Intermediate)
						{
							WallStructureRef.Reinforcing[Idx].Tmax_cn = WallStructureRef.Reinforcing[Idx].Tmax / 2;
							WallStructureRef.Reinforcing[Idx-1].Tmax_cn = WallStructureRef.Reinforcing[Idx].Tmax_cn;
						}
					}
					else
					{
						WallStructureRef.Reinforcing[Idx].Tmax = WallStructureRef.Reinforcing[Idx].Tmax_Paw1 +
																WallStructureRef.Reinforcing[Idx].Tmax_Pqslp + 
																WallStructureRef.Reinforcing[Idx].Tmax_Pqll + 
																WallStructureRef.Reinforcing[Idx].Tmax_Pqll2 +
																WallStructureRef.Reinforcing[Idx].Tmax_Pqdl +
																WallStructureRef.Reinforcing[Idx].Tmax_Pqdl2 +
																WallStructureRef.Reinforcing[Idx].Tmax_PqUnformdl -
																WallStructureRef.Reinforcing[Idx].Tmax_PaC;
						WallStructureRef.Reinforcing[Idx].Tmax_po = WallStructureRef.Reinforcing[Idx].Tmax_Paw1 +
																WallStructureRef.Reinforcing[Idx].Tmax_Paw3 +
																WallStructureRef.Reinforcing[Idx].Tmax_Pqslp +
																WallStructureRef.Reinforcing[Idx].Tmax_Pqdl +
																WallStructureRef.Reinforcing[Idx].Tmax_Pqdl2 +
																WallStructureRef.Reinforcing[Idx].Tmax_PqUnformdl -
																WallStructureRef.Reinforcing[Idx].Tmax_PaC;
						if (Idx > 0 && WallStructureRef.Reinforcing[Idx-1].Intermediate)
						{
							WallStructureRef.Reinforcing[Idx].Tmax_cn = WallStructureRef.Reinforcing[Idx].Tmax / 2;
							WallStructureRef.Reinforcing[Idx-1].Tmax_cn = WallStructureRef.Reinforcing[Idx].Tmax_cn;
						}
					}
				}
				else
				{
					WallStructureRef.Reinforcing[Idx].Tmax = WallStructureRef.Reinforcing[Idx].Tmax_Pa +
															WallStructureRef.Reinforcing[Idx].Tmax_Pqslp + 
															WallStructureRef.Reinforcing[Idx].Tmax_Pqll + 
															WallStructureRef.Reinforcing[Idx].Tmax_Pqll2 +
															WallStructureRef.Reinforcing[Idx].Tmax_Pqdl +
															WallStructureRef.Reinforcing[Idx].Tmax_Pqdl2 +
															WallStructureRef.Reinforcing[Idx].Tmax_PqUnformdl -
															WallStructureRef.Reinforcing[Idx].Tmax_PaC;
					WallStructureRef.Reinforcing[Idx].Tmax_po = WallStructureRef.Reinforcing[Idx].Tmax_Pa +
															WallStructureRef.Reinforcing[Idx].Tmax_Pqslp +
															WallStructureRef.Reinforcing[Idx].Tmax_Pqdl +
															WallStructureRef.Reinforcing[Idx].Tmax_Pqdl2 +
															WallStructureRef.Reinforcing[Idx].Tmax_PqUnformdl -
															WallStructureRef.Reinforcing[Idx].Tmax_PaC;
					if (Idx > 0 && WallStructureRef.Reinforcing[Idx-1].Intermediate)
					{
						WallStructureRef.Reinforcing[Idx].Tmax_cn = WallStructureRef.Reinforcing[Idx].Tmax / 2;
						WallStructureRef.Reinforcing[Idx-1].Tmax_cn = WallStructureRef.Reinforcing[Idx].Tmax_cn;
					}
				}
				// fpwb is added before scaling. Tmax is scaled here; Tmax_po is scaled together
				// with the components below. Example: Tmax 12 per unit height, VertSection 0.6, Rc
				// 1 gives 7.2.
				WallStructureRef.Reinforcing[Idx].Tmax += fpwb;
				WallStructureRef.Reinforcing[Idx].Tmax_po += fpwb;
				WallStructureRef.Reinforcing[Idx].Tmax *= WallStructureRef.Reinforcing[Idx].VertSection /
					WallStructureRef.Reinforcing[Idx].Rc;
				// Connection tension is set from the scaled Tmax: halved with an intermediate
				// layer below in the list, otherwise the full value.
				if (Idx > 0 && WallStructureRef.Reinforcing[Idx-1].Intermediate)
				{
					WallStructureRef.Reinforcing[Idx].Tmax_cn = WallStructureRef.Reinforcing[Idx].Tmax / 2;
					WallStructureRef.Reinforcing[Idx-1].Tmax_cn = WallStructureRef.Reinforcing[Idx].Tmax / 2;
				}
				else
					WallStructureRef.Reinforcing[Idx].Tmax_cn = WallStructureRef.Reinforcing[Idx].Tmax;

				#region Add section to calculated loads
				// Multiplies every component and TmaxCn copy by VertSection / Rc so that each
				// matches the scaled Tmax. CalcSeismicTension reads the scaled TmaxCn values.
				WallStructureRef.Reinforcing[Idx].Tmax_Pqslp *= WallStructureRef.Reinforcing[Idx].VertSection / 
					WallStructureRef.Reinforcing[Idx].Rc;
				WallStructureRef.Reinforcing[Idx].Tmax_po *= WallStructureRef.Reinforcing[Idx].VertSection /
					WallStructureRef.Reinforcing[Idx].Rc;
				WallStructureRef.Reinforcing[Idx].Tmax_Pa *= WallStructureRef.Reinforcing[Idx].VertSection /
					WallStructureRef.Reinforcing[Idx].Rc;
				WallStructureRef.Reinforcing[Idx].Tmax_Paw1 *= WallStructureRef.Reinforcing[Idx].VertSection /
					WallStructureRef.Reinforcing[Idx].Rc;
				WallStructureRef.Reinforcing[Idx].Tmax_Paw2 *= WallStructureRef.Reinforcing[Idx].VertSection /
					WallStructureRef.Reinforcing[Idx].Rc;
				WallStructureRef.Reinforcing[Idx].Tmax_Paw3 *= WallStructureRef.Reinforcing[Idx].VertSection /
					WallStructureRef.Reinforcing[Idx].Rc;
				WallStructureRef.Reinforcing[Idx].Tmax_Pqll *= WallStructureRef.Reinforcing[Idx].VertSection / 
					WallStructureRef.Reinforcing[Idx].Rc;
				WallStructureRef.Reinforcing[Idx].TmaxCn_Pqll *= WallStructureRef.Reinforcing[Idx].VertSection /
					WallStructureRef.Reinforcing[Idx].Rc;
				WallStructureRef.Reinforcing[Idx].Tmax_Pqll2 *= WallStructureRef.Reinforcing[Idx].VertSection / 
					WallStructureRef.Reinforcing[Idx].Rc;
				WallStructureRef.Reinforcing[Idx].TmaxCn_Pqll2 *= WallStructureRef.Reinforcing[Idx].VertSection /
					WallStructureRef.Reinforcing[Idx].Rc;
				WallStructureRef.Reinforcing[Idx].Tmax_Pqdl *= WallStructureRef.Reinforcing[Idx].VertSection / 
					WallStructureRef.Reinforcing[Idx].Rc;
				WallStructureRef.Reinforcing[Idx].TmaxCn_Pqdl *= WallStructureRef.Reinforcing[Idx].VertSection /
					WallStructureRef.Reinforcing[Idx].Rc;
				WallStructureRef.Reinforcing[Idx].Tmax_Pqdl2 *= WallStructureRef.Reinforcing[Idx].VertSection / 
					WallStructureRef.Reinforcing[Idx].Rc;
				WallStructureRef.Reinforcing[Idx].TmaxCn_Pqdl2 *= WallStructureRef.Reinforcing[Idx].VertSection /
					WallStructureRef.Reinforcing[Idx].Rc;
				WallStructureRef.Reinforcing[Idx].Tmax_PqUnformdl *= WallStructureRef.Reinforcing[Idx].VertSection / 
					WallStructureRef.Reinforcing[Idx].Rc;
				WallStructureRef.Reinforcing[Idx].TmaxCn_PqUnformdl *= WallStructureRef.Reinforcing[Idx].VertSection /
					WallStructureRef.Reinforcing[Idx].Rc;
				WallStructureRef.Reinforcing[Idx].Tmax_PaC *= WallStructureRef.Reinforcing[Idx].VertSection / 
					WallStructureRef.Reinforcing[Idx].Rc;
				WallStructureRef.Reinforcing[Idx].TmaxCn_PaC *= WallStructureRef.Reinforcing[Idx].VertSection /
					WallStructureRef.Reinforcing[Idx].Rc;
				// CalcSeismicTension updates every layer. After that, only this layer's Srs_po is
				// multiplied by RF_d·RF_id·RFcr / RfPo seismic and then by VertSection / Rc.
				if (WallStructureRef.Seismic.SeismicOn)
				{
					CalcSeismicTension();
					WallStructureRef.Reinforcing[Idx].Srs_po *= WallStructureRef.Reinforcing[Idx].RF_d *
																WallStructureRef.Reinforcing[Idx].RF_id *
																WallStructureRef.Reinforcing[Idx].RFcr/
																WallStructureRef.Factors.RfPo[(int) TRFTypes.rfSeismic];
					WallStructureRef.Reinforcing[Idx].Srs_po *= WallStructureRef.Reinforcing[Idx].VertSection /
																WallStructureRef.Reinforcing[Idx].Rc;
				}
				#endregion

				WallStructureRef.Reinforcing[Idx].Ka = WallStructureRef.InternalEP.FKa;
				// Pa is the internal active force FPa times this layer's tributary height.
				WallStructureRef.Reinforcing[Idx].Pa = WallStructureRef.InternalEP.FPa *	
					WallStructureRef.Reinforcing[Idx].VertSection;
				// Adds up the weight of the rows from the start of WallRows. A row's depth is
				// Geometry.Ht minus its first block's origin Y, rounded to 2 places. The loop
				// stops at the first row deeper than LayerDepth. Example: Ht 3.0 and origin Y 2.4
				// give depth 0.6, which is still counted when LayerDepth is 0.6.
				double Vol = 0;
				double density = 0;
				double Gdensity = 0;
				double Ht = 0;
				foreach (Row row in WallStructureRef.WallRows)
				{
					Ht = Math.Round(WallStructureRef.Geometry.Ht - row.Blocks[0].BlockOrigin.Y, 2);
					if (Ht > Math.Round(LayerDepth, 2))
						break;
					// With water, buoyant weights are used. Unit-mass rows add concrete plus
					// granular fill; other rows use height × length × unit weight.
					if (WallStructureRef.Geometry.Water)
					{
						if (row.DesignedByUnitMass)
						{
							density += row.Concrete_Vol * Routines.Routines.GetBlockBouyantWeight(WallStructureRef, row);
							Gdensity += row.Granular_V * Routines.Routines.GetGravelBouyantWeight(WallStructureRef, row);
						}
						else					
							density += row.Height_M * row.Length * Routines.Routines.GetBlockBouyantWeight(WallStructureRef, row);
					}
					else	
					{
						if (row.DesignedByUnitMass)	
						{
							density += row.Concrete_Vol * row.Concrete_Density;
							Gdensity += row.Granular_V * row.Granular_M;
						}
						else
							density += row.Height_M * row.Length * row.Density_M;
					}
				}
				// Vol holds total weight, not volume. It is used as the normal force on the
				// connection.
				Vol = density + Gdensity;
				// A missing connection record is an error unless baskets or GeoWeb are in use.
				// Abort is set so that the caller stops as well.
				if (!Routines.Routines.ReturnValueBaskets() && !Routines.Routines.ReturnValueGeoWeb() && WallStructureRef.Reinforcing[Idx].ConnRec == null)
				{
					MessageBox.Show("Grid record not found, terminating layout", "", 
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					Abort = true;
					return false;
				}

				// Connection capacity comes from the normal force, then both it and the long-term
				// strength Ltds are multiplied by the static resistance factor.
				WallStructureRef.Reinforcing[Idx].Conn = GetConnection(Vol);
				WallStructureRef.Reinforcing[Idx].Normal = Vol;

				WallStructureRef.Reinforcing[Idx].Conn *= WallStructureRef.Factors.RfTen[(int) TRFTypes.rfStatic];
				WallStructureRef.Reinforcing[Idx].TAllow = WallStructureRef.Reinforcing[Idx].Ltds *
						WallStructureRef.Factors.RfTen[(int) TRFTypes.rfStatic];
				if (WallStructureRef.Seismic.SeismicOn)
				{
					WallStructureRef.Reinforcing[Idx].STAllow = WallStructureRef.Reinforcing[Idx].Ltds * 
														WallStructureRef.Reinforcing[Idx].RFcr *
														WallStructureRef.Factors.RfTen[(int) TRFTypes.rfSeismic];
				}

				// Rejects an allowable tension that is zero or less, or that is effectively
				// infinite.
				if (WallStructureRef.Reinforcing[Idx].TAllow <= 0)
					throw new Exception("error: Ta = 0");
				if (WallStructureRef.Reinforcing[Idx].TAllow > Math.Pow(10,10))
					throw new Exception("error: Ta is infinite");

				// Design and TsDesign both receive the smaller of Ta and Conn.
				Ta = WallStructureRef.Reinforcing[Idx].TAllow;
				Design = Ta < WallStructureRef.Reinforcing[Idx].Conn ? Ta : WallStructureRef.Reinforcing[Idx].Conn;
				if (Ta < WallStructureRef.Reinforcing[Idx].Conn)
					TsDesign = Ta;
				else
					TsDesign = WallStructureRef.Reinforcing[Idx].Conn;

				// Only a new calculation checks tension and may change the grid. Any other mode
				// accepts the layer as it is.
				if (WallStructureRef.CalcMode == TCalcMode.cmNewCalc)
				{
					if (TensionOk(WallStructureRef.Reinforcing[Idx].Tmax))
						return true;
					else
					{
						var nextGrid = GetNextGrid(WallStructureRef.Reinforcing[Idx]);
						Reinforcing RCempty = nextGrid == null ? null : new Reinforcing(nextGrid);
						// A primary layer never has its grid swapped. With fixed spacing it is
						// accepted. Otherwise LayerSpacing drops by one block height, but not
						// below BlockHt: 0.6 with blocks of 0.2 becomes 0.4, while 0.2 stays 0.2.
						if (WallStructureRef.Reinforcing[Idx].Reintype == TReinTypes.rfprimary)
						{
							if (GlobalVar.Preferences.FixedReinforcingSpacing)
								return true;
							else
							{
								if (Routines.Routines.LTE(LayerSpacing, BlockHt))
									LayerSpacing = BlockHt;
								else
									LayerSpacing = LayerSpacing - BlockHt;
								return true;
							}
						}
						// The stronger grid keeps the old layer's origin, length, vendor and
						// index, then the loop reruns every step with it.
						if (RCempty != null)
						{
							RCempty.ReinOrigin = WallStructureRef.Reinforcing[Idx].ReinOrigin;
							RCempty.Lngth = WallStructureRef.Reinforcing[Idx].Lngth;
							RCempty.Vendor = WallStructureRef.Reinforcing[Idx].Vendor;
							RCempty.Index = Idx;
							WallStructureRef.Reinforcing[Idx] = RCempty;
						}
						else
						{
							MessageBox.Show("no stronger grid available");
							return false;
						}
					}
				}
				else
					return true;
			}
			// Reached only when Abort is already true at the loop test.
			return false;
		}

		/// <summary>
		/// Runs the base seismic calculation first, then sets the dynamic and connection terms for
		/// every layer, not only Idx. Section.WallStructure and WallStructureRef are the same
		/// object when Design's constructor set them.
		/// </summary>
		public override void CalcSeismicTension()
		{
			base.CalcSeismicTension();
			// Pws is the seismic coefficient FKhint times the weight of the active wedge.
			double Pws = WallStructureRef.Seismic.FKhint * Routines.Routines.ActiveWedge(WallStructureRef);

			for (int idx = 0; idx < WallStructureRef.Reinforcing.Count; idx++)
			{
				Section.WallStructure.Reinforcing[idx].SConn = Section.WallStructure.Reinforcing[idx].Conn *
												Section.WallStructure.Factors.RfTen[(int) TRFTypes.rfSeismic];
				// The total dynamic force is split equally between the layers and then factored.
				// Example: (Pws + FPif + FPidl) = 30 with 3 layers and factor 1.0 gives Tmd 10 for
				// each layer. With no layers the loop does not run.
				WallStructureRef.Reinforcing[idx].Tmd = (Pws + WallStructureRef.InternalEP.FPif +
									WallStructureRef.InternalEP.FPidl) /
									WallStructureRef.Reinforcing.Count * WallStructureRef.Factors.GdEv[(int) TLFTypes.lfStrMax];
				Section.WallStructure.Reinforcing[idx].Srt_tn = Section.WallStructure.Reinforcing[idx].Tmd *
													Section.WallStructure.Reinforcing[idx].RF_d *
													Section.WallStructure.Reinforcing[idx].RF_id;
				Section.WallStructure.Reinforcing[idx].Srt_po = Section.WallStructure.Reinforcing[idx].Tmd *
													Section.WallStructure.Reinforcing[idx].RF_d *
													Section.WallStructure.Reinforcing[idx].RF_id;
				// The seismic connection efficiency, multiplied by ConnCreep and TLot, is the
				// divisor for Srt_cn. ConnRec must not be null here.
				double cfac = Section.WallStructure.Reinforcing[idx].SConn * Section.WallStructure.Reinforcing[idx].RF_d /
								Section.WallStructure.Reinforcing[idx].Tult_M *
								Section.WallStructure.Factors.RfTen[(int) TRFTypes.rfSeismic];
				double cfac2 = cfac * Section.WallStructure.Reinforcing[idx].ConnRec.ConnCreep;
				double cfac3 = cfac2 * Section.WallStructure.Reinforcing[idx].ConnRec.TLot;
				Section.WallStructure.Reinforcing[idx].Srt_cn = Section.WallStructure.Reinforcing[idx].Tmd *
						Section.WallStructure.Reinforcing[idx].VertSection *
						Section.WallStructure.Reinforcing[idx].RF_d /
						(Section.WallStructure.Reinforcing[idx].Rc *
						cfac3 *
						WallStructureRef.Factors.RfTen[(int) TRFTypes.rfSeismic]);
				// A frictional connection divides by 0.8, which raises the demand by 25%.
				if (Section.FrictionalConnection)
				{
					Section.WallStructure.Reinforcing[idx].Srt_cn /= 0.8;
				}
				// Srt_tn and Srt_po are equal up to this point and are both divided by Rc.
				Section.WallStructure.Reinforcing[idx].Srt_tn /= WallStructureRef.Reinforcing[idx].Rc;
				Section.WallStructure.Reinforcing[idx].Srt_po /= WallStructureRef.Reinforcing[idx].Rc;

				// The static connection part removes the factored live load (the TmaxCn copies)
				// from Tmax.
				Section.WallStructure.Reinforcing[idx].Srs_cn = (Section.WallStructure.Reinforcing[idx].Tmax -
												Section.WallStructure.Reinforcing[idx].TmaxCn_Pqll -
												Section.WallStructure.Reinforcing[idx].TmaxCn_Pqll2) *
												Section.WallStructure.Reinforcing[idx].RF_d /
												(Section.WallStructure.Reinforcing[idx].Rc *
												Section.WallStructure.Factors.RfTen[(int) TRFTypes.rfSeismic]);
				if (Section.FrictionalConnection)
				{
					Section.WallStructure.Reinforcing[idx].Srs_cn /= 0.8;
				}

				WallStructureRef.Reinforcing[idx].Ttotal = Section.WallStructure.Reinforcing[idx].Srt_po + 
											Section.WallStructure.Reinforcing[idx].Srs_po;
				WallStructureRef.Reinforcing[idx].Tult_cn = Section.WallStructure.Reinforcing[idx].Srt_cn +
											WallStructureRef.Reinforcing[idx].Srs_cn;
				// A negative total is clamped to 0.
				if (WallStructureRef.Reinforcing[idx].Ttotal < 0)
					WallStructureRef.Reinforcing[idx].Ttotal = 0;
			}
		}
		#endregion
	}
}
