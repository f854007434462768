/*
 * Lists one success value and three error values for a database operation.
 */
namespace License 
{   
    public enum DBOperationStatus 
    {
        IsOk,
        eAlreadyActivated,
        eInvalidCode,
        eDBOperationError

    }
}
