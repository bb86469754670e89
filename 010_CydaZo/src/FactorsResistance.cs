namespace CydaZo
{
    /// <summary>
    /// Resistance factors for one load case: strength, extreme event and service.
    /// </summary>
    public class FactorsResistance
    {
        public string LoadCase { get; set; }
        public float ResStrength { get; set; }     // Value when loadcase is ST_I
        public float ResExtreme { get; set; }     // Value when loadcase is EX
        public float ResService { get; set; }     // Value when loadcase is SV

        public FactorsResistance() { }

        public FactorsResistance(string label, float strI, float ext, float service)
        {
            LoadCase = label;
            ResStrength = strI;
            ResExtreme = ext;
            ResService = service;
        }
        /// <summary>
        /// With this constructor the extreme and service values stay at 0.
        /// </summary>
        public FactorsResistance(string label, float strI)
        {
            LoadCase = label;
            ResStrength = strI;
        }
    }
}
