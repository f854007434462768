/*
 * Response types that turn an operation's outcome into a tagged string made of labels, separators
 * and values.
 */
using System;
using Library;

namespace License{
	public class NullResponse : OperationResponse
	{
            public NullResponse() : base()
            {
                  // Gives a null response a bare Exception, so es is set even when no real error
                  // occurred.
                  es = new Exception();
            }
	}

      public class ErrorResponse : OperationResponse{
           public ErrorResponse(Exception error)
            {
              es = error;
            }
      
            public static string Hash(){
                  return "ERR";
            }
      
            public override string ToString()
            {
              // For example, "ERR", then VALSEPARATOR, then the exception's full type name, such
              // as System.Exception.
              return Hash()+VALSEPARATOR+es.GetType().ToString();
            }
      }
      
      public class CheckResponse : OperationResponse{
            
          public DBStates _state;
          public DateTime _firstActivation;
      
          public override string ToString()
            {
              string states = _state.ToString();
              // Hash resolves to this class's own static "Check", hiding the base version.
              string value = Hash()+RESPSEPARATOR+Label()+VALSEPARATOR+states;
              // Adds the activation date only when it differs from the default DateTime value,
              // that is, when one was set.
              if(!_firstActivation.Equals(new DateTime()))
                  value = value + RESPSEPARATOR + ActivationDate() + VALSEPARATOR + new TimeStamp(_firstActivation).ToString();
              return value;
            }

          /// <summary>
          /// Host and HostHash are not part of the string produced by ToString.
          /// </summary>
          private string host;
          public string Host{
                set{this.host = value;}
                get{return this.host;}
          }

          private string host_hash;
          public string HostHash{
                set{this.host_hash = value;}
                get{return this.host_hash;}
          }

          /// <summary>
          /// Static hiding means a call made through OperationResponse still reaches the base Hash.
          /// </summary>
          new public static string  Hash(){
                  return "Check";
          }

          public static string  Label(){
                  return "State";
          }
    
          public static string  ActivationDate(){
                  return "AD";
          }      
      }

      public class ResetResponse : OperationResponse
	{
            new public static string  Hash(){
            return "Reset";
            }
	}
    
}
