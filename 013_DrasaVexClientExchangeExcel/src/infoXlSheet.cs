/*
 * Pairs a worksheet part with its sheet entry in the workbook.
 */
namespace DrasaVex.Client.Exchange.Excel
{
	using DocumentFormat.OpenXml.Packaging;
	using DocumentFormat.OpenXml.Spreadsheet;

	public struct infoXlSheet
	{
		public WorksheetPart worksheetPart;
		public Sheet sheet;
		/// <summary>
		/// Read through the part on each access, so a default instance with no part throws here.
		/// </summary>
		public Worksheet workSheet { get { return worksheetPart.Worksheet; } }
		public infoXlSheet(WorksheetPart worksheetPart, Sheet sheet)
		{
			this.worksheetPart = worksheetPart;
			this.sheet = sheet;
		}
	}
}
