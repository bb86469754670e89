namespace CydaZo.Systems
{
    /// <summary>
    /// The drawing surface a block system draws on; BlockSystem.GetPoint flips Y against its
    /// height.
    /// </summary>
    public class MyCAD
    {
        public double Height;
    }
}
