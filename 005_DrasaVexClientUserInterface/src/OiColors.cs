/*
 * Provides a fixed dark green and a fixed dark red, each built anew on every access.
 */
using System.Drawing;

namespace DrasaVex.Client.UserInterface {
    public static class OiColors {
        public static Color OkOnWhite => Color.FromArgb(0, 136, 0);

        public static Color BadOnWhite => Color.FromArgb(170, 0, 0);
    }
}
