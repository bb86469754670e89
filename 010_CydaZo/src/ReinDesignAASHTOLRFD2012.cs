/*
 * Designs a reinforced segmental retaining wall for one Section using AASHTO LRFD 2012 rules,
 * built on top of the AASHTO 2002 designer. The constructor switches the section to this method
 * and installs AASHTO earth-pressure objects. Calculate then picks a maximum grid spacing from the
 * block sizes, initializes the geogrid layers, and either lays out new reinforcement or checks the
 * existing layers, switching Seismic.SeismicOn off and back on around particular checks.
 * CalcReactions is the pass that is repeated: CalcGeometry places the calculation points,
 * CalcEarthForces sets wall friction and slope angles before computing pressures, and then
 * weights, forces and moments are summed. All state lives in WallStructureRef (GeoPts, Geometry
 * and the earth-pressure objects), so each step relies on values written by the steps before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using CydaZo.Routines;





namespace CydaZo
{
  public partial class ReinDesignAASHTOLRFD2012 : ReinDesignAASHTO2002
  {
    /// <summary>
    /// Sets the section's design method and gives the wall new AASHTO earth-pressure objects. The
    /// internal pressure is built with false and the external, leveling-pad and surcharge pressures
    /// with true, replacing whatever the wall structure held before.
    /// </summary>
    public ReinDesignAASHTOLRFD2012(Section section)
      : base(section)
    {
      section.DesignMethod = TDesignMethod.AASHTO_LRFD_2012;
      section.WallStructure.InternalEP                    = new EarthPressureAASHTO(section.WallStructure, false);
      section.WallStructure.ExternalEP                    = new EarthPressureAASHTO(section.WallStructure, true);
      section.WallStructure.ExternalEP_lvlpad             = new EarthPressureAASHTO(section.WallStructure, true);
      section.WallStructure.SurchargeEP                   = new EarthPressureAASHTO(section.WallStructure, true);
    }

    //----------------------------------------------------
    /// <summary>
    /// AASHTO calculate method
    /// </summary>
    /// <param name="calcMode"></param>
    public override bool Calculate(TCalcMode calcMode, List<Reinforcing> reinforcing) //TDesignReinAAShtoLRFD2012 
    {
      // In recalc mode the wall is rebuilt from the current section data before anything below
      // reads WallRows.
      if (calcMode == TCalcMode.cmReCalc) ReBuildWall(WallStructureRef);
      double maxSpacing;
      double maxHt;

      // When the bottom row is lower than 0.2, every available block is refreshed from the full
      // catalogue for the current vendor. Blocks are matched by Blktype when it is set and by
      // LongName otherwise. A block that is not found is reported and left as it was.
      if (WallStructureRef.WallRows[0].Height_M < 0.2)
      {
        foreach (WallBlocks block in GlobalVar.BlocksAvailable)
        {
          int index;
          // The cast to object makes this a plain reference null test, so any overloaded == on the
          // type is bypassed.
          if ((object)block.Blktype != null) index = Routines.Routines.FindBlock(GlobalVar.BlockVendor.CompanyName, block.Blktype, GlobalVar.AllBlocksAvailable, true);
          else index = Routines.Routines.FindBlock(GlobalVar.BlockVendor.CompanyName, block.LongName, GlobalVar.AllBlocksAvailable, false);
          if (index < 0)
          {
            MessageBox.Show("Unit " + block.LongName + " not found.");
          }
          else block.Copy(GlobalVar.AllBlocksAvailable[index]);
        }
      }

      // maxSpacing starts as the block depth and maxHt as the block height. Every branch below
      // sets WMaxSpacing to a whole number of block heights.
      maxSpacing = Routines.Routines.GetBlockDepth();
      maxHt = Routines.Routines.GetBlockHeight();

      double limitBlockDepth;

      if (WallStructureRef.Geometry.OverrideSpacing)
      {
        // With an override, the user's MaxGridSpacing is rounded to the nearest whole number of
        // courses. For example, 0.65 / 0.2 = 3.25 rounds to 3, giving 0.6. Because this rounds to
        // nearest, the result can exceed the user's value.
        WMaxSpacing = Math.Round(WallStructureRef.Geometry.MaxGridSpacing / maxHt, 0) * maxHt;
      }
      else
      {

        // Without an override the spacing is twice the block depth, capped at 8/3 ft converted to
        // metres (about 0.8128). For example, with maxHt 0.2: 0.8128 / 0.2 = 4.06 rounds to 4,
        // giving 0.8, which is kept. If rounding ever pushes the spacing past the cap, one course
        // is taken off.
        if (2 * maxSpacing > Util.ft_mt(8.0 / 3.0))
        {
          limitBlockDepth = 8.0 / 3.0;

          int constSpaceGrid = (int)Math.Round(Util.ft_mt(limitBlockDepth) / maxHt, 0);
          WMaxSpacing = constSpaceGrid * maxHt;
          if (WMaxSpacing > Util.ft_mt(limitBlockDepth))
          {
            WMaxSpacing = (constSpaceGrid - 1) * maxHt;
          }
        }
        else
        {
          // For example, depth 0.3 and height 0.2 give 0.6 / 0.2 = 3 courses, so the spacing is
          // 0.6.
          WMaxSpacing = (int)Math.Round(2 * maxSpacing / maxHt, 0) * maxHt;
        }

        // The result is then clamped to Geometry.MaxGridSpacing: it is rounded to the nearest
        // whole course, dropped one course if the value rounded to 2 decimals still exceeds the
        // limit and more than one course remains, and never allowed below one block height.
        if (WMaxSpacing > WallStructureRef.Geometry.MaxGridSpacing)
        {
          int spaceGrid = (int)Math.Round(WallStructureRef.Geometry.MaxGridSpacing / maxHt, 0);
          WMaxSpacing = spaceGrid * maxHt;
          if (Math.Round(WMaxSpacing, 2) > WallStructureRef.Geometry.MaxGridSpacing && spaceGrid > 1)
          {
            WMaxSpacing = (spaceGrid - 1) * maxHt;
          }
          if (WMaxSpacing < maxHt)
          {
            WMaxSpacing = maxHt;
          }
        }


        // For this one vendor name, the spacing becomes four block heights whenever that is below
        // MaxGridSpacing. This replaces the value chosen above and can be larger or smaller than
        // it.
        if (GlobalVar.BlockVendor.CompanyName == "Envirolok")
        {
          if (4 * maxHt < WallStructureRef.Geometry.MaxGridSpacing)
          {
            WMaxSpacing = 4 * maxHt;
          }
        }
      }

      // The calculation state and the geogrid layer references, which are filled through ref, must
      // be set up before the layout and checks below.
      CalcInitialize(Section, WallStructureRef);
      Routines.Routines.InitializeGeogridLayers(Section, ref PrimGrid, ref SecGrid, ref ThirdGrid, ref ForthGrid, ref FifthGrid, ref IntermGrid);

      CalcCenterOfMassBlock();

      // New calculation: a starting length is chosen, layers are laid out, and the static checks
      // are run on that layout.
      if (calcMode == TCalcMode.cmNewCalc)
      {
        // A positive Geometry.FixedLen replaces the computed minimum length.
        WallStructureRef.ResultData.FreinLength = SetMinimumReinforcementLength(WallStructureRef);

        if (WallStructureRef.Geometry.FixedLen > 0)
        {
          WallStructureRef.ResultData.FreinLength = WallStructureRef.Geometry.FixedLen;
        }

        // The user's seismic flag is saved so that base shear and layout run static. The flag is
        // restored only around CalcSlidingRein and again near the end of this branch.
        bool seismicOn = WallStructureRef.Seismic.SeismicOn;
        WallStructureRef.Seismic.SeismicOn = false;

        GetBaseShear();
        SetGeogridLayout();

        // An empty layout is treated as an error here, whereas the recalc branch returns false
        // instead.
        if (WallStructureRef.Reinforcing.Count == 0)
        {
          throw (new Exception("No Reinforcing has been calculated"));
        }

        SetSlidingLength();
        
        //get reaction at the end of the slip joint the slip joint zone is a quarter of the block height from the bottom of the wall
        double slipJointHt = WallStructureRef.Reinforcing[WallStructureRef.Reinforcing.Count - 1].ReinOrigin.Y / 4.0;
        // Reactions at the starting length feed the pullout check before sliding-based lengthening
        // is computed with the user's seismic setting.
        CalcReactions(0, WallStructureRef.ResultData.FreinLength);
        CalcPullout(WallStructureRef);
        WallStructureRef.Seismic.SeismicOn = seismicOn;
        CalcSlidingRein();
        WallStructureRef.Seismic.SeismicOn = false;
        //kluge to account for break rule.
        CalcReactions(0, WallStructureRef.Reinforcing[WallStructureRef.Reinforcing.Count - 1].Lngth);
        CalcPullout(WallStructureRef);
        CalcSliding();
        CalcOverturning();
        CalcEccentricity();
        CalcBearing(Routines.Routines.GetBaseLength(WallStructureRef));
        
        CalcShear();
        CalcBending();
        // With the seismic flag restored and the sliding length set again, every layer shorter
        // than FreinLength is raised to it. For example, with FreinLength 2.4, a layer of 1.8
        // becomes 2.4.
        WallStructureRef.Seismic.SeismicOn = seismicOn;
        SetSlidingLength();
        foreach (Reinforcing rein in WallStructureRef.Reinforcing)
        {
          if (rein.Lngth < WallStructureRef.ResultData.FreinLength)
          {
            rein.Lngth = WallStructureRef.ResultData.FreinLength;

          }
        }
      }
      else
      {
        // Recalc: the existing layers are checked rather than laid out anew.
        if (WallStructureRef.Geometry.FixedLen > 0)
        {
          WallStructureRef.ResultData.FreinLength = WallStructureRef.Geometry.FixedLen;
        }

        if (WallStructureRef.Reinforcing.Count > 0)
        {

          // Only the first layer is tested for a zero length. If it is zero, every layer gets
          // MinLh × Ht. When O7HDepth is set, the last row's length is added and the sum is
          // rounded to one decimal; for example, 0.7 × 3.0 + 0.3 = 2.4.
          if (WallStructureRef.Reinforcing[0].Lngth == 0)
          {
            MessageBox.Show("Reinforcing lengths zero, defaulting to minLength");
            foreach (Reinforcing rein in WallStructureRef.Reinforcing)
            {
              rein.Lngth = GlobalVar.Preferences.O7HDepth
                ? Math.Round((WallStructureRef.Geometry.MinLh * WallStructureRef.Geometry.Ht +
                             WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Length), 1)
                : WallStructureRef.Geometry.MinLh * WallStructureRef.Geometry.Ht;
            }
          }
        }
        // Without layers the calculation stops and returns false to the caller.
        if (WallStructureRef.Reinforcing.Count == 0)
        {
          MessageBox.Show("no reinforcing, aborting calc.");
          return false;
        }

        // The governing length is taken from the last layer in the list.
        WallStructureRef.ResultData.FreinLength = WallStructureRef.Reinforcing[WallStructureRef.Reinforcing.Count - 1].Lngth;

        CalcReactions(0, WallStructureRef.ResultData.FreinLength);

        //NCMA - get calc height of geogrid layers, since seismic does not have fixed geogrid length
        SetGeogridLayout();



        // Sliding is computed with the reactions found at FreinLength.
        CalcSlidingRein();

        //        get reaction at the end of the slip joint the slip joint zone is a qauter of the block height from the bottom of the wall
        double slipJointHt = WallStructureRef.Reinforcing[WallStructureRef.Reinforcing.Count - 1].ReinOrigin.Y / 4.0;

        CalcReactions(0, WallStructureRef.ResultData.FreinLength);
        // The seismic external, internal and tension checks run only when seismic is on, after
        // reactions at FreinLength are in place.
        if (WallStructureRef.Seismic.SeismicOn)
        {
          CalcSeismicExt();
          CalcSeismicInt();
          CalcSeismicTension();
        }
        GetBaseShear();
        CalcSliding();
        CalcOverturning();
        // When seismic is on, pullout runs once with the flag off on freshly computed static
        // reactions. It runs again below with the flag restored, still using the reactions from
        // that static pass.
        if (WallStructureRef.Seismic.SeismicOn)
        {
          bool isSeismic = WallStructureRef.Seismic.SeismicOn;
          WallStructureRef.Seismic.SeismicOn = false;
          CalcReactions(0, WallStructureRef.ResultData.FreinLength);
          CalcPullout(WallStructureRef);
          WallStructureRef.Seismic.SeismicOn = isSeismic;
        }
        CalcPullout(WallStructureRef);
        CalcEccentricity();
        CalcBearing(Routines.Routines.GetBaseLength(WallStructureRef));

        CalcShear();
        CalcBending();

      }

      // The final reactions are always computed with seismic off, so the stored geometry, earth
      // pressures and sums describe the static case.
      if (WallStructureRef.Seismic.SeismicOn)
      {
        bool isSeismic = WallStructureRef.Seismic.SeismicOn;
        WallStructureRef.Seismic.SeismicOn = false;
        CalcReactions(0, WallStructureRef.ResultData.FreinLength);
        WallStructureRef.Seismic.SeismicOn = isSeismic;
      }
      else
      {
        CalcReactions(0, WallStructureRef.ResultData.FreinLength);
      }

      // Weights, force components, lever arms and moments are computed and summed once more, now
      // with the seismic flag back at its saved value.
      CalcWeights();
      CalcVerticals();
      CalcHorizontals();
      CalcLengths();
      CalcLengthsCenter();
      CalcMoments();
      CalcMomentsCenter();
      SumForces();
      SumMoments();
      SumMomentsCenter();

      return true;
    }

    /// <summary>
    /// Returns the minimum length depending on if increment are followed such as 1ft or 2ft increments or not followed, NCMA and NZ
    /// </summary>
    /// <param name="wallStructure"></param>
    /// <returns></returns>
    public override double SetMinimumReinforcementLength(WallStructure wallStructure)
    {
      // Returns the starting reinforcement length, which is at least MinLh × Ht and, in both
      // branches, no shorter than MinLen.
      double returnLen;

      // NCMA: MinLh × Ht is rounded to the nearest increment and raised one increment if the
      // rounding went below it. For example, 2.1 with an increment of 0.5 gives round(4.2) × 0.5 =
      // 2.0, which is below 2.1, so the result is 2.5. If MinLen already covers MinLh × Ht, MinLen
      // is used.
      if (Section.DesignMethod == TDesignMethod.NCMA_09_3rd_Ed)
      {
        if (wallStructure.Geometry.MinLen < wallStructure.Geometry.MinLh * wallStructure.Geometry.Ht)
        {
          returnLen = Math.Round(wallStructure.Geometry.MinLh * wallStructure.Geometry.Ht / wallStructure.Geometry.Increment) * wallStructure.Geometry.Increment;
          if (returnLen < wallStructure.Geometry.MinLh * wallStructure.Geometry.Ht)
          {
            returnLen += wallStructure.Geometry.Increment;
          }
        }
        else
        {
          returnLen = wallStructure.Geometry.MinLen;
        }
      }
      else
      {
        // MinLh × Ht is rounded up to whole increments: the count is floored, and one is added
        // when a remainder exists. For example, 2.1 / 0.5 floors to 4 with remainder 0.1, so the
        // depth is 5 × 0.5 = 2.5.
        int modForIncrement = (int) Math.Floor(wallStructure.Geometry.MinLh*wallStructure.Geometry.Ht/wallStructure.Geometry.Increment);
        double depth;

        // With O7HDepth the last wall row's length is added on top; for example, 2.5 + 0.3 = 2.8.
        if (GlobalVar.Preferences.O7HDepth)
        {
          if (wallStructure.Geometry.MinLh * wallStructure.Geometry.Ht % wallStructure.Geometry.Increment > 0)
          {
            depth = (modForIncrement + 1) * wallStructure.Geometry.Increment +
                    wallStructure.WallRows[wallStructure.WallRows.Count - 1].Length;
          }
          else
          {
            depth = modForIncrement * wallStructure.Geometry.Increment +
                    wallStructure.WallRows[wallStructure.WallRows.Count - 1].Length;
          }
        }
        else
        {
          if (wallStructure.Geometry.MinLh * wallStructure.Geometry.Ht % wallStructure.Geometry.Increment > 0)
          {
            depth = (modForIncrement + 1) * wallStructure.Geometry.Increment ;
          }
          else
          {
            depth = modForIncrement * wallStructure.Geometry.Increment;
          }
        }

        if (Section.DesignMethod == TDesignMethod.NCMA_09_3rd_Ed)
        {
          depth = (int) (depth/wallStructure.Geometry.Increment)*wallStructure.Geometry.Increment;
        }

        // After rounding to one decimal, the two loops add increments until the depth reaches
        // MinLh × Ht and then MinLen. For example, depth 2.5 with MinLen 3.0 and an increment of
        // 0.5 stops at 3.0.
        depth = Math.Round(depth, 1);
        returnLen = depth;

        while (wallStructure.Geometry.MinLh * wallStructure.Geometry.Ht > depth)
        {
          depth += wallStructure.Geometry.Increment;
          returnLen = depth;
        }

        while (wallStructure.Geometry.MinLen > depth)
        {
          depth += wallStructure.Geometry.Increment;
          returnLen = depth;
        }
      }

      return returnLen;
    }//End setMinimumReinforcementLength

    /// <summary>
    /// Calculates the geometry, earth forces, weights, moments and force sums for the given height and length
    /// </summary>
    /// <param name="height"></param>
    /// <param name="length"></param>
    public override void CalcReactions(double height, double length)
    {
      // Geometry must come first, because CalcEarthForces and CalcEquivalentSlopeAngle read GeoPts
      // values such as CalcSlopeInt and CalcReinEndBottom that CalcGeometry writes.
      CalcGeometry(height, length);
      CalcEarthForces(height);
      CalcWeights();

      CalcVerticals();
      CalcHorizontals();

      // The external seismic active pressure is computed after the horizontal forces and before
      // the lever arms and moments are summed.
      WallStructureRef.ExternalEP.CalcSeismicPa();

      CalcLengths();
      CalcLengthsCenter();
      CalcMoments();
      CalcMomentsCenter();
      SumForces();
      SumMoments();
      SumMomentsCenter();

    }

    /// <summary>
    /// Define the key settings CalcGeometry
    /// </summary>
    /// <param name="localHt"></param>
    /// <param name="length"></param>
    public override void CalcGeometry(double localHt, double length)
    {
      // The base geometry is built first, and then the points below are adjusted for tilt and for
      // the reinforcement length.
      base.CalcGeometry(localHt, length);

      // The earth-pressure object returned here is the one whose slope intercept and FLocalHeight
      // are set below.
      EarthPressure externalEP = Routines.Routines.GetEarthPressureExternal(WallStructureRef);
      double l = length;

      // set slope corner when tilted
      if (WallStructureRef.WallRows.Count > 1)
      {
        // When the bottom two rows have the same length, GradeTop.X is moved to the back of row 0
        // (or, failing that, row 1) if that back lies beyond it. The move projects the row length
        // by cos(Tilt) and, when Tilt > 0, adds row 0's height × tan(Tilt). For example, length
        // 0.3 at origin 0 with no tilt gives 0.3.
        if (WallStructureRef.WallRows[0].Length == WallStructureRef.WallRows[1].Length)
        {
          if ((WallStructureRef.WallRows[0].Length + WallStructureRef.WallRows[0].BlockOrigin.X) >
            WallStructureRef.GeoPts.GradeTop.X)
          {
            WallStructureRef.GeoPts.GradeTop.X =
              (float)
              ((WallStructureRef.WallRows[0].Length * Math.Cos(WallStructureRef.Geometry.Tilt)) +
               WallStructureRef.WallRows[0].BlockOrigin.X);
            if (WallStructureRef.Geometry.Tilt > 0) //[ID_HISTORY]
            {
              WallStructureRef.GeoPts.GradeTop.X +=
                (float) (WallStructureRef.WallRows[0].Height_M*Math.Tan(WallStructureRef.Geometry.Tilt));
            }
          }
          else
            if ((WallStructureRef.WallRows[1].Length + WallStructureRef.WallRows[1].BlockOrigin.X) >
                WallStructureRef.GeoPts.GradeTop.X)
            {
              WallStructureRef.GeoPts.GradeTop.X =
                (float)
                ((WallStructureRef.WallRows[1].Length * Math.Cos(WallStructureRef.Geometry.Tilt)) +
                 WallStructureRef.WallRows[1].BlockOrigin.X);
              if (WallStructureRef.Geometry.Tilt > 0) //[ID_HISTORY]
              {
                WallStructureRef.GeoPts.GradeTop.X +=
                  (float)(WallStructureRef.WallRows[0].Height_M * Math.Tan(WallStructureRef.Geometry.Tilt));
              }
            }
        }
      }

      // The block depth used for the reinforcement's top end is the second row's length, or the
      // only row's length when there is a single row.
      double geoBlockDepth;
      if (WallStructureRef.WallRows.Count > 1)
        geoBlockDepth = (WallStructureRef.WallRows[1].Length);
      else geoBlockDepth = (WallStructureRef.WallRows[0].Length);

      double slope = Math.Tan(WallStructureRef.Geometry.SlopeAngle);
      //calcBottomFront is used to set the bottom front for rear geogrid calc
      WallStructureRef.GeoPts.CalcBottomFront.X = WallStructureRef.GeoPts.BottomBack.X;
      WallStructureRef.GeoPts.CalcBottomFront.Y = WallStructureRef.GeoPts.BottomBack.Y;

      //reEndBottom.os is reset to accomodate differing locations for rows above grade, is adjusted when checking syhstem wait.
      WallStructureRef.GeoPts.ReinEndBottom.X = (float)(WallStructureRef.GeoPts.BottomFront.X + l);
      WallStructureRef.GeoPts.ReinEndBottom.Y = WallStructureRef.GeoPts.BottomBack.Y;
      // The drawn top end sits l past GradeTopFront, less the block depth. For example,
      // GradeTopFront.X 0.1, l 2.4 and depth 0.3 give 2.2.
      WallStructureRef.GeoPts.ReinEndTop.X = (float)(WallStructureRef.GeoPts.GradeTopFront.X + l - geoBlockDepth);
      WallStructureRef.GeoPts.ReinEndTop.Y = WallStructureRef.GeoPts.GradeTop.Y;

      //Calcs
      WallStructureRef.GeoPts.CalcReinEndBottom.X = (float)(l);

      

      if (WallStructureRef.GeoPts.CalcReinEndBottom.X < (float)geoBlockDepth)
      {
        WallStructureRef.GeoPts.CalcReinEndBottom.X = (float)geoBlockDepth;
      }

      WallStructureRef.GeoPts.CalcReinEndBottom.Y = WallStructureRef.GeoPts.CalcBottomFront.Y;
      // The top end is shifted back by tan(face angle) × Ht, so with a zero face angle it lies
      // directly above the bottom end.
      WallStructureRef.GeoPts.CalcReinEndTop.X = (float)(WallStructureRef.GeoPts.CalcReinEndBottom.X
                                               + Math.Tan(WallStructureRef.ExternalEP.FFaceAngle) *
                                               WallStructureRef.Geometry.Ht);       //Origin is at top rear
      WallStructureRef.GeoPts.CalcReinEndTop.Y = WallStructureRef.GeoPts.ReinEndTop.Y;
      double faceAngle = externalEP.FFaceAngle;

      // For the AASHTO and LRFD design types with a batter under 10°, the slope intercept uses a
      // vertical plane (π/2). Steeper batters, and every other design type, use π/2 minus the face
      // angle.
      if (Section.DesignType == TDesign.AASHTO || Section.DesignType == TDesign.LRFD)
      {
        if (WallStructureRef.Geometry.Batter < Util.Radians(10))
        {
          WallStructureRef.GeoPts.CalcSlopeInt = 
           externalEP.FindSlopeIntercept(WallStructureRef, Math.PI / 2.0, false);
        }
        else
        {

          WallStructureRef.GeoPts.CalcSlopeInt = externalEP.FindSlopeIntercept(WallStructureRef, Math.PI / 2
                                                    - faceAngle, false);
        }
      }
      else
      {
        WallStructureRef.GeoPts.CalcSlopeInt = externalEP.FindSlopeIntercept(WallStructureRef, Math.PI / 2
                                                  - faceAngle, false);
      }

      //setting FLocalHeight has to be after slope intercept calculation setting FlocalHeight in method findSlopeIntercept is fro plotting
      //Adjust the height to the slope intercept to account for tilt in design sections 
      if (GlobalVar.Gravity)
      {
        externalEP.FLocalHeight = WallStructureRef.GeoPts.SlopeInt.Y + Math.Sin(WallStructureRef.Geometry.Tilt) * WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].Length;
      }
      else
      {
        WallStructureRef.InternalEP.FLocalHeight = WallStructureRef.Geometry.Ht - localHt;
        externalEP.FLocalHeight = WallStructureRef.GeoPts.CalcSlopeInt.Y - WallStructureRef.GeoPts.BottomBack.Y;
      }

      // The vertical back line sits at the reinforcement end. If the slope continues past
      // ReinEndTop, its Y lies on the slope line from SlopeToe; otherwise it is the crest height.
      // For example, with tan 0.5, end X 3, toe X 1 and GradeTop.Y 2, the Y is 3.
      WallStructureRef.GeoPts.CalcVertBack.X = WallStructureRef.GeoPts.ReinEndBottom.X;

      if (WallStructureRef.GeoPts.SlopeOff.X > WallStructureRef.GeoPts.ReinEndTop.X)
      {
        WallStructureRef.GeoPts.CalcVertBack.Y = (float)((WallStructureRef.GeoPts.ReinEndBottom.X - WallStructureRef.GeoPts.SlopeToe.X) * slope
                                           + WallStructureRef.GeoPts.GradeTop.Y);
      }
      else
      {
        WallStructureRef.GeoPts.CalcVertBack.Y = WallStructureRef.GeoPts.SlopeOff.Y;
      }
    }//End method of AASHTORein design

    /// <summary>
    /// Calculates the lateral earth pressures with respect to EarthPressureAASHTO-class
    /// </summary>
    /// <param name="localHt"></param>
    public override void CalcEarthForces(double localHt)
    {
      // Soil properties are copied into both earth-pressure objects. The submerged weight is the
      // saturated weight minus water; for example, 20 - 9.81 = 10.19.
      WallStructureRef.InternalEP.FPhi = WallStructureRef.InternalSoil.Phi;
      WallStructureRef.InternalEP.FCoh = WallStructureRef.InternalSoil.Coh;
      WallStructureRef.InternalEP.FGamma = WallStructureRef.InternalSoil.Gamma;
      WallStructureRef.InternalEP.FGammaSub = WallStructureRef.InternalSoil.GammaSat - GlobalVar.GammaWater;
      WallStructureRef.InternalEP.FFillType = WallStructureRef.InternalSoil.FillTypes;
      WallStructureRef.ExternalEP.FPhi = WallStructureRef.ExternalSoil.Phi;
      WallStructureRef.ExternalEP.FCoh = WallStructureRef.ExternalSoil.Coh;
      WallStructureRef.ExternalEP.FGamma = WallStructureRef.ExternalSoil.Gamma;
      WallStructureRef.ExternalEP.FGammaSub = WallStructureRef.ExternalSoil.GammaSat - GlobalVar.GammaWater;
      WallStructureRef.ExternalEP.FFillType = WallStructureRef.ExternalSoil.FillTypes;

      if (GlobalVar.Preferences.UseEquivalentSlope)
      {
        // The internal-zone equivalent slope is stored in Geometry first, and it becomes the
        // internal slope angle below.
        WallStructureRef.Geometry.AASHTOEquivalentSlopeAngle = CalcEquivalentSlopeAngle(WallStructureRef, true);
        // Level backfill gives zero wall friction on both pressures.
        if (WallStructureRef.Geometry.SlopeAngle == 0)
        {
          WallStructureRef.InternalEP.FDelta = 0.0;
          WallStructureRef.ExternalEP.FDelta = 0.0;
        }
        else
        {
          // If the slope ends before 2 × CalcSlopeInt.Y plus the last layer's length, the external
          // pressure uses the equivalent slope; otherwise it uses the real slope. Its friction
          // angle then equals that slope angle. At least one reinforcing layer must exist here.
          if (WallStructureRef.GeoPts.SlopeOff.X < 2 * WallStructureRef.GeoPts.CalcSlopeInt.Y + WallStructureRef.Reinforcing[WallStructureRef.Reinforcing.Count - 1].Lngth)
          {
            WallStructureRef.ExternalEP.FSlopeAngle = CalcEquivalentSlopeAngle(WallStructureRef, true);
          }
          else
          {
            WallStructureRef.ExternalEP.FSlopeAngle = WallStructureRef.Geometry.SlopeAngle;
          }
          WallStructureRef.ExternalEP.FDelta = WallStructureRef.ExternalEP.FSlopeAngle;
        }

        // A user-specified delta replaces the friction angle chosen above with Delta × the
        // external φ.
        if (GlobalVar.Preferences.SpecDelta) //overrides factor applied to phi
        {
          WallStructureRef.ExternalEP.FDelta = GlobalVar.Preferences.Delta * WallStructureRef.ExternalSoil.Phi;
        }


        // At a batter of 10° or more, the internal friction angle is half the internal φ, except
        // for basket or geoweb units, where it is zero. Below 10° it is zero.
        if (WallStructureRef.Geometry.Batter >= Util.Radians(10.0))
        {
          if (Routines.Routines.ReturnValueBaskets()
          || Routines.Routines.ReturnValueGeoWeb())
          {
            WallStructureRef.InternalEP.FDelta = 0.0 * WallStructureRef.InternalSoil.Phi;  //always zero
          }
          else
          WallStructureRef.InternalEP.FDelta = 0.5 * WallStructureRef.InternalSoil.Phi;
        }
        else
          WallStructureRef.InternalEP.FDelta = 0.0;



        // The resultant angle is delta minus the face angle, floored at zero. For example, 0.3 -
        // 0.1 gives 0.2, while a face angle of 0.4 gives 0.
        if (WallStructureRef.ExternalEP.FDelta - WallStructureRef.ExternalEP.FFaceAngle > 0)
        {
          WallStructureRef.ExternalEP.ResultAngle = WallStructureRef.ExternalEP.FDelta - WallStructureRef.ExternalEP.FFaceAngle;
        }
        else
        {
          WallStructureRef.ExternalEP.ResultAngle = 0;
        }

        if (WallStructureRef.InternalEP.FDelta - WallStructureRef.InternalEP.FFaceAngle > 0)
        {
          WallStructureRef.InternalEP.ResultAngle = WallStructureRef.InternalEP.FDelta - WallStructureRef.InternalEP.FFaceAngle; 
        }
        else
        {
          WallStructureRef.InternalEP.ResultAngle = 0;
        }

        // NCMA - EACH will take effect only for AASHTO code
        //AASHTO Fig 3.11.5.4-1b if Internal failure plane is both above grade within the Equivalent Slope Angle
        //boundary and beyond the external failure plane with setting design angles
        WallStructureRef.InternalEP.FSlopeAngle = WallStructureRef.Geometry.AASHTOEquivalentSlopeAngle;
        // With per-layer equivalent slopes, the external slope angle changes only when a layer
        // exists at DesignHt and the backfill is sloped. It becomes zero if the slope ends before
        // GradeTop, the real slope when the slope runs past twice the back height at full design
        // height, and the external equivalent slope otherwise.
        if (GlobalVar.Preferences.UseEquivalentSlopeStEachLayer)
        {
          int index = Routines.Routines.FindReinforcingIndex(WallStructureRef,
            WallStructureRef.Geometry.DesignHt, WallStructureRef.Reinforcing);

          bool reinforcementFound = !(index == -1);

          WallStructureRef.InternalEP.FSlopeAngle = WallStructureRef.Geometry.AASHTOEquivalentSlopeAngle;
          WallStructureRef.Geometry.InternalEquivalentSlopeAngle = WallStructureRef.InternalEP.FSlopeAngle;

          if (reinforcementFound)
            if (WallStructureRef.Geometry.SlopeAngle != 0)
            {
              if (WallStructureRef.GeoPts.SlopeOff.X < WallStructureRef.GeoPts.GradeTop.X)
              {
                WallStructureRef.ExternalEP.FSlopeAngle = 0;
                WallStructureRef.Geometry.ExternalEquivalentSlopeAngle = WallStructureRef.ExternalEP.FSlopeAngle;
              }
              else if ((WallStructureRef.GeoPts.SlopeOff.X > 2 * Routines.Routines.GetBackHeight(WallStructureRef, false))
                  && (Routines.Routines.EQ(WallStructureRef.Geometry.DesignHt, WallStructureRef.Geometry.Ht)))
              {
                WallStructureRef.ExternalEP.FSlopeAngle = WallStructureRef.Geometry.SlopeAngle;
                WallStructureRef.Geometry.ExternalEquivalentSlopeAngle = WallStructureRef.ExternalEP.FSlopeAngle;
              }
              else
              {
                WallStructureRef.ExternalEP.FSlopeAngle =CalcEquivalentSlopeAngle(WallStructureRef, false);
                WallStructureRef.Geometry.ExternalEquivalentSlopeAngle = WallStructureRef.ExternalEP.FSlopeAngle;
              }

            }
        }
        else if (Routines.Routines.EQ(WallStructureRef.Geometry.DesignHt, WallStructureRef.Geometry.Ht))
        {
          WallStructureRef.InternalEP.FSlopeAngle = WallStructureRef.Geometry.AASHTOEquivalentSlopeAngle;
          WallStructureRef.Geometry.InternalEquivalentSlopeAngle = WallStructureRef.InternalEP.FSlopeAngle;


          if (WallStructureRef.Geometry.SlopeAngle != 0)
          {
            if (WallStructureRef.GeoPts.SlopeOff.X < WallStructureRef.GeoPts.GradeTop.X)
            {
              WallStructureRef.ExternalEP.FSlopeAngle = 0;
              WallStructureRef.Geometry.ExternalEquivalentSlopeAngle = WallStructureRef.ExternalEP.FSlopeAngle;
            }
            else if ((WallStructureRef.GeoPts.SlopeOff.X > 2 * Routines.Routines.GetBackHeight(WallStructureRef, false))
                && (Routines.Routines.EQ(WallStructureRef.Geometry.DesignHt, WallStructureRef.Geometry.Ht)))
            {
              WallStructureRef.ExternalEP.FSlopeAngle = WallStructureRef.Geometry.SlopeAngle;
              WallStructureRef.Geometry.ExternalEquivalentSlopeAngle = WallStructureRef.ExternalEP.FSlopeAngle;
            }
            else
            {
              WallStructureRef.ExternalEP.FSlopeAngle = CalcEquivalentSlopeAngle(WallStructureRef, false);
              WallStructureRef.Geometry.ExternalEquivalentSlopeAngle = WallStructureRef.ExternalEP.FSlopeAngle;
            }

          }
          else
          {
            WallStructureRef.ExternalEP.FSlopeAngle = 0;
            WallStructureRef.Geometry.ExternalEquivalentSlopeAngle = WallStructureRef.ExternalEP.FSlopeAngle;
          }


        }
      }//End if useEquivalentSlope
      //*********************************************************************
      else //*********************************************************************
      {

        // Without equivalent slopes both friction angles are zero, unless a user-specified delta
        // sets the external one.
        WallStructureRef.ExternalEP.FDelta = 0.0 * Math.Min(WallStructureRef.InternalSoil.Phi, WallStructureRef.ExternalSoil.Phi);
        if (GlobalVar.Preferences.SpecDelta)
        {
          WallStructureRef.ExternalEP.FDelta = GlobalVar.Preferences.Delta * WallStructureRef.ExternalSoil.Phi;
        }
        WallStructureRef.InternalEP.FDelta = 0.0;

        //could use delta = phi check for geogrid use of delta.  Use of 2/3*phi requires use of the equivalent slope.

        if (WallStructureRef.ExternalEP.FDelta - WallStructureRef.ExternalEP.FFaceAngle > 0)
        {
          WallStructureRef.ExternalEP.ResultAngle = WallStructureRef.ExternalEP.FDelta - WallStructureRef.ExternalEP.FFaceAngle;
        }
        else
        {
          WallStructureRef.ExternalEP.ResultAngle = 0;
        }

        if (WallStructureRef.InternalEP.FDelta - WallStructureRef.InternalEP.FFaceAngle > 0)
        {
          WallStructureRef.InternalEP.ResultAngle = WallStructureRef.InternalEP.FDelta - WallStructureRef.InternalEP.FFaceAngle;
        }
        else
        {
          WallStructureRef.InternalEP.ResultAngle = 0;
        }
      }

      //CALC EARTHPRESSURE HAS TO BE AFTER DELTA CALC!!!!!!!!!!!!
      WallStructureRef.ExternalEP.CalcEarthPressure(localHt);
      WallStructureRef.InternalEP.CalcEarthPressure(localHt);

      // Failure-plane lines are stored only on the full-height pass (localHt 0).
      if (localHt == 0)
      {
        //Set Failure plane lines
        WallStructureRef.GeoPts.FPLinesInt = WallStructureRef.InternalEP.FindSlopeIntercept(WallStructureRef, WallStructureRef.InternalEP.FRho, true);

        if (GlobalVar.Gravity) //Gravity wall, use only one rho due to fixed back of mass
        {
          WallStructureRef.GeoPts.FPLinesExt = WallStructureRef.ExternalEP.FindSlopeIntercept(WallStructureRef, WallStructureRef.ExternalEP.FRho, false);
        }
        else
        {
          // For AASHTO method flags without a trial wedge, the internal plane is at 45° + φ/2, for
          // example 60° when φ is 30°. This overwrites the line set just above.
          if (!GlobalVar.Preferences.TrialWedge && (Section.DesignMethod & TDesignMethod.AASHTO_AASHTO)>0) //AASHTO method
          {
            WallStructureRef.GeoPts.FPLinesInt = WallStructureRef.InternalEP.FindSlopeIntercept(WallStructureRef,
            Math.PI / 4+WallStructureRef.InternalSoil.Phi/2, true);
          }
          else
          {
            WallStructureRef.GeoPts.FPLinesInt = WallStructureRef.InternalEP.FindSlopeIntercept(WallStructureRef, WallStructureRef.InternalEP.FRho, true);
          }
          WallStructureRef.GeoPts.FPLinesExt = WallStructureRef.ExternalEP.FindSlopeIntercept(WallStructureRef, WallStructureRef.ExternalEP.FRho, false);
        }
      }
    }//End method CalcEarthForces

    /// <summary>
    /// AASHTO Equivalent Slope angle calculations
    /// </summary>
    /// <param name="wallStructureRef"></param>
    /// <param name="intZone"></param>
    /// <returns></returns>
    public override double CalcEquivalentSlopeAngle(WallStructure wallStructureRef, bool intZone)
    {
      // Returns a slope angle in radians, averaged from a start point out to a horizontal distance
      // of twice that point's Y.
      GeometryPoints geoPointsRef = wallStructureRef.GeoPts;
      double returnVal;
      PointF pt0, pt1;
      float xt, yt;
      PointF pxy = new PointF(0, 0);

      // Internal zone: the start point is GradeTop, and yt is either the slope height at xt or the
      // crest height if the slope ends first. Level backfill returns 0, and a slope that starts at
      // GradeTop and runs past xt returns the full angle. Otherwise the angle is atan(rise / run);
      // for example, from (0.3, 3) to (6.3, 5) it is atan(2/6), about 18.4°.
      if (intZone) //internal
      {
        pt0 = new PointF(geoPointsRef.GradeTop.X, geoPointsRef.GradeTop.Y);
        xt = 2 * pt0.Y + geoPointsRef.GradeTop.X;

        if (geoPointsRef.SlopeOff.X < xt) yt = geoPointsRef.SlopeOff.Y;
        else
        {
          yt = (float)((xt - geoPointsRef.SlopeToe.X)
                       *Math.Tan(wallStructureRef.Geometry.SlopeAngle) + geoPointsRef.SlopeToe.Y);
        }

        pxy = new PointF(xt, yt);

        if (wallStructureRef.Geometry.SlopeAngle == 0)
          return 0.0;
        else if (Routines.Routines.EQ(geoPointsRef.SlopeToe.X, geoPointsRef.GradeTop.X) && geoPointsRef.SlopeOff.X >= xt)
        {
          return wallStructureRef.Geometry.SlopeAngle;
        }
        else
        {
          if (geoPointsRef.SlopeOff.X >= pxy.X)
          {
            returnVal = Math.Atan((pxy.Y - pt0.Y)/(pxy.X - pt0.X));
          }
          else
          {
            returnVal = Math.Atan((geoPointsRef.SlopeOff.Y - pt0.Y) / (pxy.X - pt0.X));
          }
          return returnVal;
        } 
      } //End internal zone
      else //external
      {
        //        prefered implementation based on function getPointAtBackOfMass
        pt0 = GetPointAtBackOfMass(wallStructureRef);

        xt = 2 * pt0.Y + geoPointsRef.CalcReinEndBottom.X;

        if (geoPointsRef.SlopeOff.X<= geoPointsRef.CalcReinEndBottom.X) yt = geoPointsRef.SlopeOff.Y;
        else if (geoPointsRef.SlopeOff.X < xt) yt = geoPointsRef.SlopeOff.Y;
        else
        {
          yt = (float) ((xt - geoPointsRef.SlopeToe.X)*Math.Tan(wallStructureRef.Geometry.SlopeAngle) +
                        geoPointsRef.SlopeToe.Y);
        }
        pxy = new PointF(xt, yt);

        if (wallStructureRef.Geometry.SlopeAngle == 0 || geoPointsRef.SlopeOff.X <= geoPointsRef.CalcReinEndBottom.X)
          return 0.0;
        else if (geoPointsRef.SlopeToe.X <= geoPointsRef.CalcReinEndBottom.X
                 && geoPointsRef.SlopeOff.X >= xt)
        {
          return wallStructureRef.Geometry.SlopeAngle;
        }
        else if (geoPointsRef.SlopeToe.X <= geoPointsRef.CalcReinEndBottom.X)
        {

          if (geoPointsRef.SlopeOff.X >= pxy.X)
          {
            returnVal = Math.Atan((pxy.Y - pt0.Y) / (pxy.X - pt0.X));
          }
          else
          {
            returnVal = Math.Atan((geoPointsRef.SlopeOff.Y - pt0.Y) / (pxy.X - pt0.X));
          }
          return returnVal;
        } 
        else
        {
          if (geoPointsRef.SlopeOff.X > pxy.X)
          {
            returnVal = Math.Atan((pxy.Y - pt0.Y) / (pxy.X - pt0.X));
            return returnVal;
          }
          else
          {
            returnVal = Math.Atan((pxy.Y - pt0.Y) / (pxy.X - pt0.X));
            return returnVal;
          }
        }
      }//End external zone
    }//Cal equivalent slope angle

    /// <summary>
    /// Points In the AASHTO equivalent slope eample
    /// </summary>
    /// <param name="wallStructureRef"></param>
    /// <returns></returns>
    private PointF GetPointAtBackOfMass(WallStructure wallStructureRef)
    {
      // Returns the ground point above the reinforcement's bottom end. If the slope spans that X,
      // the point lies on the slope line measured from GradeTop.Y; for example, end 2.4, toe 0.3
      // and tan 0.5 give 2.1 × 0.5 + 3 = 4.05 when GradeTop.Y is 3. If the slope starts beyond
      // that X, the point is at toe height. If the slope ends at or before it, the point stays at
      // (0, 0).
      PointF pt0 = new PointF(0, 0);

      GeometryPoints geoPointsRef = wallStructureRef.GeoPts;

      if (geoPointsRef.SlopeToe.X <= geoPointsRef.ReinEndBottom.X && geoPointsRef.SlopeOff.X > geoPointsRef.ReinEndBottom.X)
      {
        pt0 = new PointF(geoPointsRef.ReinEndBottom.X,
            (float)((geoPointsRef.ReinEndBottom.X - geoPointsRef.SlopeToe.X) * Math.Tan(wallStructureRef.Geometry.SlopeAngle) + geoPointsRef.GradeTop.Y));
      }
      else if (geoPointsRef.SlopeToe.X > geoPointsRef.ReinEndBottom.X)
      {
        pt0 = new PointF(geoPointsRef.ReinEndBottom.X, geoPointsRef.SlopeToe.Y);
      }
      return pt0;
    }//End method getPointAtBackOfMass

  }//End class design AASHTOLFRD2012
}
