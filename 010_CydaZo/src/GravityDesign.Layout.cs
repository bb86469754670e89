/*
 * Lays out a segmental gravity wall row by row and checks it for sliding, overturning and bearing,
 * static and seismic. Layout either builds the first row from scratch (new calc) or rebuilds one
 * wall structure per row height and recalculates each (recalc). Calculate runs the force and
 * moment pipeline for WallStructureRef, which Layout and CalcFirstRow repoint before each call.
 * When the design height reaches full height, Calculate repeats the checks at the leveling pad.
 * FinishLayout then copies results from the tallest structure, the last in Section.WallStructures,
 * onto Section.WallStructure.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CydaZo.Routines;

namespace CydaZo;

public partial class GravityDesign : WallDesign
{
	/// <summary>
	/// Recomputes seismic ultimate bearing and stress only when seismic is on; otherwise it returns
	/// whatever seisOFoS.Bearing already holds. A positive AllowableBearingSeis replaces the
	/// computed Qults, and a positive static AllowableBearing takes precedence over Qults in the
	/// ratio.
	/// </summary>
	private double CalcBearingSeismic(double myerhoffWidth, double pad_depth)
	{
		var results = Routines.Routines.GetResultsData(WallStructureRef);
		var result = 0.0;
		var seismic = WallStructureRef.Seismic;
		if (seismic.SeismicOn)
		{
			// Run first so the water correction factors read from results (Cwq, Cwg) hold values
			// for this embedment and width.
			WaterCorrectionFactor(GetWallEmbedment(), myerhoffWidth);
			WallStructureRef.Qults = WallStructureRef.FoundationSoil.Coh * results.Ncm +
			                         pad_depth * WallStructureRef.FoundationSoil.Gamma * results.Nqm *
			                         results.Cwq +
			                         0.5 * WallStructureRef.FoundationSoil.Gamma * myerhoffWidth * results.Ngm *
			                         results.Cwg;
			if (WallStructureRef.FoundationSoil.AllowableBearingSeis > 0.0)
				WallStructureRef.Qults = WallStructureRef.FoundationSoil.AllowableBearingSeis; 
				
			// With a leveling pad the vertical load is spread over the pad width less twice the
			// static eccentricity. Otherwise it is spread over the Meyerhof width given. A zero or
			// negative width here gives an infinite or negative stress.
			if (Routines.Routines.GetCalcLevelingPad(WallStructureRef))
				WallStructureRef.sBearing = results.SumVs1 /
				                            (WallStructureRef.GeoPts.BottomBackLvlPd.X -
				                             WallStructureRef.GeoPts.BottomFrontLvlPd.X - 2.0 *
				                             WallStructureRef.OFoS.Eccentricity);
			else
				WallStructureRef.sBearing = results.SumVs / myerhoffWidth;
			if (WallStructureRef.FoundationSoil.AllowableBearing > 0.0)
				WallStructureRef.seisOFoS.Bearing =
					WallStructureRef.FoundationSoil.AllowableBearing / WallStructureRef.sBearing;
			else
				WallStructureRef.seisOFoS.Bearing = WallStructureRef.Qults / WallStructureRef.sBearing;
		}

		result = WallStructureRef.seisOFoS.Bearing;
		return result;
	}

	/// <summary>
	/// Returns true only if overturning and sliding pass, and if pad sliding passes whenever the
	/// pad check applies. The steps run in a fixed order because each reads the sums and lengths
	/// the previous one stored on WallStructureRef.
	/// </summary>
	public override bool Calculate(TCalcMode calcMode)
	{
		var result = true;
		var flag = true;
		// With manual recalculation on, nothing is computed and the wall is reported as passing.
		if (GlobalVar.Preferences.ManualReCalc) return true;

		CalcInitialize(Section, WallStructureRef);
		CalcGeometry(WallStructureRef.Geometry.DesignHt);
		Routines.Routines.AddSoilBlocks(Section, WallStructureRef);
		CalcWeights();
		CalcEarthForces(WallStructureRef);
		WallStructureRef.ExternalEP.CalcSeismicPa();
		CalcVerticals();
		CalcHorizontals();
		CalcCenterOfMassBlock();
		CalcCenterOfMassSoil2();
		CalcCenterOfMassSoil0();
		CalcLengths();
		CalcLengthsCenter();
		CalcMoments();
		CalcMomentsCenter();
		SumForces();
		SumMoments();
		SumMomentsCenter();
		var flag2 = CalcSliding();
		var flag3 = CalcOverturning();
		CalcEccentricity();
		// The leveling pad checks run only for the full-height structure, where the rounded design
		// height reaches Ht, and never when checking the top of the wall.
		if (Routines.Routines.GTE(Math.Round(WallStructureRef.Geometry.DesignHt, 2), WallStructureRef.Geometry.Ht) &&
		    !GlobalVar.CheckTopOfWall)
		{
			// Flag stays raised while the pad checks run and is cleared at the end of this block.
			GlobalVar.Calc_Levelpd = true;
			// Length of the top row, used as the block depth that projects onto the pad.
			var mTemp = WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Length;
			if (WallStructureRef.LevelingPad == LevelingPdTypes.lpConcrete)
			{
				// Thin concrete pads below LvlPadLimit keep the wall-base geometry and only redo
				// eccentricity, pad sliding, overturning and bearing.
				if (WallStructureRef.Geometry.LpThickness >= GlobalVar.Preferences.LvlPadLimit)
				{
					if (GlobalVar.Preferences.ForcesToBaseOfConcretePad)
					{
						// Pad bottom points: front Y is minus the pad thickness, back X is front X
						// plus rear width plus cos(tilt) times depth, and back Y drops by
						// sin(tilt) times depth plus both pad widths. Example: tilt 0, thickness
						// 0.15, rear 0.15, depth 1.0, front X 0 gives back X 1.15 and both Y at
						// -0.15.
						WallStructureRef.GeoPts.BottomFrontLvlPd.Y = (float)(0.0 - WallStructureRef.Geometry.LpThickness);
						WallStructureRef.GeoPts.BottomBackLvlPd.X = (float)(WallStructureRef.GeoPts.BottomFront.X +
						                                                    WallStructureRef.Geometry.LpWidthRear +
						                                                    Math.Cos(WallStructureRef.Geometry.Tilt) *
						                                                    mTemp);
						WallStructureRef.GeoPts.BottomBackLvlPd.Y =
							(float)(WallStructureRef.GeoPts.BottomFrontLvlPd.Y -
							        Math.Sin(WallStructureRef.Geometry.Tilt) * (mTemp +
							                                                    WallStructureRef.Geometry.LpWidthFront +
							                                                    WallStructureRef.Geometry.LpWidthRear));
						// Forces are taken to the pad base, so the design height grows by the pad
						// thickness until it is reset to Ht below.
						WallStructureRef.Geometry.DesignHt = WallStructureRef.Geometry.Ht +
						                                     WallStructureRef.Geometry.LpThickness;
						WallStructureRef.ExternalEP_lvlpad.FFaceAngle = SetFaceAngle("External", true);
						Routines.Routines.AddSoilBlocks(Section, WallStructureRef);
						SetEarthPressuresAtLevelingPad();
						CalEccentricityAtLevelingPad();
						flag = CalcSlidingAtBaseOfLevelingPad();
						flag3 = CalcOverturning();
						CalcBearing(mTemp);
					}
					else
					{
						// Without forces taken to the pad base only the back X point moves. Earth
						// pressures are recomputed with the ordinary SetEarthPressures rather than
						// the pad version.
						WallStructureRef.GeoPts.BottomBackLvlPd.X = (float)(WallStructureRef.GeoPts.BottomFront.X +
						                                                    WallStructureRef.Geometry.LpWidthRear +
						                                                    Math.Cos(WallStructureRef.Geometry.Tilt) *
						                                                    mTemp);
						WallStructureRef.ExternalEP_lvlpad.FFaceAngle = SetFaceAngle("External", true);
						Routines.Routines.AddSoilBlocks(Section, WallStructureRef);
						SetEarthPressures();
						CalEccentricityAtLevelingPad();
						flag = CalcSlidingAtBaseOfLevelingPad();
						flag3 = CalcOverturning();
						CalcBearing(mTemp);
					}
				}
				else
				{
					WallStructureRef.ExternalEP.FFaceAngle = SetFaceAngle("External", true);
					Routines.Routines.AddSoilBlocks(Section, WallStructureRef);
					SetEarthPressures();
					CalcEccentricity();
					flag = CalcSlidingAtBaseOfLevelingPad();
					flag3 = CalcOverturning();
					CalcBearing(mTemp);
				}
			}
			else
			{
				// Non-concrete pads check sliding only if the preference asks for sliding on the
				// foundation; otherwise flag stays true.
				if (GlobalVar.Preferences.SlidingOnFoundation) flag = CalcSlidingAtBaseOfLevelingPad();
				CalcBearing(mTemp);
			}

			GlobalVar.Calc_Levelpd = false;
			WallStructureRef.Geometry.DesignHt = WallStructureRef.Geometry.Ht;
		}

		if (!flag3)
			result = false;
		// Pad sliding counts toward the result only when the wall base back point lies at or below
		// Util.ft_mt(0.1).
		if (WallStructureRef.GeoPts.BottomBack.Y <= Util.ft_mt(0.1))
			if (!flag)
				result = false;
		if (!flag2)
			result = false;

		return result;
	}


	/// <summary>
	/// Replaces Section.WallStructures with one structure per row, the k-th holding rows 0..k of
	/// the source, so each height can be checked on its own.
	/// </summary>
	public virtual void ReBuildWall(WallStructure wallStructure)
	{
		Section.WallStructures.Clear();
		for (var index = 0; index < wallStructure.WallRows.Count; index++)
		{
			var wallStructure2 = new WallStructure(Section.WallStructure, Section.DesignMethod);
			wallStructure2.WallRows.Clear();
			for (int i = 0; i <= index; i++)
			{
				// Sets every source row's Granular_M from the infill unit weight when positive,
				// else the DrainageStone preference. Lower rows get the same value again on each
				// outer pass.
				if(wallStructure.InFillSoil.Gamma > 0)
					wallStructure.WallRows[i].Granular_M = wallStructure.InFillSoil.Gamma;
				else 
					wallStructure.WallRows[i].Granular_M = GlobalVar.Preferences.DrainageStone;
				wallStructure2.WallRows.Add(wallStructure.WallRows[i]);
			}

			// Design height is measured from this structure's top row origin, so shorter stacks
			// get smaller design heights.
			wallStructure2.Geometry.DesignHt = wallStructure2.Geometry.Ht - wallStructure.WallRows[index].Blocks[0].BlockOrigin.Y;
			// Aligns the row origin with its first block's origin when the two differ.
			if (wallStructure.WallRows[index].Blocks[0].BlockOrigin !=
			    wallStructure.WallRows[index].BlockOrigin)
				wallStructure2.WallRows[index].BlockOrigin = wallStructure.WallRows[index].Blocks[0].BlockOrigin;
			// Soil, factor and seismic settings are assigned across from the source rather than
			// rebuilt.
			wallStructure2.LevelingPad = wallStructure.LevelingPad;
			wallStructure2.SelectFill = wallStructure.SelectFill;
			wallStructure2.CrushStoneOverBlock = wallStructure.CrushStoneOverBlock;
			wallStructure2.BlkVendor = wallStructure.BlkVendor;
			wallStructure2.InternalSoil = wallStructure.InternalSoil;
			wallStructure2.ExternalSoil = wallStructure.ExternalSoil;
			wallStructure2.FoundationSoil = wallStructure.FoundationSoil;
			wallStructure2.LevelingPadSoil = wallStructure.LevelingPadSoil;
			wallStructure2.InFillSoil = wallStructure.InFillSoil;
			wallStructure2.DrainZoneSoil = wallStructure.DrainZoneSoil;
			wallStructure2.IFoS = wallStructure.IFoS;
			wallStructure2.seisIFoS = wallStructure.seisIFoS;
			wallStructure2.Factors = wallStructure.Factors;
			wallStructure2.Seismic = wallStructure.Seismic;
			Section.WallStructures.Add(wallStructure2);
		}
	}

	/// <summary>
	/// Reruns the weight, force and moment chain on WallStructureRef in place. Unlike Calculate it
	/// calls neither CalcGeometry nor CalcSeismicPa, and it computes earth forces before weights.
	/// </summary>
	public virtual void SetEarthPressuresAtLevelingPad()
	{
		Routines.Routines.AddSoilBlocks(Section, WallStructureRef);
		CalcInitialize(Section, WallStructureRef);
		CalcEarthForces(WallStructureRef);
		CalcWeights();
		CalcVerticals();
		CalcHorizontals();
		CalcCenterOfMassBlock();
		CalcCenterOfMassSoil2();
		CalcCenterOfMassSoil0();
		CalcLengths();
		CalcLengthsCenter();
		CalcMoments();
		CalcMomentsCenter();
		SumForces();
		SumMoments();
		SumMomentsCenter();
	}

	/// <summary>
	/// For cmReCalc with an existing wall the per-height structures are rebuilt first; any other
	/// mode clears reinforcing. Both branches end by selecting the last structure, so
	/// Section.WallStructures must not be empty there or the index -1 throws.
	/// </summary>
	public override void Layout(TCalcMode calc)
	{
		if (calc == TCalcMode.cmReCalc && Section.WallStructure != null)
			ReBuildWall(Section.WallStructure);
		else
			Section.WallStructure?.Reinforcing.Clear();
		if (calc == TCalcMode.cmNewCalc)
		{
			var faceBlockHeight = GlobalVar.FaceBlockHeight;
			var useCap = Routines.Routines.GetUseCap();
			// A zero face block height means no block was chosen, and layout cannot start.
			if (faceBlockHeight == 0.0)
				throw new Exception("No Block Selected");
			var wallBaseOffset = Section.WallStructure.Geometry.BaseBlockOffset;
			Tuple<List<WallBlocks>, List<string>> capCount = GetCapCount();
			GlobalVar.CapBlocks = capCount.Item1;
			Tuple<int, int, double> totalCount =
				GetTotalCount(faceBlockHeight, GlobalVar.CapBlocks.Count, wallBaseOffset);
			int item = totalCount.Item1;
			int item1 = totalCount.Item2;
			// Starting vertical position is the total height from GetTotalCount less the base
			// offset and one block height times cos(tilt): a cap block chosen by Item1 when caps
			// exist, else the first face block.
			var pty = totalCount.Item3 - wallBaseOffset;
			if (GlobalVar.CapBlocks.Count == 0)
				pty -= GlobalVar.FaceBlocks[0].Height_M * Math.Cos(Section.WallStructure.Geometry.Tilt);
			else
				pty -= GlobalVar.CapBlocks[totalCount.Item1].Height_M *
				       Math.Cos(Section.WallStructure.Geometry.Tilt);
			// Item2 goes into the totalCount parameter and Item1 into capUnit, matching the cap
			// index used for pty above.
			CalcFirstRow(true, item1, item, faceBlockHeight, useCap, ref pty);
			CalcNextRows(true, item1, faceBlockHeight, pty);
			var index = Section.WallStructures.Count - 1;
			// Copies the geometry points of the last structure built into Section.WallStructure
			// before it is reselected below.
			Section.WallStructure.GeoPts.Copy(Section.WallStructures[index].GeoPts);
		}
		else
		{
			// Each structure in turn becomes both Section.WallStructure and WallStructureRef,
			// because Calculate works only on WallStructureRef.
			for (var index = 0; index < Section.WallStructures.Count; index++)
			{
				Section.WallStructure = Section.WallStructures[index];
				WallStructureRef = Section.WallStructure;
				Calculate(TCalcMode.cmReCalc);
			}
		}

		Section.WallStructure = Section.WallStructures[Section.WallStructures.Count - 1];
		// The selected structure's design height is reset to full height before geometry is
		// recomputed for display and reporting.
		Section.WallStructure.Geometry.DesignHt = Section.WallStructure.Geometry.Ht;
		CalcGeometry(Section.WallStructure.Geometry.DesignHt);
		Routines.Routines.NameWallLayers(Section.WallStructures);
		FinishLayout();
	}

	/// <summary>
	/// Moves WallStructureRef's pad points to the pad base using the top row of the tallest
	/// structure, with the same formulas as in Calculate. It leaves DesignHt and the pad
	/// earth-pressure height at Ht plus pad thickness for the caller.
	/// </summary>
	public void SetParametersForBaseOfLevelingPad()
	{
		var mTemp = Section.WallStructures[Section.WallStructures.Count - 1].WallRows[
			Section.WallStructures[Section.WallStructures.Count - 1].WallRows.Count - 1].Length;
		WallStructureRef.GeoPts.BottomFrontLvlPd.Y = (float)(0.0 - WallStructureRef.Geometry.LpThickness);
		WallStructureRef.GeoPts.BottomBackLvlPd.X = (float)(WallStructureRef.GeoPts.BottomFront.X +
		                                                    WallStructureRef.Geometry.LpWidthRear +
		                                                    Math.Cos(WallStructureRef.Geometry.Tilt) * mTemp);
		WallStructureRef.GeoPts.BottomBackLvlPd.Y = (float)(WallStructureRef.GeoPts.BottomFrontLvlPd.Y -
		                                                    Math.Sin(WallStructureRef.Geometry.Tilt) *
		                                                    (mTemp + WallStructureRef.Geometry.LpWidthFront +
		                                                     WallStructureRef.Geometry.LpWidthRear));
		WallStructureRef.ExternalEP_lvlpad.FLocalHeight = WallStructureRef.Geometry.Ht +
		                                                  WallStructureRef.Geometry.LpThickness;
		WallStructureRef.Geometry.DesignHt = WallStructureRef.Geometry.Ht + WallStructureRef.Geometry.LpThickness;
		WallStructureRef.ExternalEP_lvlpad.FFaceAngle = SetFaceAngle("External", true);
		SetEarthPressuresAtLevelingPad();
	}

	/// <summary>
	/// Returns the cap blocks and a matching list of their names, in the same order as
	/// BlocksAvailable. The number after the type letter is one digit for two-character types and
	/// two digits otherwise, so "C4" gives 4 and "C12" gives 12. A type without digits there makes
	/// int.Parse throw.
	/// </summary>
	public static Tuple<List<WallBlocks>, List<string>> GetCapCount()
	{
		var item = new List<WallBlocks>();
		var item2 = new List<string>();
		foreach (var v in GlobalVar.BlocksAvailable)
		{
			var num = 0;
			// For a vendor name matching MAGNUMSTONE, types starting with C or T count as caps.
			// For any other vendor only C types whose second character is not H count.
			if (Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName.ToUpper(), 0, 11, "MAGNUMSTONE"))
			{
				if (v.Blktype.Substring(0, 1) == "C" || v.Blktype.Substring(0, 1) == "T")
				{
					num = v.Blktype.Length == 2
						? int.Parse(v.Blktype.Substring(1, 1))
						: int.Parse(v.Blktype.Substring(1, 2));
					item2.Add(Routines.Routines.GetCapName(num, GlobalVar.BlocksAvailable));
					item.Add(v);
				}
			}
			else if (v.Blktype.Substring(0, 1) == "C" && v.Blktype.Substring(1, 1) != "H")
			{
				num = v.Blktype.Length == 2
					? int.Parse(v.Blktype.Substring(1, 1))
					: int.Parse(v.Blktype.Substring(1, 2));
				item2.Add(Routines.Routines.GetCapName(num, GlobalVar.BlocksAvailable));
				item.Add(v);
			}
		}

		var result = new Tuple<List<WallBlocks>, List<string>>(item, item2);
		return result;
	}

	/// <summary>
	/// Carries the results of the tallest structure onto Section.WallStructure so reports read one
	/// object. Any exception while creating or copying the factor-of-safety sets is swallowed, and
	/// the remaining copies still run.
	/// </summary>
	public virtual void FinishLayout()
	{
		try
		{
			if (Section.WallStructure.OFoS == null) Section.WallStructure.OFoS = new FactorsOfSafety(false);
			if (Section.WallStructure.seisOFoS == null) Section.WallStructure.seisOFoS = new FactorsOfSafety(true);
			Section.WallStructure.OFoS.Copy(Section.WallStructures[Section.WallStructures.Count - 1].OFoS);
			Section.WallStructure.seisOFoS.Copy(Section.WallStructures[Section.WallStructures.Count - 1].seisOFoS);
		}
		catch
		{
			// ignored
		}

		Section.WallStructure.Seismic.Copy(Section.WallStructures[Section.WallStructures.Count - 1].Seismic);
		Section.WallStructure.Bearing = Section.WallStructures[Section.WallStructures.Count - 1].Bearing;
		Section.WallStructure.sBearing = Section.WallStructures[Section.WallStructures.Count - 1].sBearing;
		Section.WallStructure.Qult = Section.WallStructures[Section.WallStructures.Count - 1].Qult;
		Section.WallStructure.Qults = Section.WallStructures[Section.WallStructures.Count - 1].Qults;
		Section.WallStructure.ExternalEP.Copy(Section.WallStructures[Section.WallStructures.Count - 1].ExternalEP);
		Section.WallStructure.ExternalEP_lvlpad.Copy(
			Section.WallStructures[Section.WallStructures.Count - 1].ExternalEP_lvlpad);
		Section.WallStructure.LevelingPadSoil.Copy(Section.WallStructures[Section.WallStructures.Count - 1].LevelingPadSoil);
		Section.WallStructure.ResultData = Section.WallStructures[Section.WallStructures.Count - 1].ResultData;
		Section.WallStructure.ResultData_LvlPd = Section.WallStructures[Section.WallStructures.Count - 1].ResultData_LvlPd;
		Section.WallStructure.ExternalEP.FPpassiveWall =
			Section.WallStructures[Section.WallStructures.Count - 1].ExternalEP.FPpassiveWall;
		Section.WallStructure.GeoPts.Copy(Section.WallStructures[Section.WallStructures.Count - 1].GeoPts);
		// Runs after the last structure's results and points are copied and before hinge height
		// and design heights are copied.
		SearchForLowestFactors();
		Section.WallStructure.HingeHeight = Section.WallStructures[Section.WallStructures.Count - 1].HingeHeight;
		Section.WallStructure.Geometry.DesignHt = Section.WallStructures[Section.WallStructures.Count - 1].Geometry.DesignHt;
		Section.WallStructure.Geometry.DesignHtExt =
			Section.WallStructures[Section.WallStructures.Count - 1].Geometry.DesignHtExt;
	}

	public void CopySoilBlocksLevelingPad()
	{
	}

	/// <summary>
	/// Rebuilds Section.WallStructure's soil block list from the last structure's blocks, creating
	/// the list when null.
	/// </summary>
	public void CopySoilBlocks()
	{
		if (Section.WallStructure.SoilBlocks == null)
			Section.WallStructure.SoilBlocks = new List<SoilBlock>();
		else
			Section.WallStructure.SoilBlocks.Clear();

		for (var index = 0; index < Section.WallStructures[Section.WallStructures.Count - 1].SoilBlocks.Count; index++)
			Section.WallStructure.SoilBlocks.Add(
				Section.WallStructures[Section.WallStructures.Count - 1].SoilBlocks[index]);
	}

	/// <summary>
	/// Builds the top row from the cap at capUnit when caps exist, else from the first face block,
	/// and adds it to a new wall structure. pty comes back lowered by one face block height times
	/// cos(tilt), ready for the next row. The totalCount parameter is not read here.
	/// </summary>
	public virtual void CalcFirstRow(bool gravity, double totalCount, int capUnit, double blkHt, bool useCap, ref double pty)
	{
		Row row;
		if (GlobalVar.CapBlocks.Count > 0)
			row = new Row(GlobalVar.CapBlocks[capUnit]);
		else
			row = new Row(GlobalVar.FaceBlocks[0]);
		row.Blocks = new List<BlockRec>();
		// With a vendor name matching ULTRABLOCK the useCap flag, not the presence of caps, picks
		// the cap or the face block.
		if (Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName, 0, 10, "ULTRABLOCK"))
		{
			if (useCap)
				row.Blocks.Add(new WallBlocks(GlobalVar.CapBlocks[capUnit]));
			else
				row.Blocks.Add(new WallBlocks(GlobalVar.FaceBlocks[0]));
		}
		else
		{
			if (GlobalVar.CapBlocks.Count > 0)
				row.Blocks.Add(new WallBlocks(GlobalVar.CapBlocks[capUnit]));
			else
				row.Blocks.Add(new WallBlocks(GlobalVar.FaceBlocks[0]));
		}

		row.Blocks[0].BlockOriginVertical =
			Routines.Routines.GetNewPositionVertical(Section.WallStructure, pty);
		row.Blocks[0].BlockOrigin = Routines.Routines.GetNewPositionVertical(Section.WallStructure, pty);
		row.BlockOrigin = row.Blocks[0].BlockOrigin;
		row.Slope = row.Blocks[0].Slope;
		row.Intercept_M = row.Blocks[0].Intercept_M;
		row.StoneSlope = row.Blocks[0].StoneSlope;
		row.StoneIntercept_M = row.Blocks[0].StoneIntercept_M;
		// Blocks designed by unit mass carry Concrete_Density; others carry Density_M. Only the
		// one that applies is copied to the row.
		if (row.Blocks[0].DesignedByUnitMass)
			row.Concrete_Density = row.Blocks[0].Concrete_Density;
		else
			row.Density_M = row.Blocks[0].Density_M;
		row.Granular_M = row.Blocks[0].Granular_M;
		pty -= GlobalVar.FaceBlocks[0].Height_M * Math.Cos(Section.WallStructure.Geometry.Tilt);
		// The new structure is a copy of the current one. Element 0 is then selected, which is the
		// structure just added only if the list was empty beforehand.
		Section.WallStructures.Add(new WallStructure(Section.WallStructure, Section.DesignMethod));
		Section.WallStructure = Section.WallStructures[0];
		WallStructureRef = Section.WallStructure;
		WallStructureRef.WallRows.Add(row);
		WallStructureRef.WallRows[0].Blocks[0].Vendor =
			GlobalVar.AllVendors[Routines.Routines.FindVendor(GlobalVar.BlockVendor.CompanyName)];
		WallStructureRef.WallRows[0].BlockOrigin = row.Blocks[0].BlockOrigin;
		WallStructureRef.WallRows[0].CopyBlock(row.Blocks[0]);
		// Design height runs from the row's origin Y up to Ht, so a row at Y 0 gives the full
		// height.
		WallStructureRef.Geometry.DesignHt = WallStructureRef.Geometry.Ht - row.BlockOrigin.Y;
		if (gravity) Calculate(TCalcMode.cmNewCalc);
	}
}
