/*
 * The license type for header character "C". explodeLicType creates it with the parameterless
 * constructor, so the period held there is 0.
 */
using System;

namespace License
{
    public class LicTime : LicTypes
    {
        int _licPeriod;
        public LicTime()
        {
            _licPeriod = 0;
        }

        public LicTime(int licPeriod)
        {
            _licPeriod = licPeriod;
        }

        public override String GetHash()
        {
            return "C";
        }
    }
}
