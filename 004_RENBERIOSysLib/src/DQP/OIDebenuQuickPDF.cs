using System;
using DebenuPDFLibraryDLL1811;

namespace RENBERIO.DQP
{
	/// <summary>Hands out the PDF library the report and print code draw with.</summary>
	public static class OIDebenuQuickPDF
	{
		/// <summary>A new library instance, or null when the library cannot be created here.</summary>
		public static PDFLibrary GetDQP()
		{
			try { return new PDFLibrary(); }
			catch (Exception) { return null; }
		}
	}
}
