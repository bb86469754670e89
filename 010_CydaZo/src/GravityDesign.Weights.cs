/*
 * Computes the vertical weights acting on a wall section and stores them in numbered Weight slots.
 * The slots hold infill gravel (0), concrete or solid block (1), soil blocks (2), sloping backfill
 * (5 and 6), two live-load strips (7 and 11), a dead load (8), a parapet (10) and a uniform load
 * (19). CalcWeights drives the work: when batter plus tilt exceeds 8 degrees it first calls
 * CalcCenterOfMass to find a hinge row, then sums row weights by a vendor-specific rule, then
 * soil, then surcharge strips clipped to a horizontal limit. GetUniformLoadWidths writes
 * uniform-load segments into the shared GeoPts, which the slot 19 sum reads. GetHingeHeight
 * returns a zero-pressure height from block size and lean.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CydaZo.Routines;

namespace CydaZo
{
	public partial class GravityDesign: WallDesign
	{
		/// <summary>
		/// Returns the X where the first uniform-load segment starts: GradeTopFront when the
		/// HeightAtFace preference is set, otherwise GradeTop.
		/// </summary>
		private float GetFaceOfWall()
		{
			float xFace = 0;
			if (GlobalVar.Preferences.HeightAtFace)
			{ xFace = WallStructureRef.GeoPts.GradeTopFront.X; }
			else
			{ xFace = WallStructureRef.GeoPts.GradeTop.X; }
			return xFace;
		}

		/// <summary>
		/// Lays the uniform load out in up to three segments (UniformOffset to UniformWidth, then
		/// the 2 and 3 pairs), placed in the gaps around the live-load strips and ending at
		/// MaxXTop. Cases A, B3 and any unlisted case write only the first pair, so the other pairs
		/// keep whatever values they already had.
		/// </summary>
		private void GetUniformLoadWidths()
		{
			switch (Routines.Routines.GetLoadCase(WallStructureRef))
			{
				// Every case starts the first segment at the wall face, at grade-top height.
				case ("A"):
					WallStructureRef.GeoPts.UniformOffset.X = GetFaceOfWall();
					WallStructureRef.GeoPts.UniformOffset.Y = WallStructureRef.GeoPts.GradeTop.Y;
					WallStructureRef.GeoPts.UniformWidth.X = (float)WallStructureRef.GeoPts.MaxXTop.X;
					WallStructureRef.GeoPts.UniformWidth.Y = (float)WallStructureRef.GeoPts.MaxXTop.Y;
					break;
				// B1 leaves a gap for the first live-load strip: face to LLOffset, then LLWidth to
				// MaxXTop, so LLWidth acts as the strip's far end point.
				case ("B1"):
					WallStructureRef.GeoPts.UniformOffset.X = GetFaceOfWall();
					WallStructureRef.GeoPts.UniformOffset.Y = WallStructureRef.GeoPts.GradeTop.Y;
					WallStructureRef.GeoPts.UniformWidth.X = (float)WallStructureRef.GeoPts.LLOffset.X;
					WallStructureRef.GeoPts.UniformWidth.Y = (float)WallStructureRef.GeoPts.LLOffset.Y;
					WallStructureRef.GeoPts.UniformOffset2.X = (float)WallStructureRef.GeoPts.LLWidth.X;
					WallStructureRef.GeoPts.UniformOffset2.Y = (float)WallStructureRef.GeoPts.LLWidth.Y;
					WallStructureRef.GeoPts.UniformWidth2.X = (float)WallStructureRef.GeoPts.MaxXTop.X;
					WallStructureRef.GeoPts.UniformWidth2.Y = (float)WallStructureRef.GeoPts.MaxXTop.Y;
					break;
				// B2 does the same around the second strip, using LL2Offset and LL2Width.
				case ("B2"):
					WallStructureRef.GeoPts.UniformOffset.X = GetFaceOfWall();
					WallStructureRef.GeoPts.UniformOffset.Y = WallStructureRef.GeoPts.GradeTop.Y;
					WallStructureRef.GeoPts.UniformWidth.X = (float)WallStructureRef.GeoPts.LL2Offset.X;
					WallStructureRef.GeoPts.UniformWidth.Y = (float)WallStructureRef.GeoPts.LL2Offset.Y;
					WallStructureRef.GeoPts.UniformOffset2.X = (float)WallStructureRef.GeoPts.LL2Width.X;
					WallStructureRef.GeoPts.UniformOffset2.Y = (float)WallStructureRef.GeoPts.LL2Width.Y;
					WallStructureRef.GeoPts.UniformWidth2.X = (float)WallStructureRef.GeoPts.MaxXTop.X;
					WallStructureRef.GeoPts.UniformWidth2.Y = (float)WallStructureRef.GeoPts.MaxXTop.Y;
					break;
				case ("B3"):
					WallStructureRef.GeoPts.UniformOffset.X = GetFaceOfWall();
					WallStructureRef.GeoPts.UniformOffset.Y = WallStructureRef.GeoPts.GradeTop.Y;
					WallStructureRef.GeoPts.UniformWidth.X = (float)WallStructureRef.GeoPts.MaxXTop.X;
					WallStructureRef.GeoPts.UniformWidth.Y = (float)WallStructureRef.GeoPts.MaxXTop.Y;
					break;
				// C12 fills all three gaps around both strips: face to LLOffset, LLWidth to
				// LL2Offset, and LL2Width to MaxXTop.
				case ("C12"):
					WallStructureRef.GeoPts.UniformOffset.X = GetFaceOfWall();
					WallStructureRef.GeoPts.UniformOffset.Y = WallStructureRef.GeoPts.GradeTop.Y;
					WallStructureRef.GeoPts.UniformWidth.X = (float)WallStructureRef.GeoPts.LLOffset.X;
					WallStructureRef.GeoPts.UniformWidth.Y = (float)WallStructureRef.GeoPts.LLOffset.Y;
					WallStructureRef.GeoPts.UniformOffset2.X = (float)WallStructureRef.GeoPts.LLWidth.X;
					WallStructureRef.GeoPts.UniformOffset2.Y = (float)WallStructureRef.GeoPts.LLWidth.Y;
					WallStructureRef.GeoPts.UniformWidth2.X = (float)WallStructureRef.GeoPts.LL2Offset.X;
					WallStructureRef.GeoPts.UniformWidth2.Y = (float)WallStructureRef.GeoPts.LL2Offset.Y;
					WallStructureRef.GeoPts.UniformOffset3.X = (float)WallStructureRef.GeoPts.LL2Width.X;
					WallStructureRef.GeoPts.UniformOffset3.Y = (float)WallStructureRef.GeoPts.LL2Width.Y;
					WallStructureRef.GeoPts.UniformWidth3.X = (float)WallStructureRef.GeoPts.MaxXTop.X;
					WallStructureRef.GeoPts.UniformWidth3.Y = (float)WallStructureRef.GeoPts.MaxXTop.Y;
					break;
				default:
					WallStructureRef.GeoPts.UniformOffset.X = GetFaceOfWall();
					WallStructureRef.GeoPts.UniformOffset.Y = WallStructureRef.GeoPts.GradeTop.Y;
					WallStructureRef.GeoPts.UniformWidth.X = (float)WallStructureRef.GeoPts.MaxXTop.X;
					WallStructureRef.GeoPts.UniformWidth.Y = (float)WallStructureRef.GeoPts.MaxXTop.Y;
					break;
			}
		}

		/// <summary>
		/// For a wall leaning back, takes the clear horizontal distance (half the block depth, less
		/// half the block height times tan(Batter)), corrects it by cos(Tilt), doubles it and
		/// divides by tan(Batter + Tilt). Example: blockDepth 0.6, blockHt 0.2, Batter 0.1 rad and
		/// Tilt 0 give 2 × (0.3 − 0.0100) / 0.1003, about 5.78.
		/// </summary>
		public virtual double GetHingeHeight(double blockHt, double blockDepth)
		{
			double ZeroPressureHt = 0; // Default at bottom of wall assuming the wall is battered with the bottom third point being theoretically furthest from hinge on wall when tilted
			double ClearBack = blockDepth / 2;  //  1/2 of the block depth is the distance horizontally from the back of the wall to the center of rotation of the blocks
										        // so this is the distance of the top of the wall area subjected to materials and active pressure
										        // from the hinge in order to calculate the active pressure triangle.  If the wall is or becomes a vertical wall, the
                                                // block are assumed to rotate up a little bit meaning that the area subjected to the materials and active pressure now begins
                                                // below the top of the block.  This below the top of the wall is the ZeroPressureHt.

			if (WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt > 0)
				ZeroPressureHt = 2 * ((blockDepth - ClearBack - ((0.5 * blockHt) * Math.Tan(WallStructureRef.Geometry.Batter))) * Math.Cos(WallStructureRef.Geometry.Tilt)) / Math.Tan(WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt);
			else
			{
				// With Batter + Tilt at or below zero, the formula is skipped, because it would
				// divide by the tangent of a non-positive angle. The full design height is
				// returned instead.
				ZeroPressureHt = WallStructureRef.Geometry.DesignHt;
			}
			return ZeroPressureHt;
		}

		/// <summary>
		/// Walks the wall rows from iBaseIndex down to the hinge row, summing concrete, gravel or
		/// solid-block weight by the vendor's rule. It then sums the soil blocks over the same
		/// index range and writes the totals to slots 0–2. Finally it adds the surcharge strips,
		/// clipped to offX in gravity mode and to CalcReinEndBottom.X otherwise.
		/// </summary>
		public virtual void CalcWeights()
		{
			int i;
			double dblBlockWeightSum = 0;

			double dblConcreteWeight = 0;
			double dblConcreteWeightSum = 0;
			double dblGravelWeight = 0;
			double dblGravelWeightSum = 0;
			double dblSoilWeight = 0;
			double dblSoilWeightSum = 0;
			double dblWeight1Sum = 0;
			double dblWeight2Sum = 0;
			double dblWorkV = 0;
			double dblWidth = 0;

			int iBaseIndex = Routines.Routines.GetBaseIndex(WallStructureRef);
			Results results = Routines.Routines.GetResultsData(WallStructureRef);
			EarthPressure ep = Routines.Routines.GetEarthPressureExternal(WallStructureRef);
			// This clears only slots 0 to 11. Slot 19 is cleared further down before it is
			// added to with +=.
			ResetWeights(results);
			// Stays -1 unless TopDesignCheck is set; it then holds the block count and becomes the
			// starting row in place of iBaseIndex.
			int lastBlockIndex = -1;

			if (WallStructureRef.TopDesignCheck)
			{
				lastBlockIndex = Routines.Routines.GetWallBlockCount(WallStructureRef);
			}

			// hingeHt stays 0 unless the lean test finds a hinge, in which case rows with a lower
			// index are left out of both the row loop and the soil loop.
			int hingeHt = 0;
			double cg = 0;
			// Util.Radians(8) turns 8 degrees into radians, so only a combined batter and tilt
			// steeper than that looks for a hinge.
			if (WallStructureRef.Geometry.Batter + WallStructureRef.Geometry.Tilt > Util.Radians(8))  // Reset the iBaseIndex to adjust for possible hinge height above zero
			{
				// Each pass calls CalcCenterOfMass with the same arguments, so hingeHt and cg hold
				// whatever the last call returned.
				for (i = iBaseIndex; i >= 0; i += -1)
					CalcCenterOfMass(ref hingeHt, ref cg);
			}

			if (WallStructureRef.TopDesignCheck)
				iBaseIndex = lastBlockIndex;

			// If the starting row is below the hinge index, st falls back to 0. For example,
			// iBaseIndex 3 with hingeHt 5 sums rows 3 down to 0.
			double st = hingeHt;
			if (iBaseIndex < hingeHt)
				st = 0d;
			for (i = iBaseIndex; i >= st; i += -1)
			{
				PointF Origin = WallStructureRef.WallRows[iBaseIndex].Blocks[0].BlockOrigin;
				// This vendor branch weighs every block in the row and also sets the row's
				// volumes, centres of gravity, slope and intercept.
				if (Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName.ToUpper(), 0, 12, "GRAVITYSTONE"))
				{
					// These per-row accumulators are cleared for each row, while
					// dblConcreteWeightSum and dblGravelWeightSum keep running across all rows for
					// the reported totals.
					dblGravelWeight = 0;
					dblConcreteWeight = 0;
					dblWidth = 0;
					dblWeight1Sum = 0;
					dblWeight2Sum = 0;

					foreach (BlockRec Block in WallStructureRef.WallRows[i].Blocks)
					{
						double dblHeight = 0;
						double dblWeight = 0, dblWeight1 = 0, dblWeight2 = 0, dblX = 0, dblX2 = 0;

						if (Block.Concrete_Vol == 0) // need this to fill out collection for report.  There are cases where the block has not been populated with concrete volume info
						{
							// If the catalogue has no matching block (index -1), Concrete_Vol
							// stays 0 and the block adds no concrete weight.
							int index = Routines.Routines.FindBlock(GlobalVar.BlockVendor.CompanyName, Block.LongName, GlobalVar.BlocksAvailable);
							if (index > -1)
							{
								Block.Concrete_Vol = GlobalVar.BlocksAvailable[index].Concrete_Vol;
								Block.Granular_V = GlobalVar.BlocksAvailable[index].Granular_V;
							}
						}
						dblHeight = 0;
						// An EG block counts only its own Granular_V as gravel. Every other block
						// treats the part of its Height_M by Depth_M section not taken by concrete
						// as gravel.
						if (Block.BlockName == "EG")
						{
							dblWorkV += Block.Granular_V; // volume contributed by extra gravel w/in the block face
							dblHeight = Block.Granular_V * Routines.Routines.GetGravelBouyantWeight(WallStructureRef, WallStructureRef.WallRows[i]); //this block contributes no soil
						}
						else  //all non EG blocks have soil in face profile
						{
							dblWorkV += ((Block.Height_M * Block.Depth_M) - Block.Concrete_Vol);
							if (dblWorkV < 0) dblWorkV = 0;
							if ((Block.Height_M * Block.Depth_M) - Block.Concrete_Vol < 0) // not sure how this could happen but being safe
								dblHeight = 0;
							else
								dblHeight = (Block.Height_M * Block.Depth_M - Block.Concrete_Vol) * Routines.Routines.GetGravelBouyantWeight(WallStructureRef, WallStructureRef.WallRows[i]);
						}

						dblWeight = Block.Concrete_Vol * Routines.Routines.GetBlockBouyantWeight(WallStructureRef, WallStructureRef.WallRows[i]);

						dblWidth += Block.Depth_M;
						// Both weights act at half the block depth. For one block with Depth_M
						// 0.6, gravel 2 and concrete 4, the moments are 0.6 and 1.2, and (0.6 +
						// 1.2) / 6 gives a centre of gravity of 0.3.
						dblX = Block.Depth_M / 2;
						dblX2 = Block.Depth_M / 2;
						dblWeight1 = dblX * dblHeight;
						dblWeight2 = dblX2 * dblWeight;

						dblConcreteWeightSum += dblWeight;
						dblGravelWeightSum += dblHeight;
						dblWeight2Sum += dblWeight2;
						dblWeight1Sum += dblWeight1;
						dblGravelWeight += dblHeight;
						dblConcreteWeight += dblWeight;
					}
					WallStructureRef.WallRows[i].Granular_V = dblWorkV;

					if (dblGravelWeightSum == 0)
					{ // Getting divide by zero error since variable defaults to zero
						WallStructureRef.WallRows[i].Granular_CG = new PointF(0, 0);
					}
					else
					{
						// Both centres sit at half the summed block depth and half the row height
						// above the row origin. Granular_V and Concrete_Vol are then turned back
						// from weights by dividing by Granular_M and Density_M.
						WallStructureRef.WallRows[i].Granular_CG = new PointF(Convert.ToSingle(dblWidth / 2), (float)(WallStructureRef.WallRows[i].BlockOrigin.Y + WallStructureRef.WallRows[i].Height_M / 2));
						WallStructureRef.WallRows[i].Granular_V = dblGravelWeight / WallStructureRef.WallRows[i].Granular_M;
					}
					WallStructureRef.WallRows[i].Concrete_CG = new PointF(Convert.ToSingle(dblWidth / 2), (float)(WallStructureRef.WallRows[i].BlockOrigin.Y + WallStructureRef.WallRows[i].Height_M / 2));
					WallStructureRef.WallRows[i].Concrete_Vol = dblConcreteWeight / WallStructureRef.WallRows[i].Density_M;
					// The moment sums are reset per row, so each row's centre of gravity reflects
					// that row only. A row with no weight gets zero.
					if (dblGravelWeight + dblConcreteWeight == 0)
						WallStructureRef.WallRows[i].CenterOfGravity_M = 0;
					else
						WallStructureRef.WallRows[i].CenterOfGravity_M = (dblWeight1Sum + dblWeight2Sum) / (dblGravelWeight + dblConcreteWeight);
					// Slope and intercept come from the row's first block, which is also what
					// Origin and the other branches index.
					WallStructureRef.WallRows[i].Slope = WallStructureRef.WallRows[i].Blocks[0].Slope;
					WallStructureRef.WallRows[i].Intercept_M = WallStructureRef.WallRows[i].Blocks[0].Intercept_M;
				}
				else if (GlobalVar.BlocksAvailable[0].DesignedByUnitMass)  // BLOCK CHECK  if this is set to true then the following formula works when using MegaLock and other blocks that have designedbyUnit mass set to 'true'
				{
					dblConcreteWeightSum += WallStructureRef.WallRows[i].Blocks[0].Concrete_Vol * Routines.Routines.GetBlockBouyantWeight(WallStructureRef, WallStructureRef.WallRows[i]);
					if (WallStructureRef.WallRows[i].Blocks[0].Granular_V == 0)
					{  // in this case it means that granular volume hasn't been estimated by the vendor so we will "guess" it here, but the result should accurately list the concrete vol and volume of the block as zero

						// The estimated gravel volume is Height_M, scaled by Util.ft_mt(1), times
						// Depth_M, minus the concrete volume. It is written back to both the block
						// and the row.
						Double height = WallStructureRef.WallRows[i].Blocks[0].Height_M * Util.ft_mt(1) * WallStructureRef.WallRows[i].Blocks[0].Depth_M;
						WallStructureRef.WallRows[i].Blocks[0].Granular_V = height - WallStructureRef.WallRows[i].Blocks[0].Concrete_Vol;
						WallStructureRef.WallRows[i].Granular_V = WallStructureRef.WallRows[i].Blocks[0].Granular_V;
					}
					dblGravelWeightSum += WallStructureRef.WallRows[i].Blocks[0].Granular_V * Routines.Routines.GetGravelBouyantWeight(WallStructureRef, WallStructureRef.WallRows[i]);
					WallStructureRef.WallRows[i].Concrete_CG = WallStructureRef.WallRows[i].Blocks[0].Concrete_CG;
					WallStructureRef.WallRows[i].Granular_CG = WallStructureRef.WallRows[i].Blocks[0].Granular_CG;
				}
				else if (GlobalVar.BlockVendor.CompanyName == "NoFines")
				{
					foreach (BlockRec Block in WallStructureRef.WallRows[i].Blocks)
					{
						// Each block's full volume times its density is divided by the first
						// block's Width_M, giving a weight per that width. Two blocks of equal
						// width each add Height_M × Depth_M × Density_M.
						dblConcreteWeightSum += (Block.Height_M * Block.Width_M * Block.Depth_M * Block.Density_M) / WallStructureRef.WallRows[i].Blocks[0].Width_M;
					}
				}
				else if (Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName, 0, 10, "ULTRABLOCK"))
				{
					double workWt;
					// The row is treated as a solid Height_M by Length section at Density_M, with
					// its centre of gravity at mid-length. The next two branches repeat this, and
					// this name test does not upper-case the vendor name.
					WallStructureRef.WallRows[i].CenterOfGravity_M = WallStructureRef.WallRows[i].Length / 2;
					workWt = WallStructureRef.WallRows[i].Height_M * WallStructureRef.WallRows[i].Length * WallStructureRef.WallRows[i].Density_M;
					dblBlockWeightSum += workWt;
				}
				else if (GlobalVar.BlockVendor.CompanyName == "Envirolok")
				{
					double workWt;
					WallStructureRef.WallRows[i].CenterOfGravity_M = WallStructureRef.WallRows[i].Length / 2;
					workWt = WallStructureRef.WallRows[i].Height_M * WallStructureRef.WallRows[i].Length * WallStructureRef.WallRows[i].Density_M;
					dblBlockWeightSum += workWt;
				}
				else if (Routines.Routines.ReturnValueBaskets() || Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName.ToUpper(), 0, 8, "BASELOK GEOCELL"))
				{
					WallStructureRef.WallRows[i].Density_M = WallStructureRef.InternalSoil.Gamma; // need to sync this because the xml doesn't populate density for Baskets
					WallStructureRef.WallRows[i].CenterOfGravity_M = WallStructureRef.WallRows[i].Length / 2;
					double workWt = WallStructureRef.WallRows[i].Height_M * WallStructureRef.WallRows[i].Length * WallStructureRef.WallRows[i].Density_M;
					dblBlockWeightSum += workWt;
				}
				else
				{
					// Any other vendor weighs the row as a solid Height_M by Length section at the
					// buoyant block unit weight, without setting a centre of gravity.
					dblBlockWeightSum += WallStructureRef.WallRows[i].Height_M * WallStructureRef.WallRows[i].Length * Routines.Routines.GetBlockBouyantWeight(WallStructureRef, WallStructureRef.WallRows[i]);
				}
			}

			// Under TopDesignCheck no soil weight is counted; otherwise soil is summed only in
			// gravity mode.
			if (WallStructureRef.TopDesignCheck)
			{
				results.Weight[2] = 0;
			}
			else
			{
				if (GlobalVar.Gravity)
				{
					if (WallStructureRef.SoilBlocks.Count > 0)
					{
						// Runs from hingeHt up to iBaseIndex and stops at the end of SoilBlocks if
						// that list is shorter. When iBaseIndex is below hingeHt it runs zero
						// times, unlike the row loop.
						for (i = (int)(hingeHt); i <= iBaseIndex; i += 1)
						{
							if (i > WallStructureRef.SoilBlocks.Count - 1)
							{
								break;
							}
							// Each soil block's Weight is stored back on the block as Area times
							// the buoyant soil unit weight.
							WallStructureRef.SoilBlocks[i].Weight = WallStructureRef.SoilBlocks[i].Area * Routines.Routines.GetSoilBouyantWeight(WallStructureRef, WallStructureRef.SoilBlocks[i]);
							dblSoilWeight = dblSoilWeight + WallStructureRef.SoilBlocks[i].Weight;
							dblSoilWeightSum = dblSoilWeightSum + WallStructureRef.SoilBlocks[i].Weight * WallStructureRef.SoilBlocks[i].Centroid.X;
						}
						results.Weight[2] = dblSoilWeight;
					}
				}
			}

			// Slot 0 takes the gravel total, slot 1 the concrete or block total and slot 2 the
			// soil total. Which running sum is non-zero depends on the vendor branch taken in the
			// row loop.
			if (Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName.ToUpper(), 0, 12, "GRAVITYSTONE"))
			{
				results.Weight[1] = dblConcreteWeightSum;
				results.Weight[0] = dblGravelWeightSum;
				results.Weight[2] = dblSoilWeight;
			}
			else if (Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName.ToUpper(), 0, 11, "MAGNUMSTONE"))
			{
				results.Weight[1] = dblConcreteWeightSum;
				results.Weight[0] = dblGravelWeightSum;
				results.Weight[2] = dblSoilWeight;
			}
			else if (WallStructureRef.WallRows[0].DesignedByUnitMass == true)
			{
				results.Weight[1] = dblConcreteWeightSum;
				results.Weight[0] = dblGravelWeightSum;
				results.Weight[2] = dblSoilWeight;
			}
			else if (Routines.Routines.CheckName(GlobalVar.BlockVendor.CompanyName, "NoFines"))
			{
				results.Weight[1] = dblConcreteWeightSum;
			}
			else
			{
				// Vendors weighed as solid sections report dblBlockWeightSum; slots 0 and 2 keep
				// their earlier values.
				results.Weight[1] = dblBlockWeightSum;
			}

			if (GlobalVar.Gravity)
			{
				double offX = 0;
				// offX is the horizontal limit for the gravity-mode strips: the bottom back corner
				// with a vertical interface, otherwise the top of grade.
				if (Section.VertInterface)
				{
					offX = WallStructureRef.GeoPts.BottomBack.X;
				}
				else
				{
					offX = WallStructureRef.GeoPts.GradeTop.X;
				}

				if (offX > WallStructureRef.GeoPts.SlopeToe.X)  // Case B - no surcharge behind wall
				{
					// Weight[5] is the soil triangle above the slope toe. Cut at offX it is 0.5 ×
					// d × tan(SlopeAngle) × d × Gamma, with d = offX − SlopeToe.X, so d 2, tan 0.5
					// and Gamma 18 give 18. Past SlopeOff the whole triangle is used.
					if (offX < WallStructureRef.GeoPts.SlopeOff.X)
					{
						WallStructureRef.ResultData.Weight[5] = 0.5 * (offX - WallStructureRef.GeoPts.SlopeToe.X) * Math.Tan(WallStructureRef.Geometry.SlopeAngle) * (offX - WallStructureRef.GeoPts.SlopeToe.X) * WallStructureRef.ExternalSoil.Gamma;
					}
					else
					{
						WallStructureRef.ResultData.Weight[5] = 0.5 * (WallStructureRef.GeoPts.SlopeOff.X - WallStructureRef.GeoPts.SlopeToe.X) * (WallStructureRef.GeoPts.SlopeOff.Y - WallStructureRef.GeoPts.SlopeToe.Y) * WallStructureRef.ExternalSoil.Gamma;
					}
				}
				// Weight[6] is the level band of soil from SlopeOff out to offX, SlopeOff.Y −
				// GradeTop.Y deep.
				if (WallStructureRef.GeoPts.SlopeOff.X < offX)
				{
					WallStructureRef.ResultData.Weight[6] = (offX - WallStructureRef.GeoPts.SlopeOff.X) * (WallStructureRef.GeoPts.SlopeOff.Y - WallStructureRef.GeoPts.GradeTop.Y) * WallStructureRef.ExternalSoil.Gamma;
				}

				// LLWidth.X acts as the strip's far end, so the loaded length is min(offX,
				// LLWidth.X) − LLOffset.X. For example, offset 0.5, end 2.5, offX 1.7 and LiveLoad
				// 10 give 12. Both slope branches clip the strip the same way.
				if (WallStructureRef.Geometry.LiveLoad > 0 && WallStructureRef.GeoPts.LLOffset.X < offX)
				{
					if (WallStructureRef.Geometry.SlopeAngle == 0)
					{
						if (offX < WallStructureRef.GeoPts.LLWidth.X)
						{
							results.Weight[7] = (offX - WallStructureRef.GeoPts.LLOffset.X) * WallStructureRef.Geometry.LiveLoad;
						}
						else
						{
							results.Weight[7] = (WallStructureRef.GeoPts.LLWidth.X - WallStructureRef.GeoPts.LLOffset.X) * WallStructureRef.Geometry.LiveLoad;
						}
					}
					else
					{
						if (offX < WallStructureRef.GeoPts.LLWidth.X)
						{
							results.Weight[7] = (offX - WallStructureRef.GeoPts.LLOffset.X) * WallStructureRef.Geometry.LiveLoad;
						}
						else
						{
							results.Weight[7] = (WallStructureRef.GeoPts.LLWidth.X - WallStructureRef.GeoPts.LLOffset.X) * WallStructureRef.Geometry.LiveLoad;
						}
					}
				}
				// The second live load is clipped the same way into slot 11.
				if (WallStructureRef.Geometry.LiveLoad2 > 0 && WallStructureRef.GeoPts.LL2Offset.X < offX)
				{
					if (WallStructureRef.Geometry.SlopeAngle == 0)
					{
						if (offX < WallStructureRef.GeoPts.LL2Width.X)
						{
							results.Weight[11] = (offX - WallStructureRef.GeoPts.LL2Offset.X) * WallStructureRef.Geometry.LiveLoad2;
						}
						else
						{
							results.Weight[11] = (WallStructureRef.GeoPts.LL2Width.X - WallStructureRef.GeoPts.LL2Offset.X) * WallStructureRef.Geometry.LiveLoad2;
						}
					}
					else
					{
						if (offX < WallStructureRef.GeoPts.LL2Width.X)
						{
							results.Weight[11] = (offX - WallStructureRef.GeoPts.LL2Offset.X) * WallStructureRef.Geometry.LiveLoad2;
						}
						else
						{
							results.Weight[11] = (WallStructureRef.GeoPts.LL2Width.X - WallStructureRef.GeoPts.LL2Offset.X) * WallStructureRef.Geometry.LiveLoad2;
						}
					}
				}

				results.Weight[8] = 0;
				// The dead load uses the same clipping against DLOffset and DLWidth, into slot 8.
				if (WallStructureRef.Geometry.DeadLoad > 0 && WallStructureRef.GeoPts.DLOffset.X < offX)
				{
					if (WallStructureRef.Geometry.SlopeAngle == 0)
					{
						if (offX < WallStructureRef.GeoPts.DLWidth.X)
						{
							results.Weight[8] = (offX - WallStructureRef.GeoPts.DLOffset.X) * WallStructureRef.Geometry.DeadLoad;
						}
						else
						{
							results.Weight[8] = (WallStructureRef.GeoPts.DLWidth.X - WallStructureRef.GeoPts.DLOffset.X) * WallStructureRef.Geometry.DeadLoad;
						}
					}
					else
					{
						if (offX < WallStructureRef.GeoPts.DLWidth.X)
						{

							results.Weight[8] = (offX - WallStructureRef.GeoPts.DLOffset.X) * WallStructureRef.Geometry.DeadLoad;
						}
						else
						{
							results.Weight[8] = (WallStructureRef.GeoPts.DLWidth.X - WallStructureRef.GeoPts.DLOffset.X) * WallStructureRef.Geometry.DeadLoad;
						}
					}
				}
				// For a top design check the wall's own weight is recorded as slots 0 plus 1, with
				// its centre taken from GetBlockCenterOfGravity.
				if (WallStructureRef.TopDesignCheck)
				{
					results.TW_Weight = results.Weight[0] + results.Weight[1];
					results.TW_CG = Routines.Routines.GetBlockCenterOfGravity();
				}
			}
			else
			{
				results.Weight[7] = 0; results.Weight[11] = 0; // Must fill weight collection even if this result is zero so that data is populated in the results object otherwise the program can't interpret click on chart.
				// Outside gravity mode the strips are clipped at CalcReinEndBottom.X instead of
				// offX. When the first test fails, both remaining branches leave slot 7 at zero.
				if (WallStructureRef.Geometry.LiveLoad > 0 && WallStructureRef.GeoPts.LLOffset.X < WallStructureRef.GeoPts.CalcReinEndBottom.X)
				{
					if (WallStructureRef.GeoPts.CalcReinEndBottom.X < WallStructureRef.GeoPts.LLWidth.X)
					{
						results.Weight[7] = (WallStructureRef.GeoPts.CalcReinEndBottom.X - WallStructureRef.GeoPts.LLOffset.X) * WallStructureRef.Geometry.LiveLoad;
					}
					else
					{
						results.Weight[7] = (WallStructureRef.GeoPts.LLWidth.X - WallStructureRef.GeoPts.LLOffset.X) * WallStructureRef.Geometry.LiveLoad;
					}
				}
				else if (WallStructureRef.GeoPts.CalcReinEndBottom.X < WallStructureRef.GeoPts.LLWidth.X)
				{
					results.Weight[7] = 0;
				}
				else
				{
					results.Weight[7] = 0;
				}


				// The second live load follows the same rule into slot 11.
				if (WallStructureRef.Geometry.LiveLoad2 > 0 && WallStructureRef.GeoPts.LL2Offset.X < WallStructureRef.GeoPts.CalcReinEndBottom.X)
				{
					if (WallStructureRef.GeoPts.CalcReinEndBottom.X < WallStructureRef.GeoPts.LL2Width.X)
					{
						results.Weight[11] = (WallStructureRef.GeoPts.CalcReinEndBottom.X - WallStructureRef.GeoPts.LL2Offset.X) * WallStructureRef.Geometry.LiveLoad2;
					}
					else
					{
						results.Weight[11] = (WallStructureRef.GeoPts.LL2Width.X - WallStructureRef.GeoPts.LL2Offset.X) * WallStructureRef.Geometry.LiveLoad2;
					}
				}
				else if (WallStructureRef.GeoPts.CalcReinEndBottom.X < WallStructureRef.GeoPts.LL2Width.X)
				{
					results.Weight[11] = 0;
				}
				else
				{
					results.Weight[11] = 0;
				}

				results.Weight[8] = 0;
				// The dead load follows the same clipping against CalcReinEndBottom.X into slot 8.
				if (WallStructureRef.Geometry.DeadLoad > 0 && WallStructureRef.GeoPts.DLOffset.X < WallStructureRef.GeoPts.CalcReinEndBottom.X)
				{
					if (WallStructureRef.GeoPts.CalcReinEndBottom.X < WallStructureRef.GeoPts.DLWidth.X)
					{
						results.Weight[8] = (WallStructureRef.GeoPts.CalcReinEndBottom.X - WallStructureRef.GeoPts.DLOffset.X) * WallStructureRef.Geometry.DeadLoad;
					}
					else
					{
						results.Weight[8] = (WallStructureRef.GeoPts.DLWidth.X - WallStructureRef.GeoPts.DLOffset.X) * WallStructureRef.Geometry.DeadLoad;
					}
				}
				else if (WallStructureRef.GeoPts.CalcReinEndBottom.X < WallStructureRef.GeoPts.DLWidth.X)
				{
					results.Weight[8] = 0;
				}
				else
				{
					results.Weight[8] = (WallStructureRef.GeoPts.DLWidth.X - WallStructureRef.GeoPts.DLOffset.X) * WallStructureRef.Geometry.DeadLoad;
				}

				results.Weight[19] = 0;
				// Slot 19 counts only the first uniform-load segment. It reads UniformOffset,
				// UniformWidth and UniformOffset2, the fields GetUniformLoadWidths fills for the
				// current load case.
				if (WallStructureRef.Geometry.UniformLoad > 0 && WallStructureRef.GeoPts.UniformOffset.X < WallStructureRef.GeoPts.CalcReinEndBottom.X)
				{
					if (WallStructureRef.GeoPts.CalcReinEndBottom.X < WallStructureRef.GeoPts.UniformOffset2.X)
					{
						results.Weight[19] += (WallStructureRef.GeoPts.CalcReinEndBottom.X - WallStructureRef.GeoPts.UniformOffset.X) * WallStructureRef.Geometry.UniformLoad;
					}
					else
					{
						results.Weight[19] += (WallStructureRef.GeoPts.UniformWidth.X - WallStructureRef.GeoPts.UniformOffset.X) * WallStructureRef.Geometry.UniformLoad;
					}
				}
				else
				{
					if (WallStructureRef.GeoPts.CalcReinEndBottom.X < WallStructureRef.GeoPts.UniformOffset2.X)
					{
						results.Weight[19] += (WallStructureRef.GeoPts.CalcReinEndBottom.X - WallStructureRef.GeoPts.UniformOffset.X) * WallStructureRef.Geometry.UniformLoad;
					}
					else
					{
						results.Weight[19] += (WallStructureRef.GeoPts.UniformWidth.X - WallStructureRef.GeoPts.UniformOffset.X) * WallStructureRef.Geometry.UniformLoad;
					}
				}
				// The parapet weight is set only outside gravity mode, as height × width ×
				// density; for example, 1.0 × 0.3 × 24 gives 7.2.
				results.Weight[10] = WallStructureRef.Geometry.ParapetWallHeight * WallStructureRef.Geometry.ParapetWallWidth * WallStructureRef.Geometry.ParapetWallDensity;
			}
		}

		/// <summary>
		/// Expects the Weight collection to hold at least twelve entries.
		/// </summary>
		private void ResetWeights(Results tmpResultData)
		{
			// resets the weight collection where index = point on slope
			for (int i = 0; i < 12; i++)
			{
				tmpResultData.Weight[i] = 0;
			}
		}

		/// <summary>
		/// Builds a running centre of mass starting at the last row (WallRows.Count − 1) and moving
		/// toward row 0, measuring each row from that last row's origin. It stops at the first row
		/// whose addition moves the centre beyond that row's Length, and reports the hinge row
		/// index and centre through the ref arguments.
		/// </summary>
		public virtual void CalcCenterOfMass(ref int hingeHt, ref double CG)
		{
			double dblWeightedSum = 0;
			double dblSumWeight = 0;

			// With no rows, baseIndex is -1 and the loop body never runs, so hingeHt and CG keep
			// the values passed in.
			int baseIndex = checked(WallStructureRef.WallRows.Count - 1);
			for (int index = baseIndex; index >= 0; index += -1)
			{
				double distance = WallStructureRef.WallRows[index].CenterOfGravity_M;
				// bkTUB places the gravel centre horizontally: the row's origin offset plus
				// Granular_CG.X, shifted by Granular_CG.Y × tan(Tilt) for a tilted wall.
				double bkTUB = WallStructureRef.WallRows[index].BlockOrigin.X - WallStructureRef.WallRows[baseIndex].BlockOrigin.X + WallStructureRef.WallRows[index].Granular_CG.X + WallStructureRef.WallRows[index].Granular_CG.Y * Math.Tan(WallStructureRef.Geometry.Tilt);
				double bkWT = 0;
				double bkWT2 = 0;
				double interiorAngle = Math.Atan(WallStructureRef.WallRows[index].Height_M / 2 / WallStructureRef.WallRows[index].CenterOfGravity_M) - WallStructureRef.Geometry.Tilt;
				double hypotenuse = Math.Sqrt(Util.Square(WallStructureRef.WallRows[index].Height_M / 2) + Util.Square(WallStructureRef.WallRows[index].Length / 2));

				if (WallStructureRef.WallRows[index].Blocks[0].DesignedByUnitMass)
				{
					bkWT = WallStructureRef.WallRows[index].Blocks[0].Concrete_Vol * WallStructureRef.WallRows[index].Blocks[0].Concrete_Density;
					interiorAngle = Math.Atan(WallStructureRef.WallRows[index].Height_M / 2 / WallStructureRef.WallRows[index].Concrete_CG.X) - WallStructureRef.Geometry.Tilt;
					hypotenuse = Math.Sqrt(Util.Square(WallStructureRef.WallRows[index].Height_M / 2) + Util.Square(WallStructureRef.WallRows[index].Concrete_CG.X));
					// Rotates the concrete centre (Concrete_CG.X, Height_M / 2) by Tilt, which
					// equals x·cos(Tilt) + h·sin(Tilt). With x 0.3, h 0.1 and no tilt the distance
					// is 0.3.
					distance = hypotenuse * Math.Cos(interiorAngle);
					bkWT2 = WallStructureRef.WallRows[index].Granular_V * WallStructureRef.WallRows[index].Granular_M;
				}
				else
				{
					// Other blocks count the row as a solid Height_M by Length section at the
					// buoyant unit weight. distance stays as the row's CenterOfGravity_M and there
					// is no separate gravel weight.
					bkWT = WallStructureRef.WallRows[index].Height_M * WallStructureRef.WallRows[index].Length * Routines.Routines.GetBlockBouyantWeight(WallStructureRef, WallStructureRef.WallRows[index]);
				}

				// The gravel moment about bkTUB goes with its weight bkWT2, which is set only for
				// unit-mass blocks; other blocks' row weight already covers their fill.
				dblWeightedSum = dblWeightedSum + (WallStructureRef.WallRows[index].Blocks[0].BlockOrigin.X - WallStructureRef.WallRows[baseIndex].Blocks[0].BlockOrigin.X + distance) * bkWT + bkWT2 * bkTUB;
				dblSumWeight = dblSumWeight + bkWT + bkWT2;
				// Until some weight has been added, the centre is set to the origin, which avoids
				// dividing by zero.
				if (dblSumWeight > 0)
				{
					WallStructureRef.CenterOfMass.X = dblWeightedSum / dblSumWeight;
					WallStructureRef.CenterOfMass.Y = WallStructureRef.Geometry.DesignHt / 2;
				}
				else
				{
					WallStructureRef.CenterOfMass.X = 0;
					WallStructureRef.CenterOfMass.Y = 0;
				}

				// Row 0 never triggers the hinge test, so a wall whose centre stays within the
				// base length ends with hingeHt 0.
				if (index > 0)
				{
					if (WallStructureRef.CenterOfMass.X > WallStructureRef.WallRows[baseIndex].Length)  //End of Hinge
					{
						// On a break, hingeHt points back to the last accepted row and CG is not
						// updated, so CG keeps the earlier centre while CenterOfMass.X holds the
						// value that exceeded the length.
						hingeHt = checked(index + 1);
						break;
					}
					else
					{
						hingeHt = index;
					}
				}
				else
				{
					hingeHt = index;
				}
				CG = WallStructureRef.CenterOfMass.X;
			}
			// Set only when the rounded design height reaches the rounded Ht. It counts rows from
			// the last one down to hingeHt and multiplies by that row's Height_M. With 10 rows of
			// 0.2 and a break at index 4, hingeHt is 5 and (9 − 5 + 1) × 0.2 gives 1.0; with no
			// break it gives 2.0.
			if (Math.Round(WallStructureRef.Geometry.DesignHt, 2) >= Math.Round(WallStructureRef.Geometry.Ht, 2))
				WallStructureRef.HingeHeight = (checked(baseIndex - hingeHt + 1) * WallStructureRef.WallRows[baseIndex].Height_M);
		}
	}
}
