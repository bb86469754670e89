namespace CydaZo
{
    /// <summary>
    /// How the vertical load on a limited-mass wall is taken: the simplified method caps the
    /// counted height at the hinge height, the coherent one counts the whole design height.
    /// </summary>
    public enum TAnalysisMethod
    {
        taSimplified,
        taCoherent
    }
}
