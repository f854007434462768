/*
 * Checks what CodeExploded reads out of two fixed codes. Also checks how codes that fail the check
 * are refused, either by an exception from Validate or by false from IsValid.
 */
using License;
using Xunit;

namespace Tests
{
    public class CodeTests
    {
        [Fact]
        public void ReadsTheCodesParts()
        {
            var unlimited = new CodeExploded("1A2B-3F00-KD19-0000");
            Apka app = unlimited.GetApp();
            Assert.IsType<ZWTraffic>(app.GetApp());
            Assert.IsType<Ver2019>(app.GetVersion());
            Assert.IsType<FullModule>(app.GetModule());
            Assert.IsType<LicCommercial>(unlimited.GetLicType());
            Assert.IsType<UnlimitedLic>(unlimited.GetTime());

            // This second code gives the time-boxed case, whose period is 30 days.
            var timeBoxed = new CodeExploded("1A2B-A01E-EL20C-0000");
            app = timeBoxed.GetApp();
            Assert.IsType<ZWTextile>(app.GetApp());
            Assert.IsType<Ver2020>(app.GetVersion());
            Assert.IsType<ZWTextileBase>(app.GetModule());
            Assert.IsType<LicEdu>(timeBoxed.GetLicType());
            var time = Assert.IsType<TimeBoxedLic>(timeBoxed.GetTime());
            Assert.Equal(30, time.getLicensePeriod().TotalDays);
        }

        [Fact]
        public void RefusesCodesThatFailTheCheck()
        {
            Assert.Throws<EmptyCodeError>(() => new CodeExploded("").Validate());
            // The same code that parses cleanly in ReadsTheCodesParts still throws here, so
            // reading a code's parts doesn't mean it passes validation.
            Assert.Throws<InvalidCodeError>(() => new CodeExploded("1A2B-3F00-KD19-0000").Validate());
            // IsValid reports false for this three-group code instead of throwing.
            Assert.False(new CodeExploded("1A2B-3F00-KD19").IsValid());
        }
    }
}
