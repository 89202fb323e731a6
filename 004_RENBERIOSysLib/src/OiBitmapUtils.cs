/*
 * Creates 8-bit grayscale and 24-bit RGB bitmaps and shrinks 1-bit or 24-bit source bitmaps into
 * them. The reduce methods check format and size before they allocate. Then
 * IntReduceBitmap_Mono1bpp_Gray8bpp or IntReduceBitmap_24Rgb fills the result. ScaleCoords and
 * PrecalcXSrcToXDest map source coordinates onto destination coordinates.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace RENBERIO.SysLib {
  public static partial class OiBitmapUtils {
    /// <summary>
    /// Palette entry i is the gray (i, i, i), so a pixel's index equals its brightness from 0 to
    /// 255.
    /// </summary>
    public static Bitmap Create8GrayBitmap(int aWidth, int aHeight) {
      var vResult = new Bitmap(aWidth, aHeight, PixelFormat.Format8bppIndexed);

      var vPalette = vResult.Palette;
      for (var i = 0; i < 256; i++) {
        vPalette.Entries[i] = Color.FromArgb(i, i, i);
      }

      // The palette is assigned back because the Palette getter returns a copy; editing vPalette
      // alone does not change the bitmap.
      vResult.Palette = vPalette;

      return vResult;
    }

    public static Bitmap Create24RgbBitmap(int aWidth, int aHeight) {
      return new Bitmap(aWidth, aHeight, PixelFormat.Format24bppRgb);
    }

    public static Bitmap Reduce1bppBitmap(Bitmap aSrcBmp, int aNewWidth, int aNewHeight) {
      if (aSrcBmp == null) {
        throw new ArgumentException("SrcBitmap is null.");
      }
      if (aSrcBmp.PixelFormat != PixelFormat.Format1bppIndexed) {
        throw new ArgumentException("Требуется 1-битный монохромный bitmap.");
      }
      // Only shrinking or equal sizes are accepted; a new size of zero or below is rejected by the
      // next check.
      if (aSrcBmp.Width < aNewWidth || aSrcBmp.Height < aNewHeight) {
        throw new ArgumentException("ReduceBitmap работает только в сторону уменьшения размера.");
      }
      if (aNewWidth <= 0 || aNewHeight <= 0) {
        throw new ArgumentException("New bitmap dimension error.");
      }

      var vResult = Create8GrayBitmap(aNewWidth, aNewHeight);

      IntReduceBitmap_Mono1bpp_Gray8bpp(aSrcBmp, vResult);

      return vResult;
    }

    public static Bitmap Reduce24RgbBitmap(Bitmap aSrcBmp, int aNewWidth, int aNewHeight) {
      if (aSrcBmp == null) {
        throw new ArgumentException("SrcBitmap is null.");
      }
      if (aSrcBmp.PixelFormat != PixelFormat.Format24bppRgb) {
        throw new ArgumentException("Требуется 24-битный RGB-bitmap.");
      }
      if (aSrcBmp.Width < aNewWidth || aSrcBmp.Height < aNewHeight) {
        throw new ArgumentException("ReduceBitmap работает только в сторону уменьшения размера.");
      }
      if (aNewWidth <= 0 || aNewHeight <= 0) {
        throw new ArgumentException("New bitmap dimension error.");
      }

      var vResult = Create24RgbBitmap(aNewWidth, aNewHeight);

      IntReduceBitmap_24Rgb(aSrcBmp, vResult);

      return vResult;
    }

    /// <summary>
    /// A 16-byte record holding a uint count and three uint values at fixed offsets.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 16)]
    private struct TStatPixel24Rgb {
      [FieldOffset(0)]
      public uint Count;

      [FieldOffset(4)]
      public uint Value1;

      [FieldOffset(8)]
      public uint Value2;

      [FieldOffset(12)]
      public uint Value3;
    }

    /// <summary>
    /// Value4 overlays Count and Value, so both halves can be read or cleared as one uint.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 4)]
    private struct TStatPixel8Gray {
      [FieldOffset(0)]
      public ushort Count;

      [FieldOffset(2)]
      public ushort Value;

      [FieldOffset(0)]
      public uint Value4;
    }

    /// <summary>
    /// Shifts by half the source-per-destination ratio, scales, then clamps to [0, aDestWidth - 1].
    /// With source 300 and destination 100, the shift is 1: coordinate 0 gives 0, 150 gives 149 ×
    /// 100 / 300 = 49, and 299 gives 99. aDestWidth must be above zero.
    /// </summary>
    private static int ScaleCoords(int aCoord, int aDestWidth, int aSrcWidth) {
      int vResult = (aCoord - (aSrcWidth / (2 * aDestWidth))) * aDestWidth / aSrcWidth;

      if (vResult < 0) {
        vResult = 0;
      }
      if (vResult >= aDestWidth) {
        vResult = (aDestWidth - 1);
      }

      return vResult;
    }

    /// <summary>
    /// The table is indexed by source x and gives the destination column for that x.
    /// </summary>
    private static int[] PrecalcXSrcToXDest(int aSrcWidth, int aDestWidth) {
      var vResult = new int[aSrcWidth];

      for (int x = 0; x < aSrcWidth; x++) {
        vResult[x] = ScaleCoords(x, aDestWidth, aSrcWidth);
      }

      return vResult;
    }
  }
}
