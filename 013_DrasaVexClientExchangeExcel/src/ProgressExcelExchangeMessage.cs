using DrasaVex.Client.Main.Common.ExcelExchange;

namespace DrasaVex.Client.Exchange.Excel
{
	/// <summary>A progress report of an Excel import: what happened and an optional text.</summary>
	public class ProgressExcelExchangeMessage
	{
		public ExcelExchangeNessages messageID { get; set; }
		public string messageText { get; set; }
	}
}
