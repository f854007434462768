/*
 * The response text for a lock is just "Lock;" and carries no values.
 */
using System;

namespace License
{
        public class LockResponse : OperationResponse
        {
            public override String ToString()
            {
                return Hash() + RESPSEPARATOR;
            }

            public static String Hash()
            {
                return "Lock";
            }
        }
}
