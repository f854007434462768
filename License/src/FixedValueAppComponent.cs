/*
 * A decoded part that keeps a raw code fragment as its hash. It is used for the outer code fields
 * and for any fragment that matches no known type.
 */
using System;

namespace License
{
    public class FixedValueAppComponent : AppComponent
    {
        String _val;

        /// <summary>
        /// explodeApplication uses this empty form for an unknown application character.
        /// </summary>
        public FixedValueAppComponent()
        {
            _val = "";
        }

        public FixedValueAppComponent(String val)
        {
            _val = val;
        }

        public override String GetHash()
        {
            return _val;
        }

    }
}
