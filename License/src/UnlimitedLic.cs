/*
 * A license with no time limit. Its hash is a random value from 1 to 8 through UIMath.DecToHex,
 * followed by Randomize.calHex output, so it differs on each call. encodeTimeLicense recognizes it
 * only by a digit first character.
 */
using System;
using Library;
namespace License
{
    public class UnlimitedLic : TimeLicComponent
    {
        public override String GetHash()
        {
            Random tmp = new Random();

            var num1 = tmp.Next(1, 9);
            String result = Library.UIMath.DecToHex(num1,1);
            result += Randomize.calHex(0xfff);
            return result;
        }

        public override String ToString()
        {
            return "---";
        }
    }
}
