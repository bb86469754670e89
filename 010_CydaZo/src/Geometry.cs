using System;


namespace CydaZo
{
    /// <summary>
    /// Class for defining a Geometry object containing geometry information for an MSE wall
    /// </summary>
    public class Geometry
    {
        //Primary Properties

        double _embed;
        /// <summary>
        /// Set only through Batter or Tilt, or loaded raw, so Alpha can differ from batter + tilt +
        /// pi/2 after a load.
        /// </summary>
        double _alpha;
        double _batter;
        double tilt;
        double _increment;
        double _embedment4To1;
        double fzc;


        /// <summary>
        /// Wall Coping Height
        /// </summary>
        public double Rc { get; set; }
        /// <summary>
        /// Wall Retained Height (i.e. Height at Point C). If a Base_Elevation is entered, this
        /// will be recalculated when the project is loaded to reflect Design Height - Base_Elevation
        /// </summary>
        public double Ht { get; set; }
        /// <summary>
        /// Design Height.
        /// This includes a provision for pavement embedment for low walls so can be different than wall retained height
        /// </summary>
        public double DesignHt { get; set; }
        /// <summary>
        /// Design Height with external stability.  This includes the wall retained height, pavement embedment and Lr_e
        /// </summary>
        public double DesignHtExt { get; set; }
        /// <summary>
        /// 
        /// Represents Retained Height plus any leveling pad embedding.
        /// </summary>
        public double Htp { get; set; }
        /// <summary>
        /// Pavement Embedment
        /// </summary>
        public double Embed
        {
            get
            {
                // Zero or negative embedment always reads as 0. The raw value is kept in the field
                // and saved as is.
                if (_embed <= 0.0)
                    return 0;
                else
                    return _embed;
            }
            set { _embed = value; }
        }

        public double Embedment4To1
        {
            get
            {
                // Zero or negative values read as 0, as with Embed.
                if (_embedment4To1 <= 0.0)
                    return 0;
                else
                    return _embedment4To1;
            }
            set { _embedment4To1 = value; }
        }

        /// <summary>
        /// Angle from the back of wall to the horizontal. (Degrees)
        /// </summary>
        public double Alpha
        {
            get
            {
                // Zero or negative angles read as 0.0, so callers never see a negative Alpha.
                // Alpha has no setter; it changes only through Batter, Tilt, Copy or a load.
                if (_alpha <= 0.0)                  // vertical wall
                    return 0.0;
                else                                                    // inclined wall
                    return _alpha;
            }
        }

        /// <summary>
        /// Back Batter.  A positive value implies the wall is battered backward 
        /// or away from the retained soil.
        /// </summary>
        public double Batter
        {
            get
            {
                // Reports zero for non-positive batter, but Alpha is built from the raw field and
                // still includes a negative batter.
                if (_batter <= 0.0)
                    return 0.0;
                else
                    return _batter;
            }
            set
            {
                // The raw value is stored, negatives included. Only the getter clamps to zero,
                // while Alpha is rebuilt from the raw fields.
                _batter = value;
                // Rounded through float, so Alpha keeps about 7 significant digits. Batter 0.1
                // with tilt 0 gives about 1.6708 (0.1 + 1.5708), not the exact double sum.
                _alpha = Convert.ToSingle((_batter + tilt + Math.PI / 2.0));
            }
        }

        /// <summary>
        /// Back Tilt.  A positive value implies the wall is tilted backward 
        /// or away from the retained soil.
        /// </summary>
        public double Tilt
        {
            get
            {
                // Reports zero for non-positive tilt. Alpha still uses the raw value.
                if (tilt <= 0.0)
                    return 0.0;
                else
                    return tilt;
            }
            set
            {
                // The raw value is stored, negatives included. The getter reports zero for
                // anything at or below zero.
                tilt = value;
                // Same formula as the Batter setter, so setting Batter and Tilt in either order
                // leaves the same Alpha.
                _alpha = Convert.ToSingle((_batter + tilt + Math.PI / 2.0));
            }
        }

        /// <summary>
        /// Offset from point D to the slope.
        /// </summary>
        public double SlopeToeOffset
        {
            get; set;
        }

        /// <summary>
        /// Angle from level ground to slope.
        /// </summary>
        public double SlopeAngle
        {
            get; set;
        }

        /// <summary>
        /// Length of slope.
        /// </summary>
        public double SlopeLength
        {
            get; set;
        }

        /// <summary>
        /// AASHTO Equivalent Height of Soil Slope Behind Wall
        /// </summary>
        public double AASHTOEquivalentSlopeAngle { get; set; }

        /// <summary>
        /// Internal Equivalent Height of Soil Slope Behind Wall
        /// </summary>
        public double InternalEquivalentSlopeAngle { get; set; }
        /// <summary>
        /// External Equivalent Height of Soil Slope Behind Wall
        /// </summary>
        public double ExternalEquivalentSlopeAngle { get; set; }

        /// <summary>
        /// Point-Load/Line surcharge behind back of wall.
        /// </summary>
        public double LiveLoad
        {
            get; set;
        }

        /// <summary>
        /// Distance to point or line surcharge behind back of wall.
        /// </summary>
        public double LiveOffset
        {
            get; set;
        }

        /// <summary>
        /// Strip Width of the surcharge.
        /// </summary>
        public double LiveWidth
        {
            get; set;
        }

        /// <summary>
        /// A value of true indicate coulomb loading should be used.
        /// </summary>
        public bool LiveLoadCoulomb
        {
            get; set;
        }
        /// <summary>
        /// A value of true indicate Boussinesq loading should be used to caculate 
        /// the equivalent height of fill.
        /// </summary>
        public bool LiveLoadBoussinesq
        {
            get; set;
        }

        /// <summary>
        /// Strip Load behind back of wall.
        /// </summary>
        public double DeadLoad
        {
            get; set;
        }

        /// <summary>
        /// Distance to strip surcharge behind back of wall.
        /// </summary>
        public double DeadOffset
        {
            get; set;
        }

        /// <summary>
        /// Strip Width of the surcharge.
        /// </summary>
        public double DeadWidth
        {
            get; set;
        }

        /// <summary>
        /// Distance from wall to strip surcharge in front of the exposed side of the wall.
        /// </summary>
        public double DeadLoadEmbedment
        {
            get; set;
        }

        /// <summary>
        /// Second Strip Load behind back of wall.
        /// </summary>
        public double DeadLoad2
        {
            get; set;
        }

        /// <summary>
        /// Distance to second strip surcharge behind back of wall.
        /// </summary>
        public double Dead2Offset
        {
            get; set;
        }

        /// <summary>
        /// Strip Width of the second surcharge.
        /// </summary>
        public double Dead2Width
        {
            get; set;
        }

        /// <summary>
        /// Distance from wall to second strip surcharge in front of the exposed side of the wall.
        /// </summary>
        public double DeadLoad2Embedment
        {
            get; set;
        }

        /// <summary>
        /// Second Point-Load/Line surcharge behind back of wall.
        /// </summary>
        public double LiveLoad2
        {
            get; set;
        }

        /// <summary>
        /// Distance to second point or line surcharge behind back of wall.
        /// </summary>
        public double LiveLoad2Offset
        {
            get; set;
        }

        /// <summary>
        /// Strip Width of the second surcharge.
        /// </summary>
        public double LiveLoad2Width
        {
            get; set;
        }
        /// <summary>
        /// Loads analyzed by Coulomb theory.
        /// </summary>
        public bool LiveLoad2Coulomb
        {
            get; set;
        }
        /// <summary>
        /// Second Loads analyzed by Boussinesq method.
        /// </summary>
        public bool LiveLoad2Boussinesq
        {
            get; set;
        }

