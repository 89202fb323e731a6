namespace RENBERIO.SysLib.Lib2
{
	/// <summary>_Lib2 string helpers in extension form, for callers that write text.Translit_RU_ENG().</summary>
	public static class Lib2Extensions
	{
		public static string Translit_RU_ENG(this string aText) { return _Lib2.Translit_RU_ENG(aText); }
	}
}
