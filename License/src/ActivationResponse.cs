/*
 * Holds the first-activation date sent back for an activation and renders it as the response text
 * that OperationResponseToXML stores and checksums.
 */
using System;

namespace License
{
        public class ActivationResponse : OperationResponse
        {
            DateTime _firstActivation;

            public DateTime FirstActivation
            {
                set { _firstActivation = value; }
                get { return _firstActivation; }
            }

            public override String ToString()
            {
                // Produces "Activate;Date:" followed by the Library.TimeStamp text of the date and
                // a closing ";".
                return Hash() + RESPSEPARATOR + DateLabel() + VALSEPARATOR + new Library.TimeStamp(_firstActivation).ToString() + RESPSEPARATOR;
            }

            public static String Hash()
            {
                return "Activate";
            }

            public static String DateLabel()
            {
                return "Date";
            }
        }
}
