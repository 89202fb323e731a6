using System;
using System.Runtime.InteropServices;
using System.Windows;

namespace DrasaVex.Client.Main.ViewModel.Utils
{
    /// <summary>
    /// Converts between twips and screen pixels using the display's logical pixels per inch,
    /// measured separately per axis.
    /// </summary>
    public static class VideoConvert
    {
        /// <summary> Gets the device context for the screen display. </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetDC(IntPtr hWnd);

        /// <summary> Releases the device context for the screen display. </summary>
        [DllImport("user32.dll")]
        private static extern bool ReleaseDC(IntPtr hWnd, IntPtr hDC);

        /// <summary> Gets the device capabilities for which we provide a PPI. </summary>
        [DllImport("gdi32.dll")]
        private static extern int GetDeviceCaps(IntPtr hdc, int devCap);

        ///<summary>Конвертирует твипы в пиксели для указанного направления.</summary>
        ///<param name="twips">Кол-во твипов.</param>
        ///<param name="direction">Направление, для которого вычисляем PPI.</param>
        ///<returns>Пиксели.</returns>
        public static int ConvertTwipsToPixels(this int twips, MeasureDirection direction = MeasureDirection.Horizontal)
        {
            // A twip is 1/1440 inch, so pixels = twips * PPI / 1440; at 96 PPI, 1440 twips give 96
            // pixels and 15 twips give 1. The cast truncates toward zero, so 14 twips at 96 PPI
            // give 0.
            return (int)(twips * (double)GetPPI(direction) / (double)1440);
        }

        ///<summary>Конвертирует пиксели в твипы для указанного направления.</summary>
        ///<param name="pixels">Кол-во пикселей.</param>
        ///<param name="direction">Направление, для которого вычисляем PPI.</param>
        ///<returns>Кол-во твипов.</returns>
        public static int ConvertPixelsToTwips(int pixels, MeasureDirection direction)
        {
            // Inverse of the twips conversion: at 96 PPI, 96 pixels give 1440 twips and 1 pixel
            // gives 15. Both conversions query the screen on every call, so loops should fetch the
            // PPI once.
            return (int)(pixels * (double)1440 / GetPPI(direction));
        }

        ///<summary>Получаем кол-во пикселей на дюйм для указанного направления.</summary>
        ///<param name="direction">Направление, для которого вычисляем PPI.</param>
        public static int GetPPI(MeasureDirection direction)
        {
            // user32 and gdi32 exist on Windows only; elsewhere (Mono) the screen's resolution comes from GDI+.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                using (var g = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
                    return (int)(direction == MeasureDirection.Horizontal ? g.DpiX : g.DpiY);
            int cur;
            // A null window handle asks for the device context of the whole screen, so the PPI
            // reflects the display, not any one window.
            var hdc = GetDC(IntPtr.Zero);

            // Any direction other than Horizontal falls through to the vertical query.
            if (direction == MeasureDirection.Horizontal)
            {
                cur = GetDeviceCaps(hdc, 88); // 88 = LOGPIXELSX
            }
            else
            {
                cur = GetDeviceCaps(hdc, 90); // 90 = LOGPIXELSY
            }

            // The screen context must be released after each GetDC, or every call would leak a
            // device context.
            ReleaseDC(IntPtr.Zero, hdc);
            return cur;
        }
    }

    /// <summary>
    /// Selects which axis's pixels-per-inch value is used for a conversion.
    /// </summary>
    public enum MeasureDirection
    {
        ///<summary>Горизонтальное.</summary>
        Horizontal,
        ///<summary>Вертикальное.</summary>
        Vertical
    }
}
