/*
 * A request of type "L". OperationRequestFactory rebuilds it from the code and PC id fields of its
 * text form.
 */
using System;

namespace License
{
    public class LockRequest : OperationRequest
        {
            public LockRequest() : base()
            {}

            public LockRequest(String code, String PCID) : base(code, PCID)
            {
            }

            public override String GetHash()
            {
                return "L";
            }
        }
}
