using System;
using CydaZo.Routines;

namespace CydaZo;

/// <summary>
/// Provides LRFD routines for a gravity retaining wall designed to AASHTO 2001 LRFD methodology.
/// </summary>
public partial class GravityAASHTOLRFDDesign : GravityAASHTO96
{
    /// <summary>
    /// Calculates earth forces, weights, lengths and moments
    /// when the soil at the back of the footing is the Leveling Pad Soil.
    /// </summary>
    /// <remarks>The calling routine <see cref="GravityDesign.Layout"/></remarks>
    public override void SetEarthPressuresAtLevelingPad()
    {
        //
        // Calculate earth force at the leveling pad.
        //
        Routines.Routines.AddSoilBlocks(Section, WallStructureRef);
        // Soil blocks are added before initialisation so the wall case already includes the
        // leveling pad soil when its values are set up.
        CalcInitialize(Section, WallStructureRef);

        // Forces, weights, centroids, lever arms, moments and sums each read values from the step
        // before, so this order must stay the same.
        CalcEarthForces(WallStructureRef);
        CalcWeights(); // calculates web and overall wall weights
        CalcVerticals(); // sum vertical forces
        CalcHorizontals(); // sums horizontal forces
        CalcCenterOfMassBlock(); // centroid of overall wall structure area
        CalcCenterOfMassSoil2(); // centroid of area behind wall excluding leveling pad
        CalcCenterOfMassSoil0(); // centroid of area behind wall including leveling pad
        // Each lever arm is measured from the wall geometry; the next call measures arms from the
        // centre of mass found by the two centroid steps above.
        CalcLengths(); // Lengths (moment arms) for wall geometry only
        CalcLengthsCenter(); // Lengths (moment arms) from center of mass to respective forces
        CalcMoments(); // moments for wall geometry only
        CalcMomentsCenter(); // moments from center of mass to respective forces
        // The sums use the moments just found, so they come last.
        SumForces(); // vertical and horizontal reaction forces
        SumMoments(); // summation of moments for wall geometry only
        SumMomentsCenter(); // summation of moments from center of mass to respective forces
    }

    /// <summary>
    /// Module layout and geometry routine.
    /// </summary>
    /// <param name="calc">
    /// enums : None, CalcNominalMinRequired, CalcWithSoilParameters, 
    /// CalcWithSoilCuPhi
    /// </param>
    public override void Layout(TCalcMode calc)
    {
        // The base layout must run first because FinishLayout reads the wall cases it builds.
        base.Layout(calc);
        FinishLayout(); // Standard routine
    }

