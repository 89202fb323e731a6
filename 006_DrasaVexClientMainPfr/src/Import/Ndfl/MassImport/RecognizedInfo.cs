/*
 * Holds the details read from one import file, one public field per value, together with a
 * good/bad flag and a message. MarkBad clears the flag and stores the reason the file is rejected.
 */
namespace DrasaVex.Client.Main.Pfr.Import.Ndfl.MassImport
{
	using DrasaVex.Domain.Enums;

	internal class RecognizedInfo
	{
		public string FileName;
		/// <summary>
		/// Defaults to false, and nothing shown here sets it to true.
		/// </summary>
		public bool IsGood;
		public string BadMessage;
		public PersonNature Nature;
		public string OrgName;
		public string FioSurname;
		public string FioName;
		public string FioPatronymic;
		public string Inn;
		public string Kpp;
		public string ImnsCode;
		public string Oktmo;
		public string Okato;
		public int Year;
		public B2WMonth Month;
		public int FileYear;
		public B2WMonth FileMonth;
		public bool IsLiquidation;
		public int CorrNum;
		public FileVersion FileVersion;
		public string FileVersionStr;
		public string Knd;

		/// <summary>
		/// Sets IsGood to false and overwrites any earlier message, so the last call wins.
		/// </summary>
		public void MarkBad(string aMessage)
		{
			IsGood = false;
			BadMessage = aMessage;
		}
	}
}
