/*
 * Response states read from check responses; Unknown is zero and the fallback.
 */
namespace License 
{   
    public enum DBStates 
    {
        Unknown,
        Free,
        Activated,
        Updated,
        Locked,
        Ended
    }
}
