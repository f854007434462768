/*
 * A request carries a Code and a PC id and serializes as "hash;code;pcid;". Subclasses supply the
 * hash letter, and OperationRequestFactory parses the same layout back. CheckRequest uses "C" and
 * may carry an empty PC id.
 */
using System;

namespace License
{
        public class OperationRequest
        {
            /// <summary>
            /// A code or PC id containing ";" would shift the fields when the factory splits the
            /// text.
            /// </summary>
            public static String SEPARATOR = ";";
            protected Code _code;
            protected String _PCID;

            public Code code
            {
                get { return _code; }
            }

            public String PC
            {
                get { return _PCID; }
            }

            public OperationRequest(String code, String PCID)
            {
                // Code strips spaces and tabs, so the stored code can differ from the string
                // passed in.
                _code = new Code(code);
                _PCID = PCID;
            }

            public OperationRequest(String code)
            {
                _code = new Code(code);
                _PCID = "";
            }

            public OperationRequest()
            {
                _code = new Code("");
                _PCID = "";
            }

            public virtual String GetHash()
            {
                return "";
            }

            public override string ToString()
            {
                // LockRequest("AB-12", "PC1") gives "L;AB-12;PC1;". The trailing ";" makes Split
                // return an extra empty element, four in all.
                return GetHash() + SEPARATOR + _code + SEPARATOR + _PCID + SEPARATOR;
            }
        }

        public class CheckRequest : OperationRequest
        {
            /// <summary>
            /// These constructors run the base parameterless constructor first and then overwrite
            /// both fields.
            /// </summary>
            public CheckRequest()
            {
                _code = new Code("");
                _PCID = "";
            }

            public CheckRequest(String code)
            {
                _code = new Code(code);
                _PCID = "";
            }

            public CheckRequest(String code, String PCID)
            {
                _code = new Code(code);
                _PCID = PCID;
            }

            public override String GetHash()
            {
                return "C";
            }
        }
}
