/*
 * Declares a Utils class in the ClsUtils namespace that has no members.
 */
namespace ClsUtils
{
    public class Utils
    {
    }
}
