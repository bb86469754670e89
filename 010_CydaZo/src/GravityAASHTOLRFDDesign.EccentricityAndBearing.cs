/*
 * Checks a gravity wall under LRFD load cases for eccentricity and bearing, working on the shared
 * WallStructureRef object and its result sets. Calculate drives the run: it builds geometry and
 * forces and sums them, then calls CalcSliding and CalcEccentricity. When DesignHt reaches Ht, it
 * adds a leveling-pad pass that reruns earth pressures, eccentricity, bearing and sliding.
 * EccentricityLoads turns summed moments and vertical forces into eccentricities and ratios stored
 * on OFoS and seisOFoS, and the check methods compare these with limits held on IFoS and seisIFoS.
 * The global Calc_Levelpd flag is set around the pad pass and gates EccentricityLoads, so the
 * order of calls matters.
 */
using System;

namespace CydaZo;

public partial class GravityAASHTOLRFDDesign : GravityAASHTO96
{
    /// <summary>
    /// Does nothing unless GlobalVar.Calc_Levelpd is true, and Calculate sets that flag only during
    /// its leveling-pad pass. With a concrete pad it fills the foundation-level fields (those
    /// ending in F) and returns early. Otherwise it fills the block-base fields and divides by the
    /// base row length instead of the pad length. Each ratio is a CalcEcc result divided by a
    /// length.
    /// </summary>
    public virtual void EccentricityLoads()
    {
        Results resultData = base.WallStructureRef.ResultData;
        // GetBaseIndex picks the wall row whose Length is used as the base width in every ratio
        // below.
        int baseIndex = Routines.Routines.GetBaseIndex(base.WallStructureRef);
        if (GlobalVar.Calc_Levelpd)
        {
            if (base.WallStructureRef.LevelingPad == LevelingPdTypes.lpConcrete)
            {
                // The concrete pad widens the base by its front and rear widths: a 2.0 row with
                // 0.5 on each side gives 3.0, so an eccentricity of 0.4 becomes a ratio of 0.4 /
                // 3.0 ≈ 0.133. These are doubles, so a zero length yields infinity or NaN rather
                // than an exception.
                double padLength = base.WallStructureRef.WallRows[baseIndex].Length + base.WallStructureRef.Geometry.LpWidthFront + base.WallStructureRef.Geometry.LpWidthRear;
                base.WallStructureRef.OFoS.EccLRFD_S1aF = CalcEcc(resultData.SumMomReCLRFD_S1a, resultData.SumMomDrCLRFD_S1a, resultData.SumVFndnLRFD_S1AEcc);
                base.WallStructureRef.OFoS.EccLRFD_S1bF = CalcEcc(resultData.SumMomReCLRFD_S1b, resultData.SumMomDrCLRFD_S1b, resultData.SumVFndnLRFD_S1b);
                base.WallStructureRef.OFoS.EccLRFD_ServiceF = CalcEcc(resultData.SumMomReCLRFD_Service, resultData.SumMomDrCLRFD_Service, resultData.SumVFndnLRFD_Service);
                base.WallStructureRef.OFoS.Eccentricity_S1aF = base.WallStructureRef.OFoS.EccLRFD_S1aF / padLength;
                base.WallStructureRef.OFoS.Eccentricity_S1bF = base.WallStructureRef.OFoS.EccLRFD_S1bF / padLength;
                base.WallStructureRef.OFoS.Eccentricity_ServiceF = base.WallStructureRef.OFoS.EccLRFD_ServiceF / padLength;
                if (base.WallStructureRef.Seismic.SeismicOn)
                {
                    // If any step throws, only seisOFoS.Eccentricity_S1a is reset to zero. Fields
                    // written before the throw keep their new values, and the rest keep whatever
                    // they held before.
                    try
                    {
                        base.WallStructureRef.seisOFoS.EccLRFD_S1aF = CalcEcc(resultData.SumMomReCSLRFD_S1a, resultData.SumMomDrCSLRFD_S1a, resultData.SumVsFndnLRFD_S1aSldg);
                        base.WallStructureRef.seisOFoS.EccLRFD_S1bF = CalcEcc(resultData.SumMomReCSLRFD_S1b, resultData.SumMomDrCSLRFD_S1b, resultData.SumVsFndnLRFD_S1b);
                        base.WallStructureRef.seisOFoS.EccLRFD_Service = CalcEcc(resultData.SumMomReCSLRFD_Service, resultData.SumMomDrCSLRFD_Service, resultData.SumVsFndnLRFD_Service);
                        base.WallStructureRef.seisOFoS.Eccentricity_S1aF = base.WallStructureRef.seisOFoS.EccLRFD_S1aF / padLength;
                        base.WallStructureRef.seisOFoS.Eccentricity_S1bF = base.WallStructureRef.seisOFoS.EccLRFD_S1bF / padLength;
                        base.WallStructureRef.seisOFoS.Eccentricity_ServiceF = base.WallStructureRef.seisOFoS.EccLRFD_Service / padLength;
                        // Unlike the CalcEcc calls above, the Pae and Pir values add the two
                        // moment sums, divide by the vertical sum and take the absolute value, so
                        // they are never negative.
                        base.WallStructureRef.seisOFoS.EccLRFD_Pae_S1bF = Math.Abs((resultData.SumMomReCSLRFD_Pae_S1b + resultData.SumMomDrCSLRFD_Pae_S1b) / resultData.SumVsFndnLRFD_Pae_S1bEcc);
                        base.WallStructureRef.seisOFoS.EccLRFD_Pir_S1bF = Math.Abs((resultData.SumMomReCSLRFD_Pir_S1b + resultData.SumMomDrCSLRFD_Pir_S1b) / resultData.SumVsFndnLRFD_Pir_S1bEcc);
                    }
                    catch
                    {
                        base.WallStructureRef.seisOFoS.Eccentricity_S1a = 0.0;
                    }
                }
                // Returning here stops the concrete-pad case from also overwriting the block-base
                // fields below.
                return;
            }
            // Without a concrete pad, the vertical-force sums are the non-foundation SumV and
            // SumVs totals, and each ratio is divided by the base row length alone.
            base.WallStructureRef.OFoS.EccLRFD_S1a = CalcEcc(resultData.SumMomReCLRFD_S1a, resultData.SumMomDrCLRFD_S1a, resultData.SumVLRFD_S1aSldng);
            base.WallStructureRef.OFoS.EccLRFD_S1b = CalcEcc(resultData.SumMomReCLRFD_S1b, resultData.SumMomDrCLRFD_S1b, resultData.SumVLRFD_S1b);
            base.WallStructureRef.OFoS.EccLRFD_Service = CalcEcc(resultData.SumMomReCLRFD_Service, resultData.SumMomDrCLRFD_Service, resultData.SumVLRFD_Service);
            base.WallStructureRef.OFoS.Eccentricity_S1a = base.WallStructureRef.OFoS.EccLRFD_S1a / base.WallStructureRef.WallRows[baseIndex].Length;
            base.WallStructureRef.OFoS.Eccentricity_S1b = base.WallStructureRef.OFoS.EccLRFD_S1b / base.WallStructureRef.WallRows[baseIndex].Length;
            base.WallStructureRef.OFoS.Eccentricity_Service = base.WallStructureRef.OFoS.EccLRFD_Service / base.WallStructureRef.WallRows[baseIndex].Length;
            if (base.WallStructureRef.Seismic.SeismicOn)
            {
                try
                {
                    base.WallStructureRef.seisOFoS.EccLRFD_S1a = CalcEcc(resultData.SumMomReCSLRFD_S1a, resultData.SumMomDrCSLRFD_S1a, resultData.SumVsLRFD_S1aSldng);
                    base.WallStructureRef.seisOFoS.EccLRFD_S1b = CalcEcc(resultData.SumMomReCSLRFD_S1b, resultData.SumMomDrCSLRFD_S1b, resultData.SumVsLRFD_S1b);
                    base.WallStructureRef.seisOFoS.EccLRFD_Pae_S1b = CalcEcc(resultData.SumMomReCSLRFD_Pae_S1b, resultData.SumMomDrCSLRFD_Pae_S1b, resultData.SumVsLRFD_Pae_S1bEcc);
                    base.WallStructureRef.seisOFoS.EccLRFD_Pir_S1b = CalcEcc(resultData.SumMomReCSLRFD_Pir_S1b, resultData.SumMomDrCSLRFD_Pir_S1b, resultData.SumVsLRFD_Pir_S1bEcc);
                    base.WallStructureRef.seisOFoS.EccLRFD_Service = CalcEcc(resultData.SumMomReCSLRFD_Service, resultData.SumMomDrCSLRFD_Service, resultData.SumVsLRFD_Service);
                    base.WallStructureRef.seisOFoS.Eccentricity_S1a = base.WallStructureRef.seisOFoS.EccLRFD_S1a / base.WallStructureRef.WallRows[baseIndex].Length;
                    base.WallStructureRef.seisOFoS.Eccentricity_S1b = base.WallStructureRef.seisOFoS.EccLRFD_S1b / base.WallStructureRef.WallRows[baseIndex].Length;
                    base.WallStructureRef.seisOFoS.Eccentricity_Service = base.WallStructureRef.seisOFoS.EccLRFD_Service / base.WallStructureRef.WallRows[baseIndex].Length;
                }
                catch
                {
                    base.WallStructureRef.seisOFoS.Eccentricity_S1a = 0.0;
                }
            }
        }
    }

