/*
 * Computes pairs of factored moment sums, one built with ResistingMoment and one with
 * DrivingMoment, for the Strength Ia, Strength Ib and Service cases. When seismic is switched on,
 * it also computes them for the MAE-1 and MAE-2 cases, with separate Pae and Pir variants. Most
 * terms take an entry of the MomXC or MomYC array (MomX or MomY for entry 13 in the Pae variants)
 * and multiply it by a load factor read from WallStructureRef.Factors, with a factor slot chosen
 * per case. Inputs come from a Results object fetched once at the start, and every sum is written
 * back to fields of that same object. The multiplier fKv is set once and reused across cases, and
 * the single local localEh is recomputed before each Pir sum that reads it.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CydaZo.Routines;

namespace CydaZo
{
    public partial class GravityAASHTOLRFDDesign : GravityAASHTO96
    {
        /// <summary>
        /// Takes no arguments and returns nothing; it relies on MomXC, MomYC, MomX, MomY and the
        /// factor arrays being filled before the call. It reads moment entries up to index 26,
        /// slots up to 4 of GdEv, GdDc, GdEs, GdEh and GdLl, and slots 0 and 1 of RfPs, so an index
        /// past the end of any of these throws. With seismic off, only the six Strength and Service
        /// fields are assigned, and the seismic fields keep whatever they held before.
        /// </summary>
        private void SumMomentsAboutCenterOfLevelingPad()
        {
            // Every input moment and every result of this method goes through this one Results
            // reference, fetched once, so all sums below are written to the object that supplied
            // their inputs.
            Results r = Routines.Routines.GetResultsData(WallStructureRef);

            // fKv scales only some terms. These are the MomXC[0] term of the Strength Ia resisting
            // sum, entries 0, 1, 2, 5 and 6 of each seismic resisting sum, and entries 0, 1 and 2
            // of the general MAE-1 and MAE-2 driving sums.
            double fKv;
            // Starting at 1 means that with seismic off, each product with fKv leaves its term
            // unchanged, so the Strength Ia resisting sum needs no separate non-seismic form.
            fKv = 1;

            // With seismic on, fKv becomes 1 - FKvext. For example, FKvext = 0.1 gives fKv = 0.9,
            // so a resisting term of 200 with a factor of 1.0 contributes 180. A negative FKvext
            // gives fKv above 1, and FKvext above 1 makes fKv negative, flipping the sign of each
            // term it scales.
            if (WallStructureRef.Seismic.SeismicOn)
            { fKv = 1 - WallStructureRef.Seismic.FKvext; }

            // --------------------- Strength I a --------------------------------------------
            r.SumMomReCLRFD_S1a = (this.ResistingMoment(r.MomXC[0]) * fKv * WallStructureRef.Factors.GdEv[1]) //1.0xKv : max
                                    + (this.ResistingMoment(r.MomYC[0]) * WallStructureRef.Factors.GdEv[1])
                                    + (this.ResistingMoment(r.MomXC[1]) * WallStructureRef.Factors.GdDc[1])
                                    + (this.ResistingMoment(r.MomYC[1]) * WallStructureRef.Factors.GdDc[1])
                                    + (this.ResistingMoment(r.MomXC[2]) * WallStructureRef.Factors.GdEv[1])
                                    + (this.ResistingMoment(r.MomYC[2]) * WallStructureRef.Factors.GdEv[1])
                                    + (this.ResistingMoment(r.MomXC[5]) * WallStructureRef.Factors.GdEv[1])
                                    + (this.ResistingMoment(r.MomYC[5]) * WallStructureRef.Factors.GdEv[1])
                                    + (this.ResistingMoment(r.MomXC[6]) * WallStructureRef.Factors.GdEv[1])
                                    + (this.ResistingMoment(r.MomYC[6]) * WallStructureRef.Factors.GdEv[1])
                                    + (this.ResistingMoment(r.MomXC[8]) * WallStructureRef.Factors.GdEs[1])
                                    + (this.ResistingMoment(r.MomYC[8]) * WallStructureRef.Factors.GdEs[1])
                                    + (this.ResistingMoment(r.MomXC[9]) * WallStructureRef.Factors.GdEh[0])
                                    + (this.ResistingMoment(r.MomYC[9]) * WallStructureRef.Factors.GdEh[0])
                                    + (this.ResistingMoment(r.MomXC[10]) * WallStructureRef.Factors.GdLl[0])
                                    + (this.ResistingMoment(r.MomYC[10]) * WallStructureRef.Factors.GdLl[0])
                                    + (this.ResistingMoment(r.MomXC[25]) * WallStructureRef.Factors.GdLl[0])
                                    + (this.ResistingMoment(r.MomYC[25]) * WallStructureRef.Factors.GdLl[0])

                                    + (this.ResistingMoment(r.MomXC[11]) * WallStructureRef.Factors.GdEs[0])
                                    + (this.ResistingMoment(r.MomYC[11]) * WallStructureRef.Factors.GdEs[0])
                                    + (this.ResistingMoment(r.MomXC[18]) * WallStructureRef.Factors.GdDc[1])
                                    + (this.ResistingMoment(r.MomYC[18]) * WallStructureRef.Factors.GdDc[1])
                                    + (this.ResistingMoment(r.MomXC[19]) * WallStructureRef.Factors.GdEv[0])
                                    + (this.ResistingMoment(r.MomYC[19]) * WallStructureRef.Factors.GdEv[0])
                                    + (this.ResistingMoment(r.MomXC[21]) * WallStructureRef.Factors.GdDc[1])
                                    + (this.ResistingMoment(r.MomYC[21]) * WallStructureRef.Factors.GdDc[1])
                                    + (this.ResistingMoment(r.MomXC[24]) * WallStructureRef.Factors.RfPs[0])
                                    + (this.ResistingMoment(r.MomYC[24]) * WallStructureRef.Factors.RfPs[0]);//WALL AND B/KF
            // In the Strength Ia driving sum, each factored term uses slot 0 of its factor array.
            // The resisting sum above instead took slot 1 of GdEv and GdDc for most entries, and
            // slot 1 of GdEs for entry 8. Entries 5, 6 and 24 appear only on the resisting side.
            // The last term adds MomXC[22] and MomXC[23] before a single DrivingMoment call and
            // has no factor, so it enters at full value; every driving sum in this method ends
            // with that same term.
            r.SumMomDrCLRFD_S1a = (this.DrivingMoment(r.MomXC[0]) * WallStructureRef.Factors.GdEv[0])  //0.9
                                    + (this.DrivingMoment(r.MomYC[0]) * WallStructureRef.Factors.GdEv[0])
                                    + (this.DrivingMoment(r.MomXC[1]) * WallStructureRef.Factors.GdDc[0])
                                    + (this.DrivingMoment(r.MomYC[1]) * WallStructureRef.Factors.GdDc[0])
                                    + (this.DrivingMoment(r.MomXC[2]) * WallStructureRef.Factors.GdEv[0])
                                    + (this.DrivingMoment(r.MomYC[2]) * WallStructureRef.Factors.GdEv[0])
                                    + (this.DrivingMoment(r.MomXC[8]) * WallStructureRef.Factors.GdEs[0])
                                    + (this.DrivingMoment(r.MomYC[8]) * WallStructureRef.Factors.GdEs[0])
                                    + (this.DrivingMoment(r.MomXC[9]) * WallStructureRef.Factors.GdEh[0])
                                    + (this.DrivingMoment(r.MomYC[9]) * WallStructureRef.Factors.GdEh[0])
                                    + (this.DrivingMoment(r.MomXC[10]) * WallStructureRef.Factors.GdLl[0])
                                    + (this.DrivingMoment(r.MomYC[10]) * WallStructureRef.Factors.GdLl[0])
                                    + (this.DrivingMoment(r.MomXC[25]) * WallStructureRef.Factors.GdLl[0])
                                    + (this.DrivingMoment(r.MomYC[25]) * WallStructureRef.Factors.GdLl[0])

                                    + (this.DrivingMoment(r.MomXC[11]) * WallStructureRef.Factors.GdEs[0])
                                    + (this.DrivingMoment(r.MomYC[11]) * WallStructureRef.Factors.GdEs[0])
                                    + (this.DrivingMoment(r.MomXC[18]) * WallStructureRef.Factors.GdDc[0])
                                    + (this.DrivingMoment(r.MomYC[18]) * WallStructureRef.Factors.GdDc[0])
                                    + (this.DrivingMoment(r.MomXC[19]) * WallStructureRef.Factors.GdEv[0])
                                    + (this.DrivingMoment(r.MomYC[19]) * WallStructureRef.Factors.GdEv[0])
                                    + (this.DrivingMoment(r.MomXC[21]) * WallStructureRef.Factors.GdDc[0])
                                    + (this.DrivingMoment(r.MomYC[21]) * WallStructureRef.Factors.GdDc[0])
                                    + (this.DrivingMoment(r.MomXC[22] + r.MomXC[23])); //Surcharge

            // --------------------- Strength I b --------------------------------------------
            r.SumMomReCLRFD_S1b = (this.ResistingMoment(r.MomXC[0]) * WallStructureRef.Factors.GdEv[0]) // 0.9
                                    + (this.ResistingMoment(r.MomYC[0]) * WallStructureRef.Factors.GdEv[0])
                                    + (this.ResistingMoment(r.MomXC[1]) * WallStructureRef.Factors.GdDc[0])
                                    + (this.ResistingMoment(r.MomYC[1]) * WallStructureRef.Factors.GdDc[0])
                                    + (this.ResistingMoment(r.MomXC[2]) * WallStructureRef.Factors.GdEv[0])
                                    + (this.ResistingMoment(r.MomYC[2]) * WallStructureRef.Factors.GdEv[0])
                                    + (this.ResistingMoment(r.MomXC[5]) * WallStructureRef.Factors.GdEv[0])
                                    + (this.ResistingMoment(r.MomYC[5]) * WallStructureRef.Factors.GdEv[0])
                                    + (this.ResistingMoment(r.MomXC[6]) * WallStructureRef.Factors.GdEv[0])
                                    + (this.ResistingMoment(r.MomYC[6]) * WallStructureRef.Factors.GdEv[0])
                                    + (this.ResistingMoment(r.MomXC[7]) * WallStructureRef.Factors.GdLl[0])//LL 0.65/1.75
                                    + (this.ResistingMoment(r.MomYC[7]) * WallStructureRef.Factors.GdLl[0])
                                    + (this.ResistingMoment(r.MomXC[26]) * WallStructureRef.Factors.GdLl[0])
                                    + (this.ResistingMoment(r.MomYC[26]) * WallStructureRef.Factors.GdLl[0])
                                    + (this.ResistingMoment(r.MomXC[8]) * WallStructureRef.Factors.GdEs[0])
                                    + (this.ResistingMoment(r.MomYC[8]) * WallStructureRef.Factors.GdEs[0])
                                    + (this.ResistingMoment(r.MomXC[9]) * WallStructureRef.Factors.GdEh[0])
                                    + (this.ResistingMoment(r.MomYC[9]) * WallStructureRef.Factors.GdEh[0])
                                    + (this.ResistingMoment(r.MomXC[10]) * WallStructureRef.Factors.GdLl[0])
                                    + (this.ResistingMoment(r.MomYC[10]) * WallStructureRef.Factors.GdLl[0])
                                    + (this.ResistingMoment(r.MomXC[25]) * WallStructureRef.Factors.GdLl[0])
                                    + (this.ResistingMoment(r.MomYC[25]) * WallStructureRef.Factors.GdLl[0])
                                    + (this.ResistingMoment(r.MomXC[11]) * WallStructureRef.Factors.GdEs[0])
                                    + (this.ResistingMoment(r.MomYC[11]) * WallStructureRef.Factors.GdEs[0])
                                    + (this.ResistingMoment(r.MomXC[18]) * WallStructureRef.Factors.GdDc[0])
                                    + (this.ResistingMoment(r.MomYC[18]) * WallStructureRef.Factors.GdDc[0])
                                    + (this.ResistingMoment(r.MomXC[19]) * WallStructureRef.Factors.GdEv[0])
                                    + (this.ResistingMoment(r.MomYC[19]) * WallStructureRef.Factors.GdEv[0])
                                    + (this.ResistingMoment(r.MomXC[21]) * WallStructureRef.Factors.GdDc[0])
                                    + (this.ResistingMoment(r.MomYC[21]) * WallStructureRef.Factors.GdDc[0])
                                    + (this.ResistingMoment(r.MomXC[24]) * WallStructureRef.Factors.RfPs[0])
                                    + (this.ResistingMoment(r.MomYC[24]) * WallStructureRef.Factors.RfPs[0]);
            // Strength Ib uses slot 0 of every factor array on both sides and applies no fKv.
            // Strength Ia, by contrast, drew slot 1 on its resisting side for several entries. Ib
            // also adds entries 7 and 26, weighted by GdLl[0], to both its resisting and driving
            // sums; Strength Ia leaves them out. As in Ia, the resisting sum keeps entries 5, 6
            // and 24, which the driving sum omits.
            r.SumMomDrCLRFD_S1b = (this.DrivingMoment(r.MomXC[0]) * WallStructureRef.Factors.GdEv[0])  //0.9
                                    + (this.DrivingMoment(r.MomYC[0]) * WallStructureRef.Factors.GdEv[0])
                                    + (this.DrivingMoment(r.MomXC[1]) * WallStructureRef.Factors.GdDc[0])
                                    + (this.DrivingMoment(r.MomYC[1]) * WallStructureRef.Factors.GdDc[0])
                                    + (this.DrivingMoment(r.MomXC[2]) * WallStructureRef.Factors.GdEv[0])
                                    + (this.DrivingMoment(r.MomYC[2]) * WallStructureRef.Factors.GdEv[0])
                                    + (this.DrivingMoment(r.MomXC[7]) * WallStructureRef.Factors.GdLl[0])
                                    + (this.DrivingMoment(r.MomYC[7]) * WallStructureRef.Factors.GdLl[0])
                                    + (this.DrivingMoment(r.MomXC[26]) * WallStructureRef.Factors.GdLl[0])
                                    + (this.DrivingMoment(r.MomYC[26]) * WallStructureRef.Factors.GdLl[0])
                                    + (this.DrivingMoment(r.MomXC[8]) * WallStructureRef.Factors.GdEs[0])
                                    + (this.DrivingMoment(r.MomYC[8]) * WallStructureRef.Factors.GdEs[0])
                                    + (this.DrivingMoment(r.MomXC[9]) * WallStructureRef.Factors.GdEh[0])
                                    + (this.DrivingMoment(r.MomYC[9]) * WallStructureRef.Factors.GdEh[0])
                                    + (this.DrivingMoment(r.MomXC[10]) * WallStructureRef.Factors.GdLl[0])
                                    + (this.DrivingMoment(r.MomYC[10]) * WallStructureRef.Factors.GdLl[0])
                                    + (this.DrivingMoment(r.MomXC[25]) * WallStructureRef.Factors.GdLl[0])
                                    + (this.DrivingMoment(r.MomYC[25]) * WallStructureRef.Factors.GdLl[0])

                                    + (this.DrivingMoment(r.MomXC[11]) * WallStructureRef.Factors.GdEs[0])
                                    + (this.DrivingMoment(r.MomYC[11]) * WallStructureRef.Factors.GdEs[0])
                                    + (this.DrivingMoment(r.MomXC[18]) * WallStructureRef.Factors.GdDc[0])
                                    + (this.DrivingMoment(r.MomYC[18]) * WallStructureRef.Factors.GdDc[0])
                                    + (this.DrivingMoment(r.MomXC[19]) * WallStructureRef.Factors.GdEv[0])
                                    + (this.DrivingMoment(r.MomYC[19]) * WallStructureRef.Factors.GdEv[0])
                                    + (this.DrivingMoment(r.MomXC[21]) * WallStructureRef.Factors.GdDc[0])
                                    + (this.DrivingMoment(r.MomYC[21]) * WallStructureRef.Factors.GdDc[0])
                                    + (this.DrivingMoment(r.MomXC[22] + r.MomXC[23])); //Surcharge 

            //SERVICE Limit
            r.SumMomReCLRFD_Service = (this.ResistingMoment(r.MomXC[0]) * WallStructureRef.Factors.GdEv[4]) // 1.0 
                                    + (this.ResistingMoment(r.MomYC[0]) * WallStructureRef.Factors.GdEv[4])
                                    + (this.ResistingMoment(r.MomXC[1]) * WallStructureRef.Factors.GdDc[4])
                                    + (this.ResistingMoment(r.MomYC[1]) * WallStructureRef.Factors.GdDc[4])
                                    + (this.ResistingMoment(r.MomXC[2]) * WallStructureRef.Factors.GdEv[4])
                                    + (this.ResistingMoment(r.MomYC[2]) * WallStructureRef.Factors.GdEv[4])
                                    + (this.ResistingMoment(r.MomXC[5]) * WallStructureRef.Factors.GdEv[4])
                                    + (this.ResistingMoment(r.MomYC[5]) * WallStructureRef.Factors.GdEv[4])
                                    + (this.ResistingMoment(r.MomXC[6]) * WallStructureRef.Factors.GdEv[4])
                                    + (this.ResistingMoment(r.MomYC[6]) * WallStructureRef.Factors.GdEv[4])
                                    + (this.ResistingMoment(r.MomXC[7]) * WallStructureRef.Factors.GdLl[4])
                                    + (this.ResistingMoment(r.MomYC[7]) * WallStructureRef.Factors.GdLl[4])
                                    + (this.ResistingMoment(r.MomXC[26]) * WallStructureRef.Factors.GdLl[4])
                                    + (this.ResistingMoment(r.MomYC[26]) * WallStructureRef.Factors.GdLl[4])
                                    + (this.ResistingMoment(r.MomXC[8]) * WallStructureRef.Factors.GdEs[4])
                                    + (this.ResistingMoment(r.MomYC[8]) * WallStructureRef.Factors.GdEs[4])
                                    + (this.ResistingMoment(r.MomXC[9]) * WallStructureRef.Factors.GdEh[4])
                                    + (this.ResistingMoment(r.MomYC[9]) * WallStructureRef.Factors.GdEh[4])
                                    + (this.ResistingMoment(r.MomXC[10]) * WallStructureRef.Factors.GdLl[4])
                                    + (this.ResistingMoment(r.MomYC[10]) * WallStructureRef.Factors.GdLl[4])
                                    + (this.ResistingMoment(r.MomXC[25]) * WallStructureRef.Factors.GdLl[4])
                                    + (this.ResistingMoment(r.MomYC[25]) * WallStructureRef.Factors.GdLl[4])
                                    + (this.ResistingMoment(r.MomXC[11]) * WallStructureRef.Factors.GdEs[4])
                                    + (this.ResistingMoment(r.MomYC[11]) * WallStructureRef.Factors.GdEs[4])
                                    + (this.ResistingMoment(r.MomXC[18]) * WallStructureRef.Factors.GdDc[4])
                                    + (this.ResistingMoment(r.MomYC[18]) * WallStructureRef.Factors.GdDc[4])
                                    + (this.ResistingMoment(r.MomXC[19]) * WallStructureRef.Factors.GdEv[4])
                                    + (this.ResistingMoment(r.MomYC[19]) * WallStructureRef.Factors.GdEv[4])
                                    + (this.ResistingMoment(r.MomXC[21]) * WallStructureRef.Factors.GdDc[4])
                                    + (this.ResistingMoment(r.MomYC[21]) * WallStructureRef.Factors.GdDc[4])
                                    + (this.ResistingMoment(r.MomXC[24]) * WallStructureRef.Factors.RfPs[0])
                                    + (this.ResistingMoment(r.MomYC[24]) * WallStructureRef.Factors.RfPs[0]); //WALL AND B/KF
            
            // The Service sums use slot 4 of GdEv, GdDc, GdEs, GdEh and GdLl throughout and, like
            // Strength Ib, include entries 7 and 26. The Service resisting sum still weights entry
            // 24 with RfPs[0], the same slot both Strength cases use; RfPs is read only at slots 0
            // and 1 in this method. For example, if DrivingMoment gives 50 for MomXC[9] and
            // GdEh[4] is 1.0, that term adds 50, whereas Strength Ib adds 50 times GdEh[0].
            r.SumMomDrCLRFD_Service = (this.DrivingMoment(r.MomXC[0]) * WallStructureRef.Factors.GdEv[4])  //1.0
                                    + (this.DrivingMoment(r.MomYC[0]) * WallStructureRef.Factors.GdEv[4])
                                    + (this.DrivingMoment(r.MomXC[1]) * WallStructureRef.Factors.GdDc[4])
                                    + (this.DrivingMoment(r.MomYC[1]) * WallStructureRef.Factors.GdDc[4])
                                    + (this.DrivingMoment(r.MomXC[2]) * WallStructureRef.Factors.GdEv[4])
                                    + (this.DrivingMoment(r.MomYC[2]) * WallStructureRef.Factors.GdEv[4])
                                    + (this.DrivingMoment(r.MomXC[7]) * WallStructureRef.Factors.GdLl[4])
                                    + (this.DrivingMoment(r.MomYC[7]) * WallStructureRef.Factors.GdLl[4])
                                    + (this.DrivingMoment(r.MomXC[26]) * WallStructureRef.Factors.GdLl[4])
                                    + (this.DrivingMoment(r.MomYC[26]) * WallStructureRef.Factors.GdLl[4])
                                    + (this.DrivingMoment(r.MomXC[8]) * WallStructureRef.Factors.GdEs[4])
                                    + (this.DrivingMoment(r.MomYC[8]) * WallStructureRef.Factors.GdEs[4])
                                    + (this.DrivingMoment(r.MomXC[9]) * WallStructureRef.Factors.GdEh[4])
                                    + (this.DrivingMoment(r.MomYC[9]) * WallStructureRef.Factors.GdEh[4])
                                    + (this.DrivingMoment(r.MomXC[10]) * WallStructureRef.Factors.GdLl[4])
                                    + (this.DrivingMoment(r.MomYC[10]) * WallStructureRef.Factors.GdLl[4])
                                    + (this.DrivingMoment(r.MomXC[25]) * WallStructureRef.Factors.GdLl[4])
                                    + (this.DrivingMoment(r.MomYC[25]) * WallStructureRef.Factors.GdLl[4])

                                    + (this.DrivingMoment(r.MomXC[11]) * WallStructureRef.Factors.GdEs[4])
                                    + (this.DrivingMoment(r.MomYC[11]) * WallStructureRef.Factors.GdEs[4])
                                    + (this.DrivingMoment(r.MomXC[18]) * WallStructureRef.Factors.GdDc[4])
                                    + (this.DrivingMoment(r.MomYC[18]) * WallStructureRef.Factors.GdDc[4])
                                    + (this.DrivingMoment(r.MomXC[19]) * WallStructureRef.Factors.GdEv[4])
                                    + (this.DrivingMoment(r.MomYC[19]) * WallStructureRef.Factors.GdEv[4])
                                    + (this.DrivingMoment(r.MomXC[21]) * WallStructureRef.Factors.GdDc[4])
                                    + (this.DrivingMoment(r.MomYC[21]) * WallStructureRef.Factors.GdDc[4])
                                    + (this.DrivingMoment(r.MomXC[22] + r.MomXC[23])); //Surcharge

            //Seismic Overturning - Strength I
            if (WallStructureRef.Seismic.SeismicOn)
            {
                // MAE-1
                r.SumMomReCSLRFD_S1a = (ResistingMoment(r.MomYC[0]) * fKv * WallStructureRef.Factors.GdEv[3]) // 1.0
                                      + (ResistingMoment(r.MomYC[1]) * fKv * WallStructureRef.Factors.GdDc[3])
                                      + (ResistingMoment(r.MomYC[2]) * fKv * WallStructureRef.Factors.GdEv[3])
                                      + (ResistingMoment(r.MomYC[5]) * fKv * WallStructureRef.Factors.GdEv[3])
                                      + (ResistingMoment(r.MomYC[6]) * fKv * WallStructureRef.Factors.GdEv[3])                                     
                                      + (ResistingMoment(r.MomYC[8]) * WallStructureRef.Factors.GdEs[3])
                                      + (ResistingMoment(r.MomYC[9]) * WallStructureRef.Factors.GdEh[2])
                                      + (ResistingMoment(r.MomYC[10]) * WallStructureRef.Factors.GdLl[2])
                                      + (ResistingMoment(r.MomYC[25]) * WallStructureRef.Factors.GdLl[2])
                                      + (ResistingMoment(r.MomYC[11]) * WallStructureRef.Factors.GdEs[2])
                                      + (ResistingMoment(r.MomYC[13]) * WallStructureRef.Factors.GdDc[2])
                                      + (ResistingMoment(r.MomYC[16]) * WallStructureRef.Factors.GdEh[2])
                                      + (ResistingMoment(r.MomYC[18]) * WallStructureRef.Factors.GdDc[3])
                                      + (ResistingMoment(r.MomYC[19]) * WallStructureRef.Factors.GdEv[3])
                                      + (ResistingMoment(r.MomYC[21]) * WallStructureRef.Factors.GdDc[3])
                                      + (ResistingMoment(r.MomYC[24]) * WallStructureRef.Factors.RfPs[1]);  //WALL AND B/KF
                // The general MAE-1 resisting sum applies fKv to entries 0, 1, 2, 5 and 6 with
                // slot 3 factors, and weights entry 24 with RfPs[1], where the non-seismic cases
                // use RfPs[0]. This Pae variant repeats it with two changes. Entry 8 takes GdEs[2]
                // instead of GdEs[3]. Entry 13 is read from MomY rather than MomYC, at half weight
                // and with GdDc[3] instead of GdDc[2]; for example, a ResistingMoment of 80 with
                // GdDc[3] = 1.0 adds 40. No seismic resisting sum reads any MomXC entry.
                r.SumMomReCSLRFD_Pae_S1a = (ResistingMoment(r.MomYC[0]) * fKv * WallStructureRef.Factors.GdEv[3]) // 1.0
                                            + (ResistingMoment(r.MomYC[1]) * fKv * WallStructureRef.Factors.GdDc[3])
                                            + (ResistingMoment(r.MomYC[2]) * fKv * WallStructureRef.Factors.GdEv[3])
                                            + (ResistingMoment(r.MomYC[5]) * fKv * WallStructureRef.Factors.GdEv[3])
                                            + (ResistingMoment(r.MomYC[6]) * fKv * WallStructureRef.Factors.GdEv[3])
                                            + (ResistingMoment(r.MomYC[8]) * WallStructureRef.Factors.GdEs[2])
                                            + (ResistingMoment(r.MomYC[9]) * WallStructureRef.Factors.GdEh[2])
                                            + (ResistingMoment(r.MomYC[10]) * WallStructureRef.Factors.GdLl[2])
                                            + (ResistingMoment(r.MomYC[25]) * WallStructureRef.Factors.GdLl[2])
                                            + (ResistingMoment(r.MomYC[11]) * WallStructureRef.Factors.GdEs[2])
                                            + (0.5 * ResistingMoment(r.MomY[13]) * WallStructureRef.Factors.GdDc[3])
                                            + (ResistingMoment(r.MomYC[16]) * WallStructureRef.Factors.GdEh[2])
                                            + (ResistingMoment(r.MomYC[18]) * WallStructureRef.Factors.GdDc[3])
                                            + (ResistingMoment(r.MomYC[19]) * WallStructureRef.Factors.GdEv[3])
                                            + (ResistingMoment(r.MomYC[21]) * WallStructureRef.Factors.GdDc[3])
                                            + (ResistingMoment(r.MomYC[24]) * WallStructureRef.Factors.RfPs[1]);
                //Local increments for Pir
                double localEh;
                // localEh keeps the larger of two resisting contributions. The first is entry 9
                // alone with GdEh[0]; the second is entry 9 with GdEh[2] plus half of entry 16
                // with GdEh[2]. For example, with ResistingMoment values 100 and 40, GdEh[0] = 1.5
                // and GdEh[2] = 1.0, the candidates are 150 and 100 + 20 = 120, so 150 is kept.
                // Because the test is strict, equal candidates take the else branch, which yields
                // the same value.
                if ((ResistingMoment(r.MomYC[9]) * WallStructureRef.Factors.GdEh[0]) >
                    ((ResistingMoment(r.MomYC[9]) * WallStructureRef.Factors.GdEh[2])
                    + (0.5 * ResistingMoment(r.MomYC[16]) * WallStructureRef.Factors.GdEh[2])))
                {
                    // When this branch is taken, entry 16 adds nothing to the Pir resisting sum,
                    // since only entry 9 is used.
                    localEh = (ResistingMoment(r.MomYC[9]) * WallStructureRef.Factors.GdEh[0]);
                }
                else
                {
                    // In this branch, entry 16 enters at half weight. The Pir sum below has no
                    // separate entry 9 or 16 term, so localEh is the only path by which either
                    // entry reaches it.
                    localEh = ((ResistingMoment(r.MomYC[9]) * WallStructureRef.Factors.GdEh[2])
                                         + (0.5 * ResistingMoment(r.MomYC[16]) * WallStructureRef.Factors.GdEh[2]));
                }
                // The Pir resisting sum for MAE-1 matches the Pae variant, with two exceptions.
                // Entry 13 comes from MomYC at full weight with GdDc[3], and entries 9 and 16
                // enter only through localEh. This assignment must follow the localEh step above:
                // localEh is overwritten twice further down with driving-side values, so moving
                // this sum later would put a driving moment into a resisting total.
                r.SumMomReCSLRFD_Pir_S1a = (ResistingMoment(r.MomYC[0]) * fKv * WallStructureRef.Factors.GdEv[3]) // 1.0
                                          + (ResistingMoment(r.MomYC[1]) * fKv * WallStructureRef.Factors.GdDc[3])
                                          + (ResistingMoment(r.MomYC[2]) * fKv * WallStructureRef.Factors.GdEv[3])
                                          + (ResistingMoment(r.MomYC[5]) * fKv * WallStructureRef.Factors.GdEv[3])
                                          + (ResistingMoment(r.MomYC[6]) * fKv * WallStructureRef.Factors.GdEv[3])                                          
                                          + (ResistingMoment(r.MomYC[8]) * WallStructureRef.Factors.GdEs[2])
                                          + (ResistingMoment(r.MomYC[10]) * WallStructureRef.Factors.GdLl[2])
                                          + (ResistingMoment(r.MomYC[25]) * WallStructureRef.Factors.GdLl[2])
                                          + (ResistingMoment(r.MomYC[11]) * WallStructureRef.Factors.GdEs[2])
                                          + (ResistingMoment(r.MomYC[13]) * WallStructureRef.Factors.GdDc[3])
                                          + localEh
                                          + (ResistingMoment(r.MomYC[18]) * WallStructureRef.Factors.GdDc[3])
                                          + (ResistingMoment(r.MomYC[19]) * WallStructureRef.Factors.GdEv[3])
                                          + (ResistingMoment(r.MomYC[21]) * WallStructureRef.Factors.GdDc[3])
                                          + (ResistingMoment(r.MomYC[24]) * WallStructureRef.Factors.RfPs[1]);

                // The MAE-1 driving sum mixes arrays. Entries 0, 1, 2, 8, 13, 16, 18, 19 and 21
                // come from MomYC; entries 9, 10, 25 and 11 come from MomXC; and only 0, 1 and 2
                // carry fKv. Its factor slots match the MAE-1 resisting sum term for term,
                // including GdEs[3] on entry 8 and GdDc[2] on entry 13. It leaves out entries 5, 6
                // and 24.
                r.SumMomDrCSLRFD_S1a = (DrivingMoment(r.MomYC[0]) * fKv * WallStructureRef.Factors.GdEv[3])
                                      + (DrivingMoment(r.MomYC[1]) * fKv * WallStructureRef.Factors.GdDc[3])
                                      + (DrivingMoment(r.MomYC[2]) * fKv * WallStructureRef.Factors.GdEv[3])
                                      + (DrivingMoment(r.MomYC[8]) * WallStructureRef.Factors.GdEs[3])
                                      + (DrivingMoment(r.MomXC[9]) * WallStructureRef.Factors.GdEh[2])
                                      + (DrivingMoment(r.MomXC[10]) * WallStructureRef.Factors.GdLl[2])
                                      + (DrivingMoment(r.MomXC[25]) * WallStructureRef.Factors.GdLl[2])
                                      + (DrivingMoment(r.MomXC[11]) * WallStructureRef.Factors.GdEs[2])
                                      + (DrivingMoment(r.MomYC[13]) * WallStructureRef.Factors.GdDc[2])
                                      + (DrivingMoment(r.MomYC[16]) * WallStructureRef.Factors.GdEh[2])
                                      + (DrivingMoment(r.MomYC[18]) * WallStructureRef.Factors.GdDc[3])
                                      + (DrivingMoment(r.MomYC[19]) * WallStructureRef.Factors.GdEv[3])
                                      + (DrivingMoment(r.MomYC[21]) * WallStructureRef.Factors.GdDc[3])
                                      + (DrivingMoment(r.MomXC[22] + r.MomXC[23]));//Surcharge
                // The MAE-1 Pae driving sum drops entries 0, 1, 2 and 8 and reads all remaining
                // entries from MomXC, except entry 13. That entry comes from MomX at half weight
                // with GdDc[2]. For example, a DrivingMoment of 60 for MomX[13] with GdDc[2] =
                // 1.25 adds 0.5 × 60 × 1.25 = 37.5.
                r.SumMomDrCSLRFD_Pae_S1a = (DrivingMoment(r.MomXC[9]) * WallStructureRef.Factors.GdEh[2])
                                            + (DrivingMoment(r.MomXC[10]) * WallStructureRef.Factors.GdLl[2])
                                            + (DrivingMoment(r.MomXC[25]) * WallStructureRef.Factors.GdLl[2])
                                            + (DrivingMoment(r.MomXC[11]) * WallStructureRef.Factors.GdEs[2])
                                            + (0.5 * DrivingMoment(r.MomX[13]) * WallStructureRef.Factors.GdDc[2])
                                            + (DrivingMoment(r.MomXC[16]) * WallStructureRef.Factors.GdEh[2])
                                            + (DrivingMoment(r.MomXC[18]) * WallStructureRef.Factors.GdDc[3])
                                            + (DrivingMoment(r.MomXC[19]) * WallStructureRef.Factors.GdEv[3])
                                            + (DrivingMoment(r.MomXC[21]) * WallStructureRef.Factors.GdDc[3])
                                            + (DrivingMoment(r.MomXC[22] + r.MomXC[23]));//Surcharge
                
                
                //Local increments for Pir
                if ((DrivingMoment(r.MomXC[9]) * WallStructureRef.Factors.GdEh[0]) >
                    ((DrivingMoment(r.MomXC[9]) * WallStructureRef.Factors.GdEh[2])
                    + (DrivingMoment(r.MomXC[16]) * WallStructureRef.Factors.GdEh[2]) * 0.5))
                {
                    // This second localEh pass repeats the larger-of-two choice on the driving
                    // side, passing MomXC entries 9 and 16 through DrivingMoment. It overwrites
                    // the resisting value, which the MAE-1 Pir resisting sum has already used.
                    // This branch keeps entry 9 alone with GdEh[0].
                    localEh = (DrivingMoment(r.MomXC[9]) * WallStructureRef.Factors.GdEh[0]);
                }
                else
                {
                    // Here 0.5 is applied after the factor rather than before, which gives the
                    // same product as the resisting test. For example, with driving values 90 and
                    // 30 and GdEh[2] = 1.0, this gives 90 + 15 = 105. It is chosen when 90 times
                    // GdEh[0] does not exceed 105; with GdEh[0] = 1.1 that product is 99, so 105
                    // is kept.
                    localEh = ((DrivingMoment(r.MomXC[9]) * WallStructureRef.Factors.GdEh[2])
                                         + ((DrivingMoment(r.MomXC[16]) * WallStructureRef.Factors.GdEh[2]) * 0.5));
                }
                // The MAE-1 Pir driving sum takes the driving-side localEh in place of separate
                // entry 9 and 16 terms. It reads entry 13 from MomXC at full weight with GdDc[3],
                // whereas the Pae driving sum used half of MomX[13] with GdDc[2]. Like Pae, it has
                // no entries 0, 1, 2 or 8.
                r.SumMomDrCSLRFD_Pir_S1a = (DrivingMoment(r.MomXC[10]) * WallStructureRef.Factors.GdLl[2])
                                            + (DrivingMoment(r.MomXC[25]) * WallStructureRef.Factors.GdLl[2])
                                            + (DrivingMoment(r.MomXC[11]) * WallStructureRef.Factors.GdEs[2])
                                            + (DrivingMoment(r.MomXC[13]) * WallStructureRef.Factors.GdDc[3])
                                            + localEh
                                            + (DrivingMoment(r.MomXC[18]) * WallStructureRef.Factors.GdDc[3])
                                            + (DrivingMoment(r.MomXC[19]) * WallStructureRef.Factors.GdEv[3])
                                            + (DrivingMoment(r.MomXC[21]) * WallStructureRef.Factors.GdDc[3])
                                            + (DrivingMoment(r.MomXC[22] + r.MomXC[23]));//Surcharge

                // MAE-2
                r.SumMomReCSLRFD_S1b = (ResistingMoment(r.MomYC[0]) * fKv * WallStructureRef.Factors.GdEv[2])
                                        + (ResistingMoment(r.MomYC[1]) * fKv * WallStructureRef.Factors.GdDc[2])
                                        + (ResistingMoment(r.MomYC[2]) * fKv * WallStructureRef.Factors.GdEv[2])
                                        + (ResistingMoment(r.MomYC[5]) * fKv * WallStructureRef.Factors.GdEv[2])
                                        + (ResistingMoment(r.MomYC[6]) * fKv * WallStructureRef.Factors.GdEv[2])
                                        + (ResistingMoment(r.MomYC[7]) * WallStructureRef.Factors.GdLl[2])
                                        + (ResistingMoment(r.MomYC[26]) * WallStructureRef.Factors.GdLl[2])
                                        + (ResistingMoment(r.MomYC[8]) * WallStructureRef.Factors.GdEs[2])
                                        + (ResistingMoment(r.MomYC[9]) * WallStructureRef.Factors.GdEh[2])
                                        + (ResistingMoment(r.MomYC[10]) * WallStructureRef.Factors.GdLl[2])
                                        + (ResistingMoment(r.MomYC[25]) * WallStructureRef.Factors.GdLl[2])
                                        + (ResistingMoment(r.MomYC[11]) * WallStructureRef.Factors.GdEs[2])
                                        + (ResistingMoment(r.MomYC[13]) * WallStructureRef.Factors.GdDc[2])
                                        + (ResistingMoment(r.MomYC[16]) * WallStructureRef.Factors.GdEh[2])
                                        + (ResistingMoment(r.MomYC[18]) * WallStructureRef.Factors.GdDc[2])
                                        + (ResistingMoment(r.MomYC[19]) * WallStructureRef.Factors.GdEv[2])
                                        + (ResistingMoment(r.MomYC[21]) * WallStructureRef.Factors.GdDc[2])
                                        + (ResistingMoment(r.MomYC[24]) * WallStructureRef.Factors.RfPs[1]);
                // The MAE-2 sums use slot 2 for every GdEv, GdDc, GdEs, GdEh and GdLl factor,
                // where MAE-1 used slot 3 for several entries. They also add entries 7 and 26 with
                // GdLl[2]. fKv still scales entries 0, 1 and 2 on both sides, and entries 5 and 6
                // on the resisting side. The driving sum keeps the MAE-1 split between MomYC and
                // MomXC, with 7 and 26 drawn from MomYC.
                r.SumMomDrCSLRFD_S1b = (DrivingMoment(r.MomYC[0]) * fKv * WallStructureRef.Factors.GdEv[2])
                                        + (DrivingMoment(r.MomYC[1]) * fKv * WallStructureRef.Factors.GdDc[2])
                                        + (DrivingMoment(r.MomYC[2]) * fKv * WallStructureRef.Factors.GdEv[2])
                                        + (DrivingMoment(r.MomYC[7]) * WallStructureRef.Factors.GdLl[2])
                                        + (DrivingMoment(r.MomYC[26]) * WallStructureRef.Factors.GdLl[2])
                                        + (DrivingMoment(r.MomYC[8]) * WallStructureRef.Factors.GdEs[2])
                                        + (DrivingMoment(r.MomXC[9]) * WallStructureRef.Factors.GdEh[2])
                                        + (DrivingMoment(r.MomXC[10]) * WallStructureRef.Factors.GdLl[2])
                                        + (DrivingMoment(r.MomXC[25]) * WallStructureRef.Factors.GdLl[2])
                                        + (DrivingMoment(r.MomXC[11]) * WallStructureRef.Factors.GdEs[2])
                                        + (DrivingMoment(r.MomYC[13]) * WallStructureRef.Factors.GdDc[2])
                                        + (DrivingMoment(r.MomYC[16]) * WallStructureRef.Factors.GdEh[2])
                                        + (DrivingMoment(r.MomYC[18]) * WallStructureRef.Factors.GdDc[2])
                                        + (DrivingMoment(r.MomYC[19]) * WallStructureRef.Factors.GdEv[2])
                                        + (DrivingMoment(r.MomYC[21]) * WallStructureRef.Factors.GdDc[2])
                                        + (DrivingMoment(r.MomXC[22] + r.MomXC[23]));
                // The MAE-2 Pae driving sum has the same terms as the MAE-1 Pae driving sum,
                // including half of MomX[13] with GdDc[2]. The difference is that entries 18, 19
                // and 21 move from slot 3 to slot 2 of GdDc and GdEv. It does not include entries
                // 7 and 26, which the general MAE-2 driving sum adds.
                r.SumMomDrCSLRFD_Pae_S1b = (DrivingMoment(r.MomXC[9]) * WallStructureRef.Factors.GdEh[2])
                                            + (DrivingMoment(r.MomXC[10]) * WallStructureRef.Factors.GdLl[2])
                                            + (DrivingMoment(r.MomXC[25]) * WallStructureRef.Factors.GdLl[2])
                                            + (DrivingMoment(r.MomXC[11]) * WallStructureRef.Factors.GdEs[2])
                                            + (0.5 * DrivingMoment(r.MomX[13]) * WallStructureRef.Factors.GdDc[2])
                                            + (DrivingMoment(r.MomXC[16]) * WallStructureRef.Factors.GdEh[2])
                                            + (DrivingMoment(r.MomXC[18]) * WallStructureRef.Factors.GdDc[2])
                                            + (DrivingMoment(r.MomXC[19]) * WallStructureRef.Factors.GdEv[2])
                                            + (DrivingMoment(r.MomXC[21]) * WallStructureRef.Factors.GdDc[2])
                                            + (DrivingMoment(r.MomXC[22] + r.MomXC[23]));

                //Local increments for Pir
                if ((DrivingMoment(r.MomXC[9]) * WallStructureRef.Factors.GdEh[0]) >
                    ((DrivingMoment(r.MomXC[9]) * WallStructureRef.Factors.GdEh[2])
                    + (DrivingMoment(r.MomXC[16]) * WallStructureRef.Factors.GdEh[2])* 0.5))
                {
                    // This third localEh pass uses the same expressions as the MAE-1 driving pass,
                    // still weighting entries 9 and 16 with GdEh[0] and GdEh[2]. It has to run
                    // before the MAE-2 Pir sum reads localEh. This branch keeps entry 9 alone with
                    // GdEh[0].
                    localEh = (DrivingMoment(r.MomXC[9]) * WallStructureRef.Factors.GdEh[0]);
                }
                else
                {
                    // This branch is taken when entry 9 with GdEh[0] does not exceed the combined
                    // value. The result is read only by the MAE-2 Pir driving sum that follows.
                    localEh = ((DrivingMoment(r.MomXC[9]) * WallStructureRef.Factors.GdEh[2])
                                         + ((DrivingMoment(r.MomXC[16]) * WallStructureRef.Factors.GdEh[2]) * 0.5));
                }
                // The MAE-2 Pir driving sum mirrors the MAE-1 version, using slot 2 instead of
                // slot 3 for entries 13, 18, 19 and 21. Entries 9 and 16 still enter only through
                // localEh, and the surcharge term is again added without a factor.
                r.SumMomDrCSLRFD_Pir_S1b = (DrivingMoment(r.MomXC[10]) * WallStructureRef.Factors.GdLl[2])
                                            + (DrivingMoment(r.MomXC[25]) * WallStructureRef.Factors.GdLl[2])
                                            + (DrivingMoment(r.MomXC[11]) * WallStructureRef.Factors.GdEs[2])
                                            + (DrivingMoment(r.MomXC[13]) * WallStructureRef.Factors.GdDc[2])
                                            + localEh
                                            + (DrivingMoment(r.MomXC[18]) * WallStructureRef.Factors.GdDc[2])
                                            + (DrivingMoment(r.MomXC[19]) * WallStructureRef.Factors.GdEv[2])
                                            + (DrivingMoment(r.MomXC[21]) * WallStructureRef.Factors.GdDc[2])
                                            + (DrivingMoment(r.MomXC[22] + r.MomXC[23]));
            }
        }
    }
}
