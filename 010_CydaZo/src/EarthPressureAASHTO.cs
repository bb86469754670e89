namespace CydaZo
{
    /// <summary>
    /// Earth pressure of the AASHTO methods; the AASHTO rules themselves are taken in
    /// EarthPressure by the section's design method, so this class builds on it as it is.
    /// </summary>
    public class EarthPressureAASHTO : EarthPressure
    {
        public EarthPressureAASHTO() : base() { }

        public EarthPressureAASHTO(WallStructure wallStructure, bool external) : base(wallStructure, external) { }

        public EarthPressureAASHTO(Section section, bool external) : base(section, external) { }

        public EarthPressureAASHTO(Section section, WallStructure wallStructure, bool external) : base(section, wallStructure, external) { }
    }
}
