/*
 * Method groups: Configure 0, Validate 1, Others 2.
 */
namespace AppFrameWork
{
    public enum MethodCategory
    {
        Configure,
        Validate,
        Others
    }
}
