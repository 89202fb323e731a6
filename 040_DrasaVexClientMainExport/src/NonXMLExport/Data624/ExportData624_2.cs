/*
 * An ExportData624 variant whose only change is a fixed ВерсФорм value, matching the second format
 * entry registered in FileStringer624.
 */
using DrasaVex.Client.Main.Common.Records;
using RENBERIO.SysLib;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Data624
{
	public class ExportData624_2 : ExportData624
	{

		public ExportData624_2(DocSlot aSlot, ExportingParams aExpParams)
			: base(aSlot, aExpParams)
		{ }

		public override string ВерсФорм
		{
			get
			{
				return "5.02";
			}
		}
	}
}
