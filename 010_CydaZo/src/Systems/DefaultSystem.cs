/*
 * A BlockSystem that lays nothing out: its constructor only turns on GlobalVar.Gravity,
 * SectionStackCode returns an empty string, and both layout overrides have empty bodies.
 */
namespace CydaZo.Systems
{
    class DefaultSystem : BlockSystem
    {
        public DefaultSystem(Section analysis)
        {
            GlobalVar.Gravity = true;
        }

        public override string SectionStackCode(double designht)
        {
            return "";
        }

        public override void CreateLayoutBlocks(Section section, double textHt, bool drawAll)
        {
        }

        public override void SystemLayout( TCalcMode calc)
        {
        }
    }
}
