/*
 * A request of type "S" built from a code alone, so its text form has an empty PC id.
 */
using System;

namespace License
{
        public class ResetRequest : OperationRequest
        {
            public ResetRequest(String code) : base(code){}

            public override String GetHash()
            {
                return "S";
            }
        }
}
