using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace CydaZo.Routines
{
    /// <summary>
    /// Helpers shared by the design, layout and earth-pressure code: comparisons with tolerance,
    /// vendor and block look-ups, wall and block geometry, soil, water and weight, and the
    /// handling of block units and grid layers.
    /// Rows of a wall run from the top (index 0) down; a block's origin is its front bottom
    /// corner, with Y measured up from the wall base.
    /// </summary>
    public class Routines
    {
        /// <summary>Tolerance of the comparisons, in the length and force units in use.</summary>
        public const double Tolerance = 0.001;

        #region Comparisons

        public static bool EQ(double a, double b) { return Math.Abs(a - b) < Tolerance; }
        public static bool GT(double a, double b) { return a - b >= Tolerance; }
        public static bool GTE(double a, double b) { return a - b > -Tolerance; }
        public static bool LT(double a, double b) { return b - a >= Tolerance; }
        public static bool LTE(double a, double b) { return b - a > -Tolerance; }

        #endregion

        #region Names, vendors and blocks

        /// <summary>True when name is exactly text.</summary>
        public static bool CheckName(string name, string text)
        {
            return name != null && name == text;
        }

        /// <summary>True when the last count characters of name are the first count of text (for example "Redi-Rock PC" and "PC").</summary>
        public static bool CheckName(string name, int count, string text)
        {
            if (name == null || text == null || name.Length < count || text.Length < count) return false;
            return name.Substring(name.Length - count) == text.Substring(0, count);
        }

        /// <summary>True when the count characters of name from start are the first count of text.</summary>
        public static bool CheckName(string name, int start, int count, string text)
        {
            if (name == null || text == null || name.Length < start + count || text.Length < count) return false;
            return name.Substring(start, count) == text.Substring(0, count);
        }

        private static string BlockVendorName()
        {
            return GlobalVar.BlockVendor == null ? "" : GlobalVar.BlockVendor.CompanyName ?? "";
        }

        /// <summary>Basket units: the block vendor's name begins with BASKETS.</summary>
        public static bool ReturnValueBaskets()
        {
            return CheckName(BlockVendorName().ToUpper(), 0, 7, "BASKETS");
        }

        /// <summary>Geocell units: the block vendor's name begins with GEOWEB.</summary>
        public static bool ReturnValueGeoWeb()
        {
            return CheckName(BlockVendorName().ToUpper(), 0, 6, "GEOWEB");
        }

        /// <summary>The wall is built of Gravix units.</summary>
        public static bool GravixUnit(WallStructure wallStructure)
        {
            return (GlobalVar.VendorBlockID & TBlockID.EWP_Gravix) != 0;
        }

        public static bool IsAASHTOMethod(Section section)
        {
            return (section.DesignMethod & TDesignMethod.AASHTO_AASHTO) != 0;
        }

        public static bool IsLRFDMethod(Section section)
        {
            return (section.DesignMethod & TDesignMethod.AASHTO_LRFD) != 0;
        }

        /// <summary>Index of the vendor in GlobalVar.AllVendors, or -1.</summary>
        public static int FindVendor(string companyName)
        {
            return GlobalVar.AllVendors.FindIndex(v => v.CompanyName == companyName);
        }

        public static int FindBlock(string companyName, string longName)
        {
            return FindBlock(companyName, longName, GlobalVar.BlocksAvailable.Cast<BlockRec>().ToList(), false);
        }

        public static int FindBlock<T>(string companyName, string longName, List<T> blocks) where T : BlockRec
        {
            return FindBlock(companyName, longName, blocks, false);
        }

        /// <summary>
        /// Index in blocks of the vendor's block whose type (byType) or long name is key, or -1.
        /// Blocks that carry no vendor match any vendor.
        /// </summary>
        public static int FindBlock<T>(string companyName, string key, List<T> blocks, bool byType) where T : BlockRec
        {
            for (int i = 0; i < blocks.Count; i++)
            {
                BlockRec block = blocks[i];
                if (block.Vendor != null && block.Vendor.CompanyName != companyName) continue;
                if ((byType ? block.Blktype : block.LongName) == key) return i;
            }
            return -1;
        }

        /// <summary>Name of the cap (or top) unit numbered num: the block of type C num or T num.</summary>
        public static string GetCapName<T>(int num, List<T> blocks) where T : BlockRec
        {
            foreach (BlockRec block in blocks)
            {
                string type = block.Blktype;
                if (type == null || type.Length < 2) continue;
                if ((type[0] == 'C' || type[0] == 'T') && type.Substring(1) == num.ToString()) return block.BlockName;
            }
            return "";
        }

        /// <summary>A cap unit (type C, not CH) is among the blocks available.</summary>
        public static bool GetUseCap()
        {
            return GlobalVar.BlocksAvailable.Any(b => b.Blktype != null && b.Blktype.StartsWith("C") && !b.Blktype.StartsWith("CH"));
        }

        /// <summary>Copies of the blocks, each kept at its place.</summary>
        public static List<BlockRec> CopyBlocks(List<BlockRec> blocks)
        {
            List<BlockRec> copy = new List<BlockRec>();
            foreach (BlockRec block in blocks)
            {
                BlockRec newBlock = block is WallBlocks ? new WallBlocks((WallBlocks)block) : new BlockRec(block);
                newBlock.BlockOrigin = block.BlockOrigin;
                newBlock.BlockOriginVertical = block.BlockOriginVertical;
                copy.Add(newBlock);
            }
            return copy;
        }

        /// <summary>Copies of the rows, with copies of their blocks, each kept at its place.</summary>
        public static List<Row> CopyRows(List<Row> rows)
        {
            List<Row> copy = new List<Row>();
            foreach (Row row in rows)
            {
                Row newRow = new Row(row);
                newRow.Blocks = CopyBlocks(row.Blocks);
                copy.Add(newRow);
            }
            return copy;
        }

        /// <summary>Numbers each wall of the list and its rows, and names each row after its front unit.</summary>
        public static void NameWallLayers(List<WallStructure> wallStructures)
        {
            for (int k = 0; k < wallStructures.Count; k++)
            {
                wallStructures[k].SectionIdx = k;
                for (int j = 0; j < wallStructures[k].WallRows.Count; j++)
                {
                    Row row = wallStructures[k].WallRows[j];
                    row.RowID = j;
                    if (row.Blocks != null && row.Blocks.Count > 0) row.BlockName = row.Blocks[0].BlockName;
                }
            }
        }

        /// <summary>
        /// Adds the first anchor unit (type A) available behind row k of every wall that has that
        /// row. Returns false when no anchor unit is available.
        /// </summary>
        public static bool AddOrReplaceUnits(int k, List<WallStructure> wallStructures, Section section)
        {
            WallBlocks anchor = GlobalVar.BlocksAvailable.FirstOrDefault(b => b.Blktype != null && b.Blktype.StartsWith("A"));
            if (anchor == null) return false;
            foreach (WallStructure wallStructure in wallStructures)
            {
                if (wallStructure.WallRows.Count <= k) continue;
                Row row = wallStructure.WallRows[k];
                BlockRec last = row.Blocks[row.Blocks.Count - 1];
                WallBlocks unit = new WallBlocks(anchor);
                unit.BlockOriginVertical = GetNewPositionVertical(last.BlockOriginVertical, last.Depth_M, last.BlockOriginVertical.Y);
                unit.BlockOrigin = GetNewPositionVertical(wallStructure, last.BlockOrigin, last.Depth_M, unit.Depth_M, last.BlockOrigin.Y);
                row.Blocks.Add(unit);
                row.Length += unit.Depth_M;
            }
            return true;
        }

        /// <summary>
        /// Puts the first available unit named unitName (block or long name) in place of the
        /// units of row k, at the same origin. Returns false when there is no such unit.
        /// </summary>
        public static bool AddOrReplaceUnits(int k, WallStructure wallStructure, string unitName, Section section)
        {
            WallBlocks found = GlobalVar.BlocksAvailable.FirstOrDefault(b => b.BlockName == unitName || b.LongName == unitName);
            if (found == null || wallStructure.WallRows.Count <= k) return false;
            Row row = wallStructure.WallRows[k];
            WallBlocks unit = new WallBlocks(found);
            unit.BlockOriginVertical = row.Blocks[0].BlockOriginVertical;
            unit.BlockOrigin = row.Blocks[0].BlockOrigin;
            row.Blocks = new List<BlockRec> { unit };
            row.Length = unit.Depth_M;
            row.Height_M = unit.Height_M;
            row.BlockName = unit.BlockName;
            return true;
        }

        /// <summary>
        /// Puts the first available unit named newUnit in place of every unit named oldUnit in
        /// row k, at the same origin. Returns false when there is no such unit.
        /// </summary>
        public static bool AddOrReplaceUnits(int k, WallStructure wallStructure, string oldUnit, string newUnit, Section section)
        {
            WallBlocks found = GlobalVar.BlocksAvailable.FirstOrDefault(b => b.BlockName == newUnit || b.LongName == newUnit);
            if (found == null || wallStructure.WallRows.Count <= k) return false;
            Row row = wallStructure.WallRows[k];
            for (int i = 0; i < row.Blocks.Count; i++)
            {
                BlockRec old = row.Blocks[i];
                if (old.BlockName != oldUnit && old.LongName != oldUnit) continue;
                WallBlocks unit = new WallBlocks(found);
                unit.BlockOriginVertical = old.BlockOriginVertical;
                unit.BlockOrigin = old.BlockOrigin;
                row.Blocks[i] = unit;
                row.Length += unit.Depth_M - old.Depth_M;
            }
            row.BlockName = row.Blocks[0].BlockName;
            return true;
        }

        #endregion

        #region Face block

        private static WallBlocks FaceBlock()
        {
            return GlobalVar.FaceBlocks.Count > 0 ? GlobalVar.FaceBlocks[0] : null;
        }

        public static double GetBlockHeight()
        {
            WallBlocks face = FaceBlock();
            return face != null ? face.Height_M : GlobalVar.FaceBlockHeight;
        }

        public static double GetBlockDepth()
        {
            WallBlocks face = FaceBlock();
            return face != null ? face.Depth_M : 0.0;
        }

        public static double GetBlockDensity()
        {
            WallBlocks face = FaceBlock();
            return face != null ? face.Density_M : 0.0;
        }

        public static double GetBlockCenterOfGravity()
        {
            WallBlocks face = FaceBlock();
            return face != null ? face.CenterOfGravity_M : 0.0;
        }

        /// <summary>The section asks for units of several depths, or a row holds more than one unit.</summary>
        public static bool GetBlockMultiDepth(Section section, WallStructure wallStructure)
        {
            return section.MultiDepth || wallStructure.WallRows.Any(r => r.Blocks != null && r.Blocks.Count > 1);
        }

        #endregion

        #region Wall geometry

        /// <summary>Index of the lowest row within the design height (-1 when there are no rows).</summary>
        public static int GetBaseIndex(WallStructure wallStructure)
        {
            int index = -1;
            for (int i = 0; i < wallStructure.WallRows.Count; i++)
            {
                if (i == 0 || LTE(wallStructure.Geometry.Ht - wallStructure.WallRows[i].BlockOrigin.Y, wallStructure.Geometry.DesignHt))
                    index = i;
                else break;
            }
            return index;
        }

        /// <summary>Index of the row at the given depth below the top of the wall; the lowest row below that.</summary>
        public static int GetBaseIndexByDepth(WallStructure wallStructure, double depth)
        {
            for (int i = 0; i < wallStructure.WallRows.Count; i++)
                if (GTE(wallStructure.Geometry.Ht - wallStructure.WallRows[i].BlockOrigin.Y, depth)) return i;
            return wallStructure.WallRows.Count - 1;
        }

        /// <summary>
        /// Index of the last row taken in a design: the lowest row above the top grid when the
        /// wall is reinforced (the top of wall standing as a gravity wall), the lowest row otherwise.
        /// </summary>
        public static int GetWallBlockCount(WallStructure wallStructure)
        {
            int last = wallStructure.WallRows.Count - 1;
            if (wallStructure.Reinforcing.Count == 0) return last;
            double topGrid = wallStructure.Reinforcing.Max(r => (double)r.ReinOrigin.Y);
            for (int i = last; i >= 0; i--)
                if (GTE(wallStructure.WallRows[i].BlockOrigin.Y, topGrid)) return i;
            return 0;
        }

        /// <summary>X of the back bottom corner of row index, turned by the tilt.</summary>
        public static float GetBottomBackX(WallStructure wallStructure, int index)
        {
            Row row = wallStructure.WallRows[index];
            return (float)(row.Blocks[0].BlockOrigin.X + Math.Cos(wallStructure.Geometry.Tilt) * row.Length);
        }

        /// <summary>
        /// Width of the base for bearing: the base reinforcement length of a reinforced wall,
        /// otherwise the base row, with the pad widths when a concrete pad takes the load.
        /// </summary>
        public static double GetBaseLength(WallStructure wallStructure)
        {
            if (wallStructure.Reinforcing.Count > 0 && wallStructure.ResultData.FreinLength > 0)
                return wallStructure.ResultData.FreinLength;
            if (wallStructure.WallRows.Count == 0) return 0.0;
            double length = wallStructure.WallRows[wallStructure.WallRows.Count - 1].Length;
            if (GetCalcLevelingPad(wallStructure) && wallStructure.LevelingPad == LevelingPdTypes.lpConcrete)
                length += wallStructure.Geometry.LpWidthFront + wallStructure.Geometry.LpWidthRear;
            return length;
        }

        /// <summary>The base row is at least MinLh times the wall height long.</summary>
        public static bool CheckBaseToHeight(WallStructure wallStructure)
        {
            if (wallStructure.WallRows.Count == 0) return false;
            return GTE(wallStructure.WallRows[wallStructure.WallRows.Count - 1].Length, wallStructure.Geometry.MinLh * wallStructure.Geometry.Ht);
        }

        /// <summary>Vertical offset of the top of the wall below the cap.</summary>
        public static double TopOffset(WallStructure wallStructure)
        {
            return wallStructure.Geometry.CapOffset;
        }

        /// <summary>Top front corner of the wall: the front of the top row at the wall height.</summary>
        public static PointF GetGradeTopXFront(WallStructure wallStructure)
        {
            return new PointF(wallStructure.WallRows[0].Blocks[0].BlockOrigin.X, (float)wallStructure.Geometry.Ht);
        }

        /// <summary>Top back corner of the wall, where the backfill grade starts: the back of the top row at the wall height.</summary>
        public static PointF GetGradeTopX(WallStructure wallStructure)
        {
            return new PointF(GetBottomBackX(wallStructure, 0), (float)wallStructure.Geometry.Ht);
        }

        /// <summary>Bottom of the back of the wall: the pad when it is calculated, the heel with a vertical interface, else the toe.</summary>
        private static double BackBottomY(WallStructure wallStructure, bool vertInterface)
        {
            if (GetCalcLevelingPad(wallStructure)) return wallStructure.GeoPts.BottomBackLvlPd.Y;
            return vertInterface ? wallStructure.GeoPts.BottomBack.Y : wallStructure.GeoPts.BottomFront.Y;
        }

        /// <summary>Height from the bottom of the back of the wall up to the grade.</summary>
        public static double GetBackHeight(WallStructure wallStructure, bool vertInterface)
        {
            return wallStructure.GeoPts.GradeTop.Y - BackBottomY(wallStructure, vertInterface);
        }

        /// <summary>X of the back plane: the heel (or pad back) with a vertical interface, else the top back of the wall.</summary>
        public static double GetBackDepth(WallStructure wallStructure, bool vertInterface)
        {
            if (!vertInterface) return wallStructure.GeoPts.GradeTop.X;
            return GetCalcLevelingPad(wallStructure) ? wallStructure.GeoPts.BottomBackLvlPd.X : wallStructure.GeoPts.BottomBack.X;
        }

        /// <summary>Height the wedge acts on: the back height with a vertical interface, else the design height.</summary>
        public static double GetEffectiveHeight(WallStructure wallStructure, bool vertInterface)
        {
            return vertInterface ? GetBackHeight(wallStructure, true) : wallStructure.Geometry.DesignHt;
        }

        /// <summary>The height at which the vertical interface ends: at the top of the pad when the pad is calculated.</summary>
        public static double GetHeightWithVerticalInterface(Section section, WallStructure wallStructure, double height)
        {
            if (section.VertInterface && GetCalcLevelingPad(wallStructure))
                return height - wallStructure.Geometry.LpThickness;
            return height;
        }

        /// <summary>Front of a block whose bottom is at y on the battered face.</summary>
        public static PointF GetNewPositionVertical(WallStructure wallStructure, double y)
        {
            return GetNewPositionVertical(wallStructure, y, 0.0);
        }

        /// <summary>Front of a block whose bottom is at y on a face battered and tilted back by tilt.</summary>
        public static PointF GetNewPositionVertical(WallStructure wallStructure, double y, double tilt)
        {
            return new PointF((float)(y * Math.Tan(wallStructure.Geometry.Batter + tilt)), (float)y);
        }

        /// <summary>A block placed right behind one at previous that is depth deep, with its bottom at y.</summary>
        public static PointF GetNewPositionVertical(PointF previous, double depth, double y)
        {
            return new PointF((float)(previous.X + depth), (float)y);
        }

        /// <summary>
        /// A block placed behind one at previous that is previousDepth deep along the tilted
        /// course; the back drops with the tilt. The placed block's own depth does not move its origin.
        /// </summary>
        public static PointF GetNewPositionVertical(WallStructure wallStructure, PointF previous, double previousDepth, double depth, double y)
        {
            double tilt = wallStructure.Geometry.Tilt;
            return new PointF((float)(previous.X + previousDepth * Math.Cos(tilt)), (float)(y - previousDepth * Math.Sin(tilt)));
        }

        /// <summary>A point of row index given along the course (along) and up from its bottom (up), turned by the tilt and measured from the front of row loopMax.</summary>
        private static Tuple<double, double> TiltedPoint(WallStructure wallStructure, int index, int loopMax, double along, double up)
        {
            double tilt = wallStructure.Geometry.Tilt;
            PointF origin = wallStructure.WallRows[index].Blocks[0].BlockOrigin;
            double x = origin.X + along * Math.Cos(tilt) + up * Math.Sin(tilt);
            double y = origin.Y - along * Math.Sin(tilt) + up * Math.Cos(tilt);
            return new Tuple<double, double>(x - wallStructure.WallRows[loopMax].Blocks[0].BlockOrigin.X, y);
        }

        /// <summary>Centre of gravity of the units of row index.</summary>
        public static Tuple<double, double> GetBlockCGDueToTilt(int index, int loopMax, WallStructure wallStructure)
        {
            Row row = wallStructure.WallRows[index];
            return TiltedPoint(wallStructure, index, loopMax, row.CenterOfGravity_M, row.Concrete_CG.Y);
        }

        /// <summary>Centre of the granular fill of row index, at the middle of the course.</summary>
        public static Tuple<double, double> GetSoilCGDueToTilt(int index, int loopMax, WallStructure wallStructure)
        {
            Row row = wallStructure.WallRows[index];
            return TiltedPoint(wallStructure, index, loopMax, row.Length / 2.0, row.Height_M / 2.0);
        }

        /// <summary>Centroid of soil block index (the pad's list when the pad is calculated).</summary>
        public static Tuple<double, double> GetSoilWedgeCGDueToTilt(int index, int loopMax, WallStructure wallStructure)
        {
            List<SoilBlock> blocks = GetCalcLevelingPad(wallStructure) && wallStructure.SoilBlocksLvlpad.Count > 0 ? wallStructure.SoilBlocksLvlpad : wallStructure.SoilBlocks;
            SoilBlock block = blocks[index];
            double x = block.SoilWedgeOrigin.X + block.Centroid.X;
            double y = block.SoilWedgeOrigin.Y + block.Centroid.Y;
            return new Tuple<double, double>(x - wallStructure.WallRows[loopMax].Blocks[0].BlockOrigin.X, y);
        }

        /// <summary>
        /// Builds one soil block per row: the soil standing on the part of the row that reaches
        /// behind the row above, up to the grade. With a calculated concrete pad the soil over
        /// the pad's rear width is added to the pad's list.
        /// </summary>
        public static void AddSoilBlocks(WallStructure wallStructure)
        {
            wallStructure.SoilBlocks.Clear();
            wallStructure.SoilBlocksLvlpad.Clear();
            double density = wallStructure.CrushStoneOverBlock ? wallStructure.InFillSoil.Gamma
                : wallStructure.SelectFill ? wallStructure.InternalSoil.Gamma : wallStructure.ExternalSoil.Gamma;
            double grade = wallStructure.Geometry.Ht;
            double tilt = wallStructure.Geometry.Tilt;
            for (int i = 0; i < wallStructure.WallRows.Count; i++)
            {
                Row row = wallStructure.WallRows[i];
                double back = GetBottomBackX(wallStructure, i);
                double backAbove = i == 0 ? back : GetBottomBackX(wallStructure, i - 1);
                double width = Math.Max(0.0, back - backAbove);
                double top = row.Blocks[0].BlockOrigin.Y + row.Height_M * Math.Cos(tilt);
                double height = Math.Max(0.0, grade - top);
                wallStructure.SoilBlocks.Add(new SoilBlock(height, width, density, new PointF((float)backAbove, (float)top)));
            }
            if (wallStructure.LevelingPad == LevelingPdTypes.lpConcrete && wallStructure.Geometry.LpWidthRear > 0 && wallStructure.WallRows.Count > 0)
            {
                wallStructure.SoilBlocksLvlpad.AddRange(wallStructure.SoilBlocks.Select(b => new SoilBlock(b)));
                double back = GetBottomBackX(wallStructure, wallStructure.WallRows.Count - 1);
                double bottom = wallStructure.GeoPts.BottomBack.Y;
                wallStructure.SoilBlocksLvlpad.Add(new SoilBlock(grade - bottom, wallStructure.Geometry.LpWidthRear, density, new PointF((float)back, (float)bottom)));
            }
        }

        public static void AddSoilBlocks(Section section, WallStructure wallStructure)
        {
            AddSoilBlocks(wallStructure);
        }

        /// <summary>
        /// Sets the equivalent slope of a broken backslope: the angle of the line from the back
        /// of the wall to the ground 2H behind it, for the external (internal false) or internal
        /// zone; the earth pressure of that zone takes it.
        /// </summary>
        public static void GetEquivalentSlope(WallStructure wallStructure, double height, bool internalZone, bool vertInterface)
        {
            if (height <= 0) return;
            GeometryPoints pts = wallStructure.GeoPts;
            double back = GetBackDepth(wallStructure, vertInterface);
            double run = 2.0 * height;
            double slopeRun = Math.Max(0.0, Math.Min(back + run, pts.SlopeOff.X) - Math.Max(back, pts.SlopeToe.X));
            double rise = slopeRun * Math.Tan(wallStructure.Geometry.SlopeAngle);
            double angle = Math.Atan(rise / run);
            if (internalZone)
            {
                wallStructure.Geometry.InternalEquivalentSlopeAngle = angle;
                wallStructure.InternalEP.FSlopeAngle = angle;
            }
            else
            {
                wallStructure.Geometry.ExternalEquivalentSlopeAngle = angle;
                GetEarthPressureExternal(wallStructure).FSlopeAngle = angle;
            }
        }

        /// <summary>
        /// Which live loads the uniform load has to be split around: A none, B1 the first, B2
        /// the second, C12 both one after the other, B3 both overlapping (no split).
        /// </summary>
        public static string GetLoadCase(WallStructure wallStructure)
        {
            Geometry geometry = wallStructure.Geometry;
            bool ll = geometry.LiveLoad > 0 && geometry.LiveWidth > 0;
            bool ll2 = geometry.LiveLoad2 > 0 && geometry.LiveLoad2Width > 0;
            if (!ll && !ll2) return "A";
            if (ll && !ll2) return "B1";
            if (!ll) return "B2";
            return LTE(geometry.LiveOffset + geometry.LiveWidth, geometry.LiveLoad2Offset) ? "C12" : "B3";
        }

        /// <summary>
        /// Load factor slot of a vertical load for the eccentricity check: 1 (minimum) for a load
        /// behind the centre of the base, which steadies the wall; 0 (maximum) otherwise.
        /// </summary>
        public static int GetLoadFactor(double armFromCentre)
        {
            return armFromCentre < 0 ? 1 : 0;
        }

        #endregion

        #region Results and earth pressures

        /// <summary>The forces are taken to the base of the leveling pad.</summary>
        public static bool GetCalcLevelingPad(WallStructure wallStructure)
        {
            return GlobalVar.Calc_Levelpd;
        }

        /// <summary>
        /// The results the checks work in. The leveling-pad pass works in them too; what it keeps
        /// apart is copied to ResultData_LvlPd by the checks themselves.
        /// </summary>
        public static Results GetResultsData(WallStructure wallStructure)
        {
            return wallStructure.ResultData;
        }

        public static EarthPressure GetEarthPressureExternal(WallStructure wallStructure)
        {
            return GetCalcLevelingPad(wallStructure) ? wallStructure.ExternalEP_lvlpad : wallStructure.ExternalEP;
        }

        public static EarthPressure GetEarthPressureInternal(WallStructure wallStructure)
        {
            return wallStructure.InternalEP;
        }

        /// <summary>
        /// Friction angle under the base (the foundation's when the pad is under 0.25 ft thick),
        /// the foundation interaction factor, and the pad interaction coefficient (0.6 on a
        /// concrete pad); the soil's friction factor replaces the last two when it is used.
        /// </summary>
        public static Tuple<double, double, double> GetLevelingPadInteractionCoefficient(WallStructure wallStructure)
        {
            double phi = wallStructure.Geometry.LpThickness < Util.ft_mt(0.25) ? wallStructure.FoundationSoil.Phi : wallStructure.LevelingPadSoil.Phi;
            bool factors = wallStructure.FoundationSoil.UseFrictionFactors;
            double foundation = factors ? wallStructure.FoundationSoil.FrictionFactors : 1.0;
            double pad = factors ? wallStructure.FoundationSoil.FrictionFactors
                : wallStructure.LevelingPad == LevelingPdTypes.lpConcrete ? 0.6 : 1.0;
            return new Tuple<double, double, double>(phi, foundation, pad);
        }

        /// <summary>
        /// Share of the unit weight that is concrete in hollow units (the fill of the cores is
        /// left out), 1 when the units are solid.
        /// </summary>
        public static double GetReductionFactorForHollowBlock(WallStructure wallStructure)
        {
            double concrete = 0.0, total = 0.0;
            foreach (Row row in wallStructure.WallRows)
            {
                if (!row.HollowUnit) continue;
                foreach (BlockRec block in row.Blocks)
                {
                    concrete += block.Concrete_Vol * block.Concrete_Density;
                    total += block.Concrete_Vol * block.Concrete_Density + block.Granular_V * block.Granular_M;
                }
            }
            return total > 0 ? concrete / total : 1.0;
        }

        /// <summary>Weight of the active wedge of the reinforced zone: the triangle between the face and the internal failure plane.</summary>
        public static double ActiveWedge(WallStructure wallStructure)
        {
            double rho = wallStructure.InternalEP.FRho;
            if (rho <= 0) rho = Math.PI / 4 + wallStructure.InternalSoil.Phi / 2;
            double h = wallStructure.Geometry.Ht;
            return 0.5 * h * h / Math.Tan(rho) * wallStructure.InternalSoil.Gamma;
        }

        /// <summary>
        /// Lays out the section for the grids chosen on it (primary, secondary, third); a grid
        /// not chosen takes the one before it, the fourth and fifth follow the third, and the
        /// intermediate layers use the primary.
        /// </summary>
        public static void InitializeGeogridLayers(Section section, ref Reinforcing primary, ref Reinforcing secondary, ref Reinforcing third, ref Reinforcing forth, ref Reinforcing fifth, ref Reinforcing intermediate)
        {
            primary = FindGrid(section.PrimaryGrid) ?? (GlobalVar.GridsAvailable.Count > 0 ? new Reinforcing(GlobalVar.GridsAvailable[0]) : null);
            secondary = FindGrid(section.SecondaryGrid) ?? primary;
            third = FindGrid(section.ThirdGrid) ?? secondary;
            forth = third;
            fifth = third;
            intermediate = primary;
            // The layer's factors are picked from the grid's tables: RFd by method (NCMA, AASHTO),
            // RFid (silt, sand, gravel) and Ci, Cd (clay, silt, sand, stone) by the reinforced soil.
            int soil = Math.Min(Math.Max(section.WallStructure.InternalSoil.SelectedSoilItemIndex, 0), 4);
            foreach (Reinforcing grid in new[] { primary, secondary, third })
            {
                if (grid == null) continue;
                grid.RF_d = grid.RFd[section.DesignMethod == TDesignMethod.NCMA_09_3rd_Ed ? 0 : 1];
                grid.RF_id = grid.RFid[new[] { 2, 1, 1, 0, 0 }[soil]];
                grid.Ci = grid.CiIdx[new[] { 3, 2, 2, 1, 0 }[soil]];
                grid.Cd = grid.CdIdx[new[] { 3, 2, 2, 1, 0 }[soil]];
            }
        }

        private static Reinforcing FindGrid(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            Reinforcing grid = GlobalVar.GridsAvailable.FirstOrDefault(g => g.Name == name);
            return grid == null ? null : new Reinforcing(grid);
        }

        /// <summary>Refreshes a layer's strength and reduction factors from its grid in the catalogue.</summary>
        public static void UpdateReinforcing(Reinforcing reinforcing)
        {
            Reinforcing grid = GlobalVar.GridsAvailable.FirstOrDefault(g => g.Name == reinforcing.Name);
            if (grid == null) return;
            reinforcing.Tult_M = grid.Tult_M;
            reinforcing.RFcr = grid.RFcr;
            reinforcing.RFd = grid.RFd;
            reinforcing.RFid = grid.RFid;
            reinforcing.CiIdx = grid.CiIdx;
            reinforcing.CdIdx = grid.CdIdx;
            reinforcing.Alpha = grid.Alpha;
            reinforcing.Ltds = grid.Ltds;
            reinforcing.TAllow = grid.TAllow;
        }

        /// <summary>
        /// Index of the layer at the given depth below the top of the wall (at its origin or at the
        /// centre of its tributary section, as the design heights of the top and bottom layers are), or -1.
        /// </summary>
        public static int FindReinforcingIndex(WallStructure wallStructure, double depth, List<Reinforcing> reinforcing)
        {
            for (int i = 0; i < reinforcing.Count; i++)
                if (EQ(wallStructure.Geometry.Ht - reinforcing[i].ReinOrigin.Y, depth) || EQ(wallStructure.Geometry.Ht - reinforcing[i].VertCenter, depth)) return i;
            return -1;
        }

        /// <summary>
        /// The units above the top grid stand as a gravity wall: they are checked as one (with
        /// GlobalVar.CheckTopOfWall set), and the lower overturning factor is kept in OverturningMin.
        /// </summary>
        public static void CheckTopOfWall(Section section, WallStructure wallStructure)
        {
            if (wallStructure.Reinforcing.Count == 0 || wallStructure.WallRows.Count == 0) return;
            double topHeight = wallStructure.Geometry.Ht - wallStructure.Reinforcing.Max(r => (double)r.ReinOrigin.Y);
            if (!GT(topHeight, 0)) return;
            WallStructure top = new WallStructure(wallStructure, section.DesignMethod);
            top.Reinforcing.Clear();
            top.TopDesignCheck = true;
            top.Geometry.DesignHt = topHeight;
            Section topSection = new Section(section);
            topSection.WallStructure = top;
            topSection.WallStructures = new List<WallStructure> { top };
            bool gravity = GlobalVar.Gravity;
            GlobalVar.CheckTopOfWall = true;
            GlobalVar.Gravity = true;
            try
            {
                new GravityDesign(topSection).Calculate(TCalcMode.cmReCalc);
            }
            finally
            {
                GlobalVar.CheckTopOfWall = false;
                GlobalVar.Gravity = gravity;
            }
            double current = wallStructure.OFoS.OverturningMin;
            wallStructure.OFoS.OverturningMin = current > 0 ? Math.Min(current, top.OFoS.Overturning) : top.OFoS.Overturning;
        }

        #endregion

        #region Water and weights

        /// <summary>Water stands above the base of the wall at its back.</summary>
        public static bool CheckForWaterAboveBase(WallStructure wallStructure)
        {
            return wallStructure.Geometry.Water && GT(wallStructure.GeoPts.W_ElevBack.Y, wallStructure.GeoPts.BottomBack.Y);
        }

        private static double Buoyant(WallStructure wallStructure, double unitWeight, double y)
        {
            if (wallStructure.Geometry.Water && y < wallStructure.GeoPts.W_ElevBack.Y) return unitWeight - GlobalVar.GammaWater;
            return unitWeight;
        }

        /// <summary>Unit weight of the units of a row, less the water's when the row's mid-height is under water.</summary>
        public static double GetBlockBouyantWeight(WallStructure wallStructure, Row row)
        {
            double unitWeight = row.DesignedByUnitMass ? row.Concrete_Density : row.Density_M;
            return Buoyant(wallStructure, unitWeight, row.BlockOrigin.Y + row.Height_M / 2.0);
        }

        /// <summary>Unit weight of a row's granular fill, less the water's under water.</summary>
        public static double GetGravelBouyantWeight(WallStructure wallStructure, Row row)
        {
            return Buoyant(wallStructure, row.Granular_M, row.BlockOrigin.Y + row.Height_M / 2.0);
        }

        /// <summary>Unit weight of the leveling pad, less the water's when water stands above the base.</summary>
        public static double GetLevelingPadBouyantWeight(WallStructure wallStructure, List<Row> rows)
        {
            return CheckForWaterAboveBase(wallStructure) ? wallStructure.LevelingPadSoil.Gamma - GlobalVar.GammaWater : wallStructure.LevelingPadSoil.Gamma;
        }

        /// <summary>Unit weight of a soil block, less the water's when its centroid is under water.</summary>
        public static double GetSoilBouyantWeight(WallStructure wallStructure, SoilBlock soilBlock)
        {
            return Buoyant(wallStructure, soilBlock.Density, soilBlock.SoilWedgeOrigin.Y + soilBlock.Centroid.Y);
        }

        /// <summary>
        /// Area of the wedge (failure plane at rho from the horizontal, from the bottom of the
        /// back) below the water behind the wall.
        /// </summary>
        public static double CalcAreaOfWater(WallStructure wallStructure, double rho, bool vertInterface)
        {
            if (!wallStructure.Geometry.Water || rho <= 0) return 0.0;
            double water = wallStructure.GeoPts.W_ElevBack.Y - BackBottomY(wallStructure, vertInterface);
            water = Math.Min(water, GetBackHeight(wallStructure, vertInterface));
            if (water <= 0) return 0.0;
            return 0.5 * water * water / Math.Tan(rho);
        }

        /// <summary>Pore pressure ratio of the wedge: water pressure over the weight of the soil above it, averaged over its area.</summary>
        public static double CalcRuRatio(WallStructure wallStructure, double area, double rho, double gamma, double gammaSat, bool vertInterface)
        {
            if (area <= 0) return 0.0;
            double water = Math.Min(CalcAreaOfWater(wallStructure, rho, vertInterface), area);
            double weight = (area - water) * gamma + water * gammaSat;
            return weight > 0 ? GlobalVar.GammaWater * water / weight : 0.0;
        }

        #endregion
    }
}
