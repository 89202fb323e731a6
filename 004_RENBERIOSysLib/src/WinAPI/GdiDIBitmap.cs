/*
 * Owns one DIB section handle and its bit pointer. Create frees any previous section and fills a
 * BITMAPINFO. It then gets the section from gdi32 or, off Windows, from GdiStandIn, and CallApi
 * throws on a zero handle. Free and the finalizer delete the handle.
 */
using System;
using System.Runtime.InteropServices;

namespace RENBERIO.SysLib.WinAPI
{
	/// <summary>A GDI DIB section (device-independent bitmap whose bits the program can read).</summary>
	public class GdiDIBitmap
	{
		[StructLayout(LayoutKind.Sequential)]
		private struct BITMAPINFO
		{
			public int biSize, biWidth, biHeight; public short biPlanes, biBitCount;
			public int biCompression, biSizeImage, biXPelsPerMeter, biYPelsPerMeter, biClrUsed, biClrImportant;
			/// <summary>
			/// The two palette colours of a 1-bit bitmap, black then white, read only when
			/// biClrUsed is 2.
			/// </summary>
			public uint c0, c1;
		}
		[DllImport("gdi32.dll", SetLastError = true)]
		private static extern IntPtr CreateDIBSection(IntPtr hdc, ref BITMAPINFO pbmi, uint usage, out IntPtr ppvBits, IntPtr hSection, uint offset);

		private IntPtr fHandle, fBits;
		private int fWidth, fHeight;

		public IntPtr Handle() { return fHandle; }
		public IntPtr Bits() { return fBits; }
		public int Width() { return fWidth; }
		public int Height() { return fHeight; }

		/// <summary>A 32-bit bitmap for drawing compatible with aDC.</summary>
		public void CreateCompatible(IntPtr aDC, int aWidth, int aHeight) { Create(aDC, aWidth, aHeight, 32, 0, 0); }
		/// <summary>A 1-bit black-and-white bitmap; a dpi of 0 leaves the resolution unset.</summary>
		public void CreateMonochrome(int aWidth, int aHeight, int aXDpi = 0, int aYDpi = 0) { Create(IntPtr.Zero, aWidth, aHeight, 1, aXDpi, aYDpi); }

		private void Create(IntPtr aDC, int aWidth, int aHeight, short aBits, int aXDpi, int aYDpi)
		{
			Free();
			// The negative height makes the section top-down, so row 0 is the top. Dpi becomes
			// pixels per metre: 300 dpi gives round(300 / 0.0254) = 11811.
			var lInfo = new BITMAPINFO
			{
				biSize = 40, biWidth = aWidth, biHeight = -aHeight, biPlanes = 1, biBitCount = aBits,
				biXPelsPerMeter = (int)Math.Round(aXDpi / 0.0254), biYPelsPerMeter = (int)Math.Round(aYDpi / 0.0254),
				biClrUsed = aBits == 1 ? 2 : 0, c0 = 0, c1 = 0xFFFFFF
			};
			fHandle = _WinAPI.CallApi(GdiStandIn.Active ? GdiStandIn.CreateDIBSection(aWidth, aHeight, aBits, aXDpi, aYDpi, out fBits)
				: CreateDIBSection(aDC, ref lInfo, 0, out fBits, IntPtr.Zero, 0), "GdiDIBitmap.Create() | CreateDIBSection()");
			fWidth = aWidth;
			fHeight = aHeight;
		}

		public void Free()
		{
			if (fHandle != IntPtr.Zero) _WinAPI.DeleteObject(fHandle);
			fHandle = fBits = IntPtr.Zero;
			fWidth = fHeight = 0;
		}

		~GdiDIBitmap() { if (fHandle != IntPtr.Zero) _WinAPI.DeleteObject(fHandle); }
	}
}
