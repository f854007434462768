/*
 * A request to return a license code, optionally with a PC identifier, that is tagged "R" by
 * GetHash.
 */
using Library;
using System.Security.Cryptography;

namespace License{
      public class ReturnRequest : OperationRequest{
            public ReturnRequest(){}

            public ReturnRequest(string code) : base(code)
            {
            }
            public ReturnRequest(string code, string PCID) : base(code, PCID){}

            public override string GetHash(){
              return "R";
            }
      }
}
