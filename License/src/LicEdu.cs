/*
 * The license type that explodeLicType decodes from header character "E".
 */
using System;

namespace License
{
    public class LicEdu : LicTypes
    {
        public override String GetHash()
        {
            return "E";
        }
    }
}
