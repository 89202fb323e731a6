/*
 * Gives managed code direct calls into user32.dll for walking top-level windows, a thread's
 * windows and window relations, for posting or sending window messages, and for reading a window's
 * class name or a dialog's control. The two delegates are the callbacks that EnumWindows and
 * EnumThreadWindows call once per window; returning false stops the walk early.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DrasaVex.CoreLib.WinApi.Internal
{
	public static class User32_Dll
	{
		public delegate bool EnumWindowsProcDelegate(IntPtr hWnd, IntPtr lParam);
		public delegate bool EnumThreadWindowsProcDelegate(IntPtr hWnd, IntPtr lParam);

		public enum GetWindowType : uint
		{
			GW_HWNDFIRST = 0, GW_HWNDLAST = 1, GW_HWNDNEXT = 2, GW_HWNDPREV = 3, GW_OWNER = 4, GW_CHILD = 5, GW_ENABLEDPOPUP = 6
		}

		[DllImport("user32.dll")]
		public static extern bool EnumWindows(EnumWindowsProcDelegate lpEnumFunc, IntPtr lParam);
		[DllImport("user32.dll")]
		public static extern bool EnumThreadWindows(uint dwThreadId, EnumThreadWindowsProcDelegate lpfn, IntPtr lParam);
		/// <summary>
		/// SetLastError lets a caller read the Win32 error through Marshal.GetLastWin32Error after
		/// a zero handle or false result.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		public static extern IntPtr GetWindow(IntPtr hWnd, GetWindowType uCmd);
		[DllImport("user32.dll", SetLastError = true)]
		public static extern bool PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
		/// <summary>
		/// Returns how many characters were copied, or 0 on failure; nMaxCount should not exceed
		/// the builder's capacity.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);
		[DllImport("user32.dll")]
		public static extern IntPtr GetDlgItem(IntPtr hDlg, int nIDDlgItem);
	}
}
