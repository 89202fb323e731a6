/*
 * Converts between millimetres and pixels with one fixed ratio for both axes, and holds
 * page-orientation and screen constants.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using RENBERIO.SysLib.WinAPI;
using DevExpress.XtraEditors;

namespace RENBERIO.SysLib {
  public class Lib {
    // Константы, определяющие ориентацию страницы бланка
    public const int vbPRORLandscape = 2;
    public const int vbPRORPortrait = 1;

    // Количество твипов в одном пикселе
    public const int MY_TWIPS = 15;

    // Количество пикселов на дюйм
    public const int MY_SCREEN_DPI = 96;

    /// <summary>
    /// Truncates toward zero: 10 mm gives 5670 / 150 = 37.8, so 37 pixels.
    /// </summary>
    public static int MMToPixelsX(double mm) {
      return (int)Math.Truncate((mm * 567) / 150);
    }

    public static int MMToPixelsY(double mm) {
      return (int)Math.Truncate((mm * 567) / 150);
    }

    /// <summary>
    /// The inverse uses no rounding: 37 pixels gives 5550 / 567 ≈ 9.79 mm, so a round trip loses
    /// the truncated fraction.
    /// </summary>
    public static double PixelsXToMM(int PixelsX) {
      return (double)(150d * PixelsX) / 567;
    }

    public static double PixelsYToMM(int PixelsY) {
      return (double)(150d * PixelsY) / 567;
    }
  }
}
