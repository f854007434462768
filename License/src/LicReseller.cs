/*
 * The license type that explodeLicType decodes from header character "R".
 */
using System;

namespace License
{
    public class LicReseller : LicTypes
    {
        public override String GetHash()
        {
            return "R";
        }
    }
}
