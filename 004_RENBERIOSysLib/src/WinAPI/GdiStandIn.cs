// Stands in for the Windows GDI (gdi32.dll) and USER (user32.dll) drawing calls that _WinAPI declares, on a host
// that has neither (Mono on Linux): a memory DC is a System.Drawing Graphics over a Bitmap, a DIB section is a
// Bitmap (a 1-bit one takes its bits from the drawing at GdiFlush), pens, brushes and fonts are System.Drawing
// objects, DrawText is DrawString/MeasureString. Only the calls the report's screen drawing makes (MemoryCanvas,
// GdiDIBitmap, PdScreen, Page.DrawPage, _DrawText, PreViewXtra) are here; on Windows _WinAPI calls the real ones.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Reflection;
using System.Runtime.InteropServices;

namespace RENBERIO.SysLib.WinAPI
{
	/// <summary>
	/// Every object is a handle into fObjects. DCs, pens, brushes and fonts get counted handles
	/// from 0x10001 up. Stock objects use 0x100 plus their index, the default font and bitmap use
	/// 0x1FE and 0x1FF, and DIB sections use their GDI+ image pointer. A Dc only records which
	/// handles are selected; drawing calls resolve them again each time.
	/// </summary>
	internal static class GdiStandIn
	{
		internal static readonly bool Active = Environment.OSVersion.Platform != PlatformID.Win32NT;

		/// <summary>
		/// A new DC draws black text on an opaque white background until the caller changes these.
		/// </summary>
		private class Dc { public Dib Bitmap; public IntPtr BitmapHandle, Pen, Brush, Font; public int TextColor, BkColor = 0xFFFFFF; public _WinAPI.BkMode BkMode = _WinAPI.BkMode.OPAQUE; public Point Pos; }
		private class Dib
		{
			public Bitmap Surface, Mono; public Graphics G; public int Width, Height;
			/// <summary>The Graphics to draw with; after a flush dropped the surface it is made again from the 1-bit bits.</summary>
			public Graphics Graphics()
			{
				// G is null for a 1-bit DIB not yet drawn on or just flushed.
				if (G == null)
				{
					Surface = new Bitmap(Math.Max(1, Width), Math.Max(1, Height), PixelFormat.Format32bppRgb);
					G = System.Drawing.Graphics.FromImage(Surface);
					// The 1-bit bits are drawn back so that new drawing lands over what is already
					// there; a surface without them starts black, as a fresh 32-bit section does.
					if (Mono != null) G.DrawImage(Mono, 0, 0, Width, Height); else G.Clear(Color.Black);
					// 1-bit targets get unsmoothed text, so glyph pixels are already fully on or
					// off before GdiFlush thresholds them.
					G.TextRenderingHint = Mono != null ? TextRenderingHint.SingleBitPerPixelGridFit : TextRenderingHint.AntiAliasGridFit;
				}
				return G;
			}
		}
		private class NullBrush { }
		private class FontObj { public _WinAPI.LOGFONT Lf; public Font Font; }

		private static readonly object fLock = new object();
		private static readonly Dictionary<IntPtr, object> fObjects = new Dictionary<IntPtr, object>();
		private static long fNext = 0x10000;
		private static readonly IntPtr fDefaultBitmap = (IntPtr)0x1FF, fDefaultFont = (IntPtr)0x1FE;
		private static readonly FieldInfo fNative = typeof(Image).GetField("nativeObject", BindingFlags.NonPublic | BindingFlags.Instance);

		private static IntPtr Add(object aObj) { lock (fLock) { var h = (IntPtr)(++fNext); fObjects[h] = aObj; return h; } }
		/// <summary>
		/// A handle that is not registered goes to Stock, which builds a fresh object on each call
		/// for a stock index and gives null for anything else.
		/// </summary>
		private static object Get(IntPtr h) { lock (fLock) { return fObjects.TryGetValue(h, out var o) ? o : Stock(h); } }
		/// <summary>
		/// COLORREF keeps red in the low byte: 0x0000FF is red and 0xFF0000 is blue.
		/// </summary>
		private static Color ToColor(int c) { return Color.FromArgb(c & 0xFF, (c >> 8) & 0xFF, (c >> 16) & 0xFF); }

