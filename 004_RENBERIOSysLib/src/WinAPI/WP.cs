namespace RENBERIO.SysLib.WinAPI
{
	/// <summary>Printer setting codes (DEVMODE paper sizes and orientations) as plain int constants.</summary>
	public static class WP
	{
		public const int DMPAPER_LETTER = 1, DMPAPER_A3 = 8, DMPAPER_A4 = 9, DMPAPER_A5 = 11;
		public const int DMORIENT_PORTRAIT = 1, DMORIENT_LANDSCAPE = 2;
	}
}
