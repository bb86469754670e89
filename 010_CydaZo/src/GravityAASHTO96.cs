namespace CydaZo
{
    /// <summary>
    /// Gravity wall design by AASHTO 2002 (the 1996 gravity equations); the checks are those of
    /// GravityDesign, taken by the section's design method.
    /// </summary>
    public class GravityAASHTO96 : GravityDesign
    {
        public GravityAASHTO96(Section section) : base(section)
        {
            section.DesignMethod = TDesignMethod.AASHTO_2002;
        }
    }
}
