/*
 * Reinforcing subtype that declares nothing beyond a parameterless constructor.
 */
namespace CydaZo
{
    public class ReinforcingStiffness : Reinforcing
    {
        public ReinforcingStiffness() { }
    }   
}
