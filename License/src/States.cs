/*
 * Three states; Free is zero and so the default of a States field.
 */
namespace License 
{
    public enum States 
    {
        Free,
        Activated,
        Error
    }
}
