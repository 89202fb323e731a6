/*
 * Builds the body element, adding ReportingFI and then ReportingGroup from the shared Data.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version06
{
	public class CrsBody_Type : NoXMLStringer716
	{
		/// <summary>
		/// The initializer hands ReportingFI two delegates, so its doc spec and address string are
		/// read from Data only when ReportingFI invokes them, not when this getter runs.
		/// </summary>
		private ReportingFI _reportingfi; public ReportingFI ReportingFI { get { return factory<ReportingFI>(ref _reportingfi, Data, () =>{ _reportingfi.getDocSpec = () => Data.docSpecReportingFI(); _reportingfi.addressInitializer = () => { _reportingfi.Address.setStrAddress(Data.repFiAddr()); }; });} }
		private ReportingGroup _reportinggroup; public ReportingGroup ReportingGroup { get { return factory<ReportingGroup>(ref _reportinggroup, Data); } }
		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);
			addSubElement<ReportingFI>(ReportingFI);
			addSubElement<ReportingGroup>(ReportingGroup);
		}
	}
	public class CrsBody : CrsBody_Type { }
}