    /// <summary>
    /// Finishing routine for this kind of wall design.
    /// </summary>
    public override void FinishLayout()
    {
        // The last wall case is the one at the leveling pad. An empty WallStructures list gives -1
        // here, and the indexing below then throws.
        var i = Section.WallStructures.Count - 1;

        // this first section copies the results data from the last wall structure,
        // which is the structure at the leveling pad, to the main wall structure.
        // The first part of this methods will then compare the others to this one.
        CopySoilBlocksLevelingPad();

        // The geometry points are copied again after the search below, so the main structure ends
        // up with the leveling pad points either way.
        Section.WallStructure.GeoPts.Copy(Section.WallStructures[i].GeoPts);

        // Any exception from either copy is dropped. If the first copy fails, the seismic copy is
        // skipped as well.
        try
        {
            Section.WallStructure.OFoS.Copy(Section.WallStructures[i].OFoS);
            Section.WallStructure.seisOFoS.Copy(Section.WallStructures[i].seisOFoS);
        }
        catch
        {
        }

        Section.WallStructure.Seismic.Copy(Section.WallStructures[i].Seismic);
        Section.WallStructure.seisOFoS.SlidingPirFndn = Section.WallStructures[i].seisOFoS.SlidingPirFndn;
        Section.WallStructure.seisOFoS.SlidingPaeFndn = Section.WallStructures[i].seisOFoS.SlidingPaeFndn;
        Section.WallStructure.Bearing = Section.WallStructures[i].Bearing;
        Section.WallStructure.BearingLRFD_S1b = Section.WallStructures[i].BearingLRFD_S1b;
        Section.WallStructure.BearingLRFD_Service = Section.WallStructures[i].BearingLRFD_Service;
        Section.WallStructure.AppliedBearingS1b = Section.WallStructures[i].AppliedBearingS1b;
        Section.WallStructure.BearingService = Section.WallStructures[i].BearingService;
        Section.WallStructure.sBearing = Section.WallStructures[i].sBearing;
        Section.WallStructure.sBearing = Section.WallStructures[i].sBearing;
        Section.WallStructure.QrS1b = Section.WallStructures[i].QrS1b;
        Section.WallStructure.QrsS1b = Section.WallStructures[i].QrsS1b;
        Section.WallStructure.Qrs_Pae_S1b = Section.WallStructures[i].Qrs_Pae_S1b;
        Section.WallStructure.Qrs_Pir_S1b = Section.WallStructures[i].Qrs_Pir_S1b;
        Section.WallStructure.sBearingLRFD_Pae_S1b = Section.WallStructures[i].sBearingLRFD_Pae_S1b;
        Section.WallStructure.sBearingLRFD_Pir_S1b = Section.WallStructures[i].sBearingLRFD_Pir_S1b;
        // ' both the leveling pad soil will now have the passive soil lengths when the external earth pressures were calculated
        // ' as it is these values that we want to move on.
        Section.WallStructure.ExternalEP.Copy(Section.WallStructures[i].ExternalEP);
        // Both earth pressure sets are copied whole, so the passive lengths worked out at the
        // leveling pad go with them.
        Section.WallStructure.ExternalEP_lvlpad.Copy(Section.WallStructures[i].ExternalEP_lvlpad);
        Section.WallStructure.LevelingPadSoil.Copy(Section.WallStructures[i].LevelingPadSoil);
        // NOTE_if this needs to be changed in future then define a routine that copies the result list to a new list as atring
        Section.WallStructure.ResultData = Section.WallStructures[i].ResultData;
        // These assignments share the lists with the last wall case. Changing either list later
        // changes both.
        Section.WallStructure.ResultData_LvlPd = Section.WallStructures[i].ResultData_LvlPd;
        Section.WallStructure.ExternalEP.FPpassiveWall = Section.WallStructures[i].ExternalEP.FPpassiveWall;

        Section.WallStructure.GeoPts.Copy(Section.WallStructures[i].GeoPts);

        // The search runs after the copies above, because it writes over values on the main
        // structure such as Sliding and Pullout.
        SearchForLowestFactors();

        // After the search, the eccentricity and bearing values are taken again from the last wall
        // case, so the leveling pad results win over anything the search set.
        Section.WallStructure.OFoS.Eccentricity_S1a = Section.WallStructures[Section.WallStructures.Count - 1].OFoS.Eccentricity_S1a;
        Section.WallStructure.OFoS.Eccentricity_S1b = Section.WallStructures[Section.WallStructures.Count - 1].OFoS.Eccentricity_S1b;
        Section.WallStructure.OFoS.Eccentricity_Service = Section.WallStructures[Section.WallStructures.Count - 1].OFoS.Eccentricity_Service;
        Section.WallStructure.BearingLRFD_S1b = Section.WallStructures[Section.WallStructures.Count - 1].BearingLRFD_S1b;
        Section.WallStructure.BearingLRFD_Service = Section.WallStructures[Section.WallStructures.Count - 1].BearingLRFD_Service;
        Section.WallStructure.sBearingLRFD_S1b = Section.WallStructures[Section.WallStructures.Count - 1].sBearingLRFD_S1b;
        Section.WallStructure.sBearingLRFD_Service = Section.WallStructures[Section.WallStructures.Count - 1].sBearingLRFD_Service;
        Section.WallStructure.QrS1b = Section.WallStructures[Section.WallStructures.Count - 1].QrS1b;
        Section.WallStructure.QrService = Section.WallStructures[Section.WallStructures.Count - 1].QrService;
        // OverturningMin is only known once SearchForLowestFactors has run, so this line must stay
        // below that call.
        Section.WallStructure.OFoS.Gr_Overturning = Section.WallStructure.OFoS.OverturningMin;
        Section.WallStructure.OFoS.Overturning = Section.WallStructures[i].OFoS.Gr_Overturning;
        Section.WallStructure.Geometry.DesignHt = Section.WallStructures[i].Geometry.DesignHt;
        Section.WallStructure.Geometry.DesignHtExt = Section.WallStructures[i].Geometry.DesignHtExt;
        Section.WallStructure.HingeHeight = Section.WallStructures[i].HingeHeight;
    }

