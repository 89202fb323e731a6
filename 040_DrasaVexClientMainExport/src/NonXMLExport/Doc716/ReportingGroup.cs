/*
 * Builds one AccountReport child for each dynamic page index under a fixed sheet key. Indexes
 * where Data.hasAccountReport is false are skipped. The iterator is lazy, so it only runs when
 * addSubElements enumerates it inside initThis.
 */
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716
{
	public class ReportingGroup : NoXMLStringer716
	{
		private AccountReport _accRep;

		private string sheetKey
		{
			get
			{
				return "010000000000";
			}
		}

		public IEnumerable<AccountReport> AccountReport
		{
			get
			{
				foreach (int idx in Data.getDynamicPagesIndexes(sheetKey))
				{
					// Clears the field so that each qualifying index reaches factory with an empty
					// slot and receives its own index value.
					_accRep = null;
					if (Data.hasAccountReport(idx))
						yield return factory(ref _accRep, Data, () => { _accRep.index = idx; });
				}
			}
		}

		protected override void initThis(Client.Main.Export.NonXMLExport.ExportData exportData)
		{
			base.initThis(exportData);
			addSubElements(AccountReport);
		}
	}
}
