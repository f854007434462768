/*
 * The license type that explodeLicType decodes from header character "T".
 */
using System;

namespace License
{
    public class LicTest : LicTypes
    {
        public override String GetHash()
        {
            return "T";
        }
    }
}
