/*
 * Imports GetCurrentThreadId from kernel32.dll, returning the calling thread's native identifier.
 */
using System.Runtime.InteropServices;

namespace DrasaVex.CoreLib.WinApi.Internal
{
	public static class Kernel32_Dll
	{
		[DllImport("kernel32.dll")]
		public static extern uint GetCurrentThreadId();
	}
}
