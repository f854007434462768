/*
 * Builds an activation request, which adds a host name after the common request fields.
 */
using System;

namespace License
{
        public class ActivationRequest : OperationRequest
        {
            String _host;
            
            public ActivationRequest(): base()
            {}

            public ActivationRequest(String code, String PCID) : base(code, PCID)
            {
            }

            public override String GetHash()
            {
                return "A";
            }

            public override string ToString()
            {
                // The host goes after the base text with its own trailing ";", as in
                // "A;code;pcid;host;". OperationRequestFactory.Create reads that fourth field back
                // as the host.
                return base.ToString() + host + OperationRequest.SEPARATOR;
            }
            public String host
            {
                get { return _host; }
                set { _host = value; }
            }
        }
}
