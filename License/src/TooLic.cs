/*
 * Declares two exception families for licence codes: CodeError subtypes for faults in a code
 * itself, and ActivationError subtypes for failed activations such as connection, permission,
 * database, lock or expiry problems. It also declares AppComponent-based abstract types for
 * licence kinds, licence state and time-limited licences.
 */
using System;
using Library;
namespace License
{
    #region Exceptions
    /// <summary>
    /// None of these exceptions carries a message or data, so the thrown type alone identifies the
    /// failure.
    /// </summary>
    public class CodeError : Exception { }
    public class CodeForNoneOfApplicationError : CodeError { }
    public class CodeChecksummError : CodeError { }
    public class CodeTypeError : CodeError { }

    /// <summary>
    /// Catching ActivationError handles every activation failure below in one clause.
    /// </summary>
    public class ActivationError : Exception { }
    public class EmptyCodeError : ActivationError { }
    public class InvalidCodeError : ActivationError { }
    public class ConectionError : ActivationError { }
    public class ConectionTimeOutError : ActivationError { }
    public class ConnectionHaveBeenBroken : ActivationError { }
    public class ElevatedPermisionsRequiredError : ActivationError { }
    public class ApplicationNotInstalledError : ActivationError { }
    public class CodeHaveBeedActivatedBefore : ActivationError { }
    public class CodeHasBeedUpdated : ActivationError { }
    public class BeforeActivationReturnOldDocError : ActivationError { }
    public class CodeHasBeedLocked : ActivationError { }
    public class UnhandeledRequest : ActivationError { }
    public class LicenseExpiredError : ActivationError { }
    public class CodeUnknownError : ActivationError { }
    public class InvalidPCError : ActivationError { }
    public class DBIsNotRuningError : ActivationError { }
    public class DBOperationError : ActivationError { }
    public class NullResponseError : ActivationError { }
    #endregion

    #region Base

    public class ModuleComponent : AppComponent {
    }
    public abstract class LicTypes : AppComponent { }
    public class LicUnknown : LicTypes { }

    public abstract class LicenseStateComponent : AppComponent {
        /// <summary>
        /// Each concrete state must say whether it counts as active.
        /// </summary>
        public abstract bool IsActive();
    }
    /// <summary>
    /// Because ExpiringState derives from ActiveState, anything accepting an ActiveState also
    /// accepts an expiring one.
    /// </summary>
    public class ExpiringState : ActiveState { }
    #endregion

    #region Liceses

    public abstract class TimeLicComponent : AppComponent { }
    #endregion
}
