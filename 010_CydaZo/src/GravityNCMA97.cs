namespace CydaZo;

/// <summary>
/// Gravity wall design according to NCMA (2009) design manual, 3rd ed.
/// </summary>
public class GravityNCMA97 : GravityDesign
{
    /// <summary>
    /// Create a new instance of the GravityNCMA97 class.
    /// </summary>
    public GravityNCMA97()
    { }

    /// <summary>
    /// Create a new instance of the GravityNCMA97 class.
    /// </summary>
    /// <param name="section">A required Section parameter</param>
    public GravityNCMA97(Section section)
        : base(section)
    {
        // Building with a section sets that section's design method as a side effect.
        section.DesignMethod = TDesignMethod.NCMA_09_3rd_Ed;
    }

    /// <summary>
    /// CalcInitialize Routine.
    /// </summary>
    /// <param name="section"> The current section.</param>
    /// <param name="wallStructure">The Current WallStructure.</param>
    public override void CalcInitialize(Section section, WallStructure wallStructure)
    {
        // This calls the base routine and adds nothing.
        base.CalcInitialize(section, wallStructure);
    }
}
