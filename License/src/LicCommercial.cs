/*
 * The license type that explodeLicType decodes from header character "K".
 */
using System;

namespace License
{
    public class LicCommercial : LicTypes
    {
        public override String GetHash()
        {
            return "K";
        }
    }
}