		private static object Stock(IntPtr h)
		{
			switch ((long)h)
			{
				case 0x100 + _WinAPI.WHITE_BRUSH: return new SolidBrush(Color.White);
				case 0x100 + _WinAPI.BLACK_BRUSH: return new SolidBrush(Color.Black);
				case 0x100 + _WinAPI.NULL_BRUSH: return new NullBrush();
				case 0x100 + _WinAPI.BLACK_PEN: return new Pen(Color.Black, 1);
				case 0x1FE: var lf = new _WinAPI.LOGFONT(); lf.Init(); lf.lfHeight = -12; "Arial".CopyTo(0, lf.lfFaceName, 0, 5); return new FontObj { Lf = lf };
				default: return null;
			}
		}

		/// <summary>
		/// The stock handle is 0x100 plus the index (BLACK_PEN 7 gives 0x107), and its object is
		/// built only on the first request.
		/// </summary>
		internal static IntPtr GetStockObject(int aIndex) { var h = (IntPtr)(0x100 + aIndex); lock (fLock) { if (!fObjects.ContainsKey(h)) fObjects[h] = Stock(h); } return h; }
		internal static IntPtr GetSysColorBrush(int aIndex) { return Add(new SolidBrush(ToColor(GetSysColor(aIndex)))); }
		internal static int GetSysColor(int aIndex)
		{
			Color c = aIndex == _WinAPI.COLOR_WINDOW ? SystemColors.Window : aIndex == _WinAPI.COLOR_WINDOWTEXT ? SystemColors.WindowText : aIndex == 15 ? SystemColors.Control : Color.Black;
			return ColorTranslator.ToWin32(c);
		}

		/// <summary>
		/// A new DC selects the placeholder bitmap, so drawing on it fails (G returns null) until a
		/// DIB section is selected.
		/// </summary>
		internal static IntPtr CreateCompatibleDC(IntPtr aDC) { lock (fLock) { if (!fObjects.ContainsKey(fDefaultFont)) fObjects[fDefaultFont] = Stock(fDefaultFont); } return Add(new Dc { BitmapHandle = fDefaultBitmap, Pen = GetStockObject(_WinAPI.BLACK_PEN), Brush = GetStockObject(_WinAPI.WHITE_BRUSH), Font = fDefaultFont }); }
		internal static bool DeleteDC(IntPtr hdc) { lock (fLock) return fObjects.Remove(hdc); }

		/// <summary>A DIB section: the handle is the GDI+ image pointer of its bitmap, which is what Mono's Image.FromHbitmap reads.</summary>
		internal static IntPtr CreateDIBSection(int aWidth, int aHeight, short aBits, int aXDpi, int aYDpi, out IntPtr rBits)
		{
			// rBits stays zero on this path, so the bits cannot be written directly.
			rBits = IntPtr.Zero;
			// A top-down section passes a negative height, so both sizes are taken as absolute
			// values.
			var d = new Dib { Width = Math.Abs(aWidth), Height = Math.Abs(aHeight) };
			Bitmap lImage;
			if (aBits == 1)
			{
				// A 1-bit section gets no drawing surface here; Graphics() makes one on first use.
				d.Mono = lImage = new Bitmap(Math.Max(1, d.Width), Math.Max(1, d.Height), PixelFormat.Format1bppIndexed);
				var p = lImage.Palette; p.Entries[0] = Color.Black; p.Entries[1] = Color.White; lImage.Palette = p;
			}
			else
				lImage = new Bitmap(Math.Max(1, d.Width), Math.Max(1, d.Height), PixelFormat.Format32bppRgb);
			if (aXDpi > 0 && aYDpi > 0) lImage.SetResolution(aXDpi, aYDpi);
			if (aBits != 1) { d.Surface = lImage; d.G = System.Drawing.Graphics.FromImage(lImage); d.G.Clear(Color.Black); }
			var h = (IntPtr)fNative.GetValue(lImage);
			lock (fLock) fObjects[h] = d;
			return h;
		}

		internal static IntPtr SelectObject(IntPtr hdc, IntPtr h)
		{
			var dc = Get(hdc) as Dc;
			var o = Get(h);
			// The placeholder bitmap is accepted although Stock has no object for it; selecting it
			// sets Bitmap to null, which detaches the DIB.
			if (dc == null || o == null && h != fDefaultBitmap) return IntPtr.Zero;
			IntPtr lOld;
			if (o is Dib || h == fDefaultBitmap) { lOld = dc.BitmapHandle; dc.BitmapHandle = h; dc.Bitmap = o as Dib; }
			else if (o is Pen) { lOld = dc.Pen; dc.Pen = h; }
			else if (o is Brush || o is NullBrush) { lOld = dc.Brush; dc.Brush = h; }
			else if (o is FontObj) { lOld = dc.Font; dc.Font = h; }
			else return IntPtr.Zero;
			return lOld;
		}

