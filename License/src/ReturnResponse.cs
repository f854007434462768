/*
 * The response text for a return is "Return;"; OperationResponseToXML.Read accepts it and checks
 * its checksum.
 */
using System;

namespace License
{
        public class ReturnResponse : OperationResponse
        {
            public override String ToString()
            {
                return Hash()  + RESPSEPARATOR;
            }

            public static String Hash()
            {
                return "Return";
            }
        }
}
