/*
 * Base for responses. It carries the code and PC id hashes that OperationResponseToXML.Read fills
 * in, an exception slot and a status. Subclasses render their text with RESPSEPARATOR after each
 * entry and VALSEPARATOR between a label and its value.
 */
using System;

namespace License
{
        public class OperationResponse
        {
            public const Char RESPSEPARATOR = ';';

            public const Char VALSEPARATOR = ':';

            private DBOperationStatus _status;

            /// <summary>
            /// OperationResponseToXML writes this as the "ES" element when it is set and rethrows
            /// it when it reads an ErrorResponse.
            /// </summary>
            public Exception es;

            public string code
            { 
                get; 
                set ;
            }

            public string PCID 
            { 
                get; 
                set; 
            }

            public DBOperationStatus status
            {
                get { return _status; }
            }
        }
}
