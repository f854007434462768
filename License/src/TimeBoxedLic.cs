/*
 * A time-limited license holding a period in days and an install date from which the expiration
 * date is counted.
 */
using System;

namespace License
{
    public class TimeBoxedLic : TimeLicComponent
    {
        int _licPeriod;
        /// <summary>
        /// Stays at the default DateTime until SetInstalationDate is called, and ExpirationDate
        /// counts from it.
        /// </summary>
        DateTime _installDate;
        public TimeBoxedLic()
        {
            _licPeriod = 0;
        }

        public TimeBoxedLic(int licPeriod)
        {
            _licPeriod = licPeriod;
        }

        public override String ToString()
        {
            // The expiration date is shown as day-month-year, for example "05-03-2021".
            return (ExpirationDate().ToString("dd-MM-yyyy"));
        }

        public DateTime ExpirationDate()
        {
            var t = TimeSpan.FromDays(_licPeriod);
            var expDay = _installDate + t;
            return expDay;
        }
        /// <summary>
        /// A random value from 10 to 15 goes through UIMath.DecToHex as the first character,
        /// followed by the period in at least three uppercase hex digits: 30 days gives "01E" and
        /// 365 gives "16D". encodeTimeLicense reads the characters after the first back as the
        /// period.
        /// </summary>
        public override String GetHash()
        {
            Random tmp = new Random();

            var num1 = tmp.Next(10, 16);
            String result = Library.UIMath.DecToHex(num1,1);

            result += _licPeriod.ToString("X3");

            return result;
        }

        public TimeSpan getLicensePeriod()
        {
            // Whole days only, so 30 gives a span of exactly 30 days.
            var a = new TimeSpan(_licPeriod, 0, 0, 0);
            return a;
        }

        public void SetInstalationDate(DateTime dt)
        {
            _installDate = dt;
        }
    }
}