		internal static IntPtr GetCurrentObject(IntPtr hdc, uint aType)
		{
			var dc = Get(hdc) as Dc;
			// Type 1 is the pen, 2 the brush and OBJ_FONT the font; any other type gives the
			// bitmap handle.
			return dc == null ? IntPtr.Zero : aType == _WinAPI.OBJ_FONT ? dc.Font : aType == 1 ? dc.Pen : aType == 2 ? dc.Brush : dc.BitmapHandle;
		}

		internal static bool DeleteObject(IntPtr h)
		{
			object o;
			// Handles below 0x200 (stock objects and the two defaults) are never deleted. The
			// entry leaves the table under the lock and is disposed outside it.
			lock (fLock) { if ((long)h < 0x200 || !fObjects.TryGetValue(h, out o)) return false; fObjects.Remove(h); }
			if (o is Dib d) { d.G?.Dispose(); d.Surface?.Dispose(); d.Mono?.Dispose(); }
			else if (o is FontObj f) f.Font?.Dispose();
			else (o as IDisposable)?.Dispose();
			return true;
		}

		/// <summary>Each 1-bit DIB takes its bits from its drawing (white where the drawing is light); the drawing's surface is let go.</summary>
		internal static bool GdiFlush()
		{
			var lDibs = new List<Dib>();
			// Only 1-bit DIBs drawn on since the last flush have a Graphics. They are gathered
			// under the lock so that the pixel work runs without holding it.
			lock (fLock) foreach (var o in fObjects.Values) if (o is Dib d && d.Mono != null && d.G != null) lDibs.Add(d);
			foreach (var d in lDibs)
			{
				d.G.Flush();
				var r = new Rectangle(0, 0, d.Mono.Width, d.Mono.Height);
				BitmapData s = d.Surface.LockBits(r, ImageLockMode.ReadOnly, PixelFormat.Format32bppRgb), m = d.Mono.LockBits(r, ImageLockMode.WriteOnly, PixelFormat.Format1bppIndexed);
				var lSrc = new int[r.Width];
				var lDst = new byte[(r.Width + 7) / 8];
				for (int y = 0; y < r.Height; y++)
				{
					Marshal.Copy(s.Scan0 + y * s.Stride, lSrc, 0, r.Width);
					// Bits are only ORed in below, so each row starts from all black.
					Array.Clear(lDst, 0, lDst.Length);
					for (int x = 0; x < r.Width; x++)
					{
						int c = lSrc[x];
						// Luminance uses weights of 30, 59 and 11 per cent, and 12800 is 128 *
						// 100, so brightness 128 or more turns white. Grey 128, 128, 128 sums to
						// 12800 and becomes white; 127, 127, 127 stays black.
						if (((c >> 16) & 0xFF) * 30 + ((c >> 8) & 0xFF) * 59 + (c & 0xFF) * 11 >= 12800) lDst[x >> 3] |= (byte)(0x80 >> (x & 7));
					}
					Marshal.Copy(lDst, 0, m.Scan0 + y * m.Stride, lDst.Length);
				}
				d.Surface.UnlockBits(s);
				d.Mono.UnlockBits(m);
				// The surface is dropped, so the next drawing call rebuilds it from the 1-bit bits
				// just written.
				d.G.Dispose(); d.Surface.Dispose(); d.G = null; d.Surface = null;
			}
			return true;
		}

		/// <summary>
		/// Null when the DC is unknown or holds no DIB section, which makes the drawing calls below
		/// report failure.
		/// </summary>
		private static Graphics G(IntPtr hdc) { return (Get(hdc) as Dc)?.Bitmap?.Graphics(); }

		/// <summary>
		/// -1 is CLR_INVALID, the failure value SetTextColor and SetBkColor return.
		/// </summary>
		internal static int SetTextColor(IntPtr hdc, int c) { var dc = Get(hdc) as Dc; if (dc == null) return -1; var r = dc.TextColor; dc.TextColor = c; return r; }
		internal static int SetBkColor(IntPtr hdc, int c) { var dc = Get(hdc) as Dc; if (dc == null) return -1; var r = dc.BkColor; dc.BkColor = c; return r; }
		internal static int SetBkMode(IntPtr hdc, _WinAPI.BkMode m) { var dc = Get(hdc) as Dc; if (dc == null) return 0; var r = (int)dc.BkMode; dc.BkMode = m; return r; }

