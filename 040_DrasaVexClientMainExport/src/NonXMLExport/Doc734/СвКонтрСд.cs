/*
 * Prints one deal as a tag that wraps, in a fixed order, its grounds, КонтрСд, ДохРасхСд,
 * subject-type and participant nodes. Print builds each child afresh from the deal's row index
 * rather than through initThis or the private fields, and streams their lines lazily with yield.
 * Children are matched to the deal by its number, which is read once from the row and cached in
 * nStr.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc734
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;
    using DrasaVex.Client.Main.Export.NonXMLExport.Doc734;
    using DrasaVex.Client.Main.Export.NonXMLExport.UT_UVKNRSD;

    /// <summary>
    /// Сведения о сделке
    /// </summary>
    public class СвКонтрСд : NoXMLStringer734WithRowIndex
    {
        private ФайлДокументСвКонтрСдСделкаСовАгент сделкаСовАгентField;

        private ОснКонтрСд оснКонтрСдField;

        private КонтрСд контрСдField;

        private ДохРасхСд дохРасхСдField;

        private СвПредмСдН свПредмСдНField;

        private СвОргУчаст свОргУчастField;

        private СвФЛУчаст свФЛУчастField;

        private string nStr;

        #region Атрибуты
            /// <remarks/>
            public string НомПорСд { get { return getCellValue("700000100001"); } }

            /// <remarks/>
            public string СделкаСовАгент { get { return getCellValue("700000100039"); } }
        #endregion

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
            : base(exportData, индексСтрокиСделки) { }

        /// <summary>
        /// Получает номер сделки, к которой относится эта декларирумая категория.
        /// </summary>
        protected string НомерСделки
        {
            get
            {
                // The number is cached on first use, so the filters below, which compare it once
                // per candidate row, don't re-read the cell each time. A null cell value is read
                // again on the next call.
                if (nStr == null)
                    nStr = Data.getDynaRowCellValue("700000100001", индексСтрокиСделки);
                return nStr;
            }
        }

        /// <summary>
        /// Возвращает Xml-тег этого платежа
        /// </summary>
        /// <param name="lc">Строковый счетчик</param>
        /// <returns>Значение тега</returns>
        public override IEnumerable<string> Print(LineCounter lc)
        {
            // Nothing is read until the caller enumerates. The opening tag comes before any child
            // line, and the closing tag comes after the last participant.
            yield return tagOpen(lc);

            foreach (var item in new ОснКонтрСд(_exportData, индексСтрокиСделки).Print(lc))
                yield return item;

            foreach (var item in new КонтрСд(_exportData, индексСтрокиСделки).Print(lc))
                yield return item;

            foreach (var item in new ДохРасхСд(_exportData, индексСтрокиСделки).Print(lc))
                yield return item;

            // FindIndex returns -1 when no entry has this deal number, and then no subject nodes
            // are printed; when several entries match, only the first is used.
            var typeIndx = Data.СделкиТипыПредметы.FindIndex(i => НомерСделки == i.номерСделки);
            if (-1 != typeIndx)
                foreach (var v in Data.СделкиТипыПредметы[typeIndx].типыПредметы)
                {
                    СвПредмСдН свПредмСдН = new СвПредмСдН(_exportData, v);
                    foreach (var item in свПредмСдН.Print(lc))
                        yield return item;
                }

            // A legal-entity row belongs to this deal when its cell 020000100001 equals the deal
            // number. For example, with deal number "3", only rows whose cell holds "3" produce
            // СвОргУчаст nodes, in the order of индексыЮрЛица.
            var заявителиЮр = Data.индексыЮрЛица.Where(w => НомерСделки == Data.getDynaRowCellValue("020000100001", w));
            foreach (var v in заявителиЮр)
            {
                СвОргУчаст свОргУчаст = new СвОргУчаст(_exportData, v);
                foreach (var item in свОргУчаст.Print(lc))
                    yield return item;
            }

            var заявителиФЛ = Data.индексыФизЛица.Where(w => НомерСделки == Data.getDynaRowCellValue("030000100001", w));
            foreach (var v in заявителиФЛ)
            {
                СвФЛУчаст свФЛУчаст = new СвФЛУчаст(_exportData, v);
                foreach (var item in свФЛУчаст.Print(lc))
                    yield return item;
            }


            yield return tagClose;
        }
    }
}
