/*
 * An empty request returned when text or XML matches no request kind; its type hash is the base
 * "".
 */
namespace License
{
        public class NullRequest : OperationRequest
        {
            
        }
}
