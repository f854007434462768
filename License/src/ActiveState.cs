/*
 * A license state that always reports itself active.
 */
namespace License
{
        public class ActiveState : LicenseStateComponent
        {
            public override bool IsActive()
            {
                return true;
            }
        }
}
