/*
 * Version classes follow the same pattern as the product classes: ToString gives the four-digit
 * year and GetHash gives its last two digits, so Ver2019 yields 2019 and 19.
 */
using System;
                     
namespace License 
{
    /// <summary>
    /// To add a version, add one more subclass that overrides both methods in this pattern.
    /// </summary>
    public class AppVer : AppComponent 
    {
        public AppVer() {}
    }

    public class Ver2018 : AppVer
    {
        public override string ToString()
        {
            return "2018";
        }

        public override String GetHash()
        {
            return "18";
        }
    }

    public class Ver2019 : AppVer
    {
        public override string ToString()
        {
            return "2019";
        }

        public override String GetHash()
        {
            return "19";
        }
    }

    public class Ver2020 : AppVer
    {
        public override string ToString()
        {
            return "2020";
        }

        public override String GetHash()
        {
            return "20";
        }
    }
}
