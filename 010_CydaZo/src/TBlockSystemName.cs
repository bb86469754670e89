/*
 * Lists the block systems: None (the enum's default), Gravix and Optima.
 */
namespace CydaZo
{ 
    public enum TBlockSystemName
    {
        None,
        Gravix,
        Optima
    }
}
