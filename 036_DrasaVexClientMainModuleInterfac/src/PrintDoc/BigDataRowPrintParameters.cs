/*
 * Identifies one big-data row to print by document, database name, table, part and row number,
 * plus TaxPayerId and ReportStreamId.
 */
using System;
namespace DrasaVex.Client.Main.Module.Interface.PrintDoc
{
	public class BigDataRowPrintParameters
	{
		public Guid DocumentId { get; set; }
		public string DbName { get; set; }
		public string TableNo { get; set; }
		public string PartNumber { get; set; }
		public int RowNumber { get; set; }
		public Guid TaxPayerId { get; set; }
		public Guid ReportStreamId { get; set; }
	}
}