    /// <summary>
    /// Returns true when there are no wall rows or when no check fails. Without a calculated
    /// leveling pad, ratios are compared unrounded against the soil limits from IFoS and seisIFoS.
    /// With a pad, they are rounded to two decimals and compared against the wall limits. A
    /// negative ratio always passes, because each test requires the value to be zero or more.
    /// </summary>
    public virtual bool EccentricityAtBaseOfBlocks()
    {
        // All four limits are read once up front: static values come from IFoS and seismic values
        // from seisIFoS.
        double staticBase_ecc_wall = base.WallStructureRef.IFoS.EccentricityWall;
        double staticBase_ecc = base.WallStructureRef.IFoS.Eccentricity;
        double seismicBase_ecc_wall = base.WallStructureRef.seisIFoS.EccentricityWall;
        double seismicBase_ecc = base.WallStructureRef.seisIFoS.Eccentricity;
        if (base.WallStructureRef.WallRows.Count <= 0)
        {
            return true;
        }
        if (!Routines.Routines.GetCalcLevelingPad(base.WallStructureRef))
        {
            if (base.WallStructureRef.OFoS.Eccentricity_S1a >= 0.0 && base.WallStructureRef.OFoS.Eccentricity_S1a > staticBase_ecc)
            {
                return false;
            }
            if (base.WallStructureRef.OFoS.Eccentricity_S1b >= 0.0 && base.WallStructureRef.OFoS.Eccentricity_S1b > staticBase_ecc)
            {
                return false;
            }
            // Seismic ratios are first held to the static soil limit and then, in the next block,
            // to the seismic soil limit, so the smaller of the two limits governs.
            if (base.WallStructureRef.Seismic.SeismicOn)
            {
                if (base.WallStructureRef.seisOFoS.Eccentricity_S1aF >= 0.0 && base.WallStructureRef.seisOFoS.Eccentricity_S1a > staticBase_ecc)
                {
                    return false;
                }
                if (base.WallStructureRef.seisOFoS.Eccentricity_S1b >= 0.0 && base.WallStructureRef.seisOFoS.Eccentricity_S1b > staticBase_ecc)
                {
                    return false;
                }
            }
            if (base.WallStructureRef.Seismic.SeismicOn)
            {
                if (base.WallStructureRef.seisOFoS.Eccentricity_S1aF >= 0.0 && base.WallStructureRef.seisOFoS.Eccentricity_S1a > seismicBase_ecc)
                {
                    return false;
                }
                if (base.WallStructureRef.seisOFoS.Eccentricity_S1b >= 0.0 && base.WallStructureRef.seisOFoS.Eccentricity_S1b > seismicBase_ecc)
                {
                    return false;
                }
                if (base.WallStructureRef.seisOFoS.Eccentricity_Pae_S1a >= 0.0 && base.WallStructureRef.seisOFoS.Eccentricity_Pae_S1a > seismicBase_ecc)
                {
                    return false;
                }
                if (base.WallStructureRef.seisOFoS.Eccentricity_Pir_S1a >= 0.0 && base.WallStructureRef.seisOFoS.Eccentricity_Pir_S1a > seismicBase_ecc)
                {
                    return false;
                }
            }
        }
        else
        {
            // Math.Round rounds to two places with banker's rounding by default. A ratio of 0.1651
            // becomes 0.17 and fails a 0.167 limit, while 0.1649 becomes 0.16 and passes.
            if (base.WallStructureRef.OFoS.Eccentricity_S1a >= 0.0 && Math.Round(base.WallStructureRef.OFoS.Eccentricity_S1a, 2) > staticBase_ecc_wall)
            {
                return false;
            }
            if (base.WallStructureRef.OFoS.Eccentricity_S1b >= 0.0 && Math.Round(base.WallStructureRef.OFoS.Eccentricity_S1b, 2) > staticBase_ecc_wall)
            {
                return false;
            }
            if (base.WallStructureRef.Seismic.SeismicOn)
            {
                if (base.WallStructureRef.seisOFoS.Eccentricity_S1a >= 0.0 && Math.Round(base.WallStructureRef.seisOFoS.Eccentricity_S1a, 2) > seismicBase_ecc_wall)
                {
                    return false;
                }
                if (base.WallStructureRef.seisOFoS.Eccentricity_S1b >= 0.0 && Math.Round(base.WallStructureRef.seisOFoS.Eccentricity_S1b, 2) > seismicBase_ecc_wall)
                {
                    return false;
                }
            }
            // The Pae and Pir checks sit outside the SeismicOn test, so they run on whatever
            // seisOFoS holds even when seismic is off.
            if (base.WallStructureRef.seisOFoS.Eccentricity_Pae_S1a >= 0.0 && Math.Round(base.WallStructureRef.seisOFoS.Eccentricity_Pae_S1a, 2) > seismicBase_ecc_wall)
            {
                return false;
            }
            if (base.WallStructureRef.seisOFoS.Eccentricity_Pir_S1a >= 0.0 && Math.Round(base.WallStructureRef.seisOFoS.Eccentricity_Pir_S1a, 2) > seismicBase_ecc_wall)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Checks the foundation-level ratios, each rounded to two decimals: first all of them against
    /// the wall limit, then all against the soil limit. It returns false at the first ratio that
    /// exceeds its limit. Seismic ratios are included only when SeismicOn is set, and negative
    /// ratios always pass.
    /// </summary>
    public virtual bool EccentricityAtFoundationLevel()
    {
        double soil_ecc = base.WallStructureRef.IFoS.Eccentricity;
        double wall_ecc = base.WallStructureRef.IFoS.EccentricityWall;
        if (base.WallStructureRef.OFoS.Eccentricity_S1aF >= 0.0 && Math.Round(base.WallStructureRef.OFoS.Eccentricity_S1aF, 2) > wall_ecc)
        {
            return false;
        }
        if (base.WallStructureRef.OFoS.Eccentricity_S1bF >= 0.0 && Math.Round(base.WallStructureRef.OFoS.Eccentricity_S1bF, 2) > wall_ecc)
        {
            return false;
        }
        if (base.WallStructureRef.Seismic.SeismicOn)
        {
            if (base.WallStructureRef.seisOFoS.Eccentricity_S1aF >= 0.0 && Math.Round(base.WallStructureRef.seisOFoS.Eccentricity_S1aF, 2) > wall_ecc)
            {
                return false;
            }
            if (base.WallStructureRef.seisOFoS.Eccentricity_S1bF >= 0.0 && Math.Round(base.WallStructureRef.seisOFoS.Eccentricity_S1bF, 2) > wall_ecc)
            {
                return false;
            }
        }
        if (base.WallStructureRef.OFoS.Eccentricity_S1aF >= 0.0 && Math.Round(base.WallStructureRef.OFoS.Eccentricity_S1aF, 2) > soil_ecc)
        {
            return false;
        }
        if (base.WallStructureRef.OFoS.Eccentricity_S1bF >= 0.0 && Math.Round(base.WallStructureRef.OFoS.Eccentricity_S1bF, 2) > soil_ecc)
        {
            return false;
        }
        if (base.WallStructureRef.Seismic.SeismicOn)
        {
            if (base.WallStructureRef.seisOFoS.Eccentricity_S1aF >= 0.0 && Math.Round(base.WallStructureRef.seisOFoS.Eccentricity_S1aF, 2) > soil_ecc)
            {
                return false;
            }
            if (base.WallStructureRef.seisOFoS.Eccentricity_S1bF >= 0.0 && Math.Round(base.WallStructureRef.seisOFoS.Eccentricity_S1bF, 2) > soil_ecc)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Calls EccentricityLoads first, so the ratios are refreshed whenever Calc_Levelpd is set.
    /// When Routines.GT(Ht, DesignHt) holds, the checks run inline: static ratios against the wall
    /// limit, seismic ratios against seisIFoS.Eccentricity, and a wall with one row or none passes
    /// outright. Otherwise it defers to EccentricityAtBaseOfBlocks and, when a leveling pad is
    /// calculated, also to EccentricityAtFoundationLevel.
    /// </summary>
    public override bool CalcEccentricity()
    {
        EccentricityLoads();
        if (Routines.Routines.GT(base.WallStructureRef.Geometry.Ht, base.WallStructureRef.Geometry.DesignHt))
        {
            if (base.WallStructureRef.WallRows.Count <= 1)
            {
                return true;
            }
            if (base.WallStructureRef.OFoS.Eccentricity_S1a >= 0.0 && Math.Round(base.WallStructureRef.OFoS.Eccentricity_S1a, 2) > base.WallStructureRef.IFoS.EccentricityWall)
            {
                return false;
            }
            if (base.WallStructureRef.OFoS.Eccentricity_S1b >= 0.0 && Math.Round(base.WallStructureRef.OFoS.Eccentricity_S1b, 2) > base.WallStructureRef.IFoS.EccentricityWall)
            {
                return false;
            }
            // With seismic off, the two static checks above decide the result.
            if (!base.WallStructureRef.Seismic.SeismicOn)
            {
                return true;
            }
            if (base.WallStructureRef.seisOFoS.Eccentricity_S1a >= 0.0 && Math.Round(base.WallStructureRef.seisOFoS.Eccentricity_S1a, 2) > base.WallStructureRef.seisIFoS.Eccentricity)
            {
                return false;
            }
            if (base.WallStructureRef.seisOFoS.Eccentricity_S1b >= 0.0 && Math.Round(base.WallStructureRef.seisOFoS.Eccentricity_S1b, 2) > base.WallStructureRef.seisIFoS.Eccentricity)
            {
                return false;
            }
            if (base.WallStructureRef.seisOFoS.Eccentricity_Pae_S1a >= 0.0 && Math.Round(base.WallStructureRef.seisOFoS.Eccentricity_Pae_S1a, 2) > base.WallStructureRef.seisIFoS.Eccentricity)
            {
                return false;
            }
            if (base.WallStructureRef.seisOFoS.Eccentricity_Pir_S1a >= 0.0 && Math.Round(base.WallStructureRef.seisOFoS.Eccentricity_Pir_S1a, 2) > base.WallStructureRef.seisIFoS.Eccentricity)
            {
                return false;
            }
        }
        else
        {
            // A failure at the block base returns before the foundation level is checked. Without
            // a calculated pad, passing the block-base check is enough.
            if (!EccentricityAtBaseOfBlocks())
            {
                return false;
            }
            if (Routines.Routines.GetCalcLevelingPad(base.WallStructureRef))
            {
                return EccentricityAtFoundationLevel();
            }
        }
        return true;
    }

    /// <summary>
    /// Computes the factored bearing capacity and the applied pressure, stores their ratio on OFoS,
    /// and returns false if that ratio fails its check. The factor calls must run in this order
    /// because each writes values onto the results object that the later calls and CalcQnFor
    /// methods read. The strip is modelled as ten times as long as it is wide, so a width of 2.0
    /// gives a length of 20.0.
    /// </summary>
    public override bool CalcBearing(double baseLength)
    {
        bool result = true;
        Results results = Routines.Routines.GetResultsData(base.WallStructureRef);
        CalcBearingFactors(results);
        double depth_embedment = GetWallEmbedment();
        double pad_width = baseLength;
        double length = 10.0 * pad_width;
        CalcShapeFactors(pad_width, length);
        DepthCorrectionFactor(depth_embedment, pad_width);
        CalcModifiedBearingFactors();
        WaterCorrectionFactor(depth_embedment, pad_width);
        // A concrete pad uses the foundation-level eccentricities, and any other pad uses those at
        // the block base.
        if (base.WallStructureRef.LevelingPad == LevelingPdTypes.lpConcrete)
        {
            CalcQnForS1b(depth_embedment, GetMyerhoffWidth(pad_width, base.WallStructureRef.OFoS.EccLRFD_S1bF, base.WallStructureRef.Geometry.LpThickness));
        }
        else
        {
            CalcQnForS1b(depth_embedment, GetMyerhoffWidth(pad_width, base.WallStructureRef.OFoS.EccLRFD_S1b, base.WallStructureRef.Geometry.LpThickness));
        }
        if (base.WallStructureRef.LevelingPad == LevelingPdTypes.lpConcrete)
        {
            CalcQnForService(depth_embedment, GetMyerhoffWidth(pad_width, base.WallStructureRef.OFoS.EccLRFD_ServiceF, base.WallStructureRef.Geometry.LpThickness));
        }
        else
        {
            CalcQnForService(depth_embedment, GetMyerhoffWidth(pad_width, base.WallStructureRef.OFoS.EccLRFD_Service, base.WallStructureRef.Geometry.LpThickness));
        }
        // This choice follows GetCalcLevelingPad rather than the pad type tested above. If the two
        // disagree, capacity and applied pressure draw on different eccentricity sets.
        if (Routines.Routines.GetCalcLevelingPad(base.WallStructureRef))
        {
            base.WallStructureRef.BearingLRFD_S1b = results.SumVFndnLRFD_S1b / GetMyerhoffWidth(pad_width, base.WallStructureRef.OFoS.EccLRFD_S1bF, base.WallStructureRef.Geometry.LpThickness);
            base.WallStructureRef.BearingLRFD_Service = results.SumVFndnLRFD_Service / GetMyerhoffWidth(pad_width, base.WallStructureRef.OFoS.EccLRFD_ServiceF, base.WallStructureRef.Geometry.LpThickness);
        }
        else
        {
            base.WallStructureRef.BearingLRFD_S1b = results.SumVFndnLRFD_S1b / GetMyerhoffWidth(pad_width, base.WallStructureRef.OFoS.EccLRFD_S1b, base.WallStructureRef.Geometry.LpThickness);
            base.WallStructureRef.BearingLRFD_Service = results.SumVFndnLRFD_Service / GetMyerhoffWidth(pad_width, base.WallStructureRef.OFoS.EccLRFD_Service, base.WallStructureRef.Geometry.LpThickness);
        }
        // Ratio of capacity to applied pressure: a QrS1b of 195 over 150 gives 1.3. With a
        // positive AllowableBearing, the check fails when that allowable is below the ratio.
        // Otherwise it fails when the ratio is below 1.0.
        base.WallStructureRef.OFoS.BearingLRFD_S1b = base.WallStructureRef.QrS1b / base.WallStructureRef.BearingLRFD_S1b;
        if (base.WallStructureRef.FoundationSoil.AllowableBearing > 0.0)
        {
            if (base.WallStructureRef.FoundationSoil.AllowableBearing < base.WallStructureRef.OFoS.BearingLRFD_S1b)
            {
                result = false;
            }
        }
        else if (base.WallStructureRef.OFoS.BearingLRFD_S1b < 1.0)
        {
            result = false;
        }
        if (base.WallStructureRef.Seismic.SeismicOn)
        {
            // The static S1b ratio and the service applied pressure arrive in CalcBearingSeismic
            // as bearingS1b and bearingService. The seismic ratio it stores is then checked by the
            // same rule as the static one.
            CalcBearingSeismic(pad_width, base.WallStructureRef.Geometry.LpThickness, depth_embedment, base.WallStructureRef.OFoS.BearingLRFD_S1b, base.WallStructureRef.BearingLRFD_Service);
            if (base.WallStructureRef.FoundationSoil.AllowableBearing > 0.0)
            {
                if (base.WallStructureRef.FoundationSoil.AllowableBearing < base.WallStructureRef.seisOFoS.BearingLRFD_S1b)
                {
                    result = false;
                }
            }
            else if (base.WallStructureRef.seisOFoS.BearingLRFD_S1b < 1.0)
            {
                result = false;
            }
        }
        return result;
    }

    /// <summary>
    /// Capacity sums the Coh, surcharge and width terms. With Coh 0, depth 0.5, Gamma 20, Nqm 10,
    /// Cwq 1, width 2, Ngm 10 and both remaining factors 1, it is 0 + 100 + 200 = 300, which is
    /// then scaled by the first RfGbr entry. The N and C factors must already be on the results
    /// object from the earlier calls in CalcBearing.
    /// </summary>
    private void CalcQnForS1b(double pad_depth, double myerhoffWidth)
    {
        Results resultData = Routines.Routines.GetResultsData(base.WallStructureRef);
        base.WallStructureRef.QrS1b = base.WallStructureRef.FoundationSoil.Coh * resultData.Ncm + pad_depth * base.WallStructureRef.FoundationSoil.Gamma * resultData.Nqm * resultData.Cwq + 0.5 * base.WallStructureRef.FoundationSoil.Gamma * myerhoffWidth * resultData.Ngm * resultData.DepthCorrectionFactor * resultData.Cwg;
        base.WallStructureRef.QrS1b *= base.WallStructureRef.Factors.RfGbr[0];
    }

    /// <summary>
    /// Uses the same expression as CalcQnForS1b with the service width, scaled by the third RfGbr
    /// entry instead of the first.
    /// </summary>
    private void CalcQnForService(double pad_depth, double myerhoffWidth)
    {
        Results resultData = Routines.Routines.GetResultsData(base.WallStructureRef);
        base.WallStructureRef.QrService = base.WallStructureRef.FoundationSoil.Coh * resultData.Ncm + pad_depth * base.WallStructureRef.FoundationSoil.Gamma * resultData.Nqm * resultData.Cwq + 0.5 * base.WallStructureRef.FoundationSoil.Gamma * myerhoffWidth * resultData.Ngm * resultData.DepthCorrectionFactor * resultData.Cwg;
        base.WallStructureRef.QrService *= base.WallStructureRef.Factors.RfGbr[2];
    }

    /// <summary>
    /// Sets the seismic capacities and the seismic S1b and service ratios on seisOFoS. Effective
    /// lengths come from the last wall row's Length, reduced by twice an eccentricity only when
    /// that eccentricity is positive: a 2.0 row with 0.3 gives 1.4. The shorter of the Pae and Pir
    /// lengths feeds WaterCorrectionFactor.
    /// </summary>
    private double CalcBearingSeismic(double pad_width, double pad_depth, double depthEmbedment, double bearingS1b, double bearingService)
    {
        double eccen = 0.0;
        if (base.WallStructureRef.Seismic.SeismicOn)
        {
            if (base.WallStructureRef.FoundationSoil.AllowableBearing > 0.0)
            {
                // The seismic allowable rescales the static one, dividing by the first RfGbr entry
                // and multiplying by the second: 200 / 0.5 × 0.8 = 320. It is written only here,
                // so a zero static allowable leaves any earlier AllowableBearingSeis in place.
                base.WallStructureRef.FoundationSoil.AllowableBearingSeis = base.WallStructureRef.FoundationSoil.AllowableBearing / base.WallStructureRef.Factors.RfGbr[0] * base.WallStructureRef.Factors.RfGbr[1];
            }
            double length;
            if (base.WallStructureRef.seisOFoS.EccLRFD_Pae_S1b > 0.0)
            {
                length = base.WallStructureRef.WallRows[base.WallStructureRef.WallRows.Count - 1].Length - 2.0 * base.WallStructureRef.seisOFoS.EccLRFD_Pae_S1b;
            }
            else
            {
                length = base.WallStructureRef.WallRows[base.WallStructureRef.WallRows.Count - 1].Length;
            }
            double length3;
            if (base.WallStructureRef.seisOFoS.EccLRFD_Pir_S1b > 0.0)
            {
                length3 = base.WallStructureRef.WallRows[base.WallStructureRef.WallRows.Count - 1].Length - 2.0 * base.WallStructureRef.seisOFoS.EccLRFD_Pir_S1b;
            }
            else
            {
                length3 = base.WallStructureRef.WallRows[base.WallStructureRef.WallRows.Count - 1].Length;
            }
            // With a Pae length of 1.4 and a Pir length of 1.6, length2 is 1.4, which is used for
            // the water factor and the width term.
            double length2 = Math.Min(length, length3);
            WaterCorrectionFactor(depthEmbedment, length2);
            // length is reused here for the S1b case and adds LpThickness. The comparisons with
            // length3 below therefore use this new value, not the Pae length.
            if (base.WallStructureRef.seisOFoS.EccLRFD_S1b > 0.0)
            {
                length = base.WallStructureRef.WallRows[base.WallStructureRef.WallRows.Count - 1].Length + base.WallStructureRef.Geometry.LpThickness - 2.0 * base.WallStructureRef.seisOFoS.EccLRFD_S1b;
            }
            else
            {
                length = base.WallStructureRef.WallRows[base.WallStructureRef.WallRows.Count - 1].Length;
            }
            // With water, only QrsS1b is set, and it includes the Cwq and Cwg factors. Without
            // water, either Qrs_Pae_S1b or Qrs_Pir_S1b is set, using ExternalSoil.Coh and length2
            // and leaving out those factors.
            if (base.WallStructureRef.Geometry.Water)
            {
                base.WallStructureRef.QrsS1b = (base.WallStructureRef.FoundationSoil.Coh * base.WallStructureRef.ResultData.Ncm + (pad_depth + depthEmbedment) * base.WallStructureRef.FoundationSoil.Gamma * base.WallStructureRef.ResultData.Nqm * base.WallStructureRef.ResultData.Cwq + 0.5 * base.WallStructureRef.FoundationSoil.Gamma * bearingS1b * base.WallStructureRef.ResultData.Ngm * base.WallStructureRef.ResultData.Cwg) * base.WallStructureRef.Factors.RfBr[1];
            }
            else
            {
                if (length < length3)
                {
                    base.WallStructureRef.Qrs_Pae_S1b = (base.WallStructureRef.ExternalSoil.Coh * base.WallStructureRef.ResultData.Ncm + (pad_depth + depthEmbedment) * base.WallStructureRef.FoundationSoil.Gamma * base.WallStructureRef.ResultData.Nqm + 0.5 * base.WallStructureRef.FoundationSoil.Gamma * length2 * base.WallStructureRef.ResultData.Ngm) * base.WallStructureRef.Factors.RfBr[1];
                }
                else
                {
                    base.WallStructureRef.Qrs_Pir_S1b = (base.WallStructureRef.ExternalSoil.Coh * base.WallStructureRef.ResultData.Ncm + (pad_depth + depthEmbedment) * base.WallStructureRef.FoundationSoil.Gamma * base.WallStructureRef.ResultData.Nqm + 0.5 * base.WallStructureRef.FoundationSoil.Gamma * length2 * base.WallStructureRef.ResultData.Ngm) * base.WallStructureRef.Factors.RfBr[1];
                }
            }
            if (base.WallStructureRef.seisOFoS.EccLRFD_Service > 0.0)
            {
                length2 = base.WallStructureRef.WallRows[base.WallStructureRef.WallRows.Count - 1].Length - 2.0 * base.WallStructureRef.seisOFoS.EccLRFD_Service;
            }
            else
            {
                length2 = base.WallStructureRef.WallRows[base.WallStructureRef.WallRows.Count - 1].Length;
            }
            base.WallStructureRef.QrsService = (base.WallStructureRef.FoundationSoil.Coh * base.WallStructureRef.ResultData.Ncm + (pad_depth + depthEmbedment) * base.WallStructureRef.FoundationSoil.Gamma * base.WallStructureRef.ResultData.Nqm * base.WallStructureRef.ResultData.Cwq + 0.5 * base.WallStructureRef.FoundationSoil.Gamma * bearingService * base.WallStructureRef.ResultData.Ngm * base.WallStructureRef.ResultData.Cwg) * base.WallStructureRef.Factors.RfBr[2];
            // A positive seismic allowable replaces all four computed capacities with the same
            // value.
            if (base.WallStructureRef.FoundationSoil.AllowableBearingSeis > 0.0)
            {
                base.WallStructureRef.QrsS1b = base.WallStructureRef.FoundationSoil.AllowableBearingSeis;
                base.WallStructureRef.Qrs_Pae_S1b = base.WallStructureRef.FoundationSoil.AllowableBearingSeis;
                base.WallStructureRef.Qrs_Pir_S1b = base.WallStructureRef.FoundationSoil.AllowableBearingSeis;
                base.WallStructureRef.QrsService = base.WallStructureRef.FoundationSoil.AllowableBearingSeis;
            }
            // A concrete pad at least LvlPadLimit thick measures the applied width between the
            // pad's bottom corners, and any other case uses BottomBack.X. Both widths subtract
            // twice the static eccentricity and add pad_depth.
            if (base.WallStructureRef.LevelingPad == LevelingPdTypes.lpConcrete && base.WallStructureRef.Geometry.LpThickness >= GlobalVar.Preferences.LvlPadLimit)
            {
                base.WallStructureRef.sBearingLRFD_S1b = base.WallStructureRef.ResultData.SumVsFndnLRFD_S1b / (base.WallStructureRef.GeoPts.BottomBackLvlPd.X - base.WallStructureRef.GeoPts.BottomFrontLvlPd.X - 2.0 * base.WallStructureRef.OFoS.EccLRFD_S1bF + pad_depth);
                base.WallStructureRef.sBearingLRFD_Service = base.WallStructureRef.ResultData.SumVsFndnLRFD_Service / (base.WallStructureRef.GeoPts.BottomBackLvlPd.X - base.WallStructureRef.GeoPts.BottomFrontLvlPd.X - 2.0 * base.WallStructureRef.OFoS.EccLRFD_ServiceF + pad_depth);
            }
            else
            {
                base.WallStructureRef.sBearingLRFD_S1b = base.WallStructureRef.ResultData.SumVsFndnLRFD_S1b / (base.WallStructureRef.GeoPts.BottomBack.X - 2.0 * base.WallStructureRef.OFoS.EccLRFD_S1b + pad_depth);
                base.WallStructureRef.sBearingLRFD_Service = base.WallStructureRef.ResultData.SumVsFndnLRFD_Service / (base.WallStructureRef.GeoPts.BottomBack.X - 2.0 * base.WallStructureRef.OFoS.EccLRFD_Service + pad_depth);
            }
            // Makes the same choice as the capacity above: Pae when length is below length3,
            // otherwise Pir.
            if (length < length3)
            {
                base.WallStructureRef.seisOFoS.BearingLRFD_S1b = base.WallStructureRef.Qrs_Pae_S1b / base.WallStructureRef.sBearingLRFD_S1b;
            }
            else
            {
                base.WallStructureRef.seisOFoS.BearingLRFD_S1b = base.WallStructureRef.Qrs_Pir_S1b / base.WallStructureRef.sBearingLRFD_S1b;
            }
            base.WallStructureRef.seisOFoS.BearingLRFD_Service = base.WallStructureRef.QrService / base.WallStructureRef.sBearingLRFD_Service;
        }
        return eccen;
    }

    /// <summary>
    /// Rebuilds the soil blocks and reruns the whole force and moment pipeline, about both the toe
    /// and the center. Each step reads values the previous one wrote, so the order must stay.
    /// Calculate calls this before the pad checks and once more at the end, after DesignHt is set
    /// to Ht.
    /// </summary>
    public override void SetEarthPressures()
    {
        Routines.Routines.AddSoilBlocks(base.Section, base.WallStructureRef);
        CalcEarthForces(base.WallStructureRef);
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
    /// Returns true only if sliding, pad sliding, eccentricity, pad eccentricity and bearing all
    /// pass. The first pass, at DesignHt, sums only the center moments. The leveling-pad pass runs
    /// when there is at least one row and Routines.GTE(DesignHt, Ht) holds, with Calc_Levelpd true
    /// throughout.
    /// </summary>
    public override bool Calculate(TCalcMode calcMode)
    {
        bool padSlidingOk = true;
        bool padEccentricityOk = true;
        // Cleared first, so the EccentricityLoads call inside the first CalcEccentricity leaves
        // the stored ratios unchanged.
        GlobalVar.Calc_Levelpd = false;
        CalcInitialize(base.Section, base.WallStructureRef);
        CalcGeometry(base.WallStructureRef.Geometry.DesignHt);
        Routines.Routines.AddSoilBlocks(base.Section, base.WallStructureRef);
        CalcWeights();
        CalcEarthForces(base.WallStructureRef);
        if (base.WallStructureRef.Seismic.SeismicOn)
        {
            base.WallStructureRef.ExternalEP.CalcSeismicPa();
        }
        CalcVerticals();
        CalcHorizontals();
        CalcCenterOfMassBlock();
        CalcCenterOfMassSoil2();
        CalcCenterOfMassSoil0();
        CalcLengths();
        CalcLengthsCenter();
        CalcMomentsCenter();
        SumForces();
        SumMomentsCenter();
        bool slidingOk = CalcSliding();
        bool eccentricityOk = CalcEccentricity();
        bool bearingOk = true;
        if (base.WallStructureRef.WallRows.Count > 0 && Routines.Routines.GTE(base.WallStructureRef.Geometry.DesignHt, base.WallStructureRef.Geometry.Ht))
        {
            GlobalVar.Calc_Levelpd = true;
            // The default pad width is the last row's length; the concrete-pad case below replaces
            // it.
            double pad_width = base.WallStructureRef.WallRows[base.WallStructureRef.WallRows.Count - 1].Length;
            if (base.WallStructureRef.LevelingPad == LevelingPdTypes.lpGravel)
            {
                // For a gravel pad, pressures are rebuilt and eccentricity, bearing and block-base
                // sliding are recomputed, replacing the first-pass results.
                SetEarthPressures();
                eccentricityOk = CalcEccentricity();
                bearingOk = CalcBearing(pad_width);
                slidingOk = CalcSlidingAtBaseBlock();
                bool foundationSlidingOk = true;
                if (GlobalVar.Preferences.SlidingOnFoundation)
                {
                    foundationSlidingOk = (padSlidingOk = CalcSlidingAtBaseOfLevelingPad());
                }
                if (base.WallStructureRef.Seismic.SeismicOn)
                {
                    // With seismic on, its result replaces foundationSlidingOk. padSlidingOk
                    // therefore ends false if either the check enabled by SlidingOnFoundation or
                    // the seismic check failed.
                    foundationSlidingOk = CalcSlidingForSeismic();
                }
                if (!foundationSlidingOk)
                {
                    padSlidingOk = false;
                }
            }
            else if (base.WallStructureRef.LevelingPad == LevelingPdTypes.lpConcrete)
            {
                if (base.WallStructureRef.Geometry.LpThickness >= GlobalVar.Preferences.LvlPadLimit)
                {
                    // A pad at least LvlPadLimit thick widens the width by its front and rear
                    // widths (2.0 + 0.5 + 0.5 = 3.0) and sets its face angle on ExternalEP_lvlpad.
                    // A thinner pad keeps the row length. Both cases take the length from the last
                    // row of the section's last wall structure.
                    pad_width = Section.WallStructures[Section.WallStructures.Count - 1].WallRows[Section.WallStructures[Section.WallStructures.Count - 1].WallRows.Count - 1].Length + base.WallStructureRef.Geometry.LpWidthFront + base.WallStructureRef.Geometry.LpWidthRear;
                    // The pad's bottom corners are placed from BottomFront, rotated by Tilt and
                    // stored as float.
                    base.WallStructureRef.GeoPts.BottomFrontLvlPd.Y = (float)(0.0 - base.WallStructureRef.Geometry.LpThickness);
                    base.WallStructureRef.GeoPts.BottomBackLvlPd.X = (float)((double)base.WallStructureRef.GeoPts.BottomFront.X + base.WallStructureRef.Geometry.LpWidthRear + Math.Cos(base.WallStructureRef.Geometry.Tilt) * pad_width);
                    base.WallStructureRef.GeoPts.BottomBackLvlPd.Y = (float)((double)base.WallStructureRef.GeoPts.BottomFrontLvlPd.Y - Math.Sin(base.WallStructureRef.Geometry.Tilt) * (pad_width + base.WallStructureRef.Geometry.LpWidthFront + base.WallStructureRef.Geometry.LpWidthRear));
                    base.WallStructureRef.ExternalEP_lvlpad.FFaceAngle = SetFaceAngle("External", true);
                }
                else
                {
                    pad_width = Section.WallStructures[Section.WallStructures.Count - 1].WallRows[Section.WallStructures[Section.WallStructures.Count - 1].WallRows.Count - 1].Length;
                    base.WallStructureRef.GeoPts.BottomFrontLvlPd.Y = (float)(0.0 - base.WallStructureRef.Geometry.LpThickness);
                    base.WallStructureRef.GeoPts.BottomBackLvlPd.X = (float)((double)base.WallStructureRef.GeoPts.BottomFront.X + Math.Cos(base.WallStructureRef.Geometry.Tilt) * pad_width);
                    base.WallStructureRef.GeoPts.BottomBackLvlPd.Y = (float)((double)base.WallStructureRef.GeoPts.BottomFrontLvlPd.Y - Math.Sin(base.WallStructureRef.Geometry.Tilt) * pad_width);
                    base.WallStructureRef.ExternalEP.FFaceAngle = SetFaceAngle("External", true);
                }
                // The two branches run pad sliding and pad eccentricity in opposite orders. The
                // second branch first resets ExternalEP's height to Ht and its face angle, then
                // rebuilds the pressures.
                if (GlobalVar.Preferences.ForcesToBaseOfConcretePad)
                {
                    SetParametersForBaseOfLevelingPad();
                    padSlidingOk = CalcSlidingAtBaseOfLevelingPad();
                    padEccentricityOk = CalEccentricityAtLevelingPad();
                    bearingOk = CalcBearing(pad_width);
                }
                else
                {
                    base.WallStructureRef.ExternalEP.FLocalHeight = base.WallStructureRef.Geometry.Ht;
                    base.WallStructureRef.ExternalEP.FFaceAngle = SetFaceAngle("External", true);
                    SetEarthPressures();
                    padEccentricityOk = CalEccentricityAtLevelingPad();
                    padSlidingOk = CalcSlidingAtBaseOfLevelingPad();
                    bearingOk = CalcBearing(pad_width);
                }
            }
            // The flag is cleared and DesignHt set to Ht before the final SetEarthPressures, so
            // the stored forces end up computed at full height with the flag off.
            GlobalVar.Calc_Levelpd = false;
            base.WallStructureRef.Geometry.DesignHt = base.WallStructureRef.Geometry.Ht;
            SetEarthPressures();
        }
        // Each flag is folded in turn; once result is false it stays false.
        bool result = slidingOk;
        if (result && !padSlidingOk)
        {
            result = false;
        }
        if (result && (!eccentricityOk || !padEccentricityOk))
        {
            result = false;
        }
        if (result && !bearingOk)
        {
            result = false;
        }
        return result;
    }
}
