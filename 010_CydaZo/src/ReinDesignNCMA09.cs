/*
 * Runs reinforced-wall design steps for one section by overriding the base design's hooks for face
 * angle, seismic coefficients, seismic sliding per layer, seismic tension per layer and the full
 * layout. Layout drives the others. On a new calculation it stacks the block rows and tries a
 * gravity design first, returning early if that design is accepted. Otherwise it initializes each
 * reinforcement and runs Calculate as a new pass and then as a recalc, around a top-of-wall check,
 * before collecting the smallest per-layer factors of safety and the pullout totals onto the
 * section's wall structure. State is shared through WallStructureRef, Section and GlobalVar;
 * CalcSeismicTension reads the FKhint value that SetupSeismic writes.
 */
using CydaZo.Routines;
using System;
using System.Linq;
using System.Windows.Forms;
using static CydaZo.ReinDesignNCMA09;

namespace CydaZo
{
    /// <summary>
    /// Reuses ReinforcedDesign for the static work and adds its own seismic, sliding and layout
    /// rules on top.
    /// </summary>
    public class ReinDesignNCMA09 : ReinforcedDesign
    {
        public ReinDesignNCMA09(Section section) : base(section) { }

        /// <summary>
        /// Writes the wall batter into the face angle of either the internal or the external
        /// earth-pressure object and returns that batter. Any method string other than exactly
        /// "Internal" goes to the external one, and levelingPad is not read.
        /// </summary>
        public override double SetFaceAngle(string method, bool levelingPad)
        {
            if (method == "Internal")
            {
                WallStructureRef.InternalEP.FFaceAngle = this.Section.WallStructure.Geometry.Batter;
            }
            else
            {
                WallStructureRef.ExternalEP.FFaceAngle = this.Section.WallStructure.Geometry.Batter;
            }

            return this.Section.WallStructure.Geometry.Batter;
        }

        /// <summary>
        /// Derives the horizontal seismic coefficients from kmax. Below 0.45 the reduced value is
        /// kmax*(1.45-kmax), so kmax 0.3 gives 0.3*1.15 = 0.345; from 0.45 up, kmax is used
        /// unchanged. Every path ends with the global coefficient set to half the external one.
        /// </summary>
        public override void SetupSeismic()
        {
            double kmax= WallStructureRef.Seismic.kmax;
            double kmaxR34 = 0;
            if (kmax < 0.45)
            {
                kmaxR34 = kmax * (1.45 - kmax);
            } else
                kmaxR34 = kmax;
            // The displacement method uses the CalcKhd value both internally and externally and
            // leaves SeismicAm untouched.
            if (WallStructureRef.Seismic.DisplacementMethod)
            {
                double kh = CalcKhd(WallStructureRef);
                WallStructureRef.Seismic.FKhint = kh;
                WallStructureRef.Seismic.FKhext = kh;
            }
            else
            {
                WallStructureRef.Seismic.SeismicAm = kmaxR34;
                WallStructureRef.Seismic.FKhint = WallStructureRef.Seismic.kmax;
                // With displacement under 1 the internal coefficient stays at kmax and the
                // external is half of it. For example, kmax 0.3 gives FKhint 0.3, FKhext 0.15 and
                // FKh_global 0.075. Otherwise the internal becomes the reduced value and the
                // external comes from CalcKhd, also kept in FKh_d.
                if(WallStructureRef.Seismic.Displacement < 1)
                {
                    WallStructureRef.Seismic.FKhext = WallStructureRef.Seismic.kmax / 2;
                }
                else
                {
                    WallStructureRef.Seismic.FKh_d = CalcKhd(WallStructureRef);
                    WallStructureRef.Seismic.FKhint = kmaxR34;
                    WallStructureRef.Seismic.FKhext = WallStructureRef.Seismic.FKh_d;
                }
            }
            WallStructureRef.Seismic.FKh_global = WallStructureRef.Seismic.FKhext / 2;
        }

