/*
 * Parses the ";"-separated text of OperationRequest.ToString back into a request object, choosing
 * the subclass from the first field.
 */
using System;
using Library;

namespace License
{
    public class OperationRequestFactory
    {
        static public OperationRequest Create(String val)
        {
            // Empty input or fewer than three fields yields a NullRequest instead of an exception;
            // "C;code;" passes because Split returns three elements.
            if (val.Length == 0)
                return new NullRequest();

            var elems = val.Split(OperationRequest.SEPARATOR.ToCharArray());
            if (elems.Length < 3)
                return new NullRequest();

            // Each kind is matched by asking a throwaway instance for its hash, so the letters are
            // defined only in the request classes.
            if (elems[0].Equals(new ActivationRequest().GetHash()))
            {
                var a = new ActivationRequest(elems[1], elems[2]);
                // ActivationRequest.ToString always writes this fourth field, so a missing one
                // means the text came from elsewhere.
                if (elems.Length > 3)
                    a.host = elems[3];
                return a;
            }

            if (elems[0].Equals(new CheckRequest().GetHash()))
            {
                // Only the code is kept for a check request; any PC id field is dropped.
                var a = new CheckRequest(elems[1]);
                return a;
            }

            if (elems[0].Equals(new LockRequest().GetHash()))
            {
                var a = new LockRequest(elems[1], elems[2]);
                return a;
            }

            if (elems[0].Equals(new ReturnRequest().GetHash()))
            {
                var a = new ReturnRequest(elems[1], elems[2]);
                return a;
            }


            return new NullRequest();
        }
    }
}