        /// <summary>
        /// Leveling pad thickness.
        /// </summary>
        public double LpThickness
        {
            get; set;
        }

        /// <summary>
        /// Leveling pad width.
        /// </summary>
        public double LpWidth
        {
            get; set;
        }
        /// <summary>
        /// Leveling pad width-front.
        /// </summary>
        public double LpWidthFront
        {
            get; set;
        }
        /// <summary>
        /// Leveling pad width-rear.
        /// </summary>
        public double LpWidthRear
        {
            get; set;
        }


        /// <summary>
        /// Default Minimum length of reinforcing at the lowest levels.
        /// </summary>
        public double MinLh
        {
            get; set;
        }
        /// <summary>
        /// Global Minimum reinforcing length for all calculations.
        /// </summary>
        public double MinLen
        {
            get; set;
        }
        /// <summary>
        /// Global fixed length for all calculations.  
        /// Will override all other required lengths.
        /// </summary>
        public double FixedLen
        {
            get; set;
        }

        /// <summary>
        /// An external length added to the reinf.Length at all reinforcing grids.
        /// Mandatory: account for the Internal Compound Stability Extension.
        /// Optional: account for other succeeding reinf.lengths such as seismic reinforcing extension.
        /// This value will ensure that the CDM algorithm will not 
        /// shorten the reinforcing lengths.  
        /// </summary>
        public double Increment
        {
            // Reads always come from the global preference. The setter ignores the assigned value
            // and stores the preference into the backing field instead.
            get => GlobalVar.Preferences.MinGridIncrement; set => _increment = GlobalVar.Preferences.MinGridIncrement;
        }

        /// <summary>
        /// Presence of a sloping back of back of wall.
        /// </summary>
        public bool SlopingBack
        {
            get; set;
        }

        /// <summary>
        /// Slope Angle from the back of retaining wall.
        /// </summary>
        public double SlopingAngle
        {
            get; set;
        }

        /// <summary>
        /// Offset from Toe to the BackFill Surface.
        /// </summary>
        public double ToeSlopeOffset
        {
            get; set;
        }

        /// <summary>
        /// An angle of the slope from the bottom grid to the design surface.
        /// </summary>
        public double ToeSlopeAngle
        {
            get; set;
        }

        /// <summary>
        /// A distance from the bottom grid to the toe bench.
        /// </summary>
        public double ToeSlopeLength
        {
            get; set;
        }

        /// <summary>
        /// Horizontal length of the toe bench.
        /// </summary>
        public double ToeSlopeBench
        {
            get; set;
        }

        /// <summary>
        /// Uniform surcharge.
        /// </summary>
        public double UniformLoad
        {
            get; set;
        }

        /// <summary>
        /// Elevation where the wall meets the ground on interior side (only valid in local coordinate) .
        /// </summary>
        public double BaseElevation
        {
            get; set;
        }

        /// <summary>
        /// Elevation of the top of the wall.
        /// </summary>
        public double TopElevation
        {
            get; set;
        }

        /// <summary>
        /// Offset to create a Jog at the bottom of the wall.
        /// </summary>
        public double BaseBlockOffset
        {
            get; set;
        }

        /// <summary>
        /// Limit of the grid spacing when OverrideSpacing is not enabled,
        /// i.e. the largest space between grid spacings.  This value 
        /// will generally be less than the max spacing if the facing manufacturer
        /// uses a specific fraction of the wall height 
        /// (ie. D/12) to determine the max spacing.
        /// </summary>
        public double MaxGridSpacing
        {
            get; set;
        }

        /// <summary>
        /// Perform the computations based upon a maximum spacing 
        /// regardless if a D/12 calculation indicates a greater value.
        /// </summary>
        public bool OverrideSpacing
        {
            get; set;
        }

        /// <summary>
        /// Cut the top grid of reinforcing to reduce overturning.
        /// Cutting Reinforcement at the back of the wall is not possible 
        /// with segmental facings, however with wrapped faced walls 
        /// it may be possible to attain a cut 
        /// of the length at the approximate angle determined by Coulomb Theory.
        /// </summary>
        public bool ShowCutAngle
        {
            get; set;
        }

        /// <summary>
        /// Approximated angle for reducing the slip length at the top 
        /// level of reinforcement based upon Coulomb Theory.
        /// </summary>
        public double CutAngle
        {
            get; set;
        }

        /// <summary>
        /// Minimum length of reinforcement embedded in Retained Fill
        /// beyond a 60 deg line extended from the heel of the 
        /// reinforcement.
        /// </summary>
        public double MinEmbedmentLength
        {
            get; set;
        }

        /// <summary>
        /// Normalized Ratio of applied stress on the surface from retaining wall loads as a fraction of overall height.
        /// </summary>
        public double fZc
        {
            // The getter divides the stored value by Ht, but the setter stores it undivided.
            // Setting 5 with Ht = 10 reads back 0.5. With Ht = 0 the double division gives
            // infinity or NaN rather than throwing.
            get => fzc / Ht; set
            {
                fzc = value;
            }
        }

        /// <summary>
        /// Coefficient used to adjust the magnitude of vertical pressures at the foundation elevation.
        /// </summary>
        public double fq
        {
            get; set;
        }
        /// <summary>
        /// Distance from the back surface to the point where the front organic fill surface is intersected.
        /// </summary>
        public double EnterPoint
        {
            get; set;
        }
        /// <summary>
        /// Distance from the back surface to the point where organic fill is no longer present.
        /// </summary>
        public double ExitPoint
        {
            get; set;
        }
        /// <summary>
        /// Parapet values are saved with the project and copied, but are not part of the ini
        /// defaults.
        /// </summary>
        public double ParapetWallHeight
        {
            get; set;
        }
        public double ParapetWallWidth
        {
            get; set;
        }
        public double ParapetWallDensity
        {
            get; set;
        }
        /// <summary>
        /// Distance from end of reinforcing if no daylight is present.
        /// </summary>
        public bool slopeEmbedmentOffset_distance { get; set; }

        /// <summary>
        /// Saved and copied with the project, but not part of the ini defaults.
        /// </summary>
        public double slopeEmbedmentOffset { get; set; }

        public double LengthToDayLight
        {
            get; set;
        }

        /// <summary>
        /// Boolean: perform compound stability embedment calculations
        /// </summary>
        public bool SlopeEmbedment
        {
            get; set;
        }

        public double Slope_Level
        {
            get; set;
        }

        public double Slope_3H_1
        {
            get; set;
        }

        public double Slope_2H_1
        {
            get; set;
        }

        public double Slope_15H_1
        {
            get; set;
        }

        public double CapOffset
        {
            get; set;
        }

        /// <summary>
        /// Horizontal load applied at the top of the wall.
        /// </summary>
        public double HorizontalLoad
        {
            get; set;
        }

        /// <summary>
        /// Moment due to barrier eccentricity.
        /// </summary>
        public double railMoment
        {
            get; set;
        }

        /// <summary>
        /// Boolean: water is present.
        /// </summary>
        public bool Water
        {
            get; set;
        }

        /// <summary>
        /// Boolean: The water is above level of the bottom of the wall.
        /// Uplift is not implemented.
        /// </summary>
        public bool waterAboveFooting
        {
            get; set;
        }