        /// <summary>
        /// Runs the base static sliding check first and keeps its result. A user-fixed length
        /// returns true before any seismic work, whatever the static result was. With seismic on,
        /// each layer's resistance is the normal force times tan(phi) times Cd, plus face shear
        /// unless excluded. The driving force is the horizontal part of the active thrust, half the
        /// seismic increment and the live and dead surcharges, less the cohesion term.
        /// </summary>
        public override bool CalcSlidingRein()
        {
            bool result = base.CalcSlidingRein();     // Get static values
            if (WallStructureRef.Geometry.FixedLen > 0)
            {
                return true;
            } // No action needed for user-specified length

            if (WallStructureRef.Seismic.SeismicOn)
            {
                for (int i = WallStructureRef.Reinforcing.Count - 1; i >= 0; i--)
                {
                    // CalcReactions at this layer's height and length sets the state that
                    // GetNormal(i) and GetShear(i) read next.
                    CalcReactions(WallStructureRef.Reinforcing[i].ReinOrigin.Y, WallStructureRef.Reinforcing[i].Lngth);
                    double normalForce = GetNormal(i);
                    double rFric = normalForce * System.Math.Tan(WallStructureRef.InternalSoil.Phi) * WallStructureRef.Reinforcing[i].Cd; // Face friction ignored
                    if (!GlobalVar.Preferences.ExcludeFaceShear) rFric += GetShear(i);
                    double driverF = WallStructureRef.ExternalEP.FPa * System.Math.Cos(WallStructureRef.ExternalEP.ResultAngle);
                    double driverFae = WallStructureRef.ExternalEP.FPae * System.Math.Cos(WallStructureRef.ExternalEP.ResultAngle);
                    double driverFlive = WallStructureRef.ExternalEP.FPqLL * System.Math.Cos(WallStructureRef.ExternalEP.ResultAngle);
                    double driverT = WallStructureRef.ExternalEP.FPqLL2 * System.Math.Cos(WallStructureRef.ExternalEP.ResultAngle);
                    double driverD = WallStructureRef.ExternalEP.FPqDL * System.Math.Cos(WallStructureRef.ExternalEP.ResultAngle);
                    double driverDS = WallStructureRef.ExternalEP.FPqDL2 * System.Math.Cos(WallStructureRef.ExternalEP.ResultAngle);
                    double driverC = WallStructureRef.ExternalEP.FPaC * System.Math.Cos(WallStructureRef.ExternalEP.ResultAngle);
                    double driverN = driverF + driverFae / 2 + driverFlive + driverD - driverC;

                    // Only a new calculation lengthens layers; a recalc just records the ratio for
                    // the current lengths.
                    if (WallStructureRef.CalcMode == TCalcMode.cmNewCalc)
                    {
                        // Grows layer i by the geometry increment until resistance over driving
                        // force reaches 1; a driving force of zero or less skips the growth.
                        if (driverN > 0)
                            while (rFric / driverN < 1.0)
                            {
                                WallStructureRef.Reinforcing[i].Lngth += WallStructureRef.Geometry.Increment;
                                LengthenReinforcing(i, WallStructureRef.Geometry.Increment);

                                // Abandons the whole check with a message and false once the
                                // resulting length passes four times the wall height, for example
                                // beyond 24 for a height of 6.
                                if (WallStructureRef.ResultData.FreinLength > 4*WallStructureRef.Geometry.Ht)
                                {
                                    MessageBox.Show("Length exceeds 4 x height, aborting calculation");
                                    return false;
                                }
                                CalcReactions(0, WallStructureRef.ResultData.FreinLength);
                                normalForce = GetNormal(i);
                                // Inside the growth loop resistance is split by Rc: the Rc
                                // fraction uses the Cd interaction factor and the remaining 1-Rc
                                // fraction uses plain soil friction tan(phi).
                                rFric = WallStructureRef.Geometry.Rc * normalForce * System.Math.Tan(WallStructureRef.InternalSoil.Phi) * WallStructureRef.Reinforcing[i].Cd;
                                rFric += (1 - WallStructureRef.Geometry.Rc) * normalForce * System.Math.Tan(WallStructureRef.InternalSoil.Phi);
                                if (!GlobalVar.Preferences.ExcludeFaceShear) rFric += GetShear(i);
                                driverF = WallStructureRef.ExternalEP.FPa * System.Math.Cos(WallStructureRef.ExternalEP.ResultAngle);
                                driverFae = WallStructureRef.ExternalEP.FPae * System.Math.Cos(WallStructureRef.ExternalEP.ResultAngle);
                                driverFlive = WallStructureRef.ExternalEP.FPqLL * System.Math.Cos(WallStructureRef.ExternalEP.ResultAngle);
                                driverT = WallStructureRef.ExternalEP.FPqLL2 * System.Math.Cos(WallStructureRef.ExternalEP.ResultAngle);
                                driverD = WallStructureRef.ExternalEP.FPqDL * System.Math.Cos(WallStructureRef.ExternalEP.ResultAngle);
                                driverDS = WallStructureRef.ExternalEP.FPqDL2 * System.Math.Cos(WallStructureRef.ExternalEP.ResultAngle);
                                driverC = WallStructureRef.ExternalEP.FPaC * System.Math.Cos(WallStructureRef.ExternalEP.ResultAngle);
                                // The driving force recomputed here also includes the second dead
                                // surcharge term, driverDS.
                                driverN = driverF + driverFae / 2 + driverFlive + driverD + driverDS - driverC;
                            }
                    }
                    // Stored as this layer's seismic sliding factor; the minimum over all layers
                    // decides the seismic outcome below.
                    WallStructureRef.Reinforcing[i].SeisOFoS.SlidingRein = rFric / driverN;
                }
            }
            // The overall result needs the static result to pass, and with seismic on it also
            // needs the smallest per-layer seismic sliding factor to be at least 1. The value 1000
            // is only the starting minimum.
            double slidingFoS = 1000.0;
            if (!result || !WallStructureRef.Seismic.SeismicOn) return result;
            foreach (Reinforcing tReinPtr in WallStructureRef.Reinforcing) if (tReinPtr.SeisOFoS.SlidingRein < slidingFoS) slidingFoS = tReinPtr.SeisOFoS.SlidingRein;
            return slidingFoS >= 1.0;
        }

