/*
 * Owns a GDI memory device context with a GdiDIBitmap selected into it, so callers can draw
 * off-screen through HDC(). Each Create method first releases earlier handles, then creates a DC.
 * That DC is compatible with a given DC or, for IntPtr.Zero, with the screen. The method selects
 * the bitmap into the DC and keeps the DC's previous bitmap so it can be selected back before the
 * DC is deleted. EndDrawing flushes pending GDI work. DetachBitmap flushes, deselects, deletes the
 * DC and hands the bitmap to the caller, leaving the canvas empty.
 */
using System;
using System.Windows.Forms;
using RENBERIO.SysLib.WinAPI;

namespace RENBERIO.SysLib {
  public class MemoryCanvas {
    private IntPtr fOriginalDC;
    private IntPtr fMemDC;

    private GdiDIBitmap fBitmap;
    /// <summary>
    /// True between a successful SelectObject of fBitmap and the restore of fOldHBitmap; it keeps
    /// the restore from running twice.
    /// </summary>
    private bool fIsBitmapSelected;

    private IntPtr fOldHBitmap;

    /// <summary>
    /// Releases the DC if the owner never called DetachBitmap; the bitmap itself is only dropped,
    /// not disposed.
    /// </summary>
    ~MemoryCanvas() {
      ReleaseHandles();
    }

    public IntPtr HDC() { return fMemDC; }

    // Ширина рабочей области в пикселах
    public int Width() {
      if (fBitmap == null) {
        return 0;
      }

      return fBitmap.Width();
    }

    // Высота рабочей области в пикселах
    public int Height() {
      if (fBitmap == null) {
        return 0;
      }

      return fBitmap.Height();
    }

    /// <summary>
    /// The original bitmap is selected back before DeleteDC, so the GdiDIBitmap is no longer held
    /// by the DC when it is deleted.
    /// </summary>
    private void ReleaseHandles() {
      // Возвращаем оригинальный Bitmap в DC
      if (fMemDC != IntPtr.Zero && fIsBitmapSelected) {
        // Восстанавливаем оригинальный Bitmap
        _WinAPI.SelectObject(fMemDC, fOldHBitmap);
        fIsBitmapSelected = false;
      }

      fBitmap = null;

      if (fMemDC != IntPtr.Zero) {
        _WinAPI.DeleteDC(fMemDC);
        fMemDC = IntPtr.Zero;
      }

      fOriginalDC = IntPtr.Zero;
    }

    public void CreateCompatible(IntPtr aOriginalDC, int aCanvasWidth, int aCanvasHeight) {
      ReleaseHandles();

      fOriginalDC = aOriginalDC;

      fMemDC = _WinAPI.CallApi(_WinAPI.CreateCompatibleDC(aOriginalDC),
        "MemoryCanvas.CreateCompatible() | CreateCompatibleDC(aOriginalDC)");

      fBitmap = new GdiDIBitmap();
      fBitmap.CreateCompatible(aOriginalDC, aCanvasWidth, aCanvasHeight);

      // SelectObject returns the bitmap the new DC held before, which ReleaseHandles and
      // DetachBitmap select back.
      fOldHBitmap = _WinAPI.CallApi(_WinAPI.SelectObject(fMemDC, fBitmap.Handle()),
        "MemoryCanvas.CreateCompatible() | SelectObject(fMemDC, fBitmap.Handle())");

      fIsBitmapSelected = true;
    }

    public void CreateMonochrome(int aWidth, int aHeight, int aXDpi = 0, int aYDpi = 0) {
      ReleaseHandles();

      fOriginalDC = IntPtr.Zero;

      fMemDC = _WinAPI.CallApi(_WinAPI.CreateCompatibleDC(IntPtr.Zero),
        "MemoryCanvas.CreateMonochrome() | CreateCompatibleDC(IntPtr.Zero)");

      fBitmap = new GdiDIBitmap();
      fBitmap.CreateMonochrome(aWidth, aHeight, aXDpi, aYDpi);

      fOldHBitmap = _WinAPI.CallApi(_WinAPI.SelectObject(fMemDC, fBitmap.Handle()),
        "MemoryCanvas.CreateMonochrome() | SelectObject(fMemDC, fBitmap.Handle())");

      fIsBitmapSelected = true;
    }

    /// <summary>
    /// The canvas keeps the caller's bitmap; a later ReleaseHandles only drops the reference to it.
    /// </summary>
    public void CreateFromBitmap(GdiDIBitmap aBitmap) {
      ReleaseHandles();

      // Этот Canvas не совместим с любым DC. Не передавать его в качестве параметра aDC в DrawXXX
      // методы для GdiGraphicsContext!
      fOriginalDC = IntPtr.Zero;

      fMemDC = _WinAPI.CallApi(_WinAPI.CreateCompatibleDC(IntPtr.Zero),
        "MemoryCanvas.CreateFromBitmap() | CreateCompatibleDC(IntPtr.Zero)");

      fBitmap = aBitmap;

      fOldHBitmap = _WinAPI.CallApi(_WinAPI.SelectObject(fMemDC, fBitmap.Handle()),
        "MemoryCanvas.CreateFromBitmap() | SelectObject(fMemDC, fBitmap.Handle()");

      fIsBitmapSelected = true;
    }

    public void EndDrawing() {
      // Эта процедура вызывается после окончания рисования всех логических объектов
      // в DIBitmap. Нужно убедиться, что все изменения применены к DIBitmap.
      if (fMemDC != IntPtr.Zero && fIsBitmapSelected) {
        _WinAPI.GdiFlush();
      }
    }

    public GdiDIBitmap Bitmap() {
      return fBitmap;
    }

    /// <summary>
    /// After this call, HDC() returns IntPtr.Zero and Width and Height return 0; a second call
    /// returns null.
    /// </summary>
    public GdiDIBitmap DetachBitmap() {
      if (fMemDC != IntPtr.Zero && fIsBitmapSelected) {
        _WinAPI.GdiFlush();

        _WinAPI.SelectObject(fMemDC, fOldHBitmap);
        fIsBitmapSelected = false;
        fOldHBitmap = IntPtr.Zero;

        _WinAPI.DeleteDC(fMemDC);
        fMemDC = IntPtr.Zero;
      }

      GdiDIBitmap vResult;
      if (fBitmap != null) {
        vResult = fBitmap;
        fBitmap = null;
      }
      else {
        vResult = null;
      }

      return vResult;
    }
  }
}
