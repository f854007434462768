/*
 * Modules of the textile application. Each GetHash returns the text that explodeModule matches
 * against the header after its fourth character, and ToString gives the display name. GetApp
 * attaches the matched module to the decoded application.
 */
using System;

namespace License
{
    public class ZWTextileBase : ModuleComponent
    {
        public override string ToString()
        {
            return "Base";
        }
        /// <summary>
        /// Shares "C" with LicTime, but the two are read from different header positions, so they
        /// do not clash.
        /// </summary>
        public override String GetHash()
        {
            return "C";
        }
    }

    public class ZWTextilePlot : ModuleComponent
    {
        public override string ToString()
        {
            return "Plot";
        }
        public override String GetHash()
        {
            return "P";
        }
    }

    public class ZWTextileLadiesGrids : ModuleComponent
    {
        public override string ToString()
        {
            return "Ladies_Grids";
        }
        /// <summary>
        /// Two characters, so a code with this module has a six-character header.
        /// </summary>
        public override String GetHash()
        {
            return "LG";
        }
    }

    public class ZWTextileImport : ModuleComponent
    {
        public override string ToString()
        {
            return "Import";
        }
        public override String GetHash()
        {
            return "I";
        }
    }
}
