using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RENBERIO.SysLib.WinAPI
{
	/// <summary>GDI, USER and KERNEL declarations the drawing and printing code calls; off Windows the screen drawing calls go to GdiStandIn.</summary>
	public static class _WinAPI
	{
		#region Structures
		/// <summary>
		/// Laid out like Win32 RECT; Right and Bottom lie just outside the area, so the width is
		/// Right - Left.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct TRect { public int Left, Top, Right, Bottom; }
		/// <summary>
		/// Width and height, in the order of Win32 SIZE.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct TSize { public int cX, cY; }

		/// <summary>
		/// 32 characters including the terminating NUL, so a face name holds at most 31.
		/// </summary>
		public const int LF_FACESIZE = 32;
		/// <summary>
		/// Unicode layout, matching the W imports CreateFontIndirectW and GetObjectW.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct LOGFONT
		{
			/// <summary>
			/// lfEscapement is in tenths of a degree. lfWeight 400 is normal and 700 is bold, and
			/// GdiStandIn treats 600 or more as bold.
			/// </summary>
			public int lfHeight, lfWidth, lfEscapement, lfOrientation, lfWeight;
			public byte lfItalic, lfUnderline, lfStrikeOut, lfCharSet, lfOutPrecision, lfClipPrecision, lfQuality, lfPitchAndFamily;
			/// <summary>
			/// Marshalled as exactly LF_FACESIZE characters; a default LOGFONT has a null array, so
			/// Init comes before filling the name or passing the structure.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = LF_FACESIZE)]
			public char[] lfFaceName;
			/// <summary>Zeroes the fields and allocates the face name buffer.</summary>
			public void Init() { this = default(LOGFONT); lfFaceName = new char[LF_FACESIZE]; }
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct LOGBRUSH
		{
			/// <summary>
			/// lbHatch is pointer-sized as in Win32 LOGBRUSH; the constructor widens an int to it.
			/// </summary>
			public uint lbStyle; public int lbColor; public IntPtr lbHatch;
			public LOGBRUSH(uint aStyle, int aColor, int aHatch) { lbStyle = aStyle; lbColor = aColor; lbHatch = (IntPtr)aHatch; }
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public class DOCINFO
		{
			/// <summary>
			/// A class, so it is passed by reference; cbSize is filled with the marshalled size
			/// when the object is made, the same value Length returns.
			/// </summary>
			public int cbSize = Marshal.SizeOf(typeof(DOCINFO));
			public string lpszDocName, lpszOutput, lpszDatatype;
			public int fwType;
			public int Length() { return Marshal.SizeOf(typeof(DOCINFO)); }
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public class MONITORINFOEX
		{
			/// <summary>
			/// GetMonitorInfoW reads cbSize to learn that the larger form with the device name is
			/// wanted.
			/// </summary>
			public int cbSize = Marshal.SizeOf(typeof(MONITORINFOEX));
			public TRect rcMonitor, rcWork;
			public int dwFlags;
			/// <summary>
			/// A 32-character device name, matching the size of the initialised array.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
			public char[] szDevice = new char[32];
		}

		/// <summary>The public part of DEVMODE (printer and display fields as one layout).</summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct DEVMODE
		{
			/// <summary>
			/// Unicode DEVMODE for EnumDisplaySettingsW; the names are fixed 32-character buffers.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string dmDeviceName;
			public short dmSpecVersion, dmDriverVersion, dmSize, dmDriverExtra;
			/// <summary>
			/// dmFields marks which of the following fields hold values, e.g. DM_ORIENTATION for
			/// dmOrientation.
			/// </summary>
			public int dmFields;
			public short dmOrientation, dmPaperSize, dmPaperLength, dmPaperWidth, dmScale, dmCopies, dmDefaultSource, dmPrintQuality;
			public short dmColor, dmDuplex, dmYResolution, dmTTOption, dmCollate;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string dmFormName;
			public short dmLogPixels;
			public int dmBitsPerPel, dmPelsWidth, dmPelsHeight, dmDisplayFlags, dmDisplayFrequency;
			public int dmICMMethod, dmICMIntent, dmMediaType, dmDitherType, dmReserved1, dmReserved2, dmPanningWidth, dmPanningHeight;
		}
		/// <summary>Printer DEVMODE in ANSI form (as PrintDlgExA and CreateDCA use it), followed by room for the
		/// driver-private bytes (dmDriverExtra of them).</summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		public struct ExDEVMODE
		{
			/// <summary>
			/// ANSI layout, so the names are 32-byte buffers and the public part is shorter than in
			/// DEVMODE.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string dmDeviceName;
			public short dmSpecVersion, dmDriverVersion, dmSize, dmDriverExtra;
			public int dmFields;
			public short dmOrientation, dmPaperSize, dmPaperLength, dmPaperWidth, dmScale, dmCopies, dmDefaultSource, dmPrintQuality;
			public short dmColor, dmDuplex, dmYResolution, dmTTOption, dmCollate;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string dmFormName;
			public short dmLogPixels;
			public int dmBitsPerPel, dmPelsWidth, dmPelsHeight, dmDisplayFlags, dmDisplayFrequency;
			public int dmICMMethod, dmICMIntent, dmMediaType, dmDitherType, dmReserved1, dmReserved2, dmPanningWidth, dmPanningHeight;
			/// <summary>
			/// A fixed room of 4096 bytes for the driver-private data after the public fields.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4096)] public byte[] dmDriverData;
			/// <summary>Size in bytes of the whole structure, driver room included.</summary>
			public int Length() { return Marshal.SizeOf(typeof(ExDEVMODE)); }
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct DEVNAMES
		{
			/// <summary>
			/// Offsets in characters from the structure's start to the driver, device and output
			/// names that follow it in the same memory block.
			/// </summary>
			public ushort wDriverOffset, wDeviceOffset, wOutputOffset, wDefault;
			/// <summary>
			/// 8 bytes: only the header, not the strings that follow it.
			/// </summary>
			public int Length() { return Marshal.SizeOf(typeof(DEVNAMES)); }
		}

		/// <summary>
		/// One inclusive page range for PRINTDLGEX: 3 to 5 prints pages 3, 4 and 5.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct TPrintPageRange { public uint nFromPage, nToPage; }

		/// <summary>PRINTDLGEX for PrintDlgExA.</summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		public struct TPrintDlgEx
		{
			/// <summary>
			/// PrintDlgExA checks lStructSize, so it must be set to Length() before the call.
			/// </summary>
			public int lStructSize;
			/// <summary>
			/// hDevMode and hDevNames are global memory handles that the dialog reads and can
			/// replace; freeing them falls to the caller.
			/// </summary>
			public IntPtr hwndOwner, hDevMode, hDevNames, hDC;
			public uint Flags, Flags2, ExclusionFlags, nPageRanges, nMaxPageRanges;
			/// <summary>
			/// lpPageRanges points to nMaxPageRanges TPrintPageRange entries, and nPageRanges says
			/// how many of them hold values.
			/// </summary>
			public IntPtr lpPageRanges;
			public uint nMinPage, nMaxPage, nCopies;
			public IntPtr hInstance;
			public string lpPrintTemplateName;
			public IntPtr lpCallback;
			public uint nPropertyPages;
			public IntPtr lphPropertyPages;
			public uint nStartPage;
			/// <summary>
			/// After the call, holds which button the user chose.
			/// </summary>
			public PD_RESULT dwResultAction;
			/// <summary>
			/// Zeroes every field, so all pointers and handles start null.
			/// </summary>
			public void Init() { this = default(TPrintDlgEx); }
			public int Length() { return Marshal.SizeOf(typeof(TPrintDlgEx)); }
		}
		#endregion

		#region Constants
		/// <summary>
		/// DrawText flags combine with |; DT_TOP is 0, so top alignment is what no vertical flag
		/// gives.
		/// </summary>
		public const uint DT_TOP = 0, DT_CENTER = 1, DT_RIGHT = 2, DT_VCENTER = 4, DT_BOTTOM = 8, DT_WORDBREAK = 0x10,
			DT_SINGLELINE = 0x20, DT_TABSTOP = 0x80, DT_NOCLIP = 0x100, DT_CALCRECT = 0x400, DT_NOPREFIX = 0x800, DT_EDITCONTROL = 0x2000;
		public const uint OBJ_FONT = 6;
		/// <summary>
		/// Stock object indices for GetStockObject; GdiStandIn gives each one the handle 0x100 plus
		/// the index.
		/// </summary>
		public const int WHITE_BRUSH = 0, BLACK_BRUSH = 4, NULL_BRUSH = 5, BLACK_PEN = 7;
		public const int COLOR_WINDOW = 5, COLOR_WINDOWTEXT = 8;
		/// <summary>
		/// Indices for GetDeviceCaps: pixels per inch and, for a printer, the offset of the
		/// printable area.
		/// </summary>
		public const int LOGPIXELSX = 88, LOGPIXELSY = 90, PHYSICALOFFSETX = 112, PHYSICALOFFSETY = 113;
		[Flags] public enum GMEM : uint { GMEM_FIXED = 0, GMEM_MOVEABLE = 2, GMEM_ZEROINIT = 0x40 }
		/// <summary>
		/// Moveable, zero-filled memory, which GlobalLock must lock to get a pointer.
		/// </summary>
		public const GMEM GHND = GMEM.GMEM_MOVEABLE | GMEM.GMEM_ZEROINIT;
		public enum PD_RESULT : uint { PD_RESULT_CANCEL = 0, PD_RESULT_PRINT = 1, PD_RESULT_APPLY = 2 }
		/// <summary>
		/// nStartPage value that opens the dialog on its General page.
		/// </summary>
		public const uint START_PAGE_GENERAL = 0xFFFFFFFF;
		public const int DM_ORIENTATION = 1;
		/// <summary>
		/// dmOrientation values; DMDUP_SIMPLEX is the dmDuplex value for one-sided printing.
		/// </summary>
		public const short DMORIENT_PORTRAIT = 1, DMORIENT_LANDSCAPE = 2, DMDUP_SIMPLEX = 1;
		/// <summary>
		/// modeNum for EnumDisplaySettings that reads the display mode currently in use.
		/// </summary>
		public const int ENUM_CURRENT_SETTINGS = -1;
		/// <summary>
		/// dwFlags for MonitorFromWindow: a window on no monitor gives the primary one.
		/// </summary>
		public const uint MONITOR_DEFAULTTOPRIMARY = 1;

		/// <summary>
		/// OPAQUE fills the text background with the background colour; TRANSPARENT leaves it as it
		/// is.
		/// </summary>
		public enum BkMode { TRANSPARENT = 1, OPAQUE = 2 }
		public enum GetDeviceCapsConstants { HORZRES = 8, VERTRES = 10, LOGPIXELSX = 88, LOGPIXELSY = 90 }
		/// <summary>
		/// lfCharSet values; 204 is the Cyrillic character set.
		/// </summary>
		public enum CharSets { ANSI_CHARSET = 0, DEFAULT_CHARSET = 1, SYMBOL_CHARSET = 2, RUSSIAN_CHARSET = 204, OEM_CHARSET = 255 }
		public enum OutPrecisions { OUT_DEFAULT_PRECIS = 0, OUT_TT_PRECIS = 4, OUT_TT_ONLY_PRECIS = 7 }
		public enum ClipPrecisions { CLIP_DEFAULT_PRECIS = 0 }
		public enum FontQualityConstants { DEFAULT_QUALITY = 0, DRAFT_QUALITY = 1, PROOF_QUALITY = 2, NONANTIALIASED_QUALITY = 3, ANTIALIASED_QUALITY = 4 }
		[Flags] public enum PitchAndFamilyFlags { DEFAULT_PITCH = 0, FIXED_PITCH = 1, VARIABLE_PITCH = 2, FF_DONTCARE = 0, FF_ROMAN = 0x10, FF_SWISS = 0x20, FF_MODERN = 0x30 }
		#endregion

		#region CallApi: the result of a call, or a Win32Exception naming the call when it failed (zero)
		/// <summary>
		/// Zero, false or the given fail value throws, and other results pass through, so a call
		/// wraps inline, e.g. CallApi(CreateCompatibleDC(h), "CreateCompatibleDC").
		/// </summary>
		public static IntPtr CallApi(IntPtr aResult, string aCall) { if (aResult == IntPtr.Zero) Fail(aCall); return aResult; }
		public static int CallApi(int aResult, string aCall) { if (aResult == 0) Fail(aCall); return aResult; }
		public static uint CallApi(uint aResult, string aCall) { if (aResult == 0) Fail(aCall); return aResult; }
		public static bool CallApi(bool aResult, string aCall) { if (!aResult) Fail(aCall); return aResult; }
		/// <summary>For calls whose failure value is not zero (SetTextColor gives CLR_INVALID).</summary>
		public static int CallApi(int aResult, string aCall, int aFailValue) { if (aResult == aFailValue) Fail(aCall); return aResult; }
		/// <summary>Runs aCall; its result equal to aFailValue counts as failure.</summary>
		public static T CallApi<T>(Func<T> aCall, string aCallName, T aFailValue = default(T))
		{
			// The call runs inside, so its name is given apart from the result; with the default
			// fail value, a result of null, zero or false throws.
			T lResult = aCall();
			// EqualityComparer handles both value and reference types for T.
			if (System.Collections.Generic.EqualityComparer<T>.Default.Equals(lResult, aFailValue)) Fail(aCallName);
			return lResult;
		}
		/// <summary>
		/// GetLastWin32Error gives the code saved by the most recent import declared with
		/// SetLastError = true.
		/// </summary>
		private static void Fail(string aCall) { throw new Win32Exception(Marshal.GetLastWin32Error(), aCall); }
		public static int GetLastError() { return Marshal.GetLastWin32Error(); }
		#endregion

		#region gdi32
		/// <summary>
		/// Each wrapper checks GdiStandIn.Active per call; the import is private, so callers always
		/// go through the wrapper.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint = "SelectObject", SetLastError = true)] static extern IntPtr SelectObjectApi(IntPtr hdc, IntPtr h);
		public static IntPtr SelectObject(IntPtr hdc, IntPtr h) { return GdiStandIn.Active ? GdiStandIn.SelectObject(hdc, h) : SelectObjectApi(hdc, h); }
		[DllImport("gdi32.dll", EntryPoint = "DeleteObject", SetLastError = true)] static extern bool DeleteObjectApi(IntPtr ho);
		public static bool DeleteObject(IntPtr ho) { return GdiStandIn.Active ? GdiStandIn.DeleteObject(ho) : DeleteObjectApi(ho); }
		[DllImport("gdi32.dll", EntryPoint = "DeleteDC", SetLastError = true)] static extern bool DeleteDCApi(IntPtr hdc);
		public static bool DeleteDC(IntPtr hdc) { return GdiStandIn.Active ? GdiStandIn.DeleteDC(hdc) : DeleteDCApi(hdc); }
		[DllImport("gdi32.dll", EntryPoint = "CreateCompatibleDC", SetLastError = true)] static extern IntPtr CreateCompatibleDCApi(IntPtr hdc);
		public static IntPtr CreateCompatibleDC(IntPtr hdc) { return GdiStandIn.Active ? GdiStandIn.CreateCompatibleDC(hdc) : CreateCompatibleDCApi(hdc); }
		[DllImport("gdi32.dll", CharSet = CharSet.Unicode, SetLastError = true)] public static extern IntPtr CreateDC(string lpszDriver, string lpszDevice, string lpszOutput, IntPtr lpInitData);
		/// <summary>
		/// ANSI entry point; lpInitData points to an ANSI DEVMODE such as ExDEVMODE, wrapped in a
		/// HandleRef.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint = "CreateDCA", CharSet = CharSet.Ansi, SetLastError = true)] public static extern IntPtr CreateDC_Any(string lpszDriver, string lpszDevice, string lpszOutput, HandleRef lpInitData);
		[DllImport("gdi32.dll", EntryPoint = "ResetDCA", SetLastError = true)] public static extern IntPtr ResetDC(HandleRef hdc, HandleRef lpInitData);
		[DllImport("gdi32.dll", EntryPoint = "GdiFlush")] static extern bool GdiFlushApi();
		public static bool GdiFlush() { return GdiStandIn.Active ? GdiStandIn.GdiFlush() : GdiFlushApi(); }
		[DllImport("gdi32.dll")] public static extern int GetDeviceCaps(IntPtr hdc, int nIndex);
		[DllImport("gdi32.dll", EntryPoint = "GetStockObject")] static extern IntPtr GetStockObjectApi(int fnObject);
		public static IntPtr GetStockObject(int fnObject) { return GdiStandIn.Active ? GdiStandIn.GetStockObject(fnObject) : GetStockObjectApi(fnObject); }
		[DllImport("gdi32.dll", EntryPoint = "GetCurrentObject")] static extern IntPtr GetCurrentObjectApi(IntPtr hdc, uint uObjectType);
		public static IntPtr GetCurrentObject(IntPtr hdc, uint uObjectType) { return GdiStandIn.Active ? GdiStandIn.GetCurrentObject(hdc, uObjectType) : GetCurrentObjectApi(hdc, uObjectType); }
		[DllImport("gdi32.dll", EntryPoint = "GetObjectW")] static extern int GetObjectApi(IntPtr hgdiobj, int cbBuffer, ref LOGFONT lpvObject);
		/// <summary>
		/// Only the LOGFONT form is declared, so only fonts can be queried.
		/// </summary>
		public static int GetObject(IntPtr hgdiobj, int cbBuffer, ref LOGFONT lpvObject) { return GdiStandIn.Active ? GdiStandIn.GetObject(hgdiobj, cbBuffer, ref lpvObject) : GetObjectApi(hgdiobj, cbBuffer, ref lpvObject); }
		[DllImport("gdi32.dll", EntryPoint = "CreateFontIndirectW")] static extern IntPtr CreateFontIndirectApi(ref LOGFONT lplf);
		public static IntPtr CreateFontIndirect(ref LOGFONT lplf) { return GdiStandIn.Active ? GdiStandIn.CreateFontIndirect(ref lplf) : CreateFontIndirectApi(ref lplf); }
		[DllImport("gdi32.dll", EntryPoint = "SetTextColor")] static extern int SetTextColorApi(IntPtr hdc, int crColor);
		public static int SetTextColor(IntPtr hdc, int crColor) { return GdiStandIn.Active ? GdiStandIn.SetTextColor(hdc, crColor) : SetTextColorApi(hdc, crColor); }
		[DllImport("gdi32.dll", EntryPoint = "SetBkColor")] static extern int SetBkColorApi(IntPtr hdc, int crColor);
		public static int SetBkColor(IntPtr hdc, int crColor) { return GdiStandIn.Active ? GdiStandIn.SetBkColor(hdc, crColor) : SetBkColorApi(hdc, crColor); }
		[DllImport("gdi32.dll", EntryPoint = "SetBkMode")] static extern int SetBkModeApi(IntPtr hdc, BkMode iBkMode);
		public static int SetBkMode(IntPtr hdc, BkMode iBkMode) { return GdiStandIn.Active ? GdiStandIn.SetBkMode(hdc, iBkMode) : SetBkModeApi(hdc, iBkMode); }
		[DllImport("gdi32.dll", EntryPoint = "MoveToEx")] static extern bool MoveToExApi(IntPtr hdc, int X, int Y, IntPtr lpPoint);
		public static bool MoveToEx(IntPtr hdc, int X, int Y, IntPtr lpPoint) { return GdiStandIn.Active ? GdiStandIn.MoveToEx(hdc, X, Y) : MoveToExApi(hdc, X, Y, lpPoint); }
		[DllImport("gdi32.dll", EntryPoint = "LineTo")] static extern bool LineToApi(IntPtr hdc, int nXEnd, int nYEnd);
		public static bool LineTo(IntPtr hdc, int nXEnd, int nYEnd) { return GdiStandIn.Active ? GdiStandIn.LineTo(hdc, nXEnd, nYEnd) : LineToApi(hdc, nXEnd, nYEnd); }
		[DllImport("gdi32.dll", EntryPoint = "Rectangle")] static extern bool RectangleApi(IntPtr hdc, int nLeftRect, int nTopRect, int nRightRect, int nBottomRect);
		public static bool Rectangle(IntPtr hdc, int nLeftRect, int nTopRect, int nRightRect, int nBottomRect) { return GdiStandIn.Active ? GdiStandIn.Rectangle(hdc, nLeftRect, nTopRect, nRightRect, nBottomRect) : RectangleApi(hdc, nLeftRect, nTopRect, nRightRect, nBottomRect); }
		[DllImport("gdi32.dll", EntryPoint = "ExtCreatePen")] private static extern IntPtr ExtCreatePenApi(int dwPenStyle, int dwWidth, ref LOGBRUSH lplb, int dwStyleCount, int[] lpStyle);
		public static IntPtr ExtCreatePen(int aPenStyle, int aWidth, LOGBRUSH aBrush, int aStyleCount, int[] aStyle) { return GdiStandIn.Active ? GdiStandIn.ExtCreatePen(aPenStyle, aWidth, aBrush) : ExtCreatePenApi(aPenStyle, aWidth, ref aBrush, aStyleCount, aStyle); }
		[DllImport("gdi32.dll")] public static extern int SaveDC(IntPtr hdc);
		[DllImport("gdi32.dll")] public static extern bool RestoreDC(IntPtr hdc, int nSavedDC);
		[DllImport("gdi32.dll")] public static extern bool OffsetViewportOrgEx(IntPtr hdc, int nXOffset, int nYOffset, IntPtr lpPoint);
		[DllImport("gdi32.dll", EntryPoint = "StartDocW", CharSet = CharSet.Unicode, SetLastError = true)] public static extern int StartDoc(IntPtr hdc, [In] DOCINFO lpdi);
		/// <summary>
		/// DOCINFO is a class, so the ref overload passes the same object on.
		/// </summary>
		public static int StartDoc(IntPtr hdc, ref DOCINFO lpdi) { return StartDoc(hdc, lpdi); }
		[DllImport("gdi32.dll", SetLastError = true)] public static extern int EndDoc(IntPtr hdc);
		[DllImport("gdi32.dll", SetLastError = true)] public static extern int AbortDoc(IntPtr hdc);
		/// <summary>
		/// Printing runs StartDoc, then StartPage and EndPage for each page, then EndDoc, or
		/// AbortDoc to cancel; each returns 0 or less on failure.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)] public static extern int StartPage(IntPtr hdc);
		[DllImport("gdi32.dll", SetLastError = true)] public static extern int EndPage(IntPtr hdc);
		#endregion

		/// <summary>
		/// ANSI dialog call that returns an HRESULT, 0 on success; the chosen action arrives in
		/// dwResultAction.
		/// </summary>
		[DllImport("comdlg32.dll", CharSet = CharSet.Ansi)] public static extern int PrintDlgExA(ref TPrintDlgEx lppd);

		#region user32
		[DllImport("user32.dll", EntryPoint = "DrawTextW", CharSet = CharSet.Unicode)] static extern int DrawTextApi(IntPtr hdc, string lpString, int nCount, ref TRect lpRect, uint uFormat);
		/// <summary>
		/// CalcText below ORs DT_CALCRECT into uFormat, so it measures and never draws, whatever
		/// flags it gets.
		/// </summary>
		public static int DrawText(IntPtr hdc, string lpString, int nCount, ref TRect lpRect, uint uFormat) { return GdiStandIn.Active ? GdiStandIn.DrawText(hdc, lpString, nCount, ref lpRect, uFormat) : DrawTextApi(hdc, lpString, nCount, ref lpRect, uFormat); }
		/// <summary>DrawText used to measure: callers pass DT_CALCRECT, and lpRect receives the text's extent.</summary>
		public static int CalcText(IntPtr hdc, string lpString, int nCount, ref TRect lpRect, uint uFormat) { return DrawText(hdc, lpString, nCount, ref lpRect, uFormat | DT_CALCRECT); }
		[DllImport("user32.dll", EntryPoint = "FillRect")] static extern int FillRectApi(IntPtr hDC, ref TRect lprc, IntPtr hbr);
		/// <summary>
		/// The rectangle is filled with hbr without selecting it into the DC.
		/// </summary>
		public static int FillRect(IntPtr hDC, ref TRect lprc, IntPtr hbr) { return GdiStandIn.Active ? GdiStandIn.FillRect(hDC, ref lprc, hbr) : FillRectApi(hDC, ref lprc, hbr); }
		[DllImport("user32.dll", EntryPoint = "DrawFocusRect")] static extern bool DrawFocusRectApi(IntPtr hDC, ref TRect lprc);
		public static bool DrawFocusRect(IntPtr hDC, ref TRect lprc) { return GdiStandIn.Active ? GdiStandIn.DrawFocusRect(hDC, ref lprc) : DrawFocusRectApi(hDC, ref lprc); }
		[DllImport("user32.dll", EntryPoint = "GetSysColor")] static extern int GetSysColorApi(int nIndex);
		public static int GetSysColor(int nIndex) { return GdiStandIn.Active ? GdiStandIn.GetSysColor(nIndex) : GetSysColorApi(nIndex); }
		[DllImport("user32.dll", EntryPoint = "GetSysColorBrush")] static extern IntPtr GetSysColorBrushApi(int nIndex);
		public static IntPtr GetSysColorBrush(int nIndex) { return GdiStandIn.Active ? GdiStandIn.GetSysColorBrush(nIndex) : GetSysColorBrushApi(nIndex); }
		[DllImport("user32.dll", EntryPoint = "GetSystemMetrics")] static extern int GetSystemMetricsUser32(uint nIndex);
		/// <summary>GetSystemMetrics; off Windows (Mono has no user32) the metrics its callers read come from SystemInformation, others are 0 as for an unknown index.</summary>
		public static int GetSystemMetrics(uint nIndex)
		{
			// Not governed by GdiStandIn.Active: the import is tried first on every platform, and
			// the fallback runs only when the DLL or entry point is missing, which is retried on
			// each call.
			try { return GetSystemMetricsUser32(nIndex); }
			catch (Exception e) when (e is EntryPointNotFoundException || e is DllNotFoundException)
			{
				// These indices are the Win32 SM_ values for screen size, scroll bar sizes,
				// caption height and frame border, each answered from SystemInformation.
				switch (nIndex)
				{
					case 0: return System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Width;
					case 1: return System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Height;
					case 2: return System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;
					case 3: return System.Windows.Forms.SystemInformation.HorizontalScrollBarHeight;
					case 4: return System.Windows.Forms.SystemInformation.CaptionHeight;
					case 21: return System.Windows.Forms.SystemInformation.HorizontalScrollBarArrowWidth;
					case 32: return System.Windows.Forms.SystemInformation.FrameBorderSize.Width;
					case 33: return System.Windows.Forms.SystemInformation.FrameBorderSize.Height;
					default: return 0;
				}
			}
		}
		/// <summary>
		/// Casts to uint, so a negative index becomes a large unknown index and yields 0 off
		/// Windows.
		/// </summary>
		public static int GetSystemMetrics(int nIndex) { return GetSystemMetrics((uint)nIndex); }
		/// <summary>
		/// A DC from GetDC must be given back with ReleaseDC for the same window.
		/// </summary>
		[DllImport("user32.dll")] public static extern IntPtr GetDC(IntPtr hWnd);
		[DllImport("user32.dll")] public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
		[DllImport("user32.dll")] public static extern IntPtr MonitorFromWindow(HandleRef hwnd, uint dwFlags);
		/// <summary>
		/// info must have cbSize set, which MONITORINFOEX does when it is constructed.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "GetMonitorInfoW", CharSet = CharSet.Unicode)] public static extern bool GetMonitorInfo(HandleRef hmonitor, [In, Out] MONITORINFOEX info);
		/// <summary>
		/// devMode.dmSize should hold the structure's size before the call.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "EnumDisplaySettingsW", CharSet = CharSet.Unicode)] public static extern bool EnumDisplaySettings(string deviceName, int modeNum, ref DEVMODE devMode);
		#endregion

		#region kernel32
		/// <summary>
		/// dwBytes is a byte count; with GHND the block is moveable and zeroed.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)] public static extern IntPtr GlobalAlloc(GMEM uFlags, int dwBytes);
		[DllImport("kernel32.dll", SetLastError = true)] public static extern int GlobalSize(IntPtr hMem);
		[DllImport("kernel32.dll", SetLastError = true)] public static extern IntPtr GlobalLock(HandleRef hMem);
		/// <summary>
		/// Wraps the raw handle in a HandleRef with no owning object.
		/// </summary>
		public static IntPtr GlobalLock(IntPtr hMem) { return GlobalLock(new HandleRef(null, hMem)); }
		[DllImport("kernel32.dll", SetLastError = true)] public static extern bool GlobalUnlock(IntPtr hMem);
		[DllImport("kernel32.dll", SetLastError = true)] public static extern IntPtr GlobalFree(IntPtr hMem);
		/// <summary>
		/// These RtlMoveMemory overloads copy an ExDEVMODE or DEVNAMES between managed structures
		/// and locked global memory. count must not exceed the smaller of the two sizes, e.g.
		/// ExDEVMODE.Length().
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "RtlMoveMemory")] public static extern void CopyMemoryAA(IntPtr dest, ref ExDEVMODE src, int count);
		[DllImport("kernel32.dll", EntryPoint = "RtlMoveMemory")] public static extern void CopyMemoryAA(ref ExDEVMODE dest, IntPtr src, int count);
		[DllImport("kernel32.dll", EntryPoint = "RtlMoveMemory")] public static extern void CopyMemoryAA(ref ExDEVMODE dest, ref ExDEVMODE src, int count);
		[DllImport("kernel32.dll", EntryPoint = "RtlMoveMemory")] public static extern void CopyMemoryAA(ref DEVNAMES dest, IntPtr src, int count);
		/// <summary>
		/// Zeroes count bytes of the structure; count must not exceed the structure's size.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "RtlZeroMemory")] public static extern void ZeroMemory(ref ExDEVMODE dest, int count);
		[DllImport("kernel32.dll", EntryPoint = "RtlZeroMemory")] public static extern void ZeroMemory(ref TPrintPageRange dest, int count);
		/// <summary>Copies aCount characters of aSrc into aDest.</summary>
		public static void CopyMemory(char[] aDest, string aSrc, int aCount) { aSrc.CopyTo(0, aDest, 0, aCount); }
		#endregion
	}
}
