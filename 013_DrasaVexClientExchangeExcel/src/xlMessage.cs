/*
 * Describes a status or progress notice: a code from the constants below, two text fields and an
 * integer payload.
 */
using DrasaVex.Client.Exchange.DataManager.DocManager;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace DrasaVex.Client.Exchange.Excel
{
	public class xlMessage
	{
		/// <summary>
		/// Codes start at 1, so a zero code matches none of these.
		/// </summary>
		public const int cdWarnLongTime = 1;
		public const int cdNewBigSection = 2;
		public const int cdUpdBigProgress = 3;
		public const int cdRestartWaitForm = 4;
		public int code;
		public string text;
		public string text2;
		public int intData;
	}
}