    /// <summary>
    /// Searches for the lowest factors of safety for this type of design.
    /// </summary>
    public override void SearchForLowestFactors()
    {
        // Every minimum starts at 1000. If no wall case comes in lower, 1000 is what gets stored.
        var lastWallStyructid = Section.WallStructures.Count - 1;
        var OverturningMin = 1000d;
        var slidingPae = 1000d;
        var slidingPir = 1000d;
        var slidingMin = 1000d;
        // slidingMin is never lowered, so it only caps the final non-seismic sliding at 1000.
        var PulloutMin = 1000d;

        for (var i = 0; i < Section.WallStructures.Count; i++)
        {
            // ' Overturning
            if (Section.WallStructures[i].OFoS.Gr_Overturning < OverturningMin)
            {
                OverturningMin = Section.WallStructures[i].OFoS.Gr_Overturning;
            }

            if (Section.WallStructures[i].OFoS.Pullout < PulloutMin)
            {
                PulloutMin = Section.WallStructures[i].OFoS.Pullout;
            }

            // sliding
            if (Section.WallStructure.Seismic.SeismicOn)
            {
                // The running minima for Pae and Pir are written to the main structure each time
                // round, so after the loop they hold the lowest over all wall cases.
                if (Section.WallStructures[i].seisOFoS.SlidingPae < slidingPae)
                {
                    slidingPae = Section.WallStructures[i].seisOFoS.SlidingPae;
                }

                Section.WallStructure.seisOFoS.SlidingMinPae = slidingPae;

                if (Section.WallStructures[i].seisOFoS.SlidingPir < slidingPir)
                {
                    slidingPir = Section.WallStructures[i].seisOFoS.SlidingPir;
                }

                Section.WallStructure.seisOFoS.SlidingMinPir = slidingPir;
                // For each wall case, the seismic sliding is the smaller of its Pae and Pir
                // values.
                Section.WallStructures[i].seisOFoS.Sliding = Math.Min(Section.WallStructures[i].seisOFoS.SlidingPae, Section.WallStructures[i].seisOFoS.SlidingPir);
            }
            else
            {
                // Zero or negative sliding values are skipped, so they can never become the
                // minimum. In the non-seismic path slidingPir stays at 1000.
                if (Section.WallStructures[i].OFoS.Sliding < slidingPae)
                {
                    if (Section.WallStructures[i].OFoS.Sliding > 0)
                    {
                        slidingPae = Section.WallStructures[i].OFoS.Sliding;
                    }
                }
            }

            // Eccentricity For LRFD this is only turned on for the walls that have soil at the lvl pad as their last step.
            if (i < Section.WallStructures.Count - 1 && Routines.Routines.IsLRFDMethod(Section))
            {
                Section.WallStructures[i].OFoS.EccMaxInternal = Section.WallStructures[i].OFoS.Eccentricity_S1a;
            }
        } // end for loop

        Section.WallStructure.OFoS.OverturningMin = OverturningMin;
        Section.WallStructure.OFoS.Pullout = PulloutMin;
        // Base and foundation sliding come only from the leveling pad case and take no part in the
        // minimum search.
        Section.WallStructure.OFoS.SlidingBase = Section.WallStructures[lastWallStyructid].OFoS.SlidingBase;
        Section.WallStructure.OFoS.SlidingFndn = Section.WallStructures[lastWallStyructid].OFoS.SlidingFndn;

        if (Section.WallStructure.Seismic.SeismicOn)
        {
            Section.WallStructure.seisOFoS.Sliding = Math.Min(slidingPae, slidingPir);
        }

        if (!Section.WallStructure.Seismic.SeismicOn)
        {
            Section.WallStructure.OFoS.Sliding = Math.Min(slidingPae, slidingPir);
            Section.WallStructure.OFoS.Sliding = Math.Min(Section.WallStructure.OFoS.Sliding, slidingMin);
        }

        // eccentricity internal
        Section.WallStructure.OFoS.EccMaxInternal = 0;

        // The maximum starts at 0, so negative eccentricities never count. With all values at or
        // below 0 the result is 0.
        for (var i = 0; i < Section.WallStructures.Count; i++)
        {
            if (Section.WallStructures[i].OFoS.EccMaxInternal > Section.WallStructure.OFoS.EccMaxInternal)
            {
                Section.WallStructure.OFoS.EccMaxInternal = Section.WallStructures[i].OFoS.EccMaxInternal;
            }
        }
    }

