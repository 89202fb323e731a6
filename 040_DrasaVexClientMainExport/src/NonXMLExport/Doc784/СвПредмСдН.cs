/*
 * Writes one СвПредмСдН element for a single subject type. Its ТипПредСд attribute comes from the
 * ТипПредметы object passed in. A ПерПредСд child follows for each subject row index that the type
 * holds.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc784
{
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using DrasaVex.CoreLib;
	using System.Linq;
	using DrasaVex.Client.Main.Export.NonXMLExport.UT_UVKNRSD;

    public class СвПредмСдН : NoXMLStringer784
    {
		public ExportDataUT_UVKNRSD.ТипПредметы tp;

		public string ТипПредСд
		{
			get
			{
				return tp.типСделки;
			}
		}

		protected override void fillAttribs()
		{
			AddAttrib("ТипПредСд", ТипПредСд, true);
		}

		/// <summary>
		/// tp is stored before initThis is called explicitly.
		/// </summary>
		public СвПредмСдН(ExportData exportData, ExportDataUT_UVKNRSD.ТипПредметы tp)
		{
			this.tp = tp;
			initThis(exportData);
		}

		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);
		}

		public override IEnumerable<string> Print(LineCounter lc)
		{
			yield return tagOpen(lc);
			if(tp.индексыПредметов.Any())
			{
				foreach(var j in tp.индексыПредметов)
				{
					foreach(var str in new ПерПредСд(_exportData, j).Print(lc))
					{
						yield return str;
					}
				}
			}
			else
			{
				// When the type has no subject indices, one ПерПредСд is still written with row
				// index -1.
				foreach(var str in new ПерПредСд(_exportData, -1).Print(lc))
				{
					yield return str;
				}
			}
			yield return tagClose;
		}
	}
}
