using DrasaVex.Client.Main.Common.Records;
using RENBERIO.SysLib;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using DrasaVex.Client.Main.Export.NonXMLExport.Data624;


namespace DrasaVex.Client.Main.Export.NonXMLExport.Stringer624
{
	/// <summary>
	/// Узел экспорта с доступом к данным в формате ExportData624
	/// </summary>
	public class NoXMLStringer624
		: NoXMLStringer
	{

		/// <summary>
		/// данные экспорта - в конкретном формате
		/// </summary>
		protected internal Data624.ExportData624 Data
		{
			get
			{
				// The "as" cast yields null for other data types, which is why the attribute
				// getters fall back to empty strings.
				return _exportData as ExportData624;
			}
		}
	}
}
