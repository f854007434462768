/*
 * Exceptions for license update failures, all derived from UpdateError so one catch covers them;
 * they carry no message, so the type alone gives the cause.
 */
using System;

namespace License
{
        public class UpdateError : Exception {}
        public class SelectTheCodeToInsertInDB : UpdateError
        {
        }
        public class FailedToUpdate1LicenseWith2Licences : UpdateError
            {}
        public class FailedToUpdateByEmptyCode : UpdateError
        {}
        public class FailedToUpdateByInvalidCode : UpdateError
            {}
        public class FailedToUpdateInvalidLicense : UpdateError
                {}
}
