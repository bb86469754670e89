namespace CydaZo
{
    /// <summary>
    /// A point of a log-spiral failure surface, kept in the lists of EarthStructure. Nothing in
    /// the engine reads its contents yet.
    /// </summary>
    public class ClassLgSpiralPts
    {
    }
}
