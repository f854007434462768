/*
 * Base for the parts a license code decodes into; each part reports through GetHash the code
 * fragment it matches, which is empty by default.
 */
using System;

namespace License
{
    public abstract class AppComponent
    {
        public virtual String GetHash()
        {
            return "";
        }
    }

    //LT
    public class ZWTrafficLT : AppComponent
    {
        /// <summary>
        /// explodeModule matches "LT" against the header text after its fourth character.
        /// </summary>
        public override string ToString()
        {
            return "LT";
        }
        public override String GetHash()
        {
            return "LT";
        }
    }
}
