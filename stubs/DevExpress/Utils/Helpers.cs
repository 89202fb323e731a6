// Stand-in for DevExpress WinForms (not served): small platform helpers the callers use, written from the callers (no Win32 calls: they run under Mono too).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
	/// <summary>Forms that say whether they keep on top.</summary>
	public interface ISupportTopMost { bool IsTopMost { get; } }

	public static class ControlHelper
	{
		/// <summary>The location a form has while it is not placed yet.</summary>
		public static readonly Point InvalidPoint = new Point(-10000, -10000);
	}
}

namespace DevExpress.Utils.Drawing
{
	public static class ControlUtils
	{
		public static Font GetCaptionFont() => (Font)SystemFonts.CaptionFont.Clone();
	}
}

namespace DevExpress.Utils.Drawing.Helpers
{
	public static class NativeVista
	{
		public static bool IsVistaOrLater => Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6;
	}

	public static class StockIconHelper
	{
		/// <summary>The newer-style system icon for a classic one; the classic icon is kept.</summary>
		public static Icon GetWindows8AssociatedIcon(Icon icon) => icon;
	}

	public static class NativeMethods
	{
		/// <summary>The window holding the clipboard open: none is known here.</summary>
		public static IntPtr GetOpenClipboardWindow() => IntPtr.Zero;
		public static int GetWindowThreadProcessId(IntPtr hWnd, out int processId) { processId = 0; return 0; }
	}
}
