/*
 * Colour helpers that keep alpha and scale each channel. Lightening multiplies by 1.5 and caps at
 * 255, so 200 becomes 255 and 100 becomes 150. Darkening halves and truncates, so 201 becomes 100.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FenriZo
{
    class Utilities
    {
        public static Color LightenColour(Color c)
        {
            byte a = c.A;
            byte r = (int)(c.R * 1.5) > 255 ? (byte)255 : (byte)(c.R * 1.5);
            byte g = (int)(c.G * 1.5) > 255 ? (byte)255 : (byte)(c.G * 1.5);
            byte b = (int)(c.B * 1.5) > 255 ? (byte)255 : (byte)(c.B * 1.5);
            return Color.FromArgb(a, r, g, b);
        }
        public static Color DarkenColour(Color c)
        {
            return Color.FromArgb(c.A, (byte)(c.R * 0.5), (byte)(c.G * 0.5), (byte)(c.B * 0.5));
        }
    }
}
