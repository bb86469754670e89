using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace CydaZo
{
    /// <summary>
    /// Summary description for Preferences.
    /// </summary>
    public class Preferences
    {
        #region Input parameters

        /// <summary>
        ///     Getter/ Setter  member variable for DrawingUnits US.
        /// </summary>
        public TDrawingUnitsUS DrawingUnitsUs { get; set; }

        /// <summary>
        ///     Setter/ Getter member variable for DrawingUnits SI.
        /// </summary>
        public TDrawingUnitsSI DrawingUnitsSi { get; set; }

        /// <summary>
        ///     Speciy delta.
        /// </summary>
        public bool SpecDelta { get; set; }

        /// <summary>
        ///     Getter/ Setter member variable delta.
        /// </summary>
        public double Delta { get; set; }

        /// <summary>
        ///     Boolean to determine if Rankine earth pressure theory should be used. Default is false.
        /// </summary>
        public bool RankineDesign { get; set; }

        /// <summary>
        ///     Only giving old graphic layout.
        /// </summary>
        public bool OldGraphic { get; set; }

        /// <summary>
        ///     Boolean to determine if frictionfactor at the base of the leveling pad should be used.
        ///     Default is true.
        /// </summary>
        public bool BaseFriction { get; set; }

        /// <summary>
        ///     Boolean to determine if the friction forces should act at the ramp line (false) or at a height corresponding to soil pressure acting at a distance H/2+Actual vertical load (true).
        /// </summary>
        public bool ForceHeight { get; set; }

        /// <summary>
        /// Passive Check to apply the passive resistance.
        /// </summary>
        public bool PassiveResistance { get; set; }

        /// <summary>
        /// Passive Check to apply the passive resistance at the levelling pad.
        /// </summary>
        public bool PassiveAtLevelingPad { get; set; }

        /// <summary>
        /// Member variable to determine if the configuration of the soil should be partial coverage
        /// </summary>
        public bool PartialCoverage { get; set; }


        /// <summary>
        /// Variable to skip over MinEmbedment Depth
        /// </summary>
        public bool MinEmbedmentDepth { get; set; }

        /// <summary>
        /// Skipping the mndot surcharging.
        /// </summary>
        public bool MNDotSurcharge { get; set; }

        /// <summary>
        /// Boolean to designate the state of the checks in the view form
        /// </summary>
        public bool MnDOTCheckBoxInSectionView { get; set; }

        /// <summary>
        /// Display the eccentricity.
        /// </summary>
        public bool EccentricityCk { get; set; }

        /// <summary>
        /// Whether to print in color.
        /// </summary>
        public bool PrintColor { get; set; }

        /// <summary>
        /// Whether to perform the ASD/ LRFD check.
        /// </summary>
        public bool AsdLRFDCheck { get; set; }

        /// <summary>
        /// Member variable to determine if a preliminary design should be used. Default is true.
        /// </summary>
        public bool PrelDesign { get; set; }

        /// <summary>
        /// Member variable to determine if O7 depth embedment should be considered at the front of the wall. Default is false.
        /// </summary>
        public bool O7HDepth { get; set; }

        /// <summary>
        /// Member variable to determine if nhi design should be used. Default is false.
        /// </summary>
        public bool NhiDesign { get; set; }

        /// <summary>
        /// Member variable to determine if a passive depth should be used or O7. Default is false.
        /// </summary>
        public bool PassiveDepth { get; set; }

        /// <summary>
        /// Getter/ setter Member variable to determine passive depth height below top of levelling pad. Default is 2'.
        /// </summary>
        public double DepthForPassive { get; set; }

        /// <summary>
        /// Is bearing due to facial shear to be excluded?
        /// </summary>
        public bool ExcludeFaceShear { get; set; }

        /// <summary>
        /// Member variable to determine the unit weight of drainage stone.
        /// </summary>
        public double DrainageStone { get; set; }

        /// <summary>
        /// Member variable to hold the levelling pad limit.
        /// </summary>
        public double LvlPadLimit { get; set; }

        /// <summary>
        /// Member variable to determine if the bottom of the concrete panel should be the minimum depth. Default is false.
        /// </summary>
        public bool ZeroEmbedment { get; set; }

        /// <summary>
        /// Member variable to determine if pif should be equal the unit weight of the reinforced backfill. Default is false (equal to maxUnitWeight).
        /// </summary>
        public bool PifGravity { get; set; }

        /// <summary>
        /// Member variable to determine if the grid should be reformatted to matching the maximum backfill height.
        /// </summary>
        public bool MakeGridsEqualLength { get; set; }

        /// <summary>
        /// Getter/ setter member variable to hold the minimum grid increment.
        /// </summary>
        public double MinGridIncrement { get; set; }

        /// <summary>
        /// Getter/ setter member variable to hold the minimum drawing grid increment.
        /// </summary>
        public double MinDrawingGridIncrement { get; set; }

        /// <summary>
        ///     Getter/ Setter member variable for Software vendor name.
        /// </summary>
        public string SoftwareVendor { get; set; }


        /// <summary>
        ///     Display the grid elevation.
        /// </summary>
        public bool ShowGridElev { get; set; }

        /// <summary>
        ///     Boolean flag of whether to include the block shear in the total pullout.
        /// </summary>
        public bool BlockShearInTotalPullout { get; set; }

        /// <summary>
        /// Applying grid on levelling pad.
        /// </summary>

        public bool GridOnLevelingPad { get; set; }

        /// <summary>
        ///     Applying manual recalculations.
        /// </summary>
        public bool ManualReCalc { get; set; }

        /// <summary>
        ///     ApplyL getter/ setter member variable to determine if forces transfer at the base of the concrete face panel.
        /// </summary>
        public bool ForcesToBaseOfConcretePad { get; set; }

        /// <summary>
        ///     Getter/ Setter  member variable to determine whether to design with full anchors.
        /// </summary>
        public bool DesignWithFullAnchors { get; set; }

        /// <summary>
        /// Getter/ Setter  member variable to turn off hints.
        /// </summary>
        public bool TurnOffHints { get; set; }


        /// <summary>
        ///     Getter/ Setter  member variable Block Labels to be displayed.
        /// </summary>
        public bool DrawBlockLabels { get; set; }

        /// <summary>
        ///     Getter/ Setter  member variable to hold the interaction factor for the levelling pad.
        /// </summary>
        public double LevelingPadInteraction { get; set; }

        /// <summary>
        ///     Getter/ Setter  member variable to determine whether to show the allowable bearing.
        /// </summary>
        public bool ShowAllowableBearing { get; set; }

        /// <summary>
        ///     Getter/ Setter  member variable Bool to designate if all units are to be cheked for stability of large walls.
        /// </summary>
        public bool CheckAllUnits { get; set; }

        /// <summary>
        ///     Getter/ Setter  member variable Bool to designate weather to draw images instead of block labels or not.
        /// </summary>
        public bool DrawImageBlockLabels { get; set; }

        /// <summary>
        ///     Getter/ Setter  member variable to hold the minimum l/h ratio. This is expressed as a percent of the height of the
        ///     wall.
        /// </summary>
        public double MinLh { get; set; }

        /// <summary>
        ///     Getter/ Setter  member variable to hold the client name.
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        ///     Getter/ Setter  member variable to hold the client image name.
        /// </summary>
        public string UserImage { get; set; }


        /// <summary>
        ///     Getter/ Setter  member variable to decide weather to use minimum length zones less than 65% of wall height.
        /// </summary>
        public bool RemoveMinLengths { get; set; }

        /// <summary>
        ///     Getter/ Setter  member variable to determine if sliding checks should be done at the virtual back of reinforced
        ///     backfill. Default is false.
        /// </summary>
        public bool SlidingOnFoundation { get; set; }


        /// <summary>
        /// Member variable to hold the estimating form.
        /// </summary>
        public string EstimatingForm { get; set; }


        /// <summary>
        /// Member variable for whether or not to perform a trial wedge analysis.
        /// </summary>
        public bool TrialWedge { get; set; }

        /// <summary>
        /// Member variable for whether or not to use the equivalet slope.
        /// </summary>
        public bool UseEquivalentSlope { get; set; }

        /// <summary>
        /// Member variable for whether to use an equivalent friction angle based on the equivalent slope, or the properties of each layer.
        /// </summary>
        public bool UseEquivalentSlopeStEachLayer { get; set; }

        /// <summary>
        /// Member variable to determine if the friction angle shuld be limited to 34 degrees.
        /// </summary>
        public bool LimitFrictionAngleTo34Degrees { get; set; }

        /// <summary>
        /// Intermediate length to use if the sectionview dimenison option is being used. Default is 6 or 1.8.
        /// </summary>
        public double IntermediateLength { get; set; }

        /// <summary>
        /// Member variable to hold the distance used for the match lines when printing.
        /// </summary>
        public double MatchLinesInPaperSpace { get; set; }

        /// <summary>
        /// Member to determine if the wall number should be printed.
        /// </summary>
        public bool PrintWallNo { get; set; }

        /// <summary>
        /// Member variable to hold the maximum cohesion.
        /// </summary>
        public double maxCohesion { get; set; }

        /// <summary>
        /// Member variable to determine if a background grid should be drawn. default is false.
        /// </summary>
        public bool DrawGrid { get; set; }

        /// <summary>
        /// Member variable to determine where the fictitious height should be calculated from.
        /// </summary>
        public bool HeightAtFace { get; set; }

        /// <summary>
        /// Maximum number of reinforcement layers with a wider spacing at the bottom of the wall. Default is 2.
        /// </summary>
        public int MaxBottomSpacing { get; set; }

        /// <summary>
        /// Member variable to ignore the cohesion on sliding.
        /// </summary>
        public bool NoCohesionOnSliding { get; set; }

        /// <summary>
        /// Boolean to determine whether to use the Bowles method.
        /// </summary>
        public bool Bowles { get; set; }

        /// <summary>
        /// Boolean to determine whether to use the Caltrans method.
        /// </summary>
        public bool Caltrans { get; set; }

        /// <summary>
        /// Boolean to determine whether to ignore inter unit shear.
        /// </summary>
        public bool IgnoreInterUnitShear { get; set; }

        /// <summary>
        /// Boolean to determine whether to show all forces.
        /// </summary>
        public bool ShowAllForces { get; set; }

        /// <summary>
        /// Member variable to determine if stationing should be applied.
        /// </summary>
        public bool Stationing { get; set; }

        /// <summary>
        /// Member variable to determine if the details of each resistance analyse should be printed.
        /// </summary>
        public bool PrintDetailsForAllRows { get; set; }

        /// <summary>
        /// Bool to designate whether to save as a zip file or not.
        /// </summary>
        public bool SaveAsZipFile { get; set; }

        /// <summary>
        /// Bool to force the connection capacity to match the pullout when the anchor is being designed.
        /// </summary>
        public bool ForceAASHTOConnCreep { get; set; }

        /// <summary>
        /// When moving anchors the minimum spacing is determined not the old spacing.
        /// </summary>
        public bool FixedReinforcingSpacing { get; set; }

        /// <summary>
        /// Bool to determine where to apply the tmax.
        /// </summary>
        public bool FullDepthTMax { get; set; }

        /// <summary>
        /// Bool to determine if the reinforced backfill should be shown in the inside of the wall.
        /// </summary>
        public bool ShowInfill { get; set; }

        #endregion Input parameters

        #region Constructors

        /// <summary>
        ///     The Default constructor.
        /// </summary>
        public Preferences()
        {
        }


        /// <summary>
        /// Builds an instance straight from save items; with null items every property keeps its
        /// type default, such as false, 0 or null.
        /// </summary>
        public Preferences(cSaveItems items)
        {
            LoadObjectData(items);
        }

        #endregion Constructors

        #region Load and save routines

        /// <summary>
        /// Copies every stored preference from a project's save items into this instance. A null
        /// items leaves all properties untouched. Keys missing from an older file take the default
        /// beside each call, so a new key must be given a default that reproduces the earlier
        /// behaviour.
        /// </summary>
        public void LoadObjectData(cSaveItems items)
        {
            // Null gives a silent no-op, not an exception.
            if (items == null)
            {
                return;
            }

            SpecDelta = items.GetValue("SpecDelta", false);
            Delta = items.GetValue("Delta", 0.0);
            RankineDesign = items.GetValue("RankineDesign", false);
            OldGraphic = items.GetValue("OldGraphic", false);
            BaseFriction = items.GetValue("BaseFriction", false);
            // The stored key is "ForceHt", not the property name; renaming either side breaks
            // older project files.
            ForceHeight = items.GetValue("ForceHt", false);
            PassiveResistance = items.GetValue("Passive", false);
            PassiveAtLevelingPad = items.GetValue("PassiveAtLevelingPad", false);
            PartialCoverage = items.GetValue("PartialCoverage", false);
            EccentricityCk = items.GetValue("EccentricityCk", false);
            PrintColor = items.GetValue("PrintColor", false);
            AsdLRFDCheck = items.GetValue("ASD_LRFDCheck", false);
            O7HDepth = items.GetValue("O7_Depth", false);
            ForcesToBaseOfConcretePad = items.GetValue("ForcesToBaseOfConcretePad", false);
            NhiDesign = items.GetValue("NHIDesign", false);
            PassiveDepth = items.GetValue("PassiveDepth", false);
            DepthForPassive = items.GetValue("DepthForPassive", 0.0);
            ExcludeFaceShear = items.GetValue("ExcludeFaceShear", false);
            IgnoreInterUnitShear = items.GetValue("IgnoreInterUnitShear", false);
            // The default is Util.pcf_kNm3(100), while the defaults file falls back to 120 through
            // the same helper.
            DrainageStone = items.GetValue("DrainageStone", Util.pcf_kNm3(100));
            ZeroEmbedment = items.GetValue("ZeroEmbedment", false);
            PifGravity = items.GetValue("Pif_Gravity", false);
            MakeGridsEqualLength = items.GetValue("GridsEqualLength", false);
            MinGridIncrement = items.GetValue("MinGridIncrement", Util.in_ft(6));
            MinDrawingGridIncrement = items.GetValue("MinDrawingGridIncrement", Util.in_ft(1));

            // The stored text is compared with the enum name, so any text other than exactly
            // "Inches" gives Centimeters.
            var codeParser = items.GetEnumValue("DrawingUnitsUs", TDrawingUnitsUS.Inches.ToString());
            DrawingUnitsUs = (codeParser == TDrawingUnitsUS.Inches.ToString())
                ? TDrawingUnitsUS.Inches
                : TDrawingUnitsUS.Centimeters;

            codeParser = items.GetEnumValue("DrawingUnitsSi", TDrawingUnitsSI.Millimeter.ToString());
            // Any text other than exactly "Millimeter" gives Centimeter.
            DrawingUnitsSi = (codeParser == TDrawingUnitsSI.Millimeter.ToString())
                ? TDrawingUnitsSI.Millimeter
                : TDrawingUnitsSI.Centimeter;
            SoftwareVendor = items.GetValue("SoftwareVendor", "");

            DesignWithFullAnchors = items.GetValue("DesignWithFullAnchors", false);
            IntermediateLength = items.GetValue("IntermediateLength", Util.ft_mt(6));
            TurnOffHints = items.GetValue("TurnOffHints", false);
            DrawBlockLabels = items.GetValue("DrawBlockLabels", true);
            ShowAllowableBearing = items.GetValue("ShowAllowableBearing", false);
            ShowAllForces = items.GetValue("ShowAllForces", false);
            Stationing = items.GetValue("Stationing", false);
            DrawImageBlockLabels = items.GetValue("DrawImageBlockLabels", false);
            // In project files the default is 0.35.
            MinLh = items.GetValue("MinL_H", 0.35);


            //clients name and client image name.
            UserName = items.GetValue("UserName", "");
            UserImage = items.GetValue("UserImage", "");
            PrelDesign = items.GetValue("PrelDesign", true);
            RemoveMinLengths = items.GetValue("RemoveMinLengths", false);
            SlidingOnFoundation = items.GetValue("SlidingOnFoundation", false);
            EstimatingForm = items.GetValue("EstimatingForm", "");
            TrialWedge = items.GetValue("TrialWedge", false);
            UseEquivalentSlope = items.GetValue("UseEquivalentSlope", false);
            UseEquivalentSlopeStEachLayer = items.GetValue("UseEquivalentSlopeStEachLayer", false);
            LimitFrictionAngleTo34Degrees = items.GetValue("LimitFrictionAngleTo34Degrees", false);
            // Project files keep this value under "WallWidthInPaperSpace"; SaveObjectData writes
            // the same key, so the two must change together.
            MatchLinesInPaperSpace = items.GetValue("WallWidthInPaperSpace", Util.ft_mt(120));
            PrintWallNo = items.GetValue("PrintWallNo", false);
            maxCohesion = items.GetValue("maxCohesion", 100.0);
            DrawGrid = items.GetValue("DrawGrid", false);
            HeightAtFace = items.GetValue("HeightAtFace", false);
            MaxBottomSpacing = items.GetValue("MaxBottomSpacing", 2);
            NoCohesionOnSliding = items.GetValue("NoCohesionOnSliding", false);
            // Bowles and ForceAASHTOConnCreep default to true when absent, unlike most flags here.
            Bowles = items.GetValue("Bowles", true);
            Caltrans = items.GetValue("Caltrans", false);
            SaveAsZipFile = items.GetValue("SaveAsZipFile", false);
            ForceAASHTOConnCreep = items.GetValue("ForceAASHTOConnCreep", true);
            FixedReinforcingSpacing = items.GetValue("FixedReinforcingSpacing", false);
            FullDepthTMax = items.GetValue("FullDepthTMax", false);
            ShowInfill = items.GetValue("ShowInfill", false);
        }


        /// <summary>
        /// Writes every preference into the save items under the same keys LoadObjectData reads. A
        /// null items writes nothing. Any key added here needs a matching GetValue with a default,
        /// or older files won't load it.
        /// </summary>
        public void SaveObjectData(cSaveItems items)
        {
            if (items == null)
            {
                return;
            }

            items.AddValue("SpecDelta", SpecDelta);
            items.AddValue("Delta", Delta);
            items.AddValue("RankineDesign", RankineDesign);
            items.AddValue("OldGraphic", OldGraphic);
            items.AddValue("BaseFriction", BaseFriction);
            items.AddValue("ForceHt", ForceHeight);
            // This key is written in addition to "DrawingUnitsUs" below; LoadObjectData reads only
            // the latter.
            items.AddValue("TDrawingUnitsUS", DrawingUnitsUs.ToString());
            items.AddValue("Passive", PassiveResistance);
            items.AddValue("PassiveAtLevelingPad", PassiveAtLevelingPad);
            items.AddValue("PartialCoverage", PartialCoverage);
            items.AddValue("EccentricityCk", EccentricityCk);
            items.AddValue("PrintColor", PrintColor);
            items.AddValue("ASD_LRFDCheck", AsdLRFDCheck);
            items.AddValue("O7_Depth", O7HDepth);
            items.AddValue("NHIDesign", NhiDesign);
            items.AddValue("ForcesToBaseOfConcretePad", ForcesToBaseOfConcretePad);
            items.AddValue("PassiveDepth", PassiveDepth);
            items.AddValue("DepthForPassive", DepthForPassive);
            items.AddValue("ExcludeFaceShear", ExcludeFaceShear);
            items.AddValue("IgnoreInterUnitShear", IgnoreInterUnitShear);
            items.AddValue("DrainageStone", DrainageStone);
            items.AddValue("ZeroEmbedment", ZeroEmbedment);
            items.AddValue("Pif_Gravity", PifGravity);
            items.AddValue("GridsEqualLength", MakeGridsEqualLength);
            items.AddValue("MinGridIncrement", MinGridIncrement);
            items.AddValue("MinDrawingGridIncrement", MinDrawingGridIncrement);
            // Enum values are written as their names, which LoadObjectData compares as text, so
            // renaming an enum member changes how saved files are read.
            items.AddEnumValue("DrawingUnitsUs", DrawingUnitsUs.ToString());
            items.AddEnumValue("DrawingUnitsSi", DrawingUnitsSi.ToString());
            items.AddValue("SoftwareVendor", SoftwareVendor);
            items.AddValue("DesignWithFullAnchors", DesignWithFullAnchors);
            items.AddValue("IntermediateLength", IntermediateLength);
            items.AddValue("TurnOffHints", TurnOffHints);
            items.AddValue("DrawBlockLabels", DrawBlockLabels);
            items.AddValue("ShowAllowableBearing", ShowAllowableBearing);
            items.AddValue("ShowAllForces", ShowAllForces);
            items.AddValue("Stationing", Stationing);
            items.AddValue("DrawImageBlockLabels", DrawImageBlockLabels);
            items.AddValue("MinL_H", MinLh);
            items.AddValue("UserName", UserName);
            items.AddValue("UserImage", UserImage);
            items.AddValue("PrelDesign", PrelDesign);
            items.AddValue("RemoveMinLengths", RemoveMinLengths);
            items.AddValue("SlidingOnFoundation", SlidingOnFoundation);
            items.AddValue("EstimatingForm", EstimatingForm);
            items.AddValue("TrialWedge", TrialWedge);
            items.AddValue("UseEquivalentSlope", UseEquivalentSlope);
            items.AddValue("UseEquivalentSlopeStEachLayer", UseEquivalentSlopeStEachLayer);
            items.AddValue("LimitFrictionAngleTo34Degrees", LimitFrictionAngleTo34Degrees);
            items.AddValue("WallWidthInPaperSpace", MatchLinesInPaperSpace);
            items.AddValue("PrintWallNo", PrintWallNo);
            items.AddValue("maxCohesion", maxCohesion);
            items.AddValue("DrawGrid", DrawGrid);
            items.AddValue("HeightAtFace", HeightAtFace);
            items.AddValue("MaxBottomSpacing", MaxBottomSpacing);
            items.AddValue("NoCohesionOnSliding", NoCohesionOnSliding);
            items.AddValue("Bowles", Bowles);
            items.AddValue("Caltrans", Caltrans);
            items.AddValue("SaveAsZipFile", SaveAsZipFile);
            items.AddValue("ForceAASHTOConnCreep", ForceAASHTOConnCreep);
            items.AddValue("FixedReinforcingSpacing", FixedReinforcingSpacing);
            items.AddValue("FullDepthTMax", FullDepthTMax);
            items.AddValue("ShowInfill", ShowInfill);
        }


        /// <summary>
        /// Writes the given instance, not this one, to the main defaults file and then shows a
        /// message box, so it needs a UI thread. Lengths, weights and cohesion are stored under a
        /// "US_" or "metric_" prefix chosen from Util.EngUnits, so each unit system keeps its own
        /// values and switching units never reads the other system's numbers.
        /// </summary>
        public virtual void SaveDefaults(Preferences preferences)
        {
            var code = "US_";
            if (!Util.EngUnits)
            {
                code = "metric_";
            }

            var ini = Util.OpenMainIni();
            // Records the decimal separator in use when saving. Delta, MatchLinesInPaperSpace and
            // maxCohesion are formatted with the current culture, while the prefixed lengths use
            // the invariant culture.
            ini.IniWriteValue("TestUnits", "Separator", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            ini.IniWriteValue("Preference", "ForceHeight", preferences.ForceHeight.ToString());
            ini.IniWriteValue("Preference", "SpecDelta", preferences.SpecDelta.ToString());
            // "F2" keeps two decimals, so a delta of 12.345 is stored as 12.35 (with the current
            // culture's separator).
            ini.IniWriteValue("Preference", "Delta", preferences.Delta.ToString("F2"));
            ini.IniWriteValue("Preference", "RankineDesign", preferences.RankineDesign.ToString());
            ini.IniWriteValue("Preference", "BaseFriction", preferences.BaseFriction.ToString());
            ini.IniWriteValue("Preference", "PassiveResistance", preferences.PassiveResistance.ToString());
            ini.IniWriteValue("Preference", "PassiveAtLevelingPad", preferences.PassiveAtLevelingPad.ToString());
            ini.IniWriteValue("Preference", "PassiveDepth", preferences.PassiveDepth.ToString());
            ini.IniWriteValue("Preference", code + "DepthForPassive",
                preferences.DepthForPassive.ToString(CultureInfo.InvariantCulture));
            ini.IniWriteValue("Preference", "O7HDepth", preferences.O7HDepth.ToString());
            ini.IniWriteValue("Preference", "ExcludeFaceShear", preferences.ExcludeFaceShear.ToString());
            ini.IniWriteValue("Preference", "IgnoreInterUnitShear", preferences.IgnoreInterUnitShear.ToString());
            ini.IniWriteValue("Preference", "ZeroEmbedment", preferences.ZeroEmbedment.ToString());
            ini.IniWriteValue("Preference", "PifGravity", preferences.PifGravity.ToString());
            ini.IniWriteValue("Preference", "BlockShearInTotalPullout", preferences.BlockShearInTotalPullout.ToString());
            ini.IniWriteValue("Preference", "ForcesToBaseOfConcretePad",
                preferences.ForcesToBaseOfConcretePad.ToString());
            ini.IniWriteValue("Preference", "ShowAllowableBearing", preferences.ShowAllowableBearing.ToString());
            ini.IniWriteValue("Preference", "EccentricityCk", preferences.EccentricityCk.ToString());
            ini.IniWriteValue("Preference", "PartialCoverage", preferences.PartialCoverage.ToString());
            ini.IniWriteValue("Preference", "MinEmbedmentDepth", preferences.MinEmbedmentDepth.ToString());
            ini.IniWriteValue("Preference", code + "DrainageStone",
                preferences.DrainageStone.ToString(CultureInfo.InvariantCulture));
            ini.IniWriteValue("Preference", "AsdLRFDCheck", preferences.AsdLRFDCheck.ToString());
            ini.IniWriteValue("Preference", "NhiDesign", preferences.NhiDesign.ToString());
            ini.IniWriteValue("Preference", "PrelDesign", preferences.PrelDesign.ToString());
            ini.IniWriteValue("Preference", "MakeGridsEqualLength", preferences.MakeGridsEqualLength.ToString());
            ini.IniWriteValue("Preference", "MinLh", preferences.MinLh.ToString(CultureInfo.InvariantCulture));
            ini.IniWriteValue("Preference", code + "MinGridIncrement",
                preferences.MinGridIncrement.ToString(CultureInfo.InvariantCulture));
            ini.IniWriteValue("Preference", code + "MinDrawingGridIncrement",
                preferences.MinDrawingGridIncrement.ToString(CultureInfo.InvariantCulture));
            ini.IniWriteValue("Preference", "GridOnLevelingPad", preferences.GridOnLevelingPad.ToString());
            ini.IniWriteValue("Preference", code + "IntermediateLength",
                preferences.IntermediateLength.ToString(CultureInfo.InvariantCulture));
            ini.IniWriteValue("Preference", "TurnOffHints", preferences.TurnOffHints.ToString());
            ini.IniWriteValue("Preference", "PrintColor", preferences.PrintColor.ToString());
            ini.IniWriteValue("Preference", "DrawBlockLabels", preferences.DrawBlockLabels.ToString());
            ini.IniWriteValue("Preference", "DrawImageBlockLabels", preferences.DrawImageBlockLabels.ToString());

            // The vendor is taken from GlobalVar, not from the instance being saved.
            ini.IniWriteValue("Preference", "SoftwareVendor", GlobalVar.SoftwareVendor);
            ini.IniWriteValue("Preference", "DrawingUnitsUs", preferences.DrawingUnitsUs.ToString());
            ini.IniWriteValue("Preference", "DrawingUnitsSi", preferences.DrawingUnitsSi.ToString());

            ini.IniWriteValue("Preference", "UserName", preferences.UserName);
            ini.IniWriteValue("Preference", "UserImage", preferences.UserImage);
            ini.IniWriteValue("Preference", "RemoveMinLengths", preferences.RemoveMinLengths.ToString());
            ini.IniWriteValue("Preference", "SlidingOnFoundation", preferences.SlidingOnFoundation.ToString());
            // IniWriteValue is skipped when the form is null, so an earlier stored form stays in
            // the file.
            if (preferences.EstimatingForm != null)
            {
                ini.IniWriteValue("Preference", "EstimatingForm", preferences.EstimatingForm.ToString());
            }

            ini.IniWriteValue("Preference", "TrialWedge", preferences.TrialWedge.ToString());
            ini.IniWriteValue("Preference", "UseEquivalentSlope", preferences.UseEquivalentSlope.ToString());
            ini.IniWriteValue("Preference",
                "UseEquivalentSlopeStEachLayer", preferences.UseEquivalentSlopeStEachLayer.ToString());
            ini.IniWriteValue("Preference",
                "LimitFrictionAngleTo34Degrees",
                preferences.LimitFrictionAngleTo34Degrees.ToString());
            ini.IniWriteValue("Preference",
                "MatchLinesInPaperSpace",
                preferences.MatchLinesInPaperSpace.ToString());
            ini.IniWriteValue("Preference", "PrintWallNo", preferences.PrintWallNo.ToString());
            ini.IniWriteValue("Preference", code + "maxCohesion", preferences.maxCohesion.ToString());
            ini.IniWriteValue("Preference", "DrawGrid", preferences.DrawGrid.ToString());
            ini.IniWriteValue("Preference", "HeightAtFace", preferences.HeightAtFace.ToString());
            ini.IniWriteValue("Preference", "MaxBottomSpacing", preferences.MaxBottomSpacing.ToString());
            ini.IniWriteValue("Preference", "NoCohesionOnSliding", preferences.NoCohesionOnSliding.ToString());
            ini.IniWriteValue("Preference", "Bowles", preferences.Bowles.ToString());
            ini.IniWriteValue("Preference", "Caltrans", preferences.Caltrans.ToString());
            ini.IniWriteValue("Preference", "Stationing", preferences.Stationing.ToString());
            ini.IniWriteValue("Preference", "SaveAsZipFile", preferences.SaveAsZipFile.ToString());
            ini.IniWriteValue("Preference", "ForceAASHTOConnCreep", preferences.ForceAASHTOConnCreep.ToString());
            ini.IniWriteValue("Preference", "FixedReinforcingSpacing", preferences.FixedReinforcingSpacing.ToString());
            ini.IniWriteValue("Preference", "FullDepthTMax", preferences.FullDepthTMax.ToString());
            ini.IniWriteValue("Preference", "ShowInfill", preferences.ShowInfill.ToString());

            MessageBox.Show("Preferences Saved");
        }

        /// <summary>
        /// Fills the given instance, not this one, from the main defaults file. Flags are read with
        /// bool.Parse and MaxBottomSpacing with int.Parse, so a stored entry that is not a valid
        /// boolean or integer text throws rather than falling back to the default. Only a missing
        /// entry takes the default shown beside each key.
        /// </summary>
        public virtual void ReadDefaults(Preferences preferences)
        {
            // The prefix must match the one SaveDefaults uses for the same unit system, or
            // prefixed values fall back to their defaults.
            var code = "US_";
            var ini = Util.OpenMainIni();
            var parser = new ParserClass();
            if (!Util.EngUnits)
            {
                code = "metric_";
            }


            preferences.ForceHeight = bool.Parse(ini.IniReadValue("Preference", "ForceHeight", "false"));
            preferences.SpecDelta = bool.Parse(ini.IniReadValue("Preference", "SpecDelta", "false"));
            preferences.Delta = parser.CodeParser(ini.IniReadValue("Preference", "Delta", "0.0"));
            preferences.RankineDesign = bool.Parse(ini.IniReadValue("Preference", "RankineDesign", "false"));
            preferences.BaseFriction = bool.Parse(ini.IniReadValue("Preference", "BaseFriction", "true"));
            preferences.PassiveResistance = bool.Parse(ini.IniReadValue("Preference", "PassiveResistance", "true"));
            preferences.PassiveDepth = bool.Parse(ini.IniReadValue("Preference", "PassiveDepth", "false"));
            preferences.DepthForPassive = parser.CodeParser(ini.IniReadValue("Preference", code + "DepthForPassive", "2"));
            preferences.PassiveAtLevelingPad =
                bool.Parse(ini.IniReadValue("Preference", "PassiveAtLevelingPad", "true"));
            // A zero or negative stored depth is replaced by Util.ft_mt(2) rather than the raw
            // string default "2".
            if (preferences.DepthForPassive <= 0)
            {
                preferences.DepthForPassive = Util.ft_mt(2);
            }

            preferences.O7HDepth = bool.Parse(ini.IniReadValue("Preference", "O7HDepth", "false"));
            preferences.ExcludeFaceShear = bool.Parse(ini.IniReadValue("Preference", "ExcludeFaceShear", "false"));
            preferences.IgnoreInterUnitShear =
                bool.Parse(ini.IniReadValue("Preference", "IgnoreInterUnitShear", "false"));
            preferences.ZeroEmbedment = bool.Parse(ini.IniReadValue("Preference", "ZeroEmbedment", "false"));
            preferences.PifGravity = bool.Parse(ini.IniReadValue("Preference", "PifGravity", "false"));
            preferences.BlockShearInTotalPullout =
                bool.Parse(ini.IniReadValue("Preference", "BlockShearInTotalPullout", "false"));
            preferences.ForcesToBaseOfConcretePad =
                bool.Parse(ini.IniReadValue("Preference", "ForcesToBaseOfConcretePad", "false"));
            preferences.ShowAllowableBearing =
                bool.Parse(ini.IniReadValue("Preference", "ShowAllowableBearing", "false"));
            preferences.EccentricityCk = bool.Parse(ini.IniReadValue("Preference", "EccentricityCk", "true"));
            preferences.PartialCoverage = bool.Parse(ini.IniReadValue("Preference", "PartialCoverage", "false"));
            preferences.MinEmbedmentDepth = bool.Parse(ini.IniReadValue("Preference", "MinEmbedmentDepth", "false"));
            preferences.DrainageStone = parser.CodeParser(ini.IniReadValue("Preference", code + "DrainageStone", "120"));
            // A zero or negative stored unit weight falls back to Util.pcf_kNm3(120), the same
            // figure as the string default, passed through that helper.
            if (preferences.DrainageStone <= 0.0)
            {
                preferences.DrainageStone = Util.pcf_kNm3(120);
            }

            preferences.AsdLRFDCheck = bool.Parse(ini.IniReadValue("Preference", "AsdLRFDCheck", "false"));
            preferences.NhiDesign = bool.Parse(ini.IniReadValue("Preference", "NhiDesign", "false"));
            preferences.PrelDesign = bool.Parse(ini.IniReadValue("Preference", "PrelDesign", "true"));
            preferences.MakeGridsEqualLength =
                bool.Parse(ini.IniReadValue("Preference", "MakeGridsEqualLength", "true"));
            preferences.MinLh = parser.CodeParser(ini.IniReadValue("Preference", "MinLh", "40"));
            preferences.MinGridIncrement =
                parser.CodeParser(ini.IniReadValue("Preference", code + "MinGridIncrement",
                    0.5.ToString(CultureInfo.InvariantCulture)));
            // A non-positive increment is replaced by 0.5 parsed through the same parser as the
            // stored value.
            if (preferences.MinGridIncrement <= 0)
            {
                preferences.MinGridIncrement = parser.CodeParser(0.5.ToString(CultureInfo.InvariantCulture));
            }

            preferences.MinDrawingGridIncrement =
                parser.CodeParser(ini.IniReadValue("Preference", code + "MinDrawingGridIncrement",
                    2.0.ToString(CultureInfo.InvariantCulture)));
            if (preferences.MinDrawingGridIncrement <= 0)
            {
                preferences.MinDrawingGridIncrement =
                    parser.CodeParser(1.0.ToString(CultureInfo.InvariantCulture));
            }

            preferences.GridOnLevelingPad = bool.Parse(ini.IniReadValue("Preference", "GridOnLevelingPad", "false"));
            preferences.IntermediateLength = parser.CodeParser(ini.IniReadValue("Preference", code + "IntermediateLength",
                6.ToString()));
            preferences.TurnOffHints = bool.Parse(ini.IniReadValue("Preference", "TurnOffHints", "false"));
            preferences.PrintColor = bool.Parse(ini.IniReadValue("Preference", "PrintColor", "true"));
            preferences.DrawBlockLabels = bool.Parse(ini.IniReadValue("Preference", "DrawBlockLabels", "true"));
            preferences.DrawImageBlockLabels =
                bool.Parse(ini.IniReadValue("Preference", "DrawImageBlockLabels", "false"));
            // Any stored text other than exactly "Inches" gives Centimeters, including differently
            // cased text.
            preferences.DrawingUnitsUs =
                (ini.IniReadValue("Preference", "DrawingUnitsUs", "Inches") == "Inches")
                    ? TDrawingUnitsUS.Inches
                    : TDrawingUnitsUS.Centimeters;
            // Any stored text other than exactly "Millimeter" gives Centimeter.
            preferences.DrawingUnitsSi =
                (ini.IniReadValue("Preference", "DrawingUnitsSi", "Millimeter") == "Millimeter")
                    ? TDrawingUnitsSI.Millimeter
                    : TDrawingUnitsSI.Centimeter;

            // This read of "MinLh" comes after the one above, so its value is the one the instance
            // keeps.
            preferences.MinLh = parser.CodeParser(ini.IniReadValue("Preference", "MinLh", 0.35.ToString(CultureInfo.InvariantCulture)));
            preferences.UserName = ini.IniReadValue("Preference", "UserName", "");
            preferences.UserImage = ini.IniReadValue("Preference", "UserImage", "");
            preferences.RemoveMinLengths = bool.Parse(ini.IniReadValue("Preference", "RemoveMinLengths", "false"));
            preferences.SlidingOnFoundation =
                bool.Parse(ini.IniReadValue("Preference", "SlidingOnFoundation", "false"));
            preferences.EstimatingForm = ini.IniReadValue("Preference", "EstimatingForm", "false");
            preferences.TrialWedge = bool.Parse(ini.IniReadValue("Preference", "TrialWedge", "false"));
            preferences.UseEquivalentSlope = bool.Parse(ini.IniReadValue("Preference", "UseEquivalentSlope", "false"));
            preferences.UseEquivalentSlopeStEachLayer =
                bool.Parse(ini.IniReadValue("Preference", "UseEquivalentSlopeStEachLayer", "false"));
            preferences.LimitFrictionAngleTo34Degrees = bool.Parse(ini.IniReadValue("Preference",
                "LimitFrictionAngleTo34Degrees", "false"));
            // The defaults file stores this value under "MatchLinesInPaperSpace", while project
            // files use "WallWidthInPaperSpace"; the two key sets are separate.
            preferences.MatchLinesInPaperSpace =
                parser.CodeParser(ini.IniReadValue("Preference", "MatchLinesInPaperSpace",
                    "120"));
            preferences.PrintWallNo = bool.Parse(ini.IniReadValue("Preference", "PrintWallNo", "false"));
            // Only the missing-entry default differs between the unit systems: 100 for US and 5
            // for metric, each under its own prefixed key.
            if (Util.EngUnits)
            {
                preferences.maxCohesion = parser.CodeParser(ini.IniReadValue("Preference", code + "maxCohesion", "100"));
            }
            else
            {
                preferences.maxCohesion = parser.CodeParser(ini.IniReadValue("Preference", code + "maxCohesion", "5"));
            }

            preferences.DrawGrid = bool.Parse(ini.IniReadValue("Preference", "DrawGrid", "false"));
            preferences.HeightAtFace = bool.Parse(ini.IniReadValue("Preference", "HeightAtFace", "false"));
            preferences.MaxBottomSpacing = int.Parse(ini.IniReadValue("Preference", "MaxBottomSpacing", "2"));
            preferences.NoCohesionOnSliding = bool.Parse(ini.IniReadValue("Preference", "NoCohesionOnSliding", "false"));
            preferences.Bowles = bool.Parse(ini.IniReadValue("Preference", "Bowles", "true"));
            preferences.Caltrans = bool.Parse(ini.IniReadValue("Preference", "Caltrans", "false"));
            preferences.Stationing = bool.Parse(ini.IniReadValue("Preference", "Stationing", "false"));
            preferences.SaveAsZipFile = bool.Parse(ini.IniReadValue("Preference", "SaveAsZipFile", "true"));
            preferences.ForceAASHTOConnCreep =
                bool.Parse(ini.IniReadValue("Preference", "ForceAASHTOConnCreep", "true"));
            preferences.FixedReinforcingSpacing =
                bool.Parse(ini.IniReadValue("Preference", "FixedReinforcingSpacing", "false"));
            preferences.FullDepthTMax = bool.Parse(ini.IniReadValue("Preference", "FullDepthTMax", "true"));
            preferences.ShowInfill = bool.Parse(ini.IniReadValue("Preference", "ShowInfill", "false"));
        }

        #endregion Load and save routines
    }


    /// <summary>
    /// Per-wall project data that is saved and restored through cSaveItems. The key for
    /// ReferenceElevation is "defaultElevation", shared by LoadObjectData and SaveObjectData.
    /// </summary>
    public class ProjectWallData
    {
        /// <summary>
        ///     Wall number of the selected calcsheet.
        /// </summary>
        public string WallNumber { get; set; }

        /// <summary>
        ///     Wall name of the selected calcsheet.
        /// </summary>
        public string WallName { get; set; }

        /// <summary>
        ///     Wall location of the selected calcsheet.
        /// </summary>
        public PointF WallLocation { get; set; }

        /// <summary>
        ///     Reference elevation of the selected calcsheet.
        /// </summary>
        public double ReferenceElevation { get; set; }

        /// <summary>
        ///     Reference grid of the selected calcsheet.
        /// </summary>
        public int ReferenceIncrement { get; set; }

        #region Constructors

        /// <summary>
        ///     Blank constructor.
        /// </summary>
        public ProjectWallData()
        {
        }

        /// <summary>
        ///     Default constructor.
        /// </summary>
        /// <param name="wallNo"></param>
        /// <param name="wallName"></param>
        /// <param name="referenceElevation"></param>
        /// <param name="referenceIncrement"></param>
        public ProjectWallData(string wallNo, string wallName, double referenceElevation, int referenceIncrement)
        {
            WallNumber = wallNo;
            WallName = wallName;
            // The location always starts at the origin; only LoadObjectData or a later set changes
            // it.
            WallLocation = new PointF(0, 0);
            ReferenceElevation = referenceElevation;
            ReferenceIncrement = referenceIncrement;
        }

        /// <summary>
        ///     Constructor to load an instance from a cSaveItems object.
        /// </summary>
        /// <param name="items"></param>
        public ProjectWallData(cSaveItems items)
        {
            LoadObjectData(items);
        }

        #endregion Constructors

        #region Load and Save Routines

        /// <summary>
        ///     Sets the current objects properties to those in the cSaveItems object.
        /// </summary>
        /// <param name="items">The object that will provide</param>
        public void LoadObjectData(cSaveItems items)
        {
            // Null items leaves the current values unchanged.
            if (items == null)
            {
                return;
            }

            WallNumber = items.GetValue("WallNumber", "");
            WallName = items.GetValue("WallName", "");
            // Missing entries give empty strings, the origin and zero, so a wall loaded from an
            // older file never has null names.
            WallLocation = items.GetValue("WallLocation", new PointF(0, 0));
            // Reference elevation is stored under "defaultElevation"; keep this key in step with
            // SaveObjectData.
            ReferenceElevation = items.GetValue("defaultElevation", 0.0);
            ReferenceIncrement = items.GetValue("ReferenceIncrement", 0);
        }

        /// <summary>
        ///     Sets the items objects properites with the current objects properties.
        /// </summary>
        /// <param name="items">The object that will recieve the current classes properties.</param>
        public void SaveObjectData(cSaveItems items)
        {
            // Null items writes nothing.
            if (items == null)
            {
                return;
            }

            items.AddValue("WallNumber", WallNumber);
            items.AddValue("WallName", WallName);
            items.AddValue("WallLocation", WallLocation);
            // Same key LoadObjectData reads for the reference elevation.
            items.AddValue("defaultElevation", ReferenceElevation);
            items.AddValue("ReferenceIncrement", ReferenceIncrement);
        }

        #endregion Load and Save Routines
    }

    /// <summary>
    /// Holds the values of one wall slice. It has no logic of its own; every member is a plain
    /// settable property.
    /// </summary>
    public class SliceProperties
    {
        public double Height { get; set; }

        public double Width { get; set; }

        public double Depth { get; set; }

        public double Weight { get; set; }

        public double Batter { get; set; }

        public double Batter1 { get; set; }

        public double VoidArea { get; set; }

        public double SetBack { get; set; }

        public double FaceArea { get; set; }

        public PointF CgConcrete { get; set; }

        public PointF CgGravel { get; set; }
    }
}
