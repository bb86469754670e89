using System.Globalization;
using CydaZo;

namespace CydaZo
{
    /// <summary>
    /// Soil parameters. This defines the soil for each soil zone as well as given values for soil fill types and material properties from AREMA
    /// </summary>
    public class Soils
    {
        /// <summary>
        /// Gets and sets the soil zone. This is one of: external, internal, foundation defined as zone 1 to 4 zone 5 is the drain zone.
        /// </summary>
        /// <value>
        /// The soil zone.
        /// </value>
        public string SoilZone { get; set; }

        /// <summary>
        /// Gets and sets the phi which is the angle of internal friction of the soil in radians.
        /// </summary>
        /// <value>
        /// The phi.
        /// </value>
        public double Phi { get; set; }

        /// <summary>
        /// Gets and sets the coh which is the cohesion of soil. For this model it is normally 0
        /// </summary>
        /// <value>
        /// The coh.
        /// </value>
        public double Coh { get; set; }

        /// <summary>
        /// Gets and sets the gamma which is the unit weight of soil.
        /// </summary>
        /// <value>
        /// The gamma.
        /// </value>
        public double Gamma { get; set; }

        /// <summary>
        /// Get the gamma saturated
        /// </summary>
        /// <value>
        /// The gamma saturated.
        /// </value>
        public double GammaSat => ((GlobalVar.GammaWater * (SpecificGravity + VoidRatio)) / (1 + VoidRatio));
        /// <summary>
        /// Gets and sets the void ratio which is the ratio of volume of soil to volume of fill. This is used to determine the saturated Gamma
        /// </summary>
        /// <value>
        /// The void ratio.
        /// </value>
        public double VoidRatio { get; set; }

        /// <summary>
        /// Gets and sets the friction factors that determines the friction loads on a wall. This is estimate 0.7 for none prestate drilled shafts
        /// </summary>
        /// <value>
        /// The friction factors.
        /// </value>
        public double FrictionFactors { get; set; }

        /// <summary>
        /// Gets and sets a value indicating whether [use friction factors].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use friction factors]; otherwise, <c>false</c>.
        /// </value>
        public bool UseFrictionFactors { get; set; }

        /// <summary>
        /// Gets and sets the crushed stone angle of frictionm used to determing Ka AASHTO 23.3.11.1 C2.11.2.4.1.
        /// </summary>
        /// <value>
        /// The angle of Phi for crushpe stone.
        /// </value>
        public double CrushedStoneAngle { get; set; }

        /// <summary>
        /// Gets and sets the crushed stone offset. AASHTO 23.3.11.2 C2.11.2.4.2
        /// </summary>
        /// <value>
        /// The crushed stone offset.
        /// </value>
        public double CrushedStoneOffset { get; set; }

        /// <summary>
        /// Gets and sets the type of the fills. Use to determine paramenters.
        /// </summary>
        /// <value>
        /// The type of the fills.
        /// </value>
        public string FillTypes { get; set; }

        /// <summary>
        /// Gets and sets the specific gravity.
        /// </summary>
        /// <value>
        /// The specific gravity.
        /// </value>
        public double SpecificGravity { get; set; }

        /// <summary>
        /// Gets and sets the allowable bearing.
        /// </summary>
        /// <value>
        /// The allowable bearing.
        /// </value>
        public double AllowableBearing { get; set; }

        /// <summary>
        /// Gets and sets the allowable bearing seis.
        /// </summary>
        /// <value>
        /// The allowable bearing seis.
        /// </value>
        public double AllowableBearingSeis { get; set; }

        /// <summary>
        /// Gets and sets the interaction coef. FHWA CIRCULAR NO. 5 THIRD EDITION DETERMINATION OF LATERAL EARTH PRESSURES ON SEMI-RIGID RETAINING WALLS June 2020 Page 4-1 eq 4.16
        /// </summary>
        /// <value>
        /// The interaction coef.
        /// </value>
        public double InteractionCoef { get; set; }

