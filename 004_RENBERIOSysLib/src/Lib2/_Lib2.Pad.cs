namespace RENBERIO.SysLib.Lib2
{
	public partial class _Lib2
	{
		/// <summary>Short name of PadRightTo: s padded on the right with c up to length N.</summary>
		public static string PadR(string s, int N, string c = " ") { return PadRightTo(s, N, c); }
	}
}
