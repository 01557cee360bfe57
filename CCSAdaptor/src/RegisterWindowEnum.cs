/*
 * Defines the radix and grid-or-tree choices passed to SetDisplayRadix and SetDisplayMode and
 * returned by their getters.
 */
namespace CCSAdaptor
{
    /// <summary>
    /// Holds only the nested enums and has no members of its own.
    /// </summary>
    public class RegisterWindowEnum
    {
        public enum DisplayRadix
        {
            eHexRadix = 0,
            eTIHexRadix = 1,
            eDecRadix = 2,
            eOctRadix = 3,
            eBinRadix = 4,
            eFloatRadix = 5,
            /// <summary>
            /// Aliases share values, so eHexRadix, HexRadix and hexadecimal are all 0 and compare
            /// equal, and ToString on such a value may return any of its names.
            /// </summary>
            HexRadix = eHexRadix, TIHexRadix = eTIHexRadix, DecRadix = eDecRadix,
            OctRadix = eOctRadix, BinRadix = eBinRadix, FloatRadix = eFloatRadix,
            hexadecimal = eHexRadix, tiHex = eTIHexRadix, decimalism = eDecRadix,
            octalism = eOctRadix, binary = eBinRadix, floatingPoint = eFloatRadix
        }

        public enum DisplayViewMode
        {
            eGrid = 0,
            eTree = 1,
            /// <summary>
            /// DisplayGroup equals eGrid (0) and DisplayBitField equals eTree (1).
            /// </summary>
            DisplayGroup = eGrid, DisplayBitField = eTree
        }
    }
}