        /// <summary>
        /// The internal inertial force is FKhint times the active wedge divided by wall height,
        /// giving a load per unit height. That load is added to FPidl, scaled by the layer's
        /// VertSection and divided by Rc. For example, FKhint 0.2, wedge 30 and height 6 give 1.0;
        /// with FPidl 0.5, VertSection 0.6 and Rc 1, Tmd is 0.9.
        /// </summary>
        public override void CalcSeismicTension()
        {
            double internalInertial = WallStructureRef.Seismic.FKhint * Routines.Routines.ActiveWedge(WallStructureRef) / WallStructureRef.Geometry.Ht;
            if (WallStructureRef.Reinforcing.Count == 0) return;
            for (int i = 0; i < WallStructureRef.Reinforcing.Count; i++)
            {
                WallStructureRef.Reinforcing[i].Tmd = (internalInertial + WallStructureRef.InternalEP.FPidl) * Section.WallStructure.Reinforcing[i].VertSection / Section.WallStructure.Reinforcing[i].Rc;
                // Tmd becomes the seismic term for tension and pullout alike.
                Section.WallStructure.Reinforcing[i].Srt_tn = Section.WallStructure.Reinforcing[i].Tmd;    // New naming convention
                Section.WallStructure.Reinforcing[i].Srt_po = Section.WallStructure.Reinforcing[i].Tmd;
                double effBondsDC = Section.WallStructure.Reinforcing[i].SConn * Section.WallStructure.Reinforcing[i].RF_d;
                double resistanceDC = effBondsDC * 1.0;

                // The connection value takes Tmd, which is already divided by Rc.
                Section.WallStructure.Reinforcing[i].Srt_cn = Section.WallStructure.Reinforcing[i].Tmd;


                // Ultimate pullout and connection loads add the static parts Srs_po and Srs_cn to
                // the seismic parts. Ttotal follows the pullout value and is clamped at zero.
                WallStructureRef.Reinforcing[i].Tult_po = Section.WallStructure.Reinforcing[i].Srt_po + Section.WallStructure.Reinforcing[i].Srs_po;
                WallStructureRef.Reinforcing[i].Tult_cn = Section.WallStructure.Reinforcing[i].Srt_cn + WallStructureRef.Reinforcing[i].Srs_cn;
                WallStructureRef.Reinforcing[i].Ttotal = WallStructureRef.Reinforcing[i].Tult_po;
                if (WallStructureRef.Reinforcing[i].Ttotal < 0) WallStructureRef.Reinforcing[i].Ttotal = 0;
            }
        }
        /// <summary>
        /// A new calculation builds the block layout and the reinforcement from scratch, while any
        /// other mode reinitializes and reruns the calculation. Both paths finish with geometry,
        /// design heights and the factor-of-safety summary.
        /// </summary>
        public override void Layout(TCalcMode calc)
        {
            if (calc == TCalcMode.cmNewCalc)     // Do initial layout
            {
                double HB = Routines.Routines.GetBlockHeight();
                bool UseCap = Routines.Routines.GetUseCap();

                // A block height of zero stops the layout with an exception, since no rows can be
                // stacked.
                if (HB == 0) // No block selected
                {
                    Exception newEx = new Exception("No Block Selected");
                    throw newEx;
                }

                double localBaseOffset = Section.WallStructure.Geometry.BaseBlockOffset;
                // Cap blocks are stored globally before the row count is taken, because
                // GetTotalCount depends on how many there are.
                var countCaps = GravityDesign.GetCapCount();
                GlobalVar.CapBlocks = countCaps.Item1;

                var totalCount = GetTotalCount(HB, GlobalVar.CapBlocks.Count, localBaseOffset);
                int n = totalCount.Item1;
                int j = totalCount.Item2;
                double posY = totalCount.Item3 - localBaseOffset;

                // The start height drops by one block height projected through the cosine of the
                // tilt. That block is the first face block when there are no caps, and otherwise
                // cap block n.
                if (GlobalVar.CapBlocks.Count == 0)
                {
                    posY -= GlobalVar.FaceBlocks[0].Height_M * System.Math.Cos(Section.WallStructure.Geometry.Tilt); ;
                }
                else
                {
                    posY -= GlobalVar.CapBlocks[n].Height_M * System.Math.Cos(Section.WallStructure.Geometry.Tilt);
                }

                // The first row must be placed before the rest: CalcFirstRow moves posY by
                // reference and CalcNextRows continues from that value.
                CalcFirstRow(false, j, n, HB, UseCap, ref posY); // Set the first block layer row
                CalcNextRows(false, j, HB, posY);                // Add subsequent rows and offsets

                // Work continues on the last wall structure in the list. Its design height is the
                // wall height minus the Y origin of the last wall row.
                Section.WallStructure = Section.WallStructures[Section.WallStructures.Count - 1];
                Section.WallStructure.Geometry.DesignHt = Section.WallStructure.Geometry.Ht - WallStructureRef.WallRows[WallStructureRef.WallRows.Count - 1].BlockOrigin.Y;
                // A gravity design is tried first and counts only if it passes, reinforcing is not
                // forced and the base-to-height check holds. In that case the method returns early
                // when ReturnValueBaskets is false, skipping the reinforcement and the summary
                // below.
                Design gravity = new GravityDesign(Section);
                bool sliding = gravity.Calculate(TCalcMode.cmNewCalc);
                if (Section.ForceReinforcing || !Routines.Routines.CheckBaseToHeight(Section.WallStructure)) sliding = false;
                if (sliding && !Routines.Routines.ReturnValueBaskets()) return;     // If gravity is sliding proceed with gravity levels
                // From here the wall is treated as reinforced: the global gravity flag is cleared
                // and WallStructureRef follows the section's current structure.
                GlobalVar.Gravity = false;
                WallStructureRef = Section.WallStructure;

                foreach (Reinforcing tReinPtr in WallStructureRef.Reinforcing)      // Set up empty stuff for geogrid initialization
                    Routines.Routines.UpdateReinforcing(tReinPtr);

                // CalcMode is set before each Calculate so that code reading it follows the pass;
                // for example, CalcSlidingRein lengthens layers only under cmNewCalc.
                WallStructureRef.CalcMode = TCalcMode.cmNewCalc;
                Calculate(TCalcMode.cmNewCalc, WallStructureRef.Reinforcing);

                Routines.Routines.CheckTopOfWall(Section, WallStructureRef);
                WallStructureRef.CalcMode = TCalcMode.cmReCalc;
                Calculate(TCalcMode.cmReCalc, WallStructureRef.Reinforcing); // Recalc geogrids now - blocks done
            }
            else  // Re-run the same stuff
            {
                // The rerun path reinitializes from the section's current structure and does not
                // rebuild rows or retry gravity.
                CalcInitialize(Section, Section.WallStructure);
                foreach (Reinforcing tReinPtr in WallStructureRef.Reinforcing)      // Set up empty stuff for geogrid initialization
                {
                    Routines.Routines.UpdateReinforcing(tReinPtr);
                }
                Calculate(TCalcMode.cmReCalc, WallStructureRef.Reinforcing);

                Routines.Routines.CheckTopOfWall(Section, WallStructureRef);
                Calculate(TCalcMode.cmReCalc, WallStructureRef.Reinforcing); // Recalc geogrids now - blocks done
            }

            // The geometry is recomputed at full height, which resets the design height and
            // derives the back height from the vertical interface.
            CalcGeometry(WallStructureRef.Geometry.Ht);
            WallStructureRef.Geometry.DesignHt = WallStructureRef.Geometry.Ht;
            Section.WallStructure.Geometry.DesignHtExt = Routines.Routines.GetBackHeight(WallStructureRef, Section.VertInterface);

            // calculate factors of safety
            if (Section.WallStructure.OFoS == null) Section.WallStructure.OFoS = new FactorsOfSafety(false);
            // Minimums start at 1000 so that any real layer value replaces them; pullout totals
            // start at zero.
            Section.WallStructure.OFoS.SlidingRein = 1000; //  max
            // OFoS is created above if missing, before the reset writes to it.
            Section.WallStructure.OFoS.ConnPeak = 1000; //  max
            if (Section.WallStructure.seisOFoS == null) Section.WallStructure.seisOFoS = new FactorsOfSafety(true);
            Section.WallStructure.seisOFoS.SlidingRein = 1000; // max
            Section.WallStructure.OFoS.Pullout = 1000; // max
            Section.WallStructure.seisOFoS.SPullout = 1000; // max
            Section.WallStructure.TotalPullout = 0;
            Section.WallStructure.TotalPulloutS = 0;

            // Intermediate layers are left out of every minimum and total. Seismic sliding is only
            // taken when seismic is on and the layer has a SeisOFoS.
            for (int i = 0; i < WallStructureRef.Reinforcing.Count; i++)
            {
                if (WallStructureRef.Reinforcing[i].OFoS.SlidingRein < Section.WallStructure.OFoS.SlidingRein && !WallStructureRef.Reinforcing[i].Intermediate) Section.WallStructure.OFoS.SlidingRein = WallStructureRef.Reinforcing[i].OFoS.SlidingRein;
                if (WallStructureRef.Seismic.SeismicOn)
                    if (WallStructureRef.Reinforcing[i].SeisOFoS != null)
                        if (WallStructureRef.Reinforcing[i].SeisOFoS.SlidingRein < Section.WallStructure.seisOFoS.SlidingRein && !WallStructureRef.Reinforcing[i].Intermediate)
                        {
                            Section.WallStructure.seisOFoS.SlidingRein = WallStructureRef.Reinforcing[i].SeisOFoS.SlidingRein;
                        }
                if (!WallStructureRef.Reinforcing[i].Intermediate)
                {
                    // The pullout factor is resistance over Tmax_po. The seismic factor divides by
                    // the static plus seismic pullout load, Srs_po+Srt_po. The connection factor
                    // is Conn over Tmax_cn.
                    if (WallStructureRef.Reinforcing[i].Pullout / WallStructureRef.Reinforcing[i].Tmax_po < Section.WallStructure.OFoS.Pullout)
                    {
                        Section.WallStructure.OFoS.Pullout = WallStructureRef.Reinforcing[i].Pullout / WallStructureRef.Reinforcing[i].Tmax_po;
                    }
                    if (WallStructureRef.Reinforcing[i].SPullout / (WallStructureRef.Reinforcing[i].Srs_po + WallStructureRef.Reinforcing[i].Srt_po) < Section.WallStructure.seisOFoS.SPullout)
                    {
                        Section.WallStructure.seisOFoS.SPullout = WallStructureRef.Reinforcing[i].SPullout / (WallStructureRef.Reinforcing[i].Srs_po + WallStructureRef.Reinforcing[i].Srt_po);
                    }

                    Section.WallStructure.TotalPullout += Section.WallStructure.Reinforcing[i].Pullout;
                    Section.WallStructure.TotalPulloutS += Section.WallStructure.Reinforcing[i].SPullout;
                    double FoS = WallStructureRef.Reinforcing[i].Conn / WallStructureRef.Reinforcing[i].Tmax_cn;
                    if (FoS < Section.WallStructure.OFoS.ConnPeak)
                        Section.WallStructure.OFoS.ConnPeak = FoS;
                }
            }

            // Now that all pullout checks are done, add the base block shear to the total pullout resistances if preferred
            if (GlobalVar.Preferences.BlockShearInTotalPullout) Section.WallStructure.TotalPullout += Section.WallStructure.GetBaseShear(WallStructureRef.ResultData.Vert[1]);
            if (GlobalVar.Preferences.BlockShearInTotalPullout) Section.WallStructure.TotalPulloutS += Section.WallStructure.GetBaseShear(WallStructureRef.ResultData.Vert[1]);
        }

    }
}
