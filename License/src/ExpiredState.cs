/*
 * A license state that always reports itself inactive.
 */
namespace License
{
        public class ExpiredState : LicenseStateComponent
        {
            public override bool IsActive()
            {
                return false;
            }
        }
}
