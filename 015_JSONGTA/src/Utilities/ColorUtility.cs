/*
 * Parses a "#AARRGGBB" hex string into a Color and falls back to opaque black.
 */
using System.Drawing;
using System.Globalization;

namespace JSON.GTA.Utilities
{
    public class ColorUtility
    {
        public static Color ToColor(string strHxColor)
        {
            try
            {
                if (strHxColor.Length == 0)
                    return Color.FromArgb(0, 0, 0);
                // The four pairs after the first character are alpha, red, green and blue; a
                // seven-character "#RRGGBB" throws at the last Substring and ends in the catch as
                // black.
                return Color.FromArgb(int.Parse(strHxColor.Substring(1, 2), NumberStyles.AllowHexSpecifier),
                                      int.Parse(strHxColor.Substring(3, 2), NumberStyles.AllowHexSpecifier),
                                      int.Parse(strHxColor.Substring(5, 2), NumberStyles.AllowHexSpecifier),
                                      int.Parse(strHxColor.Substring(7, 2), NumberStyles.AllowHexSpecifier));
            }
            catch
            {
                return Color.FromArgb(0, 0, 0);
            }
        }
    }
}