		internal static IntPtr ExtCreatePen(int aStyle, int aWidth, _WinAPI.LOGBRUSH aBrush)
		{
			var p = new Pen(ToColor(aBrush.lbColor), Math.Max(1, aWidth));
			// The low four bits pick the dash pattern, with 0 solid; style 5 returns the stock
			// null-brush handle instead of a pen.
			switch (aStyle & 0xF) { case 1: p.DashStyle = DashStyle.Dash; break; case 2: p.DashStyle = DashStyle.Dot; break; case 3: p.DashStyle = DashStyle.DashDot; break; case 4: p.DashStyle = DashStyle.DashDotDot; break; case 5: return GetStockObject(_WinAPI.NULL_BRUSH); }
			// Square end caps are set only for a geometric pen (0x10000) whose end-cap bits
			// (0xF00) are 0x100.
			if ((aStyle & 0x10000) != 0 && (aStyle & 0xF00) == 0x100) { p.StartCap = LineCap.Square; p.EndCap = LineCap.Square; }
			return Add(p);
		}

		internal static bool MoveToEx(IntPtr hdc, int x, int y) { var dc = Get(hdc) as Dc; if (dc == null) return false; dc.Pos = new Point(x, y); return true; }
		internal static bool LineTo(IntPtr hdc, int x, int y)
		{
			var dc = Get(hdc) as Dc; var g = G(hdc);
			if (g == null) return false;
			// A pen handle that is not a Pen draws nothing, but the current position still moves
			// to the end point.
			if (Get(dc.Pen) is Pen p) g.DrawLine(p, dc.Pos, new Point(x, y));
			dc.Pos = new Point(x, y);
			return true;
		}
		internal static bool Rectangle(IntPtr hdc, int l, int t, int r, int b)
		{
			var dc = Get(hdc) as Dc; var g = G(hdc);
			if (g == null) return false;
			if (Get(dc.Brush) is Brush br) g.FillRectangle(br, l, t, r - l, b - t);
			// GDI leaves out the right and bottom edges, so the outline is one pixel smaller: for
			// l = 0 and r = 10 it covers x = 0 to 9, the fill's own span.
			if (Get(dc.Pen) is Pen p) g.DrawRectangle(p, l, t, r - l - 1, b - t - 1);
			return true;
		}
		internal static int FillRect(IntPtr hdc, ref _WinAPI.TRect r, IntPtr hbr)
		{
			var g = G(hdc);
			// NullBrush is not a Brush, so filling with the null brush fails with 0.
			if (g == null || !(Get(hbr) is Brush br)) return 0;
			g.FillRectangle(br, r.Left, r.Top, r.Right - r.Left, r.Bottom - r.Top);
			return 1;
		}
		internal static bool DrawFocusRect(IntPtr hdc, ref _WinAPI.TRect r)
		{
			var g = G(hdc);
			if (g == null) return false;
			using (var p = new Pen(Color.Black, 1) { DashStyle = DashStyle.Dot }) g.DrawRectangle(p, r.Left, r.Top, r.Right - r.Left - 1, r.Bottom - r.Top - 1);
			return true;
		}

		internal static IntPtr CreateFontIndirect(ref _WinAPI.LOGFONT lf) { return Add(new FontObj { Lf = lf }); }
		internal static int GetObject(IntPtr h, int aSize, ref _WinAPI.LOGFONT lf)
		{
			if (!(Get(h) is FontObj f)) return 0;
			lf = f.Lf;
			// lfFaceName is an array, so a copy keeps the caller's edits out of the stored
			// LOGFONT.
			lf.lfFaceName = (char[])f.Lf.lfFaceName.Clone();
			return aSize;
		}

		/// <summary>LOGFONT to a pixel-sized font: a negative height is the character (em) height, a positive one the cell height.</summary>
		private static Font FontOf(IntPtr h)
		{
			if (!(Get(h) is FontObj f)) return null;
			if (f.Font == null)
			{
				var lf = f.Lf;
				// The face name ends at its first NUL; an unknown family falls back to the generic
				// sans serif.
				string lFace = new string(lf.lfFaceName ?? new char[0]).Split('\0')[0];
				var lStyle = (lf.lfWeight >= 600 ? FontStyle.Bold : 0) | (lf.lfItalic != 0 ? FontStyle.Italic : 0) | (lf.lfUnderline != 0 ? FontStyle.Underline : 0) | (lf.lfStrikeOut != 0 ? FontStyle.Strikeout : 0);
				var lFamily = new FontFamily(GenericFontFamilies.SansSerif);
				try { lFamily = new FontFamily(lFace); } catch (ArgumentException) { }
				// Height 0 gives 12 pixels and -16 gives an em of 16 pixels. A positive cell
				// height is scaled by em / (ascent + descent), so 20 with an em of 2048 and ascent
				// plus descent of 2560 gives 16.
				float lEm = lf.lfHeight < 0 ? -lf.lfHeight : lf.lfHeight == 0 ? 12 :
					lf.lfHeight * (float)lFamily.GetEmHeight(lStyle) / (lFamily.GetCellAscent(lStyle) + lFamily.GetCellDescent(lStyle));
				f.Font = new Font(lFamily, Math.Max(1, lEm), lStyle, GraphicsUnit.Pixel);
			}
			return f.Font;
		}

