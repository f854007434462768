/*
 * Exceptions for offline request and response files; all derive from OfflineOperationError, so one
 * catch covers them. The XML readers throw the invalid and corrupted kinds, and the response
 * validator throws the incompatible ones.
 */
using System;

namespace License
{
    public class OfflineOperationError : Exception {}
    public class InvalidOfflineOperationFile : OfflineOperationError
    {
    }
    public class IncompatibleCodeError : OfflineOperationError
    {
    }
    public class IncompatiblePCIDError : OfflineOperationError
    {
    }
    public class CorruptedOfflineOperationFile : OfflineOperationError
    {
    }
}
