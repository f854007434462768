/*
 * Checks an activation response read from file against the local license. The code and PC id must
 * match their stored MD5 hashes, and a time-boxed code must still lie within its period counted
 * from the first activation.
 */
using System;

namespace License
{
    public static class ActivationResponseValidator
    {
        public static void ValidateTheCode(this ActivationResponse response, String code)
        {
            // response.code holds the MD5 of the code as written by OperationResponseToXML, so the
            // plain code is hashed before comparing.
            var md = Library.UI_MD5.GetMD5(code);
            if (!response.code.Equals(md))
                throw new IncompatibleCodeError();
            CodeExploded cx = new CodeExploded(code);
            TimeLicComponent lex = cx.GetTime();
            if (lex is TimeBoxedLic)
            {
                TimeBoxedLic lt = (TimeBoxedLic)lex;
                TimeSpan span = lt.getLicensePeriod();
                // For example, a first activation plus a 30-day span that ends before now throws
                // LicenseExpiredError; codes that decode to UnlimitedLic skip this check.
                if (response.FirstActivation + span < DateTime.Now)
                    throw new LicenseExpiredError();
            }
        }

        public static void ValidatePCID(this ActivationResponse response, String PCID)
        {
            if (!response.PCID.Equals(
                Library.UI_MD5.GetMD5(PCID)))
                throw new IncompatiblePCIDError();
        }
    }
}
