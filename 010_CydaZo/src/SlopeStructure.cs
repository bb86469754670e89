/*
 * Builds a slope model from an existing wall model. The base constructor receives the wall data
 * and design method, then this constructor takes over the wall's geometry, soils, rows,
 * reinforcing, seismic and result fields, and starts empty lists for failure-point results.
 */
using CydaZo;
using System.Collections.Generic;

namespace CydaZo
{
    public class SlopeStructure : WallStructure
    {
        public Soils BlockFace;

        public bool AASHTOMethod;
        public double PercentRotation;
        public double DepthOfSearch { get; set; }

        /// <summary>
        /// Layers, SliceData, Slices and TLines stay null after construction, while CompoundData
        /// and GlobalData get empty lists in the constructor.
        /// </summary>
        public List<DSNLayerData> Layers = null;
        public List<Slices> SliceData = null;
        public List<List<Slices>> Slices = null;
        public List<FailurePointData> CompoundData = null;
        public List<FailurePointData> GlobalData = null;

        public System.Drawing.PointF[] TLines = null;

        public bool noRein = false;
        public bool noFace = false;
        
        public SlopeStructure(WallStructure data, TDesignMethod dm) : base(data,dm)
        {
            SectionIdx = 0;

            Geometry = data.Geometry;
            GeoPts = data.GeoPts;
            LevelingPad = data.LevelingPad;
            LevelingPadSoil = data.LevelingPadSoil;
            GeoPts = data.GeoPts;
            InternalSoil = data.InternalSoil;
            WallRows = data.WallRows;
            Reinforcing = data.Reinforcing;
            OFoS = data.OFoS;
            Seismic = data.Seismic;
            ResultData = data.ResultData;
            // A soil whose angle and unit weight are both zero.
            ZeroSoil = new Soils(Util.Radians(0.0), 0.0, Util.pcf_kNm3(0.0), "ZeroSoil", 0.4, "Class 2", 2.68);

            // Each construction replaces GlobalVar.LayerData with a new empty list, so any list
            // held there before is dropped from it.
            GlobalVar.LayerData = new List<DSNLayerData>();
            CompoundData = new List<FailurePointData>();
            GlobalData = new List<FailurePointData>();
        }
    }
}
