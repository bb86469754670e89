using System;

namespace CydaZo
{
    public partial class GravityAASHTOLRFDDesign : GravityAASHTO96
    {
        public GravityAASHTOLRFDDesign(Section section) : base(section)
        {
            section.DesignMethod = TDesignMethod.AASHTO_LRFD_2012;
        }
        public override double CalcDeltaExternal(double phiRetained, double phiStone, bool insideGravelZone)
        {
            // Face angle equal to batter plus tilt, or zero, counts as a plain face; any other
            // angle defers the wall-friction choice to SetMultDepth.
            if (WallStructureRef.ExternalEP.FFaceAngle == WallStructureRef.Geometry.Batter + Section.WallStructure.Geometry.Tilt
              || WallStructureRef.ExternalEP.FFaceAngle == 0)
            {
                // With crushed stone over the block or select fill, delta is capped at half the
                // stone friction angle but never exceeds the retained-soil angle.
                if (WallStructureRef.CrushStoneOverBlock || WallStructureRef.SelectFill)
                {
                    return Math.Min(phiRetained, 0.5 * phiStone);
                }
                else
                    return 0.5 * phiRetained;
            }
            else
            {
                return SetMultDepth(phiRetained, phiStone, insideGravelZone);
            }
        }

        public override void SumForces() // Calculate Sum Horiz, Vertical and Moments
        {
            // Static sums run before seismic ones; the order is kept as it stands.
            SumForcesStatic();
            SumForcesSeismic();
        }

        private double CalcLevelingPadLoadService()
        {
            //Calculate leveling pad loads for combinations that use service limit state gamma.
            double x;
            if (WallStructureRef.LevelingPad == LevelingPdTypes.lpConcrete)
                x = WallStructureRef.ResultData.Vert[18] * WallStructureRef.Factors.GdDc[4];  // this is load case 19 - service dead load on concrete
            else
                x = WallStructureRef.ResultData.Vert[18] * WallStructureRef.Factors.GdEs[4];  // this is load case 19 - service dead load on gravel
            return x;
        }

        private double CalcLevelingPadLoadMinS1A()
        {
            double x;
            // Reads the pad type through Section.WallStructure, while CalcLevelingPadLoadService
            // reads it through WallStructureRef.
            if (Section.WallStructure.LevelingPad == LevelingPdTypes.lpConcrete)
                x = WallStructureRef.ResultData.Vert[18] * WallStructureRef.Factors.GdDc[1];  // this is load case 19 - service dead load min for DL
            else
                x = WallStructureRef.ResultData.Vert[18] * WallStructureRef.Factors.GdEv[1];  // this is load case 19 - service dead load min for DL                  
            return x;
        }
    }
}