        /// <summary>
        /// Elevation where the water meets the front of the wall.
        /// (Local coordinates, API Use only)
        /// </summary>
        public double ElevFront
        {
            get; set;
        }
        /// <summary>
        /// Elevation where the water meets the back of the wall.
        /// (Local coordinates, API Use only)
        /// </summary>
        public double ElevBack
        {
            get; set;
        }

        /// <summary>
        /// Elevation of the drain base (if used).
        /// (Local coordinates, API Use only)
        /// </summary>
        public double ElevDrain
        {
            get; set;
        }

        /// <summary>
        /// Elevation of the top grid line
        /// (Local coordinates, API Use only)
        /// </summary>
        public double ElevMSEBack
        {
            get; set;
        }

        /// <summary>
        /// Depth of water infront of the wall from the bottom of the wall to the base elevation.
        /// </summary>
        public double DepthDrain
        {
            get; set;
        }

        /// <summary>
        /// Default vertical distance to soffit.
        /// (Local coordinates, API Use only)
        /// </summary>
        public double DefaultEmbedment
        {
            get; set;
        }

        /// <summary>
        /// Resulting critical design station.
        /// </summary>
        public int DesignStation
        {
            get; set;
        }

        /// <summary>
        /// All values stay at their type defaults until loaded, copied or set.
        /// </summary>
        public Geometry()
        {
        }
        /// <summary>
        /// Constructs a copy of the specified geometry.
        /// </summary> 
        public Geometry(Geometry geom)
        {
            // A null source leaves every property at its type default.
            if (geom == null) return;
            Ht = geom.Ht;
            DesignHt = geom.DesignHt;
            DesignHtExt = geom.DesignHtExt;
            // The Embed and Embedment4To1 getters clamp negatives, so the copy holds 0 where the
            // source had a negative value.
            Embed = geom.Embed;
            DefaultEmbedment = geom.DefaultEmbedment;
            Embedment4To1 = geom.Embedment4To1;
            // Batter and Tilt go through their clamping getters and then their setters. Negative
            // source values become 0, and Alpha is recomputed from the clamped pair instead of
            // copied.
            Batter = geom.Batter;
            // Set after Batter, so the final Alpha includes both angles; the Batter setter alone
            // saw the previous tilt.
            Tilt = geom.Tilt;
            LpThickness = geom.LpThickness;
            LpWidthFront = geom.LpWidthFront;
            LpWidthRear = geom.LpWidthRear;
            // LpWidth is not taken from the source; the copy always starts at -1.0.
            LpWidth = -1.0;
            SlopeToeOffset = geom.SlopeToeOffset;
            SlopeAngle = geom.SlopeAngle;
            SlopeLength = geom.SlopeLength;
            AASHTOEquivalentSlopeAngle = geom.AASHTOEquivalentSlopeAngle;
            InternalEquivalentSlopeAngle = geom.InternalEquivalentSlopeAngle;
            ExternalEquivalentSlopeAngle = geom.ExternalEquivalentSlopeAngle;
            LiveLoad = geom.LiveLoad;
            LiveOffset = geom.LiveOffset;
            LiveWidth = geom.LiveWidth;
            LiveLoadCoulomb = geom.LiveLoadCoulomb;
            LiveLoadBoussinesq = geom.LiveLoadBoussinesq;
            LiveLoad2 = geom.LiveLoad2;
            LiveLoad2Offset = geom.LiveLoad2Offset;
            LiveLoad2Width = geom.LiveLoad2Width;
            LiveLoad2Coulomb = geom.LiveLoad2Coulomb;
            LiveLoad2Boussinesq = geom.LiveLoad2Boussinesq;
            MinLh = geom.MinLh;
            FixedLen = geom.FixedLen;
            MinLen = geom.MinLen;
            MaxGridSpacing = geom.MaxGridSpacing;
            OverrideSpacing = geom.OverrideSpacing;
            MinEmbedmentLength = geom.MinEmbedmentLength;
            DeadLoad = geom.DeadLoad;
            DeadOffset = geom.DeadOffset;
            DeadWidth = geom.DeadWidth;
            DeadLoadEmbedment = geom.DeadLoadEmbedment;
            DeadLoad2 = geom.DeadLoad2;
            Dead2Offset = geom.Dead2Offset;
            Dead2Width = geom.Dead2Width;
            DeadLoad2Embedment = geom.DeadLoad2Embedment;
            UniformLoad = geom.UniformLoad;
            ToeSlopeOffset = geom.ToeSlopeOffset;
            ToeSlopeAngle = geom.ToeSlopeAngle;
            ToeSlopeLength = geom.ToeSlopeLength;
            ToeSlopeBench = geom.ToeSlopeBench;
            CapOffset = geom.CapOffset;
            Rc = geom.Rc;
            BaseElevation = geom.BaseElevation;
            TopElevation = geom.TopElevation;
            CutAngle = geom.CutAngle;
            MinEmbedmentLength = geom.MinEmbedmentLength;
            slopeEmbedmentOffset_distance = geom.slopeEmbedmentOffset_distance;
            slopeEmbedmentOffset = geom.slopeEmbedmentOffset;
            SlopeEmbedment = geom.SlopeEmbedment;
            LengthToDayLight = geom.LengthToDayLight;
            Slope_Level = geom.Slope_Level;
            Slope_3H_1 = geom.Slope_3H_1;
            Slope_2H_1 = geom.Slope_2H_1;
            Slope_15H_1 = geom.Slope_15H_1;
            CapOffset = geom.CapOffset;
            HorizontalLoad = geom.HorizontalLoad;
            railMoment = geom.railMoment;
            ParapetWallHeight = geom.ParapetWallHeight;
            ParapetWallWidth = geom.ParapetWallWidth;
            ParapetWallDensity = geom.ParapetWallDensity;
            Water = geom.Water;
            waterAboveFooting = geom.waterAboveFooting;
            ElevFront = geom.ElevFront;
            ElevBack = geom.ElevBack;
            DepthDrain = geom.DepthDrain;
            ElevDrain = geom.ElevDrain;
            ElevMSEBack = geom.ElevMSEBack;
            DesignStation = geom.DesignStation;

        }
        /// <summary>
        /// Copies the specified geometry source into the current geometry
        /// </summary>
        /// <param name="source">
        /// The source
        /// </param>
        public void Copy(Geometry source)
        {
            Ht = source.Ht;
            DesignHtExt = source.DesignHtExt;
            DesignHt = source.DesignHt;
            // Copies the raw fields, not the clamped properties, so negative batter and tilt
            // survive. The stored Alpha is taken as is rather than recomputed.
            _batter = source._batter;
            tilt = source.tilt;
            // Goes through the getter, so a negative source embedment arrives here as 0.
            Embed = source.Embed;
            DefaultEmbedment = source.DefaultEmbedment;
            Embedment4To1 = source.Embedment4To1;
            _batter = source._batter;
            // Assigned after the batter and tilt fields and without calling the setters, so the
            // copy's Alpha matches the source exactly.
            _alpha = source._alpha;

            LpThickness = source.LpThickness;
            LpWidthFront = source.LpWidthFront;
            LpWidthRear = source.LpWidthRear;

            SlopeAngle = source.SlopeAngle;
            SlopeLength = source.SlopeLength;
            SlopeToeOffset = source.SlopeToeOffset;
            AASHTOEquivalentSlopeAngle = source.AASHTOEquivalentSlopeAngle;
            InternalEquivalentSlopeAngle = source.InternalEquivalentSlopeAngle;
            ExternalEquivalentSlopeAngle = source.ExternalEquivalentSlopeAngle;
            LiveLoad = source.LiveLoad;
            LiveOffset = source.LiveOffset;
            LiveWidth = source.LiveWidth;
            LiveLoadCoulomb = source.LiveLoadCoulomb;
            LiveLoadBoussinesq = source.LiveLoadBoussinesq;
            DeadLoad = source.DeadLoad;
            DeadOffset = source.DeadOffset;
            DeadWidth = source.DeadWidth;
            DeadLoadEmbedment = source.DeadLoadEmbedment;
            DeadLoad2 = source.DeadLoad2;
            Dead2Offset = source.Dead2Offset;
            Dead2Width = source.Dead2Width;
            DeadLoad2Embedment = source.DeadLoad2Embedment;
            LiveLoad2 = source.LiveLoad2;
            LiveLoad2Offset = source.LiveLoad2Offset;
            LiveLoad2Width = source.LiveLoad2Width;
            LiveLoad2Coulomb = source.LiveLoad2Coulomb;
            LiveLoad2Boussinesq = source.LiveLoad2Boussinesq;
            UniformLoad = source.UniformLoad;
            MinLh = source.MinLh;
            FixedLen = source.FixedLen;
            MinLen = source.MinLen;
            ToeSlopeAngle = source.ToeSlopeAngle;
            ToeSlopeLength = source.ToeSlopeLength;
            ToeSlopeOffset = source.ToeSlopeOffset;
            ToeSlopeBench = source.ToeSlopeBench;
            CapOffset = source.CapOffset;
            // Any source coping height below 0.2 is replaced by 1.0. A source Rc of 0.1 copies as
            // 1.0, while 0.2 and above copy unchanged.
            Rc = source.Rc < 0.2 ? 1.0 : source.Rc;
            MaxGridSpacing = source.MaxGridSpacing;
            OverrideSpacing = source.OverrideSpacing;
            CutAngle = source.CutAngle;
            BaseElevation = source.BaseElevation;
            TopElevation = source.TopElevation;
            MinEmbedmentLength = source.MinEmbedmentLength;
            slopeEmbedmentOffset_distance = source.slopeEmbedmentOffset_distance;
            slopeEmbedmentOffset = source.slopeEmbedmentOffset;
            SlopeEmbedment = source.SlopeEmbedment;
            Slope_Level = source.Slope_Level;
            Slope_3H_1 = source.Slope_3H_1;
            Slope_2H_1 = source.Slope_2H_1;
            Slope_15H_1 = source.Slope_15H_1;
            LengthToDayLight = source.LengthToDayLight;
            CapOffset = source.CapOffset;
            HorizontalLoad = source.HorizontalLoad;
            railMoment = source.railMoment;
            Water = source.Water;
            waterAboveFooting = source.waterAboveFooting;
            ElevFront = source.ElevFront;
            ElevBack = source.ElevBack;
            ElevDrain = source.ElevDrain;
            ElevMSEBack = source.ElevMSEBack;
            DepthDrain = source.DepthDrain;
            ParapetWallHeight = source.ParapetWallHeight;
            ParapetWallWidth = source.ParapetWallWidth;
            ParapetWallDensity = source.ParapetWallDensity;
            DesignStation = source.DesignStation;
        }
        /// <summary>
        /// Constructs a class from the save items.
        /// </summary>
        /// <param name="items">
        /// The save items to use.
        /// </param>
        public Geometry(cSaveItems items)
        {
            LoadObjectData(items);
        }
        /// <summary>
        /// Reads the object data.
        /// </summary>
        /// <param name="items">
        /// The save items data.
        /// </param>
        public virtual void LoadObjectData(cSaveItems items)
        {
            // Not used in this method. Values come through the GetValue overloads, which take the
            // default whose type matches.
            ParserClass parser = new ParserClass();

            // A null item set leaves every property at its type default.
            if (items == null)
                return;

            Ht = items.GetValue("Height", 10.0);
            // Batter and tilt are written to the fields directly so their setters do not overwrite
            // the Alpha read below. Alpha then comes from the saved "Alpha" key, or 0.0 if that
            // key is absent.
            _batter = items.GetValue("Batter", 0.0);
            tilt = items.GetValue("Tilt", 0.0);
            DefaultEmbedment = items.GetValue("defaultEmbedment", 0.5);
            Embed = items.GetValue("Embed", 0.5);
            Embedment4To1 = items.GetValue("Embedment4To1", 2.0);
            // When "Alpha" is missing, Alpha reads 0.0 even if batter or tilt are nonzero.
            _alpha = items.GetValue("Alpha", 0.0);
            LpThickness = items.GetValue("LPThickness", 0.5);
            SlopeAngle = items.GetValue("SlopeAngle", 0.0);
            SlopeLength = items.GetValue("SlopeLength", 0.0);
            SlopeToeOffset = items.GetValue("SlopeToeOffset", 0.0);
            LiveLoad = items.GetValue("LiveLoad", 0.0);
            LiveOffset = items.GetValue("LiveOffset", 0.0);
            LiveWidth = items.GetValue("LiveWidth", 0.0);
            LiveLoadCoulomb = items.GetValue("LiveLoadCoulomb", true);
            LiveLoadBoussinesq = items.GetValue("LiveLoadBoussinesq", false);
            DeadLoad = items.GetValue("DeadLoad", 0.0);
            DeadOffset = items.GetValue("DeadOffset", 0.0);
            DeadWidth = items.GetValue("DeadWidth", 0.0);
            DeadLoadEmbedment = items.GetValue("DeadLoadEmbedment", 0.0);
            DeadLoad2 = items.GetValue("DeadLoad2", 0.0);
            Dead2Offset = items.GetValue("Dead2Offset", 0.0);
            Dead2Width = items.GetValue("Dead2Width", 0.0);
            DeadLoad2Embedment = items.GetValue("DeadLoad2Embedment", 0.0);
            LiveLoad2 = items.GetValue("LiveLoad2", 0.0);
            LiveLoad2Offset = items.GetValue("LiveLoad2Offset", 0.0);
            LiveLoad2Width = items.GetValue("LiveLoad2Width", 0.0);
            LiveLoad2Coulomb = items.GetValue("LiveLoad2Coulomb", true);
            // This key spelling must stay identical to the one in SaveObjectData, or saved values
            // are lost on reload.
            LiveLoad2Boussinesq = items.GetValue("LiveLoad2Bousinesq", false);
            UniformLoad = items.GetValue("UniformLoad", 0.0);
            MinLh = items.GetValue("MinLH", 60.0);
            MinLen = items.GetValue("MinLen", 10.0);
            FixedLen = items.GetValue("FixedLen", 0.0);
            ToeSlopeAngle = items.GetValue("ToeSlopeAngle", 0.0);
            ToeSlopeLength = items.GetValue("ToeSlopeLength", 0.0);
            ToeSlopeOffset = items.GetValue("ToeSlopeOffset", 0.0);
            ToeSlopeBench = items.GetValue("ToeSlopeBench", 0.0);
            CapOffset = items.GetValue("CapOffset", 0.0);
            // A missing "Rc" gives 100.0. Copy only replaces coping heights below 0.2.
            Rc = items.GetValue("Rc", 100.0);
            // Pad defaults are given in inches and converted to feet: 240, 6 and 60 inches.
            LpWidth = items.GetValue("LPWidth", Util.in_ft(240.0));
            LpWidthFront = items.GetValue("LPWidthFront", Util.in_ft(6.0));
            LpWidthRear = items.GetValue("LPWidthRear", Util.in_ft(60.0));
            BaseElevation = items.GetValue(nameof(BaseElevation), 0.0);
            TopElevation = items.GetValue(nameof(TopElevation), 0.0);
            BaseBlockOffset = items.GetValue(nameof(BaseBlockOffset), 0.0);
            MaxGridSpacing = items.GetValue("MaxGridSpacing", Util.in_ft(24.0));
            OverrideSpacing = items.GetValue("OverrideSpacing", false);
            MinEmbedmentLength = items.GetValue(nameof(MinEmbedmentLength), Util.in_ft(12.0));
            // The default cut angle is atan(2), about 1.107 rad or 63.4 degrees, in radians like
            // the other angle fields.
            CutAngle = items.GetValue(nameof(CutAngle), Math.Atan(2.0));
            slopeEmbedmentOffset_distance = items.GetValue(nameof(slopeEmbedmentOffset_distance), true);
            slopeEmbedmentOffset = items.GetValue(nameof(slopeEmbedmentOffset), 0.0);
            SlopeEmbedment = items.GetValue(nameof(SlopeEmbedment), true);
            LengthToDayLight = items.GetValue(nameof(LengthToDayLight), 4.0);
            Slope_Level = items.GetValue(nameof(Slope_Level), 20.0);
            Slope_3H_1 = items.GetValue(nameof(Slope_3H_1), 10.0);
            Slope_2H_1 = items.GetValue(nameof(Slope_2H_1), 7.0);
            Slope_15H_1 = items.GetValue(nameof(Slope_15H_1), 5.0);
            // Reads the same "CapOffset" key as the earlier line. This later assignment wins, so
            // the effective default is one inch in feet, not 0.0.
            CapOffset = items.GetValue(nameof(CapOffset), Util.in_ft(1.0));
            // The stored key is "HorizLoad", not the property name. It must match SaveObjectData.
            HorizontalLoad = items.GetValue("HorizLoad", 0.0);
            railMoment = items.GetValue(nameof(railMoment), 0.0);
            ParapetWallHeight = items.GetValue(nameof(ParapetWallHeight), 0.0);
            ParapetWallWidth = items.GetValue(nameof(ParapetWallWidth), 0.0);
            ParapetWallDensity = items.GetValue(nameof(ParapetWallDensity), 0.0);
            // Lower-case key "water", matched by SaveObjectData and SaveDefaults.
            Water = items.GetValue("water", false);
            waterAboveFooting = items.GetValue(nameof(waterAboveFooting), false);
            ElevFront = items.GetValue(nameof(ElevFront), 0.0);
            ElevBack = items.GetValue(nameof(ElevBack), 0.0);
            ElevDrain = items.GetValue(nameof(ElevDrain), 0.0);
            ElevMSEBack = items.GetValue(nameof(ElevMSEBack), 0.0);
            DepthDrain = items.GetValue(nameof(DepthDrain), 0.0);
            DesignStation = items.GetValue(nameof(DesignStation), 0);
        }
        /// <summary>
        /// Saves the object data.
        /// </summary>
        /// <param name="items">
        /// The save items
        /// </param>
        public virtual void SaveObjectData(cSaveItems items)
        {
            // A null item set writes nothing.
            if (items == null)
                return;

            items.AddValue("Height", Ht);
            items.AddValue("defaultEmbedment", DefaultEmbedment);
            // Writes the raw backing field, so a negative embedment round-trips. Readers of Embed
            // still see 0.
            items.AddValue("Embed", _embed);
            items.AddValue("Embedment4To1", Embedment4To1);
            // Alpha, batter and tilt are all stored, because loading restores Alpha from its own
            // key instead of recomputing it.
            items.AddValue("Alpha", _alpha);
            items.AddValue("Batter", _batter);
            items.AddValue("Tilt", tilt);
            items.AddValue(nameof(SlopeToeOffset), SlopeToeOffset);
            items.AddValue(nameof(SlopeAngle), SlopeAngle);
            items.AddValue(nameof(SlopeLength), SlopeLength);
            items.AddValue(nameof(LiveLoad), LiveLoad);
            items.AddValue(nameof(LiveOffset), LiveOffset);
            items.AddValue(nameof(LiveWidth), LiveWidth);
            items.AddValue(nameof(LiveLoadCoulomb), LiveLoadCoulomb);
            items.AddValue(nameof(LiveLoadBoussinesq), LiveLoadBoussinesq);
            items.AddValue("LiveLoad2", LiveLoad2);
            items.AddValue("LiveLoad2Offset", LiveLoad2Offset);
            items.AddValue("LiveLoad2Width", LiveLoad2Width);
            items.AddValue("LiveLoad2Coulomb", LiveLoad2Coulomb);
            items.AddValue("LiveLoad2Bousinesq", LiveLoad2Boussinesq);
            items.AddValue(nameof(UniformLoad), UniformLoad);
            items.AddValue(nameof(DeadLoad), DeadLoad);
            items.AddValue(nameof(DeadOffset), DeadOffset);
            items.AddValue(nameof(DeadWidth), DeadWidth);
            items.AddValue(nameof(DeadLoadEmbedment), DeadLoadEmbedment);
            items.AddValue(nameof(DeadLoad2), DeadLoad2);
            items.AddValue(nameof(Dead2Offset), Dead2Offset);
            items.AddValue(nameof(Dead2Width), Dead2Width);
            items.AddValue(nameof(DeadLoad2Embedment), DeadLoad2Embedment);
            // Second live-load values are also written under short keys. LoadObjectData reads only
            // the long "LiveLoad2..." keys.
            items.AddValue("LL2Load", LiveLoad2);
            items.AddValue("LL2Offset", LiveLoad2Offset);
            items.AddValue("LL2Width", LiveLoad2Width);
            items.AddValue("LPThickness", LpThickness);
            items.AddValue("LPWidth", LpWidth);
            items.AddValue("LPWidthFront", LpWidthFront);
            items.AddValue("LPWidthRear", LpWidthRear);
            items.AddValue("MinLH", MinLh);
            items.AddValue("MinLen", MinLen);
            items.AddValue("FixedLen", FixedLen);
            items.AddValue("ToeSlopeOffset", ToeSlopeOffset);
            items.AddValue("ToeSlopeAngle", ToeSlopeAngle);
            items.AddValue("ToeSlopeLength", ToeSlopeLength);
            items.AddValue("ToeSlopeBench", ToeSlopeBench);
            items.AddValue("CapOffset", CapOffset);
            items.AddValue("Rc", Rc);
            items.AddValue(nameof(BaseElevation), BaseElevation);
            items.AddValue(nameof(TopElevation), TopElevation);
            items.AddValue(nameof(BaseBlockOffset), BaseBlockOffset);
            items.AddValue("MaxGridSpacing", MaxGridSpacing);
            items.AddValue("OverrideSpacing", OverrideSpacing);
            items.AddValue(nameof(MinEmbedmentLength), MinEmbedmentLength);
            items.AddValue(nameof(CutAngle), CutAngle);
            items.AddValue(nameof(slopeEmbedmentOffset_distance), slopeEmbedmentOffset_distance);
            items.AddValue(nameof(slopeEmbedmentOffset), slopeEmbedmentOffset);
            items.AddValue(nameof(SlopeEmbedment), SlopeEmbedment);
            items.AddValue(nameof(LengthToDayLight), LengthToDayLight);
            items.AddValue(nameof(Slope_Level), Slope_Level);
            items.AddValue(nameof(Slope_3H_1), Slope_3H_1);
            items.AddValue(nameof(Slope_2H_1), Slope_2H_1);
            items.AddValue(nameof(Slope_15H_1), Slope_15H_1);
            // Same "CapOffset" key as written earlier; both writes carry the same value.
            items.AddValue(nameof(CapOffset), CapOffset);
            items.AddValue("HorizLoad", HorizontalLoad);
            items.AddValue(nameof(railMoment), railMoment);
            items.AddValue(nameof(ParapetWallHeight), ParapetWallHeight);
            items.AddValue(nameof(ParapetWallWidth), ParapetWallWidth);
            items.AddValue(nameof(ParapetWallDensity), ParapetWallDensity);
            items.AddValue("water", Water);
            items.AddValue(nameof(waterAboveFooting), waterAboveFooting);
            items.AddValue(nameof(ElevFront), ElevFront);
            items.AddValue(nameof(ElevBack), ElevBack);
            items.AddValue(nameof(ElevDrain), ElevDrain);
            items.AddValue(nameof(ElevMSEBack), ElevMSEBack);
            items.AddValue(nameof(DepthDrain), DepthDrain);
            items.AddValue(nameof(DesignStation), DesignStation);
        }
        /// <summary>
        /// Saves the defaults to the global object.
        /// </summary>
        public virtual void SaveDefaults(Geometry geometry)
        {
            // Length-type settings get a "US_" or "metric_" prefix so each unit system keeps its
            // own defaults. Angles, loads and flags are stored without a prefix and are shared by
            // both systems.
            string UnitsSuffix = Util.EngUnits ? "US_" : "metric_";
            IniFile iniFile = Util.OpenMainIni();

            // Invariant culture keeps a '.' decimal separator on every machine locale, so the
            // parser reads the same text back.
            iniFile.IniWriteValue("Geometry", UnitsSuffix + "Ht", geometry.Ht.ToString(System.Globalization.CultureInfo.InvariantCulture));
            iniFile.IniWriteValue("Geometry", UnitsSuffix + "defaultEmbedment", geometry.DefaultEmbedment.ToString(System.Globalization.CultureInfo.InvariantCulture)) ;
            iniFile.IniWriteValue("Geometry", UnitsSuffix + "Embed", geometry.Embed.ToString(System.Globalization.CultureInfo.InvariantCulture)) ;
            iniFile.IniWriteValue("Geometry", UnitsSuffix + "Embedment4To1", geometry.Embedment4To1.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // Written for reference only; ReadDefaults does not read Alpha back and rebuilds it
            // through the Batter setter.
            iniFile.IniWriteValue("Geometry", "Alpha", geometry.Alpha.ToString(System.Globalization.CultureInfo.InvariantCulture)) ;
            iniFile.IniWriteValue("Geometry", "Batter", geometry.Batter.ToString(System.Globalization.CultureInfo.InvariantCulture));
            iniFile.IniWriteValue("Geometry", "SlopeAngle", geometry.SlopeAngle.ToString(System.Globalization.CultureInfo.InvariantCulture)) ; 
            iniFile.IniWriteValue("Geometry", UnitsSuffix + "SlopeLength", geometry.SlopeLength.ToString(System.Globalization.CultureInfo.InvariantCulture));
            iniFile.IniWriteValue("Geometry", UnitsSuffix + "SlopeToeOffset", geometry.SlopeToeOffset.ToString(System.Globalization.CultureInfo.InvariantCulture)) ;
            iniFile.IniWriteValue("Geometry", "LiveLoad", geometry.LiveLoad.ToString(System.Globalization.CultureInfo.InvariantCulture)) ;
            iniFile.IniWriteValue("Geometry", UnitsSuffix + "LiveOffset", geometry.LiveOffset.ToString(System.Globalization.CultureInfo.InvariantCulture)) ;
            iniFile.IniWriteValue("Geometry", UnitsSuffix + "LiveWidth", geometry.LiveWidth.ToString(System.Globalization.CultureInfo.InvariantCulture));
            iniFile.IniWriteValue("Geometry", "LiveLoadCoulomb", geometry.LiveLoadCoulomb.ToString(System.Globalization.CultureInfo.InvariantCulture)) ;
            iniFile.IniWriteValue("Geometry", "LiveLoadBoussinesq", geometry.LiveLoadBoussinesq.ToString(System.Globalization.CultureInfo.InvariantCulture));
            iniFile.IniWriteValue("Geometry", "DeadLoad", geometry.DeadLoad.ToString(System.Globalization.CultureInfo.InvariantCulture)) ;
            iniFile.IniWriteValue("Geometry", UnitsSuffix + "DeadOffset", geometry.DeadOffset.ToString(System.Globalization.CultureInfo.InvariantCulture)) ;
            iniFile.IniWriteValue("Geometry", UnitsSuffix + "DeadWidth", geometry.DeadWidth.ToString(System.Globalization.CultureInfo.InvariantCulture));
            iniFile.IniWriteValue("Geometry", UnitsSuffix + "DeadLoadEmbedment", geometry.DeadLoadEmbedment.ToString(System.Globalization.CultureInfo.InvariantCulture));
            iniFile.IniWriteValue("Geometry", "DeadLoad2", geometry.DeadLoad2.ToString(System.Globalization.CultureInfo.InvariantCulture)) ;
            iniFile.IniWriteValue("Geometry", UnitsSuffix + "Dead2Offset", geometry.Dead2Offset.ToString(System.Globalization.CultureInfo.InvariantCulture)) ;
            iniFile.IniWriteValue("Geometry", UnitsSuffix + "Dead2Width", geometry.Dead2Width.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // The ini key ends in "Embedment2" while the property is DeadLoad2Embedment.
            // ReadDefaults uses the same key.
            iniFile.IniWriteValue("Geometry", UnitsSuffix + "DeadLoadEmbedment2", geometry.DeadLoad2Embedment.ToString(System.Globalization.CultureInfo.InvariantCulture));
            iniFile.IniWriteValue("Geometry", "LiveLoad2", geometry.LiveLoad2.ToString(System.Globalization.CultureInfo.InvariantCulture)) ;
            iniFile.IniWriteValue("Geometry", UnitsSuffix + "LiveLoad2Offset", geometry.LiveLoad2Offset.ToString(System.Globalization.CultureInfo.InvariantCulture)) ;
            iniFile.IniWriteValue("Geometry", UnitsSuffix + "LiveLoad2Width", geometry.LiveLoad2Width.ToString(System.Globalization.CultureInfo.InvariantCulture));
            iniFile.IniWriteValue("Geometry", "LiveLoad2Coulomb", geometry.LiveLoad2Coulomb.ToString(System.Globalization.CultureInfo.InvariantCulture)) ;
            iniFile.IniWriteValue("Geometry", "LiveLoad2Boussinesq", geometry.LiveLoad2Boussinesq.ToString(System.Globalization.CultureInfo.InvariantCulture));
            iniFile.IniWriteValue("Geometry", UnitsSuffix + "LpThickness", geometry.LpThickness.ToString(System.Globalization.CultureInfo.InvariantCulture)) ;
            iniFile.IniWriteValue("Geometry", UnitsSuffix + "LpWidth", geometry.LpWidth.ToString(System.Globalization.CultureInfo.InvariantCulture)) ;
            iniFile.IniWriteValue("Geometry", UnitsSuffix + "LpWidthFront", geometry.LpWidthFront.ToString(System.Globalization.CultureInfo.InvariantCulture)) ;
            iniFile.IniWriteValue("Geometry", UnitsSuffix + "LpWidthRear", geometry.LpWidthRear.ToString(System.Globalization.CultureInfo.InvariantCulture)) ;
            iniFile.IniWriteValue("Geometry", UnitsSuffix + "MinLh", geometry.MinLh.ToString(System.Globalization.CultureInfo.InvariantCulture)) ;
            iniFile.IniWriteValue("Geometry", UnitsSuffix + "MinLen", geometry.MinLen.ToString(System.Globalization.CultureInfo.InvariantCulture)) ;
            iniFile.IniWriteValue("Geometry", UnitsSuffix + "FixedLen", geometry.FixedLen.ToString(System.Globalization.CultureInfo.InvariantCulture)) ;
            iniFile.IniWriteValue("Geometry", UnitsSuffix + "MinEmbedmentLength", geometry.MinEmbedmentLength.ToString(System.Globalization.CultureInfo.InvariantCulture)) ;
            iniFile.IniWriteValue("Geometry", UnitsSuffix + "ToeSlopeOffset", geometry.ToeSlopeOffset.ToString(System.Globalization.CultureInfo.InvariantCulture)) ;
            iniFile.IniWriteValue("Geometry", "ToeSlopeAngle", geometry.ToeSlopeAngle.ToString(System.Globalization.CultureInfo.InvariantCulture));
            iniFile.IniWriteValue("Geometry", UnitsSuffix + "ToeSlopeLength", geometry.ToeSlopeLength.ToString(System.Globalization.CultureInfo.InvariantCulture));
            iniFile.IniWriteValue("Geometry", UnitsSuffix + "FixedLen", geometry.ToeSlopeBench.ToString(System.Globalization.CultureInfo.InvariantCulture));
            iniFile.IniWriteValue("Geometry", "Rc", geometry.Rc.ToString(System.Globalization.CultureInfo.InvariantCulture)) ;
            iniFile.IniWriteValue("Geometry", "BaseElevation", geometry.BaseElevation.ToString(System.Globalization.CultureInfo.InvariantCulture));
            iniFile.IniWriteValue("Geometry", UnitsSuffix + "BaseBlockOffset", geometry.BaseBlockOffset.ToString(System.Globalization.CultureInfo.InvariantCulture)) ;
            iniFile.IniWriteValue("Geometry", UnitsSuffix + "MaxGridSpacing", geometry.MaxGridSpacing.ToString(System.Globalization.CultureInfo.InvariantCulture)) ;
            iniFile.IniWriteValue("Geometry", "OverrideSpacing", geometry.OverrideSpacing.ToString(System.Globalization.CultureInfo.InvariantCulture)) ;
            iniFile.IniWriteValue("Geometry", "water", geometry.Water.ToString(System.Globalization.CultureInfo.InvariantCulture)) ;
            iniFile.IniWriteValue("Geometry", "waterAboveFooting", geometry.waterAboveFooting.ToString(System.Globalization.CultureInfo.InvariantCulture));
            iniFile.IniWriteValue("Geometry", UnitsSuffix + "ElevFront", geometry.ElevFront.ToString(System.Globalization.CultureInfo.InvariantCulture)) ;
            iniFile.IniWriteValue("Geometry", UnitsSuffix + "ElevBack", geometry.ElevBack.ToString(System.Globalization.CultureInfo.InvariantCulture)) ;
            iniFile.IniWriteValue("Geometry", UnitsSuffix + "DepthDrain", geometry.DepthDrain.ToString(System.Globalization.CultureInfo.InvariantCulture)) ;
            iniFile.IniWriteValue("Geometry", UnitsSuffix + "ElevMSEBack", geometry.ElevMSEBack.ToString(System.Globalization.CultureInfo.InvariantCulture)) ;
            iniFile.IniWriteValue("Geometry", "CutAngle", geometry.CutAngle.ToString(System.Globalization.CultureInfo.InvariantCulture)) ;
            iniFile.IniWriteValue("Geometry", "slopeEmbedmentOffset_distance", geometry.slopeEmbedmentOffset_distance.ToString(System.Globalization.CultureInfo.InvariantCulture)) ;
            iniFile.IniWriteValue("Geometry", "SlopeEmbedment", geometry.SlopeEmbedment.ToString(System.Globalization.CultureInfo.InvariantCulture));
            iniFile.IniWriteValue("Geometry", UnitsSuffix + "LengthToDayLight", geometry.LengthToDayLight.ToString(System.Globalization.CultureInfo.InvariantCulture)) ;
            iniFile.IniWriteValue("Geometry", "Slope_Level", geometry.Slope_Level.ToString(System.Globalization.CultureInfo.InvariantCulture)) ;
            iniFile.IniWriteValue("Geometry", "Slope_3H_1", geometry.Slope_3H_1.ToString(System.Globalization.CultureInfo.InvariantCulture)) ;
            iniFile.IniWriteValue("Geometry", "Slope_2H_1", geometry.Slope_2H_1.ToString(System.Globalization.CultureInfo.InvariantCulture)) ;
            iniFile.IniWriteValue("Geometry", "Slope_15H_1", geometry.Slope_15H_1.ToString(System.Globalization.CultureInfo.InvariantCulture)) ;
            iniFile.IniWriteValue("Geometry", "HorizontalLoad", geometry.HorizontalLoad.ToString(System.Globalization.CultureInfo.InvariantCulture));
            iniFile.IniWriteValue("Geometry", "railMoment", geometry.railMoment.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }
        /// <summary>
        /// Reads the defaults for the object from the application's global settings.
        /// </summary>
        public virtual void ReadDefaults(Geometry geometry)
        {
            IniFile iniFile = Util.OpenMainIni();
            // The prefix must match the one SaveDefaults used under the same unit setting, or the
            // fallbacks below are returned.
            string UnitsSuffix = Util.EngUnits ? "US_" : "metric_";
            // Parses each numeric string. The fallback text supplies the default when a key is
            // missing.
            ParserClass parser = new ParserClass();

            // The fallback of "10" matches the 10.0 default used in LoadObjectData.
            geometry.Ht = parser.CodeParser(iniFile.IniReadValue("Geometry", UnitsSuffix + "Ht", "10"));
            geometry.DefaultEmbedment = parser.CodeParser(iniFile.IniReadValue("Geometry", UnitsSuffix + "defaultEmbedment", "0.5"));
            geometry.Embed = parser.CodeParser(iniFile.IniReadValue("Geometry", UnitsSuffix + "Embed", "0.5"));
            geometry.Embedment4To1 = parser.CodeParser(iniFile.IniReadValue("Geometry", UnitsSuffix + "Embedment4To1", "2"));
            // Uses the setter, so Alpha becomes batter + current tilt + pi/2. Tilt has no stored
            // default and keeps whatever the geometry already held.
            geometry.Batter = parser.CodeParser(iniFile.IniReadValue("Geometry", "Batter", "0"));
            geometry.SlopeAngle = parser.CodeParser(iniFile.IniReadValue("Geometry", "SlopeAngle", "0"));
            geometry.SlopeToeOffset = parser.CodeParser(iniFile.IniReadValue("Geometry", UnitsSuffix + "SlopeToeOffset", "0"));
            geometry.SlopeLength = parser.CodeParser(iniFile.IniReadValue("Geometry", UnitsSuffix + "SlopeLength", "0"));
            geometry.LiveLoad = parser.CodeParser(iniFile.IniReadValue("Geometry", "LiveLoad", "0"));
            geometry.LiveOffset = parser.CodeParser(iniFile.IniReadValue("Geometry", UnitsSuffix + "LiveOffset", "0"));
            geometry.LiveWidth = parser.CodeParser(iniFile.IniReadValue("Geometry", UnitsSuffix + "LiveWidth", "0"));
            // bool.Parse accepts only "true" or "false" in any letter case and throws
            // FormatException for any other text in the file.
            geometry.LiveLoadCoulomb = bool.Parse(iniFile.IniReadValue("Geometry", "LiveLoadCoulomb", "true"));
            geometry.LiveLoadBoussinesq = bool.Parse(iniFile.IniReadValue("Geometry", "LiveLoadBoussinesq", "false"));
            geometry.DeadLoad = parser.CodeParser(iniFile.IniReadValue("Geometry", "DeadLoad", "0"));
            geometry.DeadOffset = parser.CodeParser(iniFile.IniReadValue("Geometry", UnitsSuffix + "DeadOffset", "0"));
            geometry.DeadWidth = parser.CodeParser(iniFile.IniReadValue("Geometry", UnitsSuffix + "DeadWidth", "0"));
            geometry.DeadLoadEmbedment = parser.CodeParser(iniFile.IniReadValue("Geometry", UnitsSuffix + "DeadLoadEmbedment", "0"));
            geometry.DeadLoad2 = parser.CodeParser(iniFile.IniReadValue("Geometry", "DeadLoad2", "0"));
            geometry.Dead2Offset = parser.CodeParser(iniFile.IniReadValue("Geometry", UnitsSuffix + "Dead2Offset", "0"));
            geometry.Dead2Width = parser.CodeParser(iniFile.IniReadValue("Geometry", UnitsSuffix + "Dead2Width", "0"));
            geometry.DeadLoad2Embedment = parser.CodeParser(iniFile.IniReadValue("Geometry", UnitsSuffix + "DeadLoadEmbedment2", "0"));
            geometry.LiveLoad2 = parser.CodeParser(iniFile.IniReadValue("Geometry", "LiveLoad2", "0"));
            geometry.LiveLoad2Offset = parser.CodeParser(iniFile.IniReadValue("Geometry", UnitsSuffix + "LiveLoad2Offset", "0"));
            geometry.LiveLoad2Width = parser.CodeParser(iniFile.IniReadValue("Geometry", UnitsSuffix + "LiveLoad2Width", "0"));
            geometry.LiveLoad2Coulomb = bool.Parse(iniFile.IniReadValue("Geometry", "LiveLoad2Coulomb", "true"));
            geometry.LiveLoad2Boussinesq = bool.Parse(iniFile.IniReadValue("Geometry", "LiveLoad2Boussinesq", "false"));
            geometry.LpThickness = parser.CodeParser(iniFile.IniReadValue("Geometry", UnitsSuffix + "LpThickness", "0.5"));
            geometry.LpWidth = parser.CodeParser(iniFile.IniReadValue("Geometry", UnitsSuffix + "LpWidth", "0"));
            geometry.LpWidthFront = parser.CodeParser(iniFile.IniReadValue("Geometry", UnitsSuffix + "LpWidthFront", "0.5"));
            geometry.LpWidthRear = parser.CodeParser(iniFile.IniReadValue("Geometry", UnitsSuffix + "LpWidthRear", "0.5"));
            geometry.MinLh = parser.CodeParser(iniFile.IniReadValue("Geometry", UnitsSuffix + "MinLh", "0"));
            geometry.MinLen = parser.CodeParser(iniFile.IniReadValue("Geometry", UnitsSuffix + "MinLen", "0"));
            geometry.MinEmbedmentLength = parser.CodeParser(iniFile.IniReadValue("Geometry", UnitsSuffix + "MinEmbedmentLength", "1"));
            // FixedLen is always reset to 0 here, whatever the settings file holds.
            geometry.FixedLen = parser.CodeParser("0");
            geometry.ToeSlopeOffset = parser.CodeParser(iniFile.IniReadValue("Geometry", UnitsSuffix + "ToeSlopeOffset", "0"));
            geometry.ToeSlopeAngle = parser.CodeParser(iniFile.IniReadValue("Geometry", "ToeSlopeAngle", "0"));
            geometry.ToeSlopeLength = parser.CodeParser(iniFile.IniReadValue("Geometry", UnitsSuffix + "ToeSlopeLength", "0"));
            geometry.ToeSlopeBench = parser.CodeParser(iniFile.IniReadValue("Geometry", UnitsSuffix + "FixedLen", "0"));
            // A missing "Rc" key gives 0 here, unlike the 100.0 fallback in LoadObjectData.
            geometry.Rc = parser.CodeParser(iniFile.IniReadValue("Geometry", "Rc", "0"));
            geometry.BaseElevation = parser.CodeParser(iniFile.IniReadValue("Geometry", "BaseElevation", "0"));
            geometry.TopElevation = parser.CodeParser(iniFile.IniReadValue("Geometry", "TopElevation", "0"));
            geometry.BaseBlockOffset = parser.CodeParser(iniFile.IniReadValue("Geometry", UnitsSuffix + "BaseBlockOffset", "0"));
            // Many length fallbacks here are 0, unlike the inch-based defaults in LoadObjectData,
            // so a fresh settings file gives different starting values than an empty project.
            geometry.MaxGridSpacing = parser.CodeParser(iniFile.IniReadValue("Geometry", UnitsSuffix + "MaxGridSpacing", "0"));
            geometry.OverrideSpacing = bool.Parse(iniFile.IniReadValue("Geometry", "OverrideSpacing", "false"));
            geometry.waterAboveFooting = bool.Parse(iniFile.IniReadValue("Geometry", "waterAboveFooting", "false"));
            geometry.Water = bool.Parse(iniFile.IniReadValue("Geometry", "water", "false"));
            geometry.ElevFront = parser.CodeParser(iniFile.IniReadValue("Geometry", UnitsSuffix + "ElevFront", "0"));
            geometry.ElevBack = parser.CodeParser(iniFile.IniReadValue("Geometry", UnitsSuffix + "ElevBack", "0"));
            geometry.DepthDrain = parser.CodeParser(iniFile.IniReadValue("Geometry", UnitsSuffix + "DepthDrain", "0"));
            geometry.ElevMSEBack = parser.CodeParser(iniFile.IniReadValue("Geometry", UnitsSuffix + "ElevMSEBack", "0"));
            // A missing key gives a cut angle of 0, not the atan(2) used when loading a project.
            geometry.CutAngle = parser.CodeParser(iniFile.IniReadValue("Geometry", "CutAngle", "0"));
            geometry.slopeEmbedmentOffset_distance = bool.Parse(iniFile.IniReadValue("Geometry", "slopeEmbedmentOffset_distance", "true"));
            geometry.SlopeEmbedment = bool.Parse(iniFile.IniReadValue("Geometry", "SlopeEmbedment", "true"));
            geometry.LengthToDayLight = parser.CodeParser(iniFile.IniReadValue("Geometry", UnitsSuffix + "LengthToDayLight", "4"));
            geometry.Slope_Level = parser.CodeParser(iniFile.IniReadValue("Geometry", "Slope_Level", "20"));
            geometry.Slope_3H_1 = parser.CodeParser(iniFile.IniReadValue("Geometry", "Slope_3H_1", "10"));
            geometry.Slope_2H_1 = parser.CodeParser(iniFile.IniReadValue("Geometry", "Slope_2H_1", "7"));
            geometry.Slope_15H_1 = parser.CodeParser(iniFile.IniReadValue("Geometry", "Slope_15H_1", "5"));
            geometry.HorizontalLoad = parser.CodeParser(iniFile.IniReadValue("Geometry", "HorizontalLoad", "0"));
            geometry.railMoment = parser.CodeParser(iniFile.IniReadValue("Geometry", "railMoment", "0"));
        }

    }
}
