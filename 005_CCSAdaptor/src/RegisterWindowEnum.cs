/*
 * Defines the radix and grid-or-tree choices passed to SetDisplayRadix and SetDisplayMode and
 * returned by their getters.
 */
namespace CCSAdaptor
{
    public class RegisterWindowEnum
    {
        public enum DisplayRadix
        {
            eHexRadix = 0,
            eTIHexRadix = 1,
            eDecRadix = 2,
            eOctRadix = 3,
            eBinRadix = 4,
            eFloatRadix = 5
        }

        public enum DisplayViewMode
        {
            eGrid = 0,
            eTree = 1
        }
    }
}
