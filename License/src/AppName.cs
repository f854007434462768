/*
 * Gives each product a class that reports its display name through ToString and a one-letter code
 * through GetHash, both overriding members of the AppComponent base. The subclasses hold no state,
 * so callers can create them freely, choose a product by its type and then read either text form
 * from it.
 */
using System;

namespace License 
{
    
    /// <summary>
    /// Intermediate base that adds nothing itself; it keeps the product classes apart from the
    /// version classes, which also derive from AppComponent.
    /// </summary>
    public class AppName : AppComponent
    {
        public AppName() { }
        
    }


    public class ZWTraffic : AppName
    {
        public override string ToString()
        {
            return "ZWTraffic";
        }

        /// <summary>
        /// The letter does not follow from the name. The nine codes in this file are all different,
        /// so a new product needs a letter that is not already used here.
        /// </summary>
        public override String GetHash()
        {
            return "D";
        }
    }

    public class ZWNesting : AppName
    {
        public override string ToString()
        {
            return "ZWNesting";
        }

        public override String GetHash()
        {
            return "N";
        }    
    }

    public class ZWTextile : AppName
    {
        public override string ToString()
        {
            return "ZWTextile";
        }

        public override String GetHash()
        {
            return "L";
        }
    }

    public class ZWToolbox : AppName
    {
        public override string ToString()
        {
            return "ZWToolbox";
        }

        public override String GetHash()
        {
            return "T";
        }
    }

    public class ZWMetric : AppName
    {
        public override string ToString()
        {
            return "ZWMetric";
        }

        public override String GetHash()
        {
            return "P";
        }
    }

    public class ZWBlocks : AppName
    {
        public override string ToString()
        {
            return "ZWBlocks";
        }

        public override String GetHash()
        {
            return "B";
        }
    }

    public class ZWGeo : AppName
    {
        public override string ToString()
        {
            return "ZWGeo";
        }

        public override String GetHash()
        {
            return "E";
        }
    }

    public class ZWDrill : AppName
    {
        public override string ToString()
        {
            return "ZWDrill";
        }

        public override String GetHash()
        {
            return "K";
        }
    }

    public class ZWDraft : AppName
    {
        public override string ToString()
        {
            return "ZWDraft";
        }

        public override String GetHash()
        {
            return "W";
        }
    }
    
}
