/*
 * Shrinks a bitmap by box averaging into a destination that already has the target size and pixel
 * format. Each routine first locks the source read-only. It adds every source pixel into the cell
 * that its column (PrecalcXSrcToXDest) and row (ScaleCoords) map to, then unlocks the source. It
 * then locks the destination write-only and writes each cell's average. Every source pixel is
 * counted exactly once, so a cell reflects all pixels folded into it.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace RENBERIO.SysLib {
  public static partial class OiBitmapUtils {
    /// <summary>
    /// Each destination pixel gets the share of white among the source pixels that map onto it
    /// (0 black .. 255 white), so thin lines turn grey instead of vanishing.
    /// </summary>
    private static void IntReduceBitmap_Mono1bpp_Gray8bpp(Bitmap aSrc, Bitmap aDest) {
      int sw = aSrc.Width, sh = aSrc.Height, dw = aDest.Width, dh = aDest.Height;
      int[] vXMap = PrecalcXSrcToXDest(sw, dw);
      var vStat = new TStatPixel8Gray[dw * dh];
      Color[] vPal = aSrc.Palette.Entries;
      // Bit 1 counts as white unless the palette makes entry 0 brighter, so an inverted palette
      // still gives white as 255.
      bool vOneIsWhite = vPal.Length < 2 || vPal[1].GetBrightness() >= vPal[0].GetBrightness();

      BitmapData vData = aSrc.LockBits(new Rectangle(0, 0, sw, sh), ImageLockMode.ReadOnly, PixelFormat.Format1bppIndexed);
      try {
        // Only the used bytes of each row are read: 10 pixels need (10 + 7) / 8 = 2 bytes, and the
        // stride's padding is skipped.
        var vRow = new byte[(sw + 7) / 8];
        for (int y = 0; y < sh; y++) {
          Marshal.Copy(vData.Scan0 + y * vData.Stride, vRow, 0, vRow.Length);
          int vBase = ScaleCoords(y, dh, sh) * dw;
          for (int x = 0; x < sw; x++) {
            // Pixel 0 sits in the highest bit of its byte.
            bool vBit = ((vRow[x >> 3] >> (7 - (x & 7))) & 1) != 0;
            int i = vBase + vXMap[x];
            vStat[i].Count++;
            if (vBit == vOneIsWhite) vStat[i].Value++;
          }
        }
      }
      finally { aSrc.UnlockBits(vData); }

      vData = aDest.LockBits(new Rectangle(0, 0, dw, dh), ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
      try {
        var vRow = new byte[dw];
        for (int y = 0; y < dh; y++) {
          for (int x = 0; x < dw; x++) {
            TStatPixel8Gray s = vStat[y * dw + x];
            // 3 white pixels out of 4 mapped ones give 3 * 255 / 4 = 191; a cell no source pixel
            // reached stays white.
            vRow[x] = s.Count == 0 ? (byte)255 : (byte)(s.Value * 255 / s.Count);
          }
          Marshal.Copy(vRow, 0, vData.Scan0 + y * vData.Stride, dw);
        }
      }
      finally { aDest.UnlockBits(vData); }
    }

    /// <summary>Each destination pixel is the average colour of the source pixels that map onto it.</summary>
    private static void IntReduceBitmap_24Rgb(Bitmap aSrc, Bitmap aDest) {
      int sw = aSrc.Width, sh = aSrc.Height, dw = aDest.Width, dh = aDest.Height;
      int[] vXMap = PrecalcXSrcToXDest(sw, dw);
      var vStat = new TStatPixel24Rgb[dw * dh];

      BitmapData vData = aSrc.LockBits(new Rectangle(0, 0, sw, sh), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
      try {
        var vRow = new byte[sw * 3];
        for (int y = 0; y < sh; y++) {
          Marshal.Copy(vData.Scan0 + y * vData.Stride, vRow, 0, vRow.Length);
          int vBase = ScaleCoords(y, dh, sh) * dw;
          for (int x = 0; x < sw; x++) {
            int i = vBase + vXMap[x];
            vStat[i].Count++;
            // Channels are summed and written back in the same byte order, so their order in
            // memory does not matter here.
            vStat[i].Value1 += vRow[3 * x];
            vStat[i].Value2 += vRow[3 * x + 1];
            vStat[i].Value3 += vRow[3 * x + 2];
          }
        }
      }
      finally { aSrc.UnlockBits(vData); }

      vData = aDest.LockBits(new Rectangle(0, 0, dw, dh), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
      try {
        var vRow = new byte[dw * 3];
        for (int y = 0; y < dh; y++) {
          for (int x = 0; x < dw; x++) {
            TStatPixel24Rgb s = vStat[y * dw + x];
            // An empty cell divides zero sums by one and so comes out black, unlike the 1-bit
            // routine, where it is white.
            uint c = Math.Max(s.Count, 1u);
            vRow[3 * x] = (byte)(s.Value1 / c);
            vRow[3 * x + 1] = (byte)(s.Value2 / c);
            vRow[3 * x + 2] = (byte)(s.Value3 / c);
          }
          Marshal.Copy(vRow, 0, vData.Scan0 + y * vData.Stride, vRow.Length);
        }
      }
      finally { aDest.UnlockBits(vData); }
    }
  }
}
