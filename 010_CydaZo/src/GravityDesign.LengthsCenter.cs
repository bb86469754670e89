/*
 * Computes a lever arm and a height for each weight and load on the wall and writes them into the
 * LenXC and LenYC arrays of the wall's Results object, one array slot per force number. The base
 * width comes from the leveling-pad bottom points when a leveling pad is being calculated, and
 * from the wall's own bottom points otherwise. Each horizontal arm is half that width minus a
 * distance nLength, so arms are measured from the middle of the base. The method makes three
 * passes: weights, slope, live, dead, uniform and second surcharge terms first; then indices 9 to
 * 25, chosen by the sign of the front face angle; then the parapet and water terms. Several
 * indices are written in more than one pass, so the last assignment reached decides what Results
 * holds.
 */
#region Using directives

using System;
using System.Windows.Forms;
using static System.Math;
using CydaZo.Routines;
#endregion
namespace CydaZo
{
  public partial class GravityDesign : WallDesign
  {
    /// <summary>
    /// Reads everything from WallStructureRef and returns nothing, so the geometry points and
    /// centres of mass must already be set before it runs. LenXC and LenYC must hold at least 30
    /// entries and LenY at least 21, because indices up to 29 and 20 are written directly.
    /// </summary>
    public virtual void CalcLengthsCenter()
    //   ************************
    //Calculates X and Y Lengths for center of mass
    {
      // EP matters below only through FFaceAngle, whose sign (negative, zero or positive) picks
      // the arm formulas for indices 9, 10, 11 and 25.
      EarthPressure EP = Routines.Routines.GetEarthPressureExternal(WallStructureRef);
      double nLength;
      double BaseLength;
      // With a leveling pad the base spans the pad's bottom points. For example,
      // BottomFrontLvlPd.X = -0.5 and BottomBackLvlPd.X = 6 give BaseLength 6.5.
      if (Routines.Routines.GetCalcLevelingPad(WallStructureRef) == true)
      {
        BaseLength = WallStructureRef.GeoPts.BottomBackLvlPd.X - WallStructureRef.GeoPts.BottomFrontLvlPd.X;
      }
      else
      {
        BaseLength = WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.BottomFront.X;
      }
      // Half the base. Every arm is TotalLength minus nLength: a force with nLength equal to
      // TotalLength gets arm 0, and one with a larger nLength gets a negative arm. With BaseLength
      // 6.5, TotalLength is 3.25.
      double TotalLength = BaseLength / 2;
      double TrigComponantY = Routines.Routines.GetBlockHeight() * Tan(EP.FFaceAngle);
     
      // All output of the method goes into this shared Results object.
      Results ResReference = Routines.Routines.GetResultsData(WallStructureRef);
      // NoSlopeLimit is an X value that is compared with SlopeToe.X and SlopeOff.X to clip the
      // sloped backfill used for indices 5 and 6. The value passed in depends on
      // Section.VertInterface.
      double NoSlopeLimit = Routines.Routines.GetBackDepth(WallStructureRef, Section.VertInterface);
      //Wedge of Soil Weight #1-Rect
      if (Routines.Routines.GetCalcLevelingPad(WallStructureRef) == true)
      { 
        // Every distance in this branch adds LpWidthFront, so it is counted from the front of the
        // pad and not from the block front.
        nLength = WallStructureRef.CenterOfMassSoil.X + WallStructureRef.Geometry.LpWidthFront;
        ResReference.LenXC[0] = TotalLength - nLength;
        ResReference.LenYC[0] = WallStructureRef.CenterOfMassSoilWedge.Y;
      
        //Blockweight #2
        nLength = WallStructureRef.CenterOfMassBlocks.X + WallStructureRef.Geometry.LpWidthFront;
        // Example: CenterOfMassBlocks.X 1.2 plus LpWidthFront 0.5 gives nLength 1.7. With
        // TotalLength 3.25 the arm is 1.55.
        ResReference.LenXC[1] = TotalLength - nLength;
        ResReference.LenYC[1] = WallStructureRef.CenterOfMassBlocks.Y;

        //Wedge of Soil Weight #3
        nLength = WallStructureRef.CenterOfMassSoilWedge.X + WallStructureRef.Geometry.LpWidthFront;
        ResReference.LenXC[2] = TotalLength - nLength;
        ResReference.LenYC[2] = WallStructureRef.CenterOfMassSoilWedge.Y;

        // Cohesion Force
        if (NoSlopeLimit < WallStructureRef.GeoPts.SlopeOff.X)
        {
          // The limit falls short of SlopeOff.X, so only the triangle from SlopeToe.X to
          // NoSlopeLimit counts. Its centroid lies two thirds of the run from the toe and one
          // third of the rise above DesignHt. Example: toe 1, limit 4 and a slope tangent of 0.5
          // give run 3 and rise 1.5, so the centroid X is 3 and the height is DesignHt + 0.5.
          double TrigComponantY2 = (NoSlopeLimit - WallStructureRef.GeoPts.SlopeToe.X) * Tan(WallStructureRef.Geometry.SlopeAngle);
          ResReference.LenXC[5] = TotalLength - ((NoSlopeLimit - WallStructureRef.GeoPts.SlopeToe.X) * 2d / 3d + WallStructureRef.GeoPts.SlopeToe.X);
          ResReference.LenYC[5] = TrigComponantY2 / 3d + WallStructureRef.Geometry.DesignHt;
        }
        else
        {
            // The limit is at or beyond SlopeOff.X, so the whole run from toe to SlopeOff is used.
            // When the limit equals SlopeOff.X, both forms give the same run.
            double TrigComponantY2 = (WallStructureRef.GeoPts.SlopeOff.X - WallStructureRef.GeoPts.SlopeToe.X) * Tan(WallStructureRef.Geometry.SlopeAngle);
            ResReference.LenXC[5] = TotalLength - ((WallStructureRef.GeoPts.SlopeOff.X - WallStructureRef.GeoPts.SlopeToe.X) * 2f/3f + WallStructureRef.GeoPts.SlopeToe.X);
            ResReference.LenYC[5] = TrigComponantY2 / 3d + WallStructureRef.Geometry.DesignHt;
        }
        // The rectangle of soil between SlopeOff.X and NoSlopeLimit is centred at half that width
        // and at half the slope rise above DesignHt. When NoSlopeLimit equals SlopeOff.X, neither
        // this block nor the one for index 5 writes index 6, so it keeps its earlier value.
        if (NoSlopeLimit > WallStructureRef.GeoPts.SlopeOff.X)
        {
          double TrigComponantY2 = WallStructureRef.GeoPts.SlopeOff.Y - WallStructureRef.GeoPts.SlopeToe.Y;
          ResReference.LenXC[6] = TotalLength - ((NoSlopeLimit - WallStructureRef.GeoPts.SlopeOff.X) / 2 + WallStructureRef.GeoPts.SlopeOff.X);
          ResReference.LenYC[6] = TrigComponantY2 / 2d + WallStructureRef.Geometry.DesignHt;
      }

        // Live Loads
        if(WallStructureRef.GeoPts.LLOffset.X < WallStructureRef.GeoPts.BottomBack.X)
        {
          // A live load that starts in front of BottomBack.X is taken only up to BottomBack.X.
          // BottomBack - (BottomBack - LLOffset)/2 is the midpoint of LLOffset.X and BottomBack.X.
          // For example, 6 and 2 give 4.
          if(WallStructureRef.GeoPts.LLWidth.X > WallStructureRef.GeoPts.BottomBack.X)
          {
            nLength = WallStructureRef.GeoPts.BottomBack.X - (WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.LLOffset.X) / 2 + WallStructureRef.Geometry.LpWidthFront;
            ResReference.LenXC[7] = TotalLength - nLength;
          }
          else
          {
            // Same midpoint, but measured from BottomFront.X. For example, BottomFront 0, LLOffset
            // 2 and BottomBack 6 give 4 + 0.5 pad width = 4.5.
            nLength = (WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.LLOffset.X) / 2 + WallStructureRef.GeoPts.LLOffset.X - WallStructureRef.GeoPts.BottomFront.X + WallStructureRef.Geometry.LpWidthFront;
            ResReference.LenXC[7] = TotalLength - nLength;   
          }
        }
        else
        {
          // A live load starting at or behind BottomBack.X gets a zero arm.
          ResReference.LenXC[7] = 0;
        }
        // Surcharge heights are taken as the rise from GradeTop.Y to SlopeOff.Y.
        ResReference.LenYC[7] = WallStructureRef.GeoPts.SlopeOff.Y - WallStructureRef.GeoPts.GradeTop.Y;

        //Dead Loads
        nLength = WallStructureRef.GeoPts.BottomBack.X - (WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.DLOffset.X)/2 + WallStructureRef.Geometry.LpWidthFront;
        ResReference.LenXC[8] = TotalLength - nLength;
        // The inner arms for the dead load leave out LpWidthFront, while the live-load arms in
        // this branch include it. The if/else below reassigns index 8 on every path.
        if(WallStructureRef.GeoPts.DLOffset.X < WallStructureRef.GeoPts.BottomBack.X)
        {
          if(WallStructureRef.GeoPts.DLWidth.X > WallStructureRef.GeoPts.BottomBack.X)
          {
            nLength = WallStructureRef.GeoPts.BottomBack.X - (WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.DLOffset.X) / 2;
            ResReference.LenXC[8] = TotalLength - nLength;
          }
          else
          {
            nLength = (WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.DLOffset.X) / 2 + WallStructureRef.GeoPts.DLOffset.X - WallStructureRef.GeoPts.BottomFront.X;
            ResReference.LenXC[8] = TotalLength - nLength;
          }
        }
        else
        {
          ResReference.LenXC[8] = 0;
        }
        ResReference.LenYC[8] = WallStructureRef.GeoPts.SlopeOff.Y - WallStructureRef.GeoPts.GradeTop.Y;

        //Surcharge Loads #2
        nLength = WallStructureRef.GeoPts.BottomBack.X - (WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.DL2Offset.X)/2 + WallStructureRef.Geometry.LpWidthFront;
        // Index 29 repeats the dead-load pattern using DL2Offset and DL2Width. Every path of the
        // following if/else reassigns it.
        ResReference.LenXC[29] = TotalLength - nLength;
        if(WallStructureRef.GeoPts.DL2Offset.X < WallStructureRef.GeoPts.BottomBack.X)
        {
          if(WallStructureRef.GeoPts.DL2Width.X > WallStructureRef.GeoPts.BottomBack.X)
          {
            nLength = WallStructureRef.GeoPts.BottomBack.X - (WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.DL2Offset.X) / 2;
            ResReference.LenXC[29] = TotalLength - nLength;
          }
          else
          {
            nLength = (WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.DL2Offset.X) / 2 + WallStructureRef.GeoPts.DL2Offset.X - WallStructureRef.GeoPts.BottomFront.X;
            ResReference.LenXC[29] = TotalLength - nLength;
          }
        }
        else
        {
          ResReference.LenXC[29] = 0;
        }
        ResReference.LenYC[29] = WallStructureRef.GeoPts.SlopeOff.Y - WallStructureRef.GeoPts.GradeTop.Y;

        //Uniform Load
        nLength = (WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.UniformOffset.X) / 2 + WallStructureRef.GeoPts.UniformOffset.X - WallStructureRef.GeoPts.BottomFront.X;
        // The uniform load is centred midway between UniformOffset.X and BottomBack.X, measured
        // from BottomFront.X. Its height is half of DesignHt plus the slope rise.
        ResReference.LenXC[19] = TotalLength - nLength;
        ResReference.LenYC[19] = (WallStructureRef.GeoPts.SlopeOff.Y - WallStructureRef.GeoPts.GradeTop.Y + WallStructureRef.Geometry.DesignHt) / 2;

        //Surcharge Loads #2
        if(WallStructureRef.GeoPts.LL2Offset.X < WallStructureRef.GeoPts.BottomBack.X)
        {
          // Both branches of the inner if/else reassign index 26, so this value is replaced.
          nLength = WallStructureRef.GeoPts.BottomBack.X - (WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.LL2Offset.X) / 2 + WallStructureRef.Geometry.LpWidthFront;
          ResReference.LenXC[26] = TotalLength - nLength;
          if(WallStructureRef.GeoPts.LL2Width.X > WallStructureRef.GeoPts.BottomBack.X)
          {
            nLength = WallStructureRef.GeoPts.BottomBack.X - (WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.LL2Offset.X) / 2 + WallStructureRef.Geometry.LpWidthFront;
            ResReference.LenXC[26] = TotalLength - nLength;
          }
          else
          {
            nLength = (WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.LL2Offset.X) / 2 + WallStructureRef.GeoPts.LL2Offset.X - WallStructureRef.GeoPts.BottomFront.X + WallStructureRef.Geometry.LpWidthFront;
            ResReference.LenXC[26] = TotalLength - nLength;
          }
        }
        else
        {
          ResReference.LenXC[26] = 0;
        }
        ResReference.LenYC[26] = WallStructureRef.GeoPts.SlopeOff.Y - WallStructureRef.GeoPts.GradeTop.Y;
      } // end calcLevelingPad true
      else
      {
        // Without a pad, no LpWidthFront is added, and the centre-of-mass X values are used
        // directly as nLength.
        nLength = WallStructureRef.CenterOfMassSoil.X;
        ResReference.LenXC[0] = TotalLength - nLength;
        ResReference.LenYC[0] = WallStructureRef.CenterOfMassSoilWedge.Y;

        //Blockweight #2
        nLength = WallStructureRef.CenterOfMassBlocks.X;
        ResReference.LenXC[1] = TotalLength - nLength;
        ResReference.LenYC[1] = WallStructureRef.CenterOfMassBlocks.Y;

        //Wedge of Soil Weight #3
        nLength = WallStructureRef.CenterOfMassSoilWedge.X;
        ResReference.LenXC[2] = TotalLength - nLength;
        ResReference.LenYC[2] = WallStructureRef.CenterOfMassSoilWedge.Y;

        // Cohesion Force
        if (NoSlopeLimit < WallStructureRef.GeoPts.SlopeOff.X)
        {
          double TrigComponantY2 = (NoSlopeLimit - WallStructureRef.GeoPts.SlopeToe.X) * Tan(WallStructureRef.Geometry.SlopeAngle);
          ResReference.LenXC[5] = TotalLength - ((NoSlopeLimit - WallStructureRef.GeoPts.SlopeToe.X) * 2d / 3d + WallStructureRef.GeoPts.SlopeToe.X);
          ResReference.LenYC[5] = TrigComponantY2 / 3d + WallStructureRef.Geometry.DesignHt;
        }
        else
        {
            double TrigComponantY2 = (WallStructureRef.GeoPts.SlopeOff.X - WallStructureRef.GeoPts.SlopeToe.X) * Tan(WallStructureRef.Geometry.SlopeAngle);
            ResReference.LenXC[5] = TotalLength - ((WallStructureRef.GeoPts.SlopeOff.X - WallStructureRef.GeoPts.SlopeToe.X) * 2f/3f + WallStructureRef.GeoPts.SlopeToe.X);
            ResReference.LenYC[5] = TrigComponantY2 / 3d + WallStructureRef.Geometry.DesignHt;
        }
        if (NoSlopeLimit > WallStructureRef.GeoPts.SlopeOff.X)
        {
          double TrigComponantY2 = WallStructureRef.GeoPts.SlopeOff.Y - WallStructureRef.GeoPts.SlopeToe.Y;
          ResReference.LenXC[6] = TotalLength - ((NoSlopeLimit - WallStructureRef.GeoPts.SlopeOff.X) / 2 + WallStructureRef.GeoPts.SlopeOff.X);
          ResReference.LenYC[6] = TrigComponantY2 / 2d + WallStructureRef.Geometry.DesignHt;
        }

        // Live Loads
        if(WallStructureRef.GeoPts.LLOffset.X < WallStructureRef.GeoPts.BottomBack.X)
        {
          // Section.VertInterface chooses the back limit of a load: BottomBack.X when set,
          // GradeTop.X otherwise.
          if(Section.VertInterface == true)
          {
            if(WallStructureRef.GeoPts.LLWidth.X > WallStructureRef.GeoPts.BottomBack.X)
            {
              nLength = WallStructureRef.GeoPts.BottomBack.X - (WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.LLOffset.X) / 2;
              ResReference.LenXC[7] = TotalLength - nLength;
            }
            else
            {
              nLength = (WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.LLOffset.X) / 2 + WallStructureRef.GeoPts.LLOffset.X - WallStructureRef.GeoPts.BottomFront.X;
              ResReference.LenXC[7] = TotalLength - nLength;   
            }
          }
          else
          {
            // Here the load is cut off at GradeTop.X instead of BottomBack.X. Its centre is the
            // midpoint of LLOffset.X and GradeTop.X.
            if(WallStructureRef.GeoPts.LLWidth.X > WallStructureRef.GeoPts.GradeTop.X)
            {
              nLength = WallStructureRef.GeoPts.GradeTop.X - (WallStructureRef.GeoPts.GradeTop.X - WallStructureRef.GeoPts.LLOffset.X) / 2;
              ResReference.LenXC[7] = TotalLength - nLength;
            }
            else
            {
              nLength = (WallStructureRef.GeoPts.GradeTop.X - WallStructureRef.GeoPts.LLOffset.X) / 2 + WallStructureRef.GeoPts.LLOffset.X - WallStructureRef.GeoPts.BottomFront.X;
              ResReference.LenXC[7] = TotalLength - nLength;   
            }
          }
        }
        else
        {
          ResReference.LenXC[7] = 0;
        }
        ResReference.LenYC[7] = WallStructureRef.GeoPts.SlopeOff.Y - WallStructureRef.GeoPts.GradeTop.Y;

        //Dead Loads
        nLength = WallStructureRef.GeoPts.BottomBack.X - (WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.DLOffset.X)/2;
        ResReference.LenXC[8] = TotalLength - nLength;
        if(WallStructureRef.GeoPts.DLOffset.X < WallStructureRef.GeoPts.BottomBack.X)
        {
          if(Section.VertInterface == true)
          {
            if(WallStructureRef.GeoPts.DLWidth.X > WallStructureRef.GeoPts.BottomBack.X)
            {
              nLength = WallStructureRef.GeoPts.BottomBack.X - (WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.DLOffset.X) / 2;
              ResReference.LenXC[8] = TotalLength - nLength;
            }
            else
            {
              nLength = (WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.DLOffset.X) / 2 + WallStructureRef.GeoPts.DLOffset.X - WallStructureRef.GeoPts.BottomFront.X;
              ResReference.LenXC[8] = TotalLength - nLength;   
            }
          }
          else
          {
            if(WallStructureRef.GeoPts.DLWidth.X > WallStructureRef.GeoPts.GradeTop.X)
            {
              nLength = WallStructureRef.GeoPts.GradeTop.X - (WallStructureRef.GeoPts.GradeTop.X - WallStructureRef.GeoPts.DLOffset.X) / 2;
              ResReference.LenXC[8] = TotalLength - nLength;
            }
            else
            {
              // This arm spans from DLOffset.X to BottomBack.X but measures from GradeTopFront.X
              // rather than BottomFront.X.
              nLength = (WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.DLOffset.X) / 2 + WallStructureRef.GeoPts.DLOffset.X - WallStructureRef.GeoPts.GradeTopFront.X;
              ResReference.LenXC[8] = TotalLength - nLength;   
            }
          }
        }
        else
        {
          ResReference.LenXC[8] = 0;
        }
        ResReference.LenYC[8] = WallStructureRef.GeoPts.SlopeOff.Y - WallStructureRef.GeoPts.GradeTop.Y;

        //Surcharge Loads #2
        if(WallStructureRef.GeoPts.LL2Offset.X < WallStructureRef.GeoPts.BottomBack.X)
        {
          // Every path of the index-26 block that follows reassigns these values. The non-pad part
          // of the next pass then assigns index 26 again.
          nLength = WallStructureRef.GeoPts.BottomBack.X - (WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.LL2Offset.X) / 2 + WallStructureRef.Geometry.LpWidthFront;
          ResReference.LenXC[26] = TotalLength - nLength;
          if(WallStructureRef.GeoPts.LL2Width.X > WallStructureRef.GeoPts.BottomBack.X)
          {
            nLength = WallStructureRef.GeoPts.BottomBack.X - (WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.LL2Offset.X) / 2;
            ResReference.LenXC[26] = TotalLength - nLength;
          }
          else
          {
            nLength = (WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.LL2Offset.X) / 2 + WallStructureRef.GeoPts.LL2Offset.X - WallStructureRef.GeoPts.BottomFront.X;
            ResReference.LenXC[26] = TotalLength - nLength;
          }
        }
        else
        {
          ResReference.LenXC[26] = 0;
        }
        ResReference.LenYC[26] = WallStructureRef.GeoPts.SlopeOff.Y - WallStructureRef.GeoPts.GradeTop.Y;

        //Uniform Load
        ResReference.LenXC[19] = (WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.UniformOffset.X) / 2 + WallStructureRef.GeoPts.UniformOffset.X - WallStructureRef.GeoPts.BottomFront.X > (BaseLength / 2) ? BaseLength / 2 - (WallStructureRef.GeoPts.BottomBack.X -  WallStructureRef.GeoPts.UniformOffset.X) / 2 + WallStructureRef.GeoPts.UniformOffset.X - WallStructureRef.GeoPts.BottomFront.X : (WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.UniformOffset.X) / 2 + WallStructureRef.GeoPts.UniformOffset.X - WallStructureRef.GeoPts.BottomFront.X - BaseLength / 2;
        ResReference.LenYC[19] = (WallStructureRef.GeoPts.SlopeOff.Y - WallStructureRef.GeoPts.GradeTop.Y + WallStructureRef.Geometry.DesignHt) / 2;

        //Surcharge Loads #2
        if(WallStructureRef.GeoPts.LL2Offset.X < WallStructureRef.GeoPts.BottomBack.X)
        {
          if(WallStructureRef.GeoPts.LL2Width.X > WallStructureRef.GeoPts.BottomBack.X)
          {
            // Both arms give minus the distance between the midpoint m and half the base, so the
            // value is never positive. For example, BottomBack 6, LL2Offset 2 and BaseLength 6
            // give m = 4 and a result of -1; m = 2 would also give -1.
            ResReference.LenXC[26] = (WallStructureRef.GeoPts.BottomBack.X - (WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.LL2Offset.X) / 2) > (BaseLength / 2) ? BaseLength / 2 - (WallStructureRef.GeoPts.BottomBack.X - (WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.LL2Offset.X) / 2) : (WallStructureRef.GeoPts.BottomBack.X - (WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.LL2Offset.X) / 2) - BaseLength / 2;
          }
          else
          {
            // Same signed pattern as above, with m measured from BottomFront.X: the result equals
            // -|m - BaseLength/2|.
            ResReference.LenXC[26] = (WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.LL2Offset.X) / 2 + WallStructureRef.GeoPts.LL2Offset.X - WallStructureRef.GeoPts.BottomFront.X > (BaseLength / 2) ? BaseLength / 2- ((WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.LL2Offset.X) / 2 + WallStructureRef.GeoPts.LL2Offset.X - WallStructureRef.GeoPts.BottomFront.X) : (WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.LL2Offset.X) / 2 + WallStructureRef.GeoPts.LL2Offset.X - WallStructureRef.GeoPts.BottomFront.X - BaseLength / 2;
          }
        }
        else
        {
          ResReference.LenXC[26] = 0;
        }
        // Height at half of DesignHt plus the slope rise. The next pass overwrites it in the
        // non-pad case.
        ResReference.LenYC[26] = (WallStructureRef.GeoPts.SlopeOff.Y - WallStructureRef.GeoPts.GradeTop.Y + WallStructureRef.Geometry.DesignHt) / 2;
      }//end calc leveling pad false
      // Second pass: the arms for indices 9, 10, 11 and 25 depend on the sign of FFaceAngle. Index
      // 9 sits one third of the way from the back toward GradeTop.X, and the others sit halfway.
      if (Routines.Routines.GetCalcLevelingPad(WallStructureRef) == true)
      {
        if(EP.FFaceAngle < 0)
        {
          // Both arms write the same LenXC values. The heights that the first arm also writes are
          // all reassigned after the face-angle branches, whatever the angle is.
          if(GlobalVar.Preferences.ForcesToBaseOfConcretePad)
          {
            // Example: BottomBackLvlPd.X 6, GradeTop.X 3 and LpWidthFront 0.5 give nLength 6 - 1 +
            // 0.5 = 5.5 and an arm of 3.25 - 5.5 = -2.25. The halfway form gives 5 and -1.75.
            nLength = WallStructureRef.GeoPts.BottomBackLvlPd.X - (WallStructureRef.GeoPts.BottomBackLvlPd.X - WallStructureRef.GeoPts.GradeTop.X) / 3 + WallStructureRef.Geometry.LpWidthFront;
            ResReference.LenXC[9] = TotalLength - nLength;
            ResReference.LenYC[10] = (WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.BottomBackLvlPd.Y) / 3;
            nLength = WallStructureRef.GeoPts.BottomBackLvlPd.X - (WallStructureRef.GeoPts.BottomBackLvlPd.X - WallStructureRef.GeoPts.GradeTop.X) / 2 + WallStructureRef.Geometry.LpWidthFront;
            ResReference.LenXC[10] = TotalLength - nLength;
            ResReference.LenYC[10] = (WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.BottomBackLvlPd.Y) / 2;

            nLength = WallStructureRef.GeoPts.BottomBackLvlPd.X - (WallStructureRef.GeoPts.BottomBackLvlPd.X - WallStructureRef.GeoPts.GradeTop.X) / 2 + WallStructureRef.Geometry.LpWidthFront;
            ResReference.LenXC[11] = TotalLength - nLength;
            ResReference.LenYC[11] = (WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.BottomBackLvlPd.Y) / 2;

            nLength = WallStructureRef.GeoPts.BottomBackLvlPd.X - (WallStructureRef.GeoPts.BottomBackLvlPd.X - WallStructureRef.GeoPts.GradeTop.X) / 2 + WallStructureRef.Geometry.LpWidthFront;
            ResReference.LenXC[25] = TotalLength - nLength;
            ResReference.LenYC[25] = (WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.BottomBackLvlPd.Y) / 2;
          }
          else
          {
            nLength = WallStructureRef.GeoPts.BottomBackLvlPd.X - (WallStructureRef.GeoPts.BottomBackLvlPd.X - WallStructureRef.GeoPts.GradeTop.X) / 3 + WallStructureRef.Geometry.LpWidthFront;
            ResReference.LenXC[9] = TotalLength - nLength;
            nLength = WallStructureRef.GeoPts.BottomBackLvlPd.X - (WallStructureRef.GeoPts.BottomBackLvlPd.X - WallStructureRef.GeoPts.GradeTop.X) / 2 + WallStructureRef.Geometry.LpWidthFront;
            ResReference.LenXC[10] = TotalLength - nLength;

            nLength = WallStructureRef.GeoPts.BottomBackLvlPd.X - (WallStructureRef.GeoPts.BottomBackLvlPd.X - WallStructureRef.GeoPts.GradeTop.X) / 2 + WallStructureRef.Geometry.LpWidthFront;
            ResReference.LenXC[11] = TotalLength - nLength;

            nLength = WallStructureRef.GeoPts.BottomBackLvlPd.X - (WallStructureRef.GeoPts.BottomBackLvlPd.X - WallStructureRef.GeoPts.GradeTop.X) / 2 + WallStructureRef.Geometry.LpWidthFront;
            ResReference.LenXC[25] = TotalLength - nLength;
          }
        }
        else
        {
          // With a zero face angle, all four arms use the full distance from the pad front to
          // BottomBack.X. A positive angle falls to the else and uses the same formulas as a
          // negative angle.
          if(EP.FFaceAngle == 0)
          {
            nLength = WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.BottomFrontLvlPd.X + WallStructureRef.Geometry.LpWidthFront;
            ResReference.LenXC[9] = TotalLength - nLength;

            nLength = WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.BottomFrontLvlPd.X + WallStructureRef.Geometry.LpWidthFront;
            ResReference.LenXC[10] = TotalLength - nLength;

            nLength = WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.BottomFrontLvlPd.X + WallStructureRef.Geometry.LpWidthFront;
            ResReference.LenXC[11] = TotalLength - nLength;

            nLength = WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.BottomFrontLvlPd.X + WallStructureRef.Geometry.LpWidthFront;
            ResReference.LenXC[25] = TotalLength - nLength;
          }
          else
          {
            nLength = WallStructureRef.GeoPts.BottomBackLvlPd.X - (WallStructureRef.GeoPts.BottomBackLvlPd.X - WallStructureRef.GeoPts.GradeTop.X) / 3 + WallStructureRef.Geometry.LpWidthFront;
            ResReference.LenXC[9] = TotalLength - nLength;

            nLength = WallStructureRef.GeoPts.BottomBackLvlPd.X - (WallStructureRef.GeoPts.BottomBackLvlPd.X - WallStructureRef.GeoPts.GradeTop.X) / 2 + WallStructureRef.Geometry.LpWidthFront;
            ResReference.LenXC[10] = TotalLength - nLength;

            nLength = WallStructureRef.GeoPts.BottomBackLvlPd.X - (WallStructureRef.GeoPts.BottomBackLvlPd.X - WallStructureRef.GeoPts.GradeTop.X) / 2 + WallStructureRef.Geometry.LpWidthFront;
            ResReference.LenXC[11] = TotalLength - nLength;

            nLength = WallStructureRef.GeoPts.BottomBackLvlPd.X - (WallStructureRef.GeoPts.BottomBackLvlPd.X - WallStructureRef.GeoPts.GradeTop.X) / 2 + WallStructureRef.Geometry.LpWidthFront;
            ResReference.LenXC[25] = TotalLength - nLength;
          }
        }
        // With water on the back side and a non-negative back water elevation, CalcEquivalentHt
        // supplies the height of index 9 instead of the one-third rule.
        if(WallStructureRef.Geometry.Water && WallStructureRef.GeoPts.W_ElevBack.Y >= 0)
        {
          ResReference.LenYC[9] = CalcEquivalentHt();
        }
        else
        {
          // One third of the height from the pad bottom to grade. For example, GradeTop.Y 9 and
          // BottomBackLvlPd.Y -1 give 10/3.
          ResReference.LenYC[9] = (WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.BottomBackLvlPd.Y) / 3;
        }
        ResReference.LenYC[10] = (WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.BottomBackLvlPd.Y) / 2;
        ResReference.LenYC[11] = (WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.BottomBackLvlPd.Y) / 2;
        ResReference.LenYC[25] = (WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.BottomBackLvlPd.Y) / 2;
        // Indices 12 to 16 reuse the arm of index 10. Index 16 takes half the height to SlopeInt.Y
        // rather than to GradeTop.Y.
        ResReference.LenXC[12] = ResReference.LenXC[10];
        ResReference.LenYC[12] = 0.5f * (WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.BottomBackLvlPd.Y);

        ResReference.LenXC[13] = ResReference.LenXC[10];
        ResReference.LenYC[13] = 0.5f * (WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.BottomBackLvlPd.Y);

        ResReference.LenXC[14] = ResReference.LenXC[10];
        ResReference.LenYC[14] = 0.5f * (WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.BottomBackLvlPd.Y);

        ResReference.LenXC[15] = ResReference.LenXC[10];
        ResReference.LenYC[15] = 0.5f * (WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.BottomBackLvlPd.Y);

        ResReference.LenXC[16] = ResReference.LenXC[10];
        ResReference.LenYC[16] = 0.5f * (WallStructureRef.GeoPts.SlopeInt.Y - WallStructureRef.GeoPts.BottomBackLvlPd.Y);
        // Index 17 takes half the arm of index 9 and sits at SlopeInt.Y raised by the pad
        // thickness.
        ResReference.LenXC[17] = ResReference.LenXC[9] / 2;
        ResReference.LenYC[17] = WallStructureRef.GeoPts.SlopeInt.Y + WallStructureRef.Geometry.LpThickness;
        ResReference.LenYC[18] = 0;

        // These heights are read from LenY, a separate array from LenYC. Index 20 is written into
        // LenY as well.
        ResReference.LenXC[19] = ResReference.LenXC[10];
        ResReference.LenYC[19] = ResReference.LenY[10];
        ResReference.LenXC[20] = ResReference.LenXC[10];
        ResReference.LenY[20] = ResReference.LenY[10];
        ResReference.LenXC[22] = ResReference.LenXC[10];
        ResReference.LenYC[22] = ResReference.LenY[10];
      }
      else
      {
        //Reaction at Closing Slab #26
        nLength = (WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.LL2Offset.X) / 2 + WallStructureRef.GeoPts.LL2Offset.X - WallStructureRef.GeoPts.BottomFront.X;
        // This unconditional assignment replaces every index-26 value set in the first pass
        // without a pad, whatever LL2Offset.X is.
        ResReference.LenXC[26] = TotalLength - nLength;
        ResReference.LenYC[26] = WallStructureRef.GeoPts.SlopeOff.Y - WallStructureRef.GeoPts.GradeTop.Y;

        // Without a pad, the arms are measured from BottomFront.X and no pad width is added.
        if(EP.FFaceAngle < 0)
        {
          //Surcharge Horizontal #9
          nLength = WallStructureRef.GeoPts.BottomBack.X - (WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.GradeTop.X) / 3 - WallStructureRef.GeoPts.BottomFront.X;
          ResReference.LenXC[9] = TotalLength - nLength;

          nLength = WallStructureRef.GeoPts.BottomBack.X - (WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.GradeTop.X) / 2 - WallStructureRef.GeoPts.BottomFront.X;
          ResReference.LenXC[10] = TotalLength - nLength;
          nLength = WallStructureRef.GeoPts.BottomBack.X - (WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.GradeTop.X)/2 - WallStructureRef.GeoPts.BottomFront.X;
          ResReference.LenXC[11] = TotalLength - nLength;
          nLength = WallStructureRef.GeoPts.BottomBack.X - (WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.GradeTop.X)/2 - WallStructureRef.GeoPts.BottomFront.X;
          ResReference.LenXC[25] = TotalLength - nLength;
        }
        else
        {
          if(EP.FFaceAngle == 0)
          {
            // With a vertical face, every arm uses the full base width, so each arm equals
            // TotalLength - BaseLength, that is -BaseLength/2.
            nLength = WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.BottomFront.X;
            ResReference.LenXC[9] = TotalLength - nLength;

            nLength = WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.BottomFront.X;
            ResReference.LenXC[10] = TotalLength - nLength;

            nLength = WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.BottomFront.X;
            ResReference.LenXC[11] = TotalLength - nLength;

            nLength = WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.BottomFront.X;
            ResReference.LenXC[11] = TotalLength - nLength;

            nLength = WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.BottomFront.X;
            ResReference.LenXC[25] = TotalLength - nLength;
          }
          else
          {
            nLength = WallStructureRef.GeoPts.BottomBack.X - (WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.GradeTop.X) / 3 - WallStructureRef.GeoPts.BottomFront.X;
            ResReference.LenXC[9] = TotalLength - nLength;

            nLength = WallStructureRef.GeoPts.BottomBack.X - (WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.GradeTop.X) / 2 - WallStructureRef.GeoPts.BottomFront.X;
            ResReference.LenXC[10] = TotalLength - nLength;

            nLength = WallStructureRef.GeoPts.BottomBack.X - (WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.GradeTop.X) / 2 - WallStructureRef.GeoPts.BottomFront.X;
            ResReference.LenXC[11] = TotalLength - nLength;

            nLength = WallStructureRef.GeoPts.BottomBack.X - (WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.GradeTop.X) / 2 - WallStructureRef.GeoPts.BottomFront.X;
            ResReference.LenXC[11] = TotalLength - nLength;

            nLength = WallStructureRef.GeoPts.BottomBack.X - (WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.GradeTop.X)/2 - WallStructureRef.GeoPts.BottomFront.X;
            ResReference.LenXC[25] = TotalLength - nLength;
          }
        }
        // Without a pad, CalcEquivalentHt is used only when BottomBack.Y is also below ElevFront.
        if(WallStructureRef.Geometry.Water && WallStructureRef.GeoPts.W_ElevBack.Y >= 0 && WallStructureRef.GeoPts.BottomBack.Y < WallStructureRef.Geometry.ElevFront)
        {
         ResReference.LenYC[9] = CalcEquivalentHt();
        }
        else
        {
          ResReference.LenYC[9] = (WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.BottomBack.Y) / 3;
        }
        ResReference.LenYC[10] = (WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.BottomBack.Y) / 2;
        ResReference.LenYC[11] = (WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.BottomBack.Y) / 2;
        ResReference.LenYC[25] = (WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.BottomBack.Y) / 2;

        //Surcharge Horizontal #12
        ResReference.LenXC[12] = ResReference.LenXC[10];
        // Index 12 uses half the height to grade, while indices 13 to 15 use 0.6 of it.
        ResReference.LenYC[12] = 0.5f * (WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.BottomBack.Y);

        ResReference.LenXC[13] = ResReference.LenXC[10];
        ResReference.LenYC[13] = 0.6f * (WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.BottomBack.Y);
        
        nLength = WallStructureRef.GeoPts.GradeTop.Y / 2;
        ResReference.LenXC[14] = ResReference.LenXC[10];
        ResReference.LenYC[14] = 0.6f * (WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.BottomBack.Y);

        nLength = WallStructureRef.GeoPts.GradeTop.Y / 2;
        ResReference.LenXC[15] = ResReference.LenXC[10];
        ResReference.LenYC[15] = 0.6f * (WallStructureRef.GeoPts.GradeTop.Y - WallStructureRef.GeoPts.BottomBack.Y);

        // Index 16 takes the arm of index 9 here, and the arm of index 10 in the pad case.
        ResReference.LenXC[16] = ResReference.LenXC[9];
        ResReference.LenYC[16] = 0.6f * (WallStructureRef.GeoPts.SlopeInt.Y - WallStructureRef.GeoPts.BottomBack.Y);
        ResReference.LenXC[17] = ResReference.LenXC[9] / 2;
        ResReference.LenYC[17] = WallStructureRef.GeoPts.SlopeInt.Y;
      }
      // These copies run for both pad cases. Indices 19 and 20 are reassigned just below, and
      // index 22 is reassigned in the water section.
      ResReference.LenXC[19] = ResReference.LenXC[10];
      ResReference.LenYC[19] = ResReference.LenY[10];
      ResReference.LenXC[20] = ResReference.LenXC[10];
      ResReference.LenYC[20] = ResReference.LenY[10];
      ResReference.LenXC[22] = ResReference.LenXC[10];
      ResReference.LenYC[22] = ResReference.LenY[10];
      // Index 18 is cleared in both coordinates only without a pad. With a pad, only its height
      // was zeroed earlier, and its arm is left as it was.
      if (Routines.Routines.GetCalcLevelingPad(WallStructureRef) == true)
      {
      }
      else
      {
          ResReference.LenXC[18] = 0;
          ResReference.LenYC[18] = 0;
      }
      // Final values for indices 19 and 20: the arm and the LenYC height of index 10.
      ResReference.LenXC[19] = ResReference.LenXC[10];
      ResReference.LenYC[19] = ResReference.LenYC[10];
      ResReference.LenXC[20] = ResReference.LenXC[10];
      ResReference.LenYC[20] = ResReference.LenYC[10];

      //Dead Load on Paraphet Wall
      nLength = WallStructureRef.GeoPts.P_Origin.X + WallStructureRef.Geometry.ParapetWallWidth / 2;
      if (Routines.Routines.GetCalcLevelingPad(WallStructureRef) == true)
      {
        nLength = nLength + WallStructureRef.Geometry.LpWidthFront;
      }
      ResReference.LenXC[21] = TotalLength - nLength;
      ResReference.LenYC[21] = WallStructureRef.GeoPts.P_Origin.Y;

      double PHt = WallStructureRef.Geometry.Ht - WallStructureRef.Geometry.DesignHt;

      // The arm of index 22 uses the unpadded base width. Without a pad it is therefore
      // -BaseLength/2: a base of 6 gives -3.
      nLength = WallStructureRef.GeoPts.BottomBack.X - WallStructureRef.GeoPts.BottomFront.X;
      ResReference.LenXC[22] = TotalLength - nLength;
      if(WallStructureRef.Geometry.Water == true)
      {
        // Water pressure acts at one third of the water depth. When the back water is above Ht,
        // both sides are capped at Ht/3.
        if(GlobalVar.Gravity == true)
        {
          if(WallStructureRef.GeoPts.W_ElevBack.Y <= WallStructureRef.Geometry.Ht)
          {
            ResReference.LenYC[22] = WallStructureRef.GeoPts.W_ElevBack.Y / 3;
            ResReference.LenYC[23] = WallStructureRef.GeoPts.W_ElevFront.Y / 3;
          }
          else
          {
            ResReference.LenYC[22] = WallStructureRef.Geometry.Ht / 3;
            ResReference.LenYC[23] = WallStructureRef.Geometry.Ht / 3;
          }
        }
        else
        {
          // When GlobalVar.Gravity is false, the back height uses W_ElevMSEBack.Y with no cap, and
          // only the front is capped at Ht.
          ResReference.LenYC[22] = WallStructureRef.GeoPts.W_ElevMSEBack.Y / 3;
          if(WallStructureRef.GeoPts.W_ElevFront.Y <= WallStructureRef.Geometry.Ht)
          {
          ResReference.LenYC[23] = WallStructureRef.GeoPts.W_ElevFront.Y / 3;            
          }
          else
          {
          ResReference.LenYC[23] = WallStructureRef.Geometry.Ht / 3;            
          }
      
        }
      }
      else
      {
        // With no water, both water heights start at zero. The front value is replaced just below.
        ResReference.LenYC[22] = 0;
        ResReference.LenYC[23] = 0;
      }

      // The arm of index 23 is taken as the negation of BottomFront.Y.
      ResReference.LenXC[23] = -WallStructureRef.GeoPts.BottomFront.Y;
      // This runs whether or not there is water, so the final LenYC[23] is always one third of
      // W_ElevFront.Y capped at Ht. It replaces every value set for index 23 above.
      if(WallStructureRef.GeoPts.W_ElevFront.Y <= WallStructureRef.Geometry.Ht)
      {
      ResReference.LenYC[23] = WallStructureRef.GeoPts.W_ElevFront.Y / 3;
      }
      else
      {
        ResReference.LenYC[23] = WallStructureRef.Geometry.Ht / 3;
      }
    }//The end of CalcLengthsCenter
  }
}
