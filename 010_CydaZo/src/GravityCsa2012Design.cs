namespace CydaZo
{
    /// <summary>
    /// Gravity wall design by CAN/CSA S6, on the LRFD 2012 checks.
    /// </summary>
    public class GravityCsa2012Design : GravityLRFD2012Design
    {
        public GravityCsa2012Design(Section section) : base(section)
        {
            Section.DesignMethod = TDesignMethod.CAN_CSA_S6;
        }
    }
}
