/*
 * A module whose display text is empty; explodeModule does not produce it.
 */
namespace License
{
    public class FullModule : ModuleComponent
    {
        public override string ToString()
        {
            return "";
        }
    }
}
