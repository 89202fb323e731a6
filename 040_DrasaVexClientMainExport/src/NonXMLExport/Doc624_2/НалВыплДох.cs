/*
 * Wraps each ExportData624.structНалВыплДохКод returned by Data.enumНалВыплДохКод in its own
 * НалВыплДохКод node and sequences them under НалВыплДох. The iterator is lazy, so nodes are
 * created only as the sequence is enumerated.
 */
using System.Collections.Generic;
using System.ComponentModel.Design.Serialization;
using DrasaVex.Client.Main.Common.Records;
using RENBERIO.SysLib;
using DrasaVex.Client.Main.Export.NonXMLExport.Data624;
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer624;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc624_2
{
	public class НалВыплДох : NoXMLStringer624
	{
		public IEnumerable<НалВыплДохКод> НалВыплДохКод
		{
			get
			{
				var anon = Data.enumНалВыплДохКод();
				foreach (ExportData624.structНалВыплДохКод код in anon)
					yield return new НалВыплДохКод(код);
			}
		}

		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);

			toSequence(НалВыплДохКод);
		}
	}
}
