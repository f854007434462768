/*
 * A license state that always reports itself inactive.
 */
namespace License
{
        public class UnKnownState : LicenseStateComponent
        {
            public override bool IsActive()
            {
                return false;
            }
        }
}