    /// <summary>
    /// Calculates eccentricities at the Leveling Pad.
    /// </summary>
    /// <returns>Eccentricities less than maximum allowable IFoS eccentricity</returns>
    /// <remarks></remarks>
    public override bool CalEccentricityAtLevelingPad()
    {
        // Base reactions must be worked out before the results data is read.
        CalcBaseReactions();
        var noecc = false;
        var rslts = Routines.Routines.GetResultsData(WallStructureRef);
        // iloc is the bottom row of the wall; its length is the base width when the footing does
        // not reach the leveling pad.
        var iloc = WallStructureRef.WallRows.Count - 1;

        // Find Eccentricity for reactions at heel of footing - no Virtual Wall for this
        if (Routines.Routines.GetCalcLevelingPad(WallStructureRef))
        {
            // If the footing extends back past the leveling pad we need to calculate the heel eccentricities
            WallStructureRef.OFoS.EccLRFD_S1aF = CalcEcc(rslts.SumMomReCLRFD_S1a, rslts.SumMomDrCLRFD_S1a, rslts.SumVFndnLRFD_S1AEcc);
            WallStructureRef.OFoS.Eccentricity_S1aF = WallStructureRef.OFoS.EccLRFD_S1aF / WallStructureRef.Geometry.LpWidth;
            WallStructureRef.OFoS.EccLRFD_S1bF = CalcEcc(rslts.SumMomReCLRFD_S1b, rslts.SumMomDrCLRFD_S1b, rslts.SumVFndnLRFD_S1b);
            WallStructureRef.OFoS.Eccentricity_S1bF = WallStructureRef.OFoS.EccLRFD_S1bF / WallStructureRef.Geometry.LpWidth;
            WallStructureRef.OFoS.EccLRFD_ServiceF = CalcEcc(rslts.SumMomReCLRFD_Service, rslts.SumMomDrCLRFD_Service, rslts.SumVFndnLRFD_Service);
            WallStructureRef.OFoS.Eccentricity_ServiceF = WallStructureRef.OFoS.EccLRFD_ServiceF / WallStructureRef.Geometry.LpWidth;

            // Calc virtual wall OFoS Eccentricity
            // We can 'not' add shear key calculation results to result data list
            if (WallStructureRef.LevelingPad == LevelingPdTypes.lpGravel || WallStructureRef.Geometry.LpThickness < GlobalVar.Preferences.LvlPadLimit)
            {
                // No check for zero is made here, so a zero vertical sum gives infinity or NaN.
                WallStructureRef.OFoS.EccentricityNoSurcharge = (rslts.SumMomReCLRFD_S1a - rslts.SumMomDrCLRFD_S1a) / rslts.SumVFndnLRFD_S1AEcc;
            }
            else
            {
                WallStructureRef.OFoS.EccentricityNoSurcharge = (rslts.SumMomReCLRFD_S1a - rslts.SumMomDrLRFD_S1a) / rslts.SumVFndnLRFD_S1AEcc;
            }
        }
        else
        {
            WallStructureRef.OFoS.EccLRFD_S1aF = CalcEcc(rslts.SumMomReCLRFD_S1a, rslts.SumMomDrCLRFD_S1a, rslts.SumVLRFD_S1aEcc);
            WallStructureRef.OFoS.Eccentricity_S1aF = WallStructureRef.OFoS.EccLRFD_S1aF / WallStructureRef.WallRows[iloc].Length;
            WallStructureRef.OFoS.EccLRFD_S1bF = CalcEcc(rslts.SumMomReCLRFD_S1b, rslts.SumMomDrCLRFD_S1b, rslts.SumVFndnLRFD_S1b);
            WallStructureRef.OFoS.Eccentricity_S1bF = WallStructureRef.OFoS.EccLRFD_S1bF / WallStructureRef.WallRows[iloc].Length;
            WallStructureRef.OFoS.EccLRFD_ServiceF = CalcEcc(rslts.SumMomReCLRFD_Service, rslts.SumMomDrCLRFD_Service, rslts.SumVFndnLRFD_Service);
            WallStructureRef.OFoS.Eccentricity_ServiceF = WallStructureRef.OFoS.EccLRFD_ServiceF / WallStructureRef.WallRows[iloc].Length;
            WallStructureRef.OFoS.EccentricityNoSurcharge = (rslts.SumMomReCLRFD_S1a - rslts.SumMomDrCLRFD_S1a) / rslts.SumVLRFD_S1aEcc;
        }

        if (WallStructureRef.Seismic.SeismicOn)
        {
            // Any exception from the seismic division is dropped and the earlier values stay as
            // they were.
            try
            {
                WallStructureRef.seisOFoS.Eccentricity_Pae_S1aF = WallStructureRef.seisOFoS.EccLRFD_Pae_S1a / WallStructureRef.WallRows[iloc].Length;
                WallStructureRef.seisOFoS.Eccentricity_Pir_S1aF = WallStructureRef.seisOFoS.EccLRFD_Pir_S1a / WallStructureRef.WallRows[iloc].Length;
            }
            catch
            {
                // For LRFD, not all of these values have been calculated at this point so hide error messages.
            }

            // only in if statement for nongentlewall. This should be never hit as if this is a gentle wall the seismic
            // will not be on
            if (WallStructureRef.WallRows.Count > 1)
            {
                // The seismic case passes only when both the Pae ratio and the Pir ratio are at or
                // below the IFoS limit.
                noecc = WallStructureRef.seisOFoS.Eccentricity_Pae_S1aF <= WallStructureRef.IFoS.Eccentricity && WallStructureRef.seisOFoS.Eccentricity_Pir_S1aF <= WallStructureRef.IFoS.Eccentricity;
            }
        }

        if (!noecc)
        {
            // If the seismic check fails or was not run, the static S1a ratio is tried against a
            // strict less-than limit.
            if (WallStructureRef.OFoS.Eccentricity_S1aF < WallStructureRef.IFoS.Eccentricity)
            {
                noecc = true;
            }
        }

        return noecc;
    }
}
