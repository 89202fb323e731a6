/*
 * Produces the СвКонтрСд element for one transaction as a lazily yielded sequence of lines. The
 * sequence starts with the opening tag, followed by the ОснКонтрСд, КонтрСд and ДохРасхСд elements
 * of the same row. Next come the subject types listed for this transaction number, then the
 * legal-entity and individual participants whose rows carry that number. The same LineCounter is
 * handed to every child's Print.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc784
{
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.Linq;
    using DrasaVex.CoreLib;
    using DevExpress.Data.Filtering;

	using DrasaVex.Client.Main.Export.NonXMLExport.UT_UVKNRSD;

    public class СвКонтрСд : NoXmlStringer784WithRowIndex
    {
        private ФайлДокументСвКонтрСдСделкаСовАгент сделкаСовАгентField;

        private ОснКонтрСд оснКонтрСдField;

        private КонтрСд контрСдField;

        private ДохРасхСд дохРасхСдField;

        private СвПредмСдН свПредмСдНField;

        private СвОргУчаст свОргУчастField;

        private СвФЛУчаст свФЛУчастField;

		public string НомПорСд
		{
			get
			{
				return getCellValue("700000100001");
			}
		}

		public string СделкаСовАгент
        {
            get
            {
				return getCellValue("700000100039");
			}
        }

		protected override void fillAttribs()
		{
			AddAttrib("НомПорСд", НомПорСд, true);
			AddAttrib("СделкаСовАгент", СделкаСовАгент, true);
		}

		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);
		}

		private string номПорСдField = "##  номПорСдField ##";

		public СвКонтрСд(ExportData exportData, int индексСтрокиСделки)
			: base(exportData, индексСтрокиСделки)
		{
		}
		/// <summary>
		/// Reads the cell that has НомПорСд's code from the transaction row and caches it in nStr.
		/// A null read is not cached, so it is retried on the next access.
		/// </summary>
		protected string НомерСделки
		{
			get
			{
				if(nStr == null)
				{
					nStr = Data.getDynaRowCellValue("700000100001", индексСтрокиСделки);
				}
				return nStr;
			}
		}
		private string nStr = null;

		public override IEnumerable<string> Print(LineCounter lc)
		{
			yield return tagOpen(lc);
			foreach(var str in new ОснКонтрСд(_exportData, индексСтрокиСделки).Print(lc))
			{
				yield return str;
			}

			foreach(var str in new КонтрСд(_exportData, индексСтрокиСделки).Print(lc))
			{
				yield return str;
			}

			foreach(var str in new ДохРасхСд(_exportData, индексСтрокиСделки).Print(lc))
			{
				yield return str;
			}

			// FindIndex stops at the first entry whose номерСделки matches, so only that entry's
			// types are written. A result of -1 means no entry matches and no СвПредмСдН is
			// emitted.
			int индексСделкиНачТипыПредметы = Data.СделкиТипыПредметы.FindIndex(i => НомерСделки == i.номерСделки);
			if(-1 != индексСделкиНачТипыПредметы)
			{
				foreach(ExportDataUT_UVKNRSD.ТипПредметы s in Data.СделкиТипыПредметы[индексСделкиНачТипыПредметы].типыПредметы)
				{
					СвПредмСдН св = new СвПредмСдН(_exportData, s);
					foreach(var str in св.Print(lc))
					{
						yield return str;
					}
				}
			}

			// Participant rows are matched by comparing a fixed cell in each indexed row with the
			// transaction number. The comparison uses string ==, which is exact and
			// case-sensitive.
			var indexesЮрЛица = Data.индексыЮрЛица.Where(w => НомерСделки == Data.getDynaRowCellValue("020000100001", w));
			foreach(var j in indexesЮрЛица)
			{
				foreach(var str in new СвОргУчаст(_exportData, j).Print(lc))
				{
					yield return str;
				}
			}

			var indexesФизЛица = Data.индексыФизЛица.Where(w => НомерСделки == Data.getDynaRowCellValue("030000100001", w));
			foreach(var j in indexesФизЛица)
			{
				foreach(var str in new СвФЛУчаст(_exportData, j).Print(lc))
				{
					yield return str;
				}
			}

			yield return tagClose;
		}
	}
}
