/*
 * Fixed colour palette for marking cell states; other code compares against these values, as
 * B2BigGridBandColumn.IsCalculate does with Calculated.
 */
using System.Drawing;

namespace DrasaVex.Client.Main.ViewModel.Constants
{
    public static class B2Color
    {
        public static readonly Color Calculated   = Color.FromArgb(255, 255, 255, 192);
        public static readonly Color Readonly     = Color.FromArgb(255, 226, 226, 226);
        public static readonly Color SelectedCell = Color.FromArgb(255, 255, 192, 255);
        public static readonly Color Dynamic      = Color.FromArgb(255, 192, 255, 255);
        public static readonly Color Dictionary   = Color.FromArgb(255, 255, 255);
        public static readonly Color Dialog       = Color.FromArgb(255, 255, 255, 255);
        /// <summary>
        /// Color equality also compares name state, so a named colour such as this one is not equal
        /// to a FromArgb colour with the same components.
        /// </summary>
        public static readonly Color Merge        = Color.LightCyan;
        public static readonly Color Ordinar      = Color.FromArgb(255, 255, 255, 255);
        public static readonly Color Dim          = Color.DarkGray;
        public static readonly Color ErrorCell    = Color.Gold;
        public static readonly Color ErrorRowBigData = Color.MistyRose;
        public static readonly Color None         = Color.FromArgb(0, 0, 0, 0);
    }

}
