/*
 * Turns a response text into one of the OperationResponse subclasses. Create first tests the first
 * three characters for the error tag. Otherwise it splits the text into fields and picks a check,
 * activation, return or lock response by the label of the first field, reading the state and
 * first-activation date where they are present. Empty text or an unknown label yields a
 * NullResponse, and encodeState maps the state text onto DBStates.
 */
using System;
using Library;

namespace License 
{   
    public class OperationResponseFactory
    {
        public static OperationResponse Create(string txt)
        {
            if (txt.Length == 0)
            {
                return new NullResponse();
            }
            else if (txt.Substring(0, 3).Equals(ErrorResponse.Hash())) 
            {
                // Index 3 is skipped as the separator after the three-character tag, and the rest
                // is read as a type name.
                string err = txt.Substring(4);
                ActivationError ae;
                if (err.Equals("MySql.Data.MySqlClient.MySqlException"))
                {
                    ae = new DBIsNotRuningError();
                }
                else 
                {
                    // Type.GetType resolves a name that is not assembly-qualified only from the
                    // calling assembly or the core library. CreateInstance also needs a public
                    // parameterless constructor on the resolved type.
                    Type errorType = System.Type.GetType(err);
                    if (errorType != null && !typeof(ActivationError).IsAssignableFrom(errorType))
                    {
                        throw new InvalidCastException();
                    }
                    ae = (ActivationError)Activator.CreateInstance(errorType);
                }
                ErrorResponse er = new ErrorResponse(ae);
                return er;
            }
            else
            {
                string[] keys = txt.Split(OperationResponse.RESPSEPARATOR);
                string k = keys[0];
                string[] keyName = k.Split(OperationResponse.VALSEPARATOR);
                if (keyName[0].Equals(CheckResponse.Hash()))
                {
                    string st = keys[1];
                    string[] tmp = st.Split(OperationResponse.VALSEPARATOR);
                    // The state field must have a value after its separator, otherwise indexing
                    // tmp[1] throws.
                    string stat = tmp[1];

                    CheckResponse cr = new CheckResponse();

                    cr._state =  encodeState(stat);

                    // The first activation is optional, as in "Check;State:<state>;AD:<timestamp>".
                    if (keys.Length > 2 && keys[2].Split(OperationResponse.VALSEPARATOR)[0].Equals(CheckResponse.ActivationDate()))
                    {
                        // Replace removes every occurrence of the label and separator, leaving
                        // only the timestamp text for TimeStamp to parse.
                        cr._firstActivation = new TimeStamp(keys[2].Replace(CheckResponse.ActivationDate() + OperationResponse.VALSEPARATOR, "")).AsDate();
                    }

                    return cr;
                }
                else 
                {
                    if (keyName[0].Equals(ActivationResponse.Hash()))
                    {
                        ActivationResponse ar = new ActivationResponse();

                        // The date field is optional; without it, FirstActivation is not set here.
                        if (keys.Length > 1) 
                        {
                            string[] tmp = keys[1].Split(OperationResponse.VALSEPARATOR);

                            if (tmp[0].Equals(ActivationResponse.DateLabel()))
                            {
                                keys[1] = keys[1].Replace(ActivationResponse.DateLabel() + OperationResponse.VALSEPARATOR,"");
                                ar.FirstActivation = new TimeStamp(keys[1]).AsDate();
                            }
                            
                        }    

                        return ar;
                    }
                    else
                    {
                        // Return and lock responses read no fields beyond the label.
                        if (keyName[0].Equals(ReturnResponse.Hash()))
                        {
                            ReturnResponse rr = new ReturnResponse();
                            return rr;
                        }
                        else 
                        {
                            if (keyName[0].Equals(LockResponse.Hash()))
                            {                           
                                LockResponse lr = new LockResponse();
                                return lr;
                            }
                            else 
                            {
                                return new NullResponse();
                            }
                        }
                    }                    
                }
            }       
        }
        
        /// <summary>
        /// Compares case-sensitively with the enum names, so "Locked" maps to Locked, while
        /// "locked" or any unlisted text falls through to Unknown.
        /// </summary>
        private static DBStates encodeState(string txt)
        {
            if (txt.Equals(DBStates.Free.ToString()))           { return DBStates.Free;      }
            if (txt.Equals(DBStates.Activated.ToString()))      { return DBStates.Activated; }                
            if (txt.Equals(DBStates.Locked.ToString()))         { return DBStates.Locked;    }                            
            if (txt.Equals(DBStates.Updated.ToString()))        { return DBStates.Updated;   }
            if (txt.Equals(DBStates.Ended.ToString()))          { return DBStates.Ended;     }
            return  DBStates.Unknown;            
            
        }
    }
}
