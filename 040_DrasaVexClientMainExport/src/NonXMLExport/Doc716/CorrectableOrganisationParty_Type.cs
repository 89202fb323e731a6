/*
 * Organisation party that adds a DocSpec child after the inherited ResCountryCode, INN, Name and
 * Address children. getDocSpec should be set before initThis runs, because the DocSpec initializer
 * copies that delegate into the new element.
 */
using System;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716
{
	public class CorrectableOrganisationParty_Type : OrganParty_Type
	{
		private DocSpec _docspec;

		public Func<ExportData716.strDocSpec> getDocSpec;

		public DocSpec DocSpec
		{
			get
			{
				return factory(ref _docspec, Data, () => { _docspec.getDocSpec = getDocSpec; });
			}
		}
		protected override void initThis(Client.Main.Export.NonXMLExport.ExportData exportData)
		{
			base.initThis(exportData);
			addSubElement(DocSpec);
		}
	}
}