        /// <summary>
        /// Gets and sets the index of the selected soil item.
        /// </summary>
        /// <value>
        /// The index of the selected soil item.
        /// </value>
        public int SelectedSoilItemIndex { get; set; }

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public Soils()
        {
        }
        /// <summary>
        /// Default Soils for copy constructor
        /// </summary>
        public Soils(Soils soils)
        {
            if (soils == null) return;
            SoilZone = soils.SoilZone;
            Phi = soils.Phi;
            Coh = soils.Coh;
            Gamma = soils.Gamma;
            VoidRatio = soils.VoidRatio;
            CrushedStoneAngle = soils.CrushedStoneAngle;
            CrushedStoneOffset = soils.CrushedStoneOffset;
            FillTypes = soils.FillTypes;
            FrictionFactors = soils.FrictionFactors;
            UseFrictionFactors = soils.UseFrictionFactors;
            SpecificGravity = soils.SpecificGravity;
            AllowableBearing = soils.AllowableBearing;
            AllowableBearingSeis = soils.AllowableBearingSeis;
            InteractionCoef = soils.InteractionCoef;
            SelectedSoilItemIndex = soils.SelectedSoilItemIndex;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Soils" /> class using
        /// a phi, vc, gamma, name, void ratio.
        /// </summary>
        /// <param name="phi">The phi (Angle of internal friction).</param>
        /// <param name="vc">The vc (cohesion of soil).</param>
        /// <param name="gamma">The gamma (saturated weight).</param>
        /// <param name="name">The name.</param>
        /// <param name="voidRatio">The void ratio.</param>
        public Soils(double phi, double vc, double gamma, string name, double voidRatio, double specificGravity)
        {
            SoilZone = name;
            Phi = phi;
            Coh = vc;
            Gamma = gamma;
            VoidRatio = voidRatio;
            FrictionFactors = 1.0;
            UseFrictionFactors = false;
            SpecificGravity = specificGravity;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Soils" /> class using a phi, vc, gamma, name, void ratio, fill type.
        /// </summary>
        /// <param name="phi">The phi (Angle of internal friction).</param>
        /// <param name="vc">The vc (cohesion of soil).</param>
        /// <param name="gamma">The gamma (saturated weight).</param>
        /// <param name="name">The name.</param>
        /// <param name="voidRatio">The void ratio.</param>
        public Soils(double phi, double vc, double gamma, string name, double voidRatio,  string fillType,
            double specificGravity)
        {
            SoilZone = name;
            Phi = phi;
            Coh = vc;
            Gamma = gamma;
            VoidRatio = voidRatio;
            FillTypes = fillType;
            FrictionFactors = 1.0;
            UseFrictionFactors = false;
            SpecificGravity = specificGravity;
        }

        /// <summary>
        /// Copies from soils to this
        /// </summary>
        /// <param name="source">The source.</param>
        public void Copy(Soils source)
        {
            SoilZone = source.SoilZone;
            Phi = source.Phi;
            Coh = source.Coh;
            Gamma = source.Gamma;
            VoidRatio = source.VoidRatio;
            CrushedStoneAngle = source.CrushedStoneAngle;
            CrushedStoneOffset = source.CrushedStoneOffset;
            FillTypes = source.FillTypes;
            FrictionFactors = source.FrictionFactors;
            UseFrictionFactors = source.UseFrictionFactors;
            SpecificGravity = source.SpecificGravity;
            AllowableBearing = source.AllowableBearing;
            AllowableBearingSeis = source.AllowableBearingSeis;
            InteractionCoef = source.InteractionCoef;
            SelectedSoilItemIndex = source.SelectedSoilItemIndex;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="Soils"/> class.
        /// </summary>
        /// <param name="items">The items.</param>
        public Soils(cSaveItems items)
        {
            LoadObjectData(items);
        }

        /// <summary>
        /// Loads the object data from saved defaults.
        /// </summary>
        /// <param name="items">The items.</param>
        public void LoadObjectData(cSaveItems items)
        {
            if (items == null) return;
            SoilZone = items.GetValue("SoilZone", "");
            Phi = items.GetValue("Phi", Util.Radians(30));
            Coh = items.GetValue("Coh",0.0);
            Gamma = items.GetValue("Gamma", 120.0);
            VoidRatio = items.GetValue("voidRatio", 0.4);
            CrushedStoneAngle = items.GetValue("CrushedStoneAngle", Util.Radians(45));
            CrushedStoneOffset = items.GetValue("CrushedStoneOffset", Util.ft_mt(1));
            var value = items.GetEnumValue("LevelingPad", LevelingPdTypes.lpGravel.ToString());
            FillTypes = items.GetValue("FillTypes", "Class 2");
            FrictionFactors = items.GetValue("FrictionFactors",1.0);
            UseFrictionFactors = items.GetValue("UseFrictionFactors",false);
            SpecificGravity = items.GetValue("SpecificGravity",2.68 );
            AllowableBearing = items.GetValue("AllowableBearing",0.0f);
            AllowableBearingSeis = items.GetValue("AllowableBearingSeis", 0.0f);
            SelectedSoilItemIndex = items.GetValue("SelectedSoilItemIndex",0);
        }

        /// <summary>
        /// Saves the object data to settings stored in save preferences.
        /// </summary>
        /// <param name="items">The items.</param>
        public void SaveObjectData(cSaveItems items)
        {
            if (items == null) return;
            items.AddValue("SoilZone", SoilZone);
            items.AddValue("Phi", Phi);
            items.AddValue("Coh", Coh);
            items.AddValue("Gamma", Gamma);
            items.AddValue("voidRatio", VoidRatio);
            items.AddValue("CrushedStoneAngle", CrushedStoneAngle);
            items.AddValue("CrushedStoneOffset", CrushedStoneOffset);
            items.AddValue("FillTypes", FillTypes);
            items.AddValue("FrictionFactors", FrictionFactors);
            items.AddValue("UseFrictionFactors", UseFrictionFactors);
            items.AddValue("SpecificGravity", SpecificGravity);
            items.AddValue("AllowableBearing", AllowableBearing);
            items.AddValue("AllowableBearingSeis", AllowableBearingSeis);
            items.AddValue("SelectedSoilItemIndex", SelectedSoilItemIndex);

        }

        /// <summary>
        /// Reads the defaults.
        /// </summary>
        /// <param name="soil">The soil.</param>
        /// <param name="soilZone">The soil zone.</param>
        public void ReadDefaults(Soils soil, string soilZone)
        {
            var sUnits = Util.EngUnits ? "US_" : "metric_";
            var gamma = Util.EngUnits ? 120.0 : 18.85;
            var padGamma = Util.EngUnits ? 135.0 : 21.2;
            var iniFile = Util.OpenMainIni();
            var pr = new ParserClass();
            switch (soilZone)
                {
                case ("internalSoil"):
                soil.Phi= pr.CodeParser(iniFile.IniReadValue("Soils", "internalSoilsPhi",
                    Util.Radians(30.0).ToString(CultureInfo.InvariantCulture)));
                soil.Coh = pr.CodeParser(iniFile.IniReadValue("Soils", sUnits + "internalSoilsCoh", "0"));
                soil.Gamma = pr.CodeParser(iniFile.IniReadValue("Soils", sUnits + "internalSoilsGamma", "120"));
                    soil.VoidRatio = pr.CodeParser(iniFile.IniReadValue("Soils", "internalSoilsVoidRatio", "0.4"));
                soil.SpecificGravity = pr.CodeParser(iniFile.IniReadValue("Soils", "SpecificGravity", "2.68"));
                    soil.CrushedStoneAngle = pr.CodeParser(iniFile.IniReadValue("Soils", "CrushedStoneAngle",  Util.Radians(45).ToString("F1")));
                    soil.CrushedStoneOffset = pr.CodeParser(iniFile.IniReadValue("Soils", "CrushedStoneOffset", Util.ft_mt(1).ToString(CultureInfo.InvariantCulture)));
                    soil.SelectedSoilItemIndex = int.Parse(iniFile.IniReadValue("Soils", "InternalSoilItemIndex", "1"));
                break;
                case ("externalSoil"):
                    soil.Phi = pr.CodeParser(iniFile.IniReadValue("Soils", "externalSoilsPhi",
                    Util.Radians(30.0).ToString(CultureInfo.InvariantCulture)));
                soil.Coh = pr.CodeParser(iniFile.IniReadValue("Soils", sUnits + "externalSoilsCoh", "0"));
                    soil.Gamma = pr.CodeParser(iniFile.IniReadValue("Soils", sUnits + "externalSoilsGamma", gamma.ToString()));
                    soil.VoidRatio =
                    pr.CodeParser(iniFile.IniReadValue("Soils", "externalSoilsVoidRatio", "0.4"));
                    soil.SpecificGravity = pr.CodeParser(iniFile.IniReadValue("Soils", "SpecificGravity", "2.68"));
                soil.SelectedSoilItemIndex = int.Parse(iniFile.IniReadValue("Soils", "ExternalSoilItemIndex", "2"));
                break;
                case ("foundationSoil"):
                    soil.Phi = pr.CodeParser(iniFile.IniReadValue("Soils", "foundationSoilsPhi",
                    Util.Radians(30.0).ToString(CultureInfo.InvariantCulture)));
                soil.Coh = pr.CodeParser(iniFile.IniReadValue("Soils", sUnits + "foundationSoilsCoh", "0"));
                    soil.Gamma = pr.CodeParser(iniFile.IniReadValue("Soils", sUnits + "foundationSoilsGamma", gamma.ToString()));
                soil.VoidRatio = pr.CodeParser(
                        iniFile.IniReadValue("Soils", "foundationSoilsVoidRatio", "0.4"));
                soil.FrictionFactors = pr.CodeParser(
                        iniFile.IniReadValue("Soils", "FrictionFactors", "0.7"));
                    soil.SpecificGravity = pr.CodeParser(iniFile.IniReadValue("Soils", "SpecificGravity", "2.68"));
                    soil.SelectedSoilItemIndex = int.Parse(iniFile.IniReadValue("Soils", "FoundationSoilItemIndex", "2"));
                    break;
                case ("levelingPadGravel"):
                    soil.Phi = pr.CodeParser(iniFile.IniReadValue("Soils", "levelingPadSoilsPhi",
                    Util.Radians(40.0).ToString(CultureInfo.InvariantCulture)));
                soil.Coh = pr.CodeParser(iniFile.IniReadValue("Soils", sUnits + "levelingPadSoilsCoh", "0"));
                    soil.Gamma = pr.CodeParser(iniFile.IniReadValue("Soils", sUnits + "levelingPadSoilsGamma",padGamma.ToString()));
                SelectedSoilItemIndex = int.Parse(iniFile.IniReadValue("Soils", "LevelingPadSoilItemIndex", "5"));
                soil.SpecificGravity = pr.CodeParser(iniFile.IniReadValue("Soils", "SpecificGravity", "2.68"));
                soil.VoidRatio = pr.CodeParser(iniFile.IniReadValue("Soils", "levelingPadSoilsVoidRatio", "0.4"));
                break;
                case ("levelingPadConcrete"):  //Default Values for Concrete 3000 psi. (Phi):0.7 (Cohesion):20.0 * 12.0 * 12.0 (Unit Weight):140.0 (lb/ft3) 
                    soil.Phi = pr.CodeParser(iniFile.IniReadValue("Soils", "levelingPadSoilsPhiConcrete",
                    Util.Radians(40.0).ToString("F2")));
                soil.Coh = pr.CodeParser(iniFile.IniReadValue("Soils", sUnits + "levelingPadSoilsCohConcrete", "28800"));
                soil.Gamma = pr.CodeParser(iniFile.IniReadValue("Soils", sUnits + "levelingPadSoilsGammaConcrete", "140"));
                soil.VoidRatio = pr.CodeParser(iniFile.IniReadValue("Soils", "levelingPadSoilsVoidRatio", "0.4"));
                soil.SelectedSoilItemIndex = int.Parse(iniFile.IniReadValue("Soils", "LevelingPadSoilItemIndex", "5"));
                break;
                case ("surchargeSoil"):
                    soil.Gamma = pr.CodeParser(iniFile.IniReadValue("Soils", sUnits + "SurchargeSoilGamma", gamma.ToString()));
                break;
                case ("inFillSoil"):
                    soil.Phi = pr.CodeParser(iniFile.IniReadValue("Soils", "inFillSoilsPhi",
                    Util.Radians(30.0).ToString(CultureInfo.InvariantCulture)));
                soil.Coh = pr.CodeParser(iniFile.IniReadValue("Soils", sUnits + "inFillSoilsCoh", "0"));
                    soil.Gamma = pr.CodeParser(iniFile.IniReadValue("Soils", sUnits + "inFillSoilsGamma", gamma.ToString()));
                soil.VoidRatio = pr.CodeParser(iniFile.IniReadValue("Soils", "inFillSoilsVoidRatio", "0.4"));
                soil.FrictionFactors = pr.CodeParser(iniFile.IniReadValue("Soils", "FrictionFactors", "0.7"));
                soil.SpecificGravity = pr.CodeParser(iniFile.IniReadValue("Soils", "SpecificGravity", "2.68"));
                soil.SelectedSoilItemIndex = int.Parse(iniFile.IniReadValue("Soils", "inFillSoilItemIndex", "0"));
                break;
                case ("drainZoneSoil"):
                    soil.Phi = pr.CodeParser(iniFile.IniReadValue("Soils", "drainZonePhi",
                    Util.Radians(34.0).ToString(CultureInfo.InvariantCulture)));
                soil.Coh = pr.CodeParser(iniFile.IniReadValue("Soils", sUnits + "drainZoneCoh", "0"));
                    soil.Gamma = pr.CodeParser(iniFile.IniReadValue("Soils", sUnits + "drainZoneGamma", gamma.ToString()));
                    soil.VoidRatio =
                    pr.CodeParser(iniFile.IniReadValue("Soils", "drainZoneVoidRatio", "0.4"));
                SelectedSoilItemIndex = int.Parse(iniFile.IniReadValue("Soils", "drainZoneType", "4"));
                soil.SpecificGravity = pr.CodeParser(iniFile.IniReadValue("Soils", "SpecificGravity", "2.68"));
                break;
            case ("defaultInternalSoil"):
                    soil.Phi = pr.CodeParser(iniFile.IniReadValue("Soils", "defaultInternalSoilsPhi",
                 Util.Radians(30.0).ToString(CultureInfo.InvariantCulture)));
                soil.Coh = pr.CodeParser(iniFile.IniReadValue("Soils", sUnits + "defaultInternalSoilsCoh", "0"));
                    soil.Gamma = pr.CodeParser(iniFile.IniReadValue("Soils", sUnits + "defaultInternalSoilsGamma", gamma.ToString()));
                soil.VoidRatio = pr.CodeParser(iniFile.IniReadValue("Soils", "defaultInternalSoilsVoidRatio", soil.VoidRatio.ToString(CultureInfo.InvariantCulture)));
                    soil.SpecificGravity = pr.CodeParser(iniFile.IniReadValue("Soils", "SpecificGravity", "2.68"));
                SelectedSoilItemIndex = int.Parse(iniFile.IniReadValue("Soils", "defaultInternalSoilsSoilType", "1"));
                    soil.CrushedStoneAngle = pr.CodeParser(iniFile.IniReadValue("Soils", "CrushedStoneAngle", Util.Radians(45).ToString("F1")));
                    soil.CrushedStoneOffset = pr.CodeParser(iniFile.IniReadValue("Soils", "CrushedStoneOffset", Util.ft_mt(1).ToString(CultureInfo.InvariantCulture)));
                    break;
                case ("defaultExternalSoil"):
                    soil.Phi = pr.CodeParser(iniFile.IniReadValue("Soils", "defaultExternalSoilsPhi",
                    Util.Radians(30.0).ToString(CultureInfo.InvariantCulture)));
                soil.Coh = pr.CodeParser(iniFile.IniReadValue("Soils", sUnits + "defaultExternalSoilsCoh", "0"));
                    soil.Gamma = pr.CodeParser(iniFile.IniReadValue("Soils", sUnits + "defaultExternalSoilsGamma", gamma.ToString()));
                soil.VoidRatio = pr.CodeParser(iniFile.IniReadValue("Soils", "defaultExternalSoilsVoidRatio", "0.4"));
                SelectedSoilItemIndex = int.Parse(iniFile.IniReadValue("Soils", "defaultExternalSoilsSoilType", "1"));
                    soil.SpecificGravity = pr.CodeParser(iniFile.IniReadValue("Soils", "SpecificGravity", "2.68"));
                    break;
                case ("defaultFoundationSoil"):
                    soil.Phi = pr.CodeParser(iniFile.IniReadValue("Soils", "defaultFoundationSoilsPhi",
                    Util.Radians(30.0).ToString(CultureInfo.InvariantCulture)));
                soil.Coh = pr.CodeParser(iniFile.IniReadValue("Soils", sUnits + "defaultFoundationSoilsCoh", "0"));
                    soil.Gamma = pr.CodeParser(iniFile.IniReadValue("Soils", sUnits + "defaultFoundationSoilsGamma", "120"));
                soil.VoidRatio = pr.CodeParser(iniFile.IniReadValue("Soils", "defaultFoundationSoilsVoidRatio", "0.4"));
                SelectedSoilItemIndex = int.Parse(iniFile.IniReadValue("Soils", "defaultFoundationSoilsSoilType", "1"));
                soil.FrictionFactors = pr.CodeParser(iniFile.IniReadValue("Soils", "FrictionFactors", "0.7"));
                soil.SpecificGravity = pr.CodeParser(iniFile.IniReadValue("Soils", "SpecificGravity", "2.68"));
                break;
                case ("defaultInFillSoil"):
                    soil.Phi = pr.CodeParser(iniFile.IniReadValue("Soils", "defaultInFillSoilsPhi",
                    Util.Radians(30.0).ToString(CultureInfo.InvariantCulture)));
                soil.Coh = pr.CodeParser(iniFile.IniReadValue("Soils", sUnits + "defaultInFillSoilsCoh", "0"));
                    soil.Gamma = pr.CodeParser(iniFile.IniReadValue("Soils", sUnits + "defaultInFillSoilsGamma", gamma.ToString()));
                    soil.VoidRatio = pr.CodeParser(iniFile.IniReadValue("Soils", "defaultInFillSoilsVoidRatio", soil.VoidRatio.ToString(CultureInfo.InvariantCulture)));
                SelectedSoilItemIndex = int.Parse(iniFile.IniReadValue("Soils", "defaultInFillSoilsSoilType", "4"));
                soil.SpecificGravity = pr.CodeParser(iniFile.IniReadValue("Soils", "defaultSpecificGravity", "2.68"));
                break;
                case ("defaultLevelingPadGravel"):
                    soil.Phi = pr.CodeParser(iniFile.IniReadValue("Soils", "defaultLevelingPadSoilsPhi",
                    Util.Radians(40.0).ToString(CultureInfo.InvariantCulture)));
                soil.Coh = pr.CodeParser(iniFile.IniReadValue("Soils", sUnits + "defaultLevelingPadSoilsCoh", "0"));
                    soil.Gamma = pr.CodeParser(iniFile.IniReadValue("Soils", sUnits + "defaultLevelingPadSoilsGamma",padGamma.ToString()));
                    soil.VoidRatio = pr.CodeParser(iniFile.IniReadValue("Soils", "defaultLevelingVoidRatio", "0.4"));
                    SelectedSoilItemIndex = int.Parse(iniFile.IniReadValue("Soils", "defaultLevelingSoilType", "5"));
                    break;
                case ("defaultLevelingPadConcrete"):  //Phi":0.7 Cohesion":20.0 * 12.0 * 12.0 Unit Weight":140.0  Concrete 3000
                    soil.Phi = pr.CodeParser(iniFile.IniReadValue("Soils", "defaultLevelingPadSoilsPhiConcrete", Util.Radians(40.0).ToString("F2")));
                soil.Coh = pr.CodeParser(iniFile.IniReadValue("Soils", sUnits + "defaultLevelingPadSoilsCohConcrete", "28800"));
                soil.Gamma = pr.CodeParser(iniFile.IniReadValue("Soils", sUnits + "defaultLevelingPadSoilsGammaConcrete", "140"));
                soil.VoidRatio = pr.CodeParser(iniFile.IniReadValue("Soils", "defaultLevelingVoidRatio", "0.4"));
                SelectedSoilItemIndex = int.Parse(iniFile.IniReadValue("Soils", "defaultLevelingSoilType", "5"));
                break;
                case ("defauldrainZoneSoil"):
                    soil.Phi = pr.CodeParser(iniFile.IniReadValue("Soils", "defaultdrainZonePhi",
                    Util.Radians(34.0).ToString(CultureInfo.InvariantCulture)));
                soil.Coh = pr.CodeParser(iniFile.IniReadValue("Soils", sUnits + "defaultdrainZoneCoh", "0"));
                    soil.Gamma = pr.CodeParser(iniFile.IniReadValue("Soils", sUnits + "defaultdrainZoneGamma", gamma.ToString()));
                soil.VoidRatio = pr.CodeParser(iniFile.IniReadValue("Soils", "defaultdrainZoneVoidRatio", "0.4"));
                SelectedSoilItemIndex = int.Parse(iniFile.IniReadValue("Soils", "defaultdrainZoneSoilType", "5"));
                soil.SpecificGravity = pr.CodeParser(iniFile.IniReadValue("Soils", "defaultSpecificGravity", "2.68"));
                break;
            }
        }

        /// <summary>
        /// Saves the soil's default properties
        /// </summary>
        /// <param name="soil">The soil.</param>
        /// <param name="soilZone">The soil zone.</param>
        public void SaveDefaults(Soils soil, string soilZone)
        {
            var sUnits = Util.EngUnits ? "US_" : "metric_";
            var iniFile = Util.OpenMainIni();
            switch (soilZone)
            {
                case ("internalSoil"):
                    iniFile.IniWriteValue("Soils", "internalSoilsPhi",
                        soil.Phi.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + "internalSoilsCoh",
                        soil.Coh.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + "internalSoilsGamma",
                        soil.Gamma.ToString(CultureInfo.InvariantCulture));
                    soil.VoidRatio = soil.VoidRatio > 0 ? soil.VoidRatio : 0.4;
                    iniFile.IniWriteValue("Soils", "internalSoilsVoidRatio",
                        soil.VoidRatio.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + "internalSoilsGammaSat",
                        soil.GammaSat.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", "internalSoilsType", soil.SelectedSoilItemIndex.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", "SpecificGravity", soil.SpecificGravity.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", "CrushedStoneAngle", CrushedStoneAngle.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", "CrushedStoneOffset", CrushedStoneOffset.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", "InternalSoilItemIndex", soil.SelectedSoilItemIndex.ToString());
                    break;
                case ("externalSoil"):
                    iniFile.IniWriteValue("Soils", "externalSoilsPhi",
                        soil.Phi.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + "externalSoilsCoh",
                        soil.Coh.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + "externalSoilsGamma",
                        soil.Gamma.ToString(CultureInfo.InvariantCulture));
                    soil.VoidRatio = soil.VoidRatio > 0 ? soil.VoidRatio : 0.4;
                    iniFile.IniWriteValue("Soils", "externalSoilsVoidRatio",
                        soil.VoidRatio.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + " externalSoilsGammaSat",
                        soil.GammaSat.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", "externalSoilsType", soil.SelectedSoilItemIndex.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", "SpecificGravity", soil.SpecificGravity.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", "ExternalSoilItemIndex", soil.SelectedSoilItemIndex.ToString());
                    break;
                case ("foundationSoil"):
                    iniFile.IniWriteValue("Soils", "foundationSoilsPhi",
                        soil.Phi.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + "foundationSoilsCoh",
                        soil.Coh.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + "foundationSoilsGamma",
                        soil.Gamma.ToString(CultureInfo.InvariantCulture));
                    soil.VoidRatio = soil.VoidRatio > 0 ? soil.VoidRatio : 0.4;
                    iniFile.IniWriteValue("Soils", "foundationSoilsVoidRatio",
                        soil.VoidRatio.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + "foundationSoilsGammaSat",
                        soil.GammaSat.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", "foundationSoilsType",
                         soil.SelectedSoilItemIndex.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", "FrictionFactors", soil.FrictionFactors.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", "SpecificGravity", soil.SpecificGravity.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", "FoundationSoilItemIndex", soil.SelectedSoilItemIndex.ToString());
                    break;
                case ("levelingPadGravel"):
                    iniFile.IniWriteValue("Soils", "levelingPadSoilsPhi",
                        soil.Phi.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + "levelingPadSoilsCoh",
                        soil.Coh.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + "levelingPadSoilsGamma",
                        soil.Gamma.ToString(CultureInfo.InvariantCulture));
                    soil.VoidRatio = soil.VoidRatio > 0 ? soil.VoidRatio : 0.4;
                    iniFile.IniWriteValue("Soils", "levelingPadSoilsVoidRatio",
                        soil.VoidRatio.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + "levelingPadSoilsGammaSat",
                        soil.GammaSat.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", "levelingPadSoilsType", soil.SelectedSoilItemIndex.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", "SpecificGravity", soil.SpecificGravity.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", "LevelingPadSoilItemIndex", soil.SelectedSoilItemIndex.ToString());
                    break;
                case ("levelingPadConcrete"):  //Default Values for Concrete 3000 psi. (Phi):0.7 (Cohesion):20.0 * 12.0 * 12.0 (Unit Weight):140.0 (lb/ft3) 
                    iniFile.IniWriteValue("Soils", "levelingPadSoilsPhiConcrete",
                        soil.Phi.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + "levelingPadSoilsCohConcrete",
                        soil.Coh.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + "levelingPadSoilsGammaConcrete",
                        soil.Gamma.ToString(CultureInfo.InvariantCulture));
                    soil.VoidRatio = soil.VoidRatio > 0 ? soil.VoidRatio : 0.4;
                    iniFile.IniWriteValue("Soils", "levelingPadSoilsVoidRatio",
                        soil.VoidRatio.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + "levelingPadSoilsGammaSat",
                        soil.GammaSat.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", "SpecificGravity", soil.SpecificGravity.ToString(CultureInfo.InvariantCulture));
                    break;
                case ("inFillSoil"):
                    iniFile.IniWriteValue("Soils", "inFillSoilsPhi",
                        soil.Phi.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + "inFillSoilsCoh",
                        soil.Coh.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + "inFillSoilsGamma",
                        soil.Gamma.ToString(CultureInfo.InvariantCulture));
                    soil.VoidRatio = soil.VoidRatio > 0 ? soil.VoidRatio : 0.4;
                    iniFile.IniWriteValue("Soils", "inFillSoilsVoidRatio",
                        soil.VoidRatio.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + "inFillSoilsGammaSat",
                        soil.GammaSat.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", "inFillSoilsSoilsType", soil.SelectedSoilItemIndex.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", "SpecificGravity", soil.SpecificGravity.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", "inFillSoilItemIndex", soil.SelectedSoilItemIndex.ToString());
                    break;
                case ("drainZoneSoil"):
                    iniFile.IniWriteValue("Soils", "drainZonePhi",
                        soil.Phi.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + "drainZoneCoh",
                        soil.Coh.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + "drainZoneGamma",
                        soil.Gamma.ToString(CultureInfo.InvariantCulture));
                    soil.VoidRatio = soil.VoidRatio > 0 ? soil.VoidRatio : 0.4;
                    iniFile.IniWriteValue("Soils", "drainZoneVoidRatio",
                        soil.VoidRatio.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + "drainZoneGammaSat",
                        soil.GammaSat.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", "drainZoneType", soil.SelectedSoilItemIndex.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", "SpecificGravity", soil.SpecificGravity.ToString(CultureInfo.InvariantCulture));
                    break;
                case ("defaultInternalSoil"):
                    iniFile.IniWriteValue("Soils", "defaultInternalSoilsPhi",
                        soil.Phi.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + "defaultInternalSoilsCoh",
                        soil.Coh.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + "defaultInternalSoilsGamma",
                        soil.Gamma.ToString(CultureInfo.InvariantCulture));
                    soil.VoidRatio = soil.VoidRatio > 0 ? soil.VoidRatio : 0.4;
                    iniFile.IniWriteValue("Soils", "defaultInternalSoilsVoidRatio",
                        soil.VoidRatio.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + "defaultInternalSoilsGammaSat",
                        soil.GammaSat.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", "defaultInternalSoilsType", soil.SelectedSoilItemIndex.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", "SpecificGravity", soil.SpecificGravity.ToString(CultureInfo.InvariantCulture));
                    break;
                case ("defaultExternalSoil"):
                    iniFile.IniWriteValue("Soils", "defaultExternalSoilsPhi",
                        soil.Phi.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + "defaultExternalSoilsCoh",
                        soil.Coh.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + "defaultExternalSoilsGamma",
                        soil.Gamma.ToString(CultureInfo.InvariantCulture));
                    soil.VoidRatio = soil.VoidRatio > 0 ? soil.VoidRatio : 0.4;
                    iniFile.IniWriteValue("Soils", "defaultExternalSoilsVoidRatio",
                        soil.VoidRatio.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + "defaultExternalSoilsGammaSat",
                        soil.GammaSat.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", "defaultExternalSoilsType", soil.SelectedSoilItemIndex.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", "SpecificGravity", soil.SpecificGravity.ToString(CultureInfo.InvariantCulture));
                    break;
                case ("defaultFoundationSoil"):
                    iniFile.IniWriteValue("Soils", "defaultFoundationSoilsPhi",
                        soil.Phi.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + "defaultFoundationSoilsCoh",
                        soil.Coh.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + "defaultFoundationSoilsGamma",
                        soil.Gamma.ToString(CultureInfo.InvariantCulture));
                    soil.VoidRatio = soil.VoidRatio > 0 ? soil.VoidRatio : 0.4;
                    iniFile.IniWriteValue("Soils", "defaultFoundationSoilsVoidRatio",
                        soil.VoidRatio.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + "defaultFoundationSoilsGammaSat",
                        soil.GammaSat.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", "defaultFoundationSoilsType",soil.SelectedSoilItemIndex.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", "FrictionFactors", soil.FrictionFactors.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", "SpecificGravity", soil.SpecificGravity.ToString(CultureInfo.InvariantCulture));
                    break;
                case ("defaultLevelingPadGravel"):
                    iniFile.IniWriteValue("Soils", "defaultLevelingPadSoilsPhi",
                        soil.Phi.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + "defaultLevelingPadSoilsCoh",
                        soil.Coh.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + "defaultLevelingPadSoilsGamma",
                        soil.Gamma.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", "defaultLevelingPadSoilsType", soil.SelectedSoilItemIndex.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", "SpecificGravity", soil.SpecificGravity.ToString(CultureInfo.InvariantCulture));
                    break;
                case ("defaultLevelingPadConcrete"):  //Phi":0.7 Cohesion":20.0 * 12.0 * 12.0 Unit Weight":140.0  Concrete 3000
                    iniFile.IniWriteValue("Soils", "defaultLevelingPadSoilsPhiConcrete",
                        soil.Phi.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + "defaultLevelingPadSoilsCohConcrete",
                        soil.Coh.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + "defaultLevelingPadSoilsGammaConcrete",
                        soil.Gamma.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", "defaultLevelingPadSoilsType",  soil.SelectedSoilItemIndex.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", "SpecificGravity", soil.SpecificGravity.ToString(CultureInfo.InvariantCulture));
                    break;
                case ("defaultInFillSoil"):
                    iniFile.IniWriteValue("Soils", "defaultInFillSoilsPhi",
                        soil.Phi.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + "defaultInFillSoilsCoh",
                        soil.Coh.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + "defaultInFillSoilsGamma",
                        soil.Gamma.ToString(CultureInfo.InvariantCulture));
                    soil.VoidRatio = soil.VoidRatio > 0 ? soil.VoidRatio : 0.4;
                    iniFile.IniWriteValue("Soils", "defaultInFillSoilsVoidRatio",
                        soil.VoidRatio.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + "defaultInFillSoilsGammaSat",
                        soil.GammaSat.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", "defaultInFillSoilsType", soil.SelectedSoilItemIndex.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", "defaultSpecificGravity", soil.SpecificGravity.ToString(CultureInfo.InvariantCulture));
                    break;
                case ("surchargeSoil"):
                    iniFile.IniWriteValue("Soils", sUnits + "SurchargeSoilGamma",
                        soil.Gamma.ToString(CultureInfo.InvariantCulture));
                    break;
                case ("defaultdrainZoneSoil"):
                    iniFile.IniWriteValue("Soils", "defaultdrainZonePhi",
                        soil.Phi.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + "defaultdrainZoneCoh",
                        soil.Coh.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + "defaultdrainZoneGamma",
                        soil.Gamma.ToString(CultureInfo.InvariantCulture));
                    soil.VoidRatio = soil.VoidRatio > 0 ? soil.VoidRatio : 0.4;
                    iniFile.IniWriteValue("Soils", "defaultdrainZoneVoidRatio",
                        soil.VoidRatio.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", sUnits + "defaultdrainZoneGammaSat",
                        soil.GammaSat.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", "defaultdrainZoneType", soil.SelectedSoilItemIndex.ToString(CultureInfo.InvariantCulture));
                    iniFile.IniWriteValue("Soils", "defaultSpecificGravity", soil.SpecificGravity.ToString(CultureInfo.InvariantCulture));
                    break;
            }
        }
    }
}
