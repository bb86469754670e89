/*
 * Reuses the inherited gravity design, but once the base constructor has run it marks the section
 * as AASHTO 2002.
 */
namespace CydaZo.DESIGN.GRAVITY_DESIGN.AASHTO_AWS
{
    internal class GravityAASHTO2002Gravix : GravityNCMA97Gravix
    {
        public GravityAASHTO2002Gravix(Section section) : base(section)
        {
            section.DesignMethod = TDesignMethod.AASHTO_2002;
        }
    }
}