		/// <summary>DrawText: DT_CALCRECT measures (Right and Bottom get the text's extent), otherwise the text is drawn in the
		/// DC's font and text colour, word-wrapped to the rectangle's width with DT_WORDBREAK; the result is the text's height.</summary>
		internal static int DrawText(IntPtr hdc, string s, int n, ref _WinAPI.TRect r, uint f)
		{
			var dc = Get(hdc) as Dc; var g = G(hdc);
			Font lFont = dc == null ? null : FontOf(dc.Font);
			if (g == null || lFont == null) return 0;
			s = s ?? "";
			// A negative n, such as -1, uses the whole string.
			if (n >= 0 && n < s.Length) s = s.Substring(0, n);
			using (var sf = new StringFormat(StringFormat.GenericTypographic))
			{
				bool lWrap = (f & _WinAPI.DT_WORDBREAK) != 0 && (f & _WinAPI.DT_SINGLELINE) == 0;
				sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoClip | (lWrap ? 0 : StringFormatFlags.NoWrap);
				sf.HotkeyPrefix = (f & _WinAPI.DT_NOPREFIX) != 0 ? HotkeyPrefix.None : HotkeyPrefix.Show;
				sf.Alignment = (f & _WinAPI.DT_CENTER) != 0 ? StringAlignment.Center : (f & _WinAPI.DT_RIGHT) != 0 ? StringAlignment.Far : StringAlignment.Near;
				int lWidth = r.Right - r.Left;
				// An empty string still measures one line high.
				SizeF lSize = s.Length == 0 ? new SizeF(0, lFont.GetHeight(g)) : lWrap ? g.MeasureString(s, lFont, Math.Max(1, lWidth), sf) : g.MeasureString(s, lFont, PointF.Empty, sf);
				int h = (int)Math.Ceiling(lSize.Height), w = (int)Math.Ceiling(lSize.Width);
				if ((f & _WinAPI.DT_CALCRECT) != 0)
				{
					r.Right = r.Left + w;
					r.Bottom = r.Top + h;
					return h;
				}
				float y = r.Top;
				// Vertical placement applies only to single-line text: a rectangle from Top 0 to
				// Bottom 30 with h = 14 and DT_VCENTER gives y = 8.
				if ((f & _WinAPI.DT_SINGLELINE) != 0)
					y = (f & _WinAPI.DT_VCENTER) != 0 ? r.Top + (r.Bottom - r.Top - h) / 2f : (f & _WinAPI.DT_BOTTOM) != 0 ? r.Bottom - h : r.Top;
				using (var br = new SolidBrush(ToColor(dc.TextColor)))
				{
					// The opaque background covers the rectangle's full width, but only the text's
					// height starting from y.
					if (dc.BkMode == _WinAPI.BkMode.OPAQUE) using (var bk = new SolidBrush(ToColor(dc.BkColor))) g.FillRectangle(bk, r.Left, y, lWidth, h);
					// Escapement is in tenths of a degree counter-clockwise, so 900 is 90 degrees;
					// the negative angle reverses GDI+'s clockwise rotation.
					var lAngle = ((FontObj)Get(dc.Font)).Lf.lfEscapement / 10f;
					if (lAngle != 0)
					{
						g.TranslateTransform(r.Left, y);
						g.RotateTransform(-lAngle);
						g.DrawString(s, lFont, br, new RectangleF(0, 0, Math.Max(w, lWidth), h), sf);
						g.ResetTransform();
					}
					else
						g.DrawString(s, lFont, br, new RectangleF(r.Left, y, lWrap || sf.Alignment != StringAlignment.Near ? lWidth : Math.Max(w, lWidth), Math.Max(h, r.Bottom - y)), sf);
				}
				// The result is the drawn height plus the offset from centring: the example above
				// returns 8 + 14 = 22.
				return (int)(y - r.Top) + h;
			}
		}
	}
}
