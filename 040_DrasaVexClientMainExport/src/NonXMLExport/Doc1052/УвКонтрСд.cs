/*
 * Builds the text output for a deal-control notice. The outer element writes one СвКонтрСд block
 * for each deal index in the export data. Each block reads cells of its own deal row by fixed cell
 * keys, through a shared base class that carries the row index. Blocks yield their opening tag,
 * then their nested blocks in a fixed order, then their closing tag, all lazily through iterators
 * that share one LineCounter. Rows from other tables are tied to a deal by comparing one of their
 * cells with the deal's number text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc1052
{
    /// <summary>
    /// Root element of the notice. It writes a full tag pair wrapping one block per deal only when
    /// the data reports deal indexes; otherwise it falls back to asOneElement.
    /// </summary>
    public class УвКонтрСд : NoXMLStringer1052
    {
        private СвКонтрСд _свконтрсд;

        public СвКонтрСд СвКонтрСд { get { return _свконтрсд; } }

        public override IEnumerable<string> Print(LineCounter lc)
        {
            if (Data.естьИндексыСделки())
            {
                yield return tagOpen(lc);
                foreach (int ИндексСделки in Data.ИндексыСделки)
                {
                    // A new СвКонтрСд is built for each deal index, so the cached deal number and
                    // the row index belong to that deal alone.
                    foreach (var s in new СвКонтрСд(_exportData, ИндексСделки).Print(lc)) 
                        yield return s;
                }
                yield return tagClose;
            }
            else yield return asOneElement(lc);
        }

    }

    /// <summary>
    /// Base for blocks bound to one deal row. Every cell read goes through getDynaRowCellValue with
    /// the stored row index.
    /// </summary>
    public class NoXmlStringer1052WithRowIndex : NoXMLStringer1052
    {
        /// <summary>
        /// Stays -1 when the parameterless constructor is used, and that constructor does not call
        /// initThis either.
        /// </summary>
        protected internal int индексСтрокиСделки = -1;
        public NoXmlStringer1052WithRowIndex() { }

        protected string getCellValue(string keyCell)
        {
            return Data.getDynaRowCellValue(keyCell, индексСтрокиСделки);
        }

        protected xmlString xsCellValue(string keyCell)
        {
            // A null or empty key skips the lookup and yields a fixed string of question marks.
            // Any other key returns the cell text of this row.
            return xmlString.createString(String.IsNullOrEmpty(keyCell) ? "?????????" : Data.getDynaRowCellValue(keyCell, индексСтрокиСделки), null);
        }

        protected string getEcranedCellValue(string keyCell)
        {
            string str = Data.getDynaRowCellValue(keyCell, индексСтрокиСделки);
            return ecranedString(str);
        }

        public NoXmlStringer1052WithRowIndex(ExportData exportData, int индексСтрокиСделки)
        {
            // The index must be stored before initThis runs. ОснКонтрСд overrides initThis to
            // create sub-elements from this index, and they would otherwise receive -1.
            this.индексСтрокиСделки = индексСтрокиСделки;
            initThis(exportData);
        }
    }
    /// <summary>
    /// Writes one deal: its own attributes, its basis, control, income and expense blocks, then
    /// every related row found in the other tables.
    /// </summary>
    public class СвКонтрСд : NoXmlStringer1052WithRowIndex
    {

        /// <summary>
        /// Reads the same cell as НомерСделки, but converts it to an integer for the attribute.
        /// </summary>
        public xmlInteger НомПорСд
        {
            get
            { return xint(getCellValue("700000100001")); }
        }
        public xmlString СделкаСовАгент
        {
            get
            { return xs(getCellValue("700000100039")); }
        }

        override protected void fillAttribs()
        {
            AddAttrib("НомПорСд", НомПорСд, required: true);
            AddAttrib("СделкаСовАгент", СделкаСовАгент, required: true);
        }

        private string nStr = null;
        /// <summary>
        /// Raw text of the deal number, read once and kept in nStr. If the cell yields null, the
        /// cache stays empty and the cell is read again on the next access.
        /// </summary>
        protected string НомерСделки
        {
            get
            {
                if (nStr == null)
                {
                    nStr = Data.getDynaRowCellValue("700000100001", индексСтрокиСделки);
                }
                return nStr;
            }
        }


        private ОснКонтрСд _оснконтрсд;

        public ОснКонтрСд ОснКонтрСд { get { return _оснконтрсд; } }

        private КонтрСд _контрсд;

        public КонтрСд КонтрСд { get { return _контрсд; } }

        private ДохРасхСд _дохрасхсд;

        public ДохРасхСд ДохРасхСд { get { return _дохрасхсд; } }

        private СвПредмСдН _свпредмсдн;

        public СвПредмСдН СвПредмСдН { get { return _свпредмсдн; } }

        private IEnumerable<СвСдПослРеал> _свсдпослреал;

        public IEnumerable<СвСдПослРеал> СвСдПослРеал { get { return _свсдпослреал; } }

        private IEnumerable<СвСопУсл> _свсопусл;

        public IEnumerable<СвСопУсл> СвСопУсл { get { return _свсопусл; } }

        private IEnumerable<СвОргУчаст> _своргучаст;

        public IEnumerable<СвОргУчаст> СвОргУчаст { get { return _своргучаст; } }

        private IEnumerable<СвФЛУчаст> _свфлучаст;

        public IEnumerable<СвФЛУчаст> СвФЛУчаст { get { return _свфлучаст; } }

        private IEnumerable<СвУчПослРеал> _свучпослреал;

        public IEnumerable<СвУчПослРеал> СвУчПослРеал { get { return _свучпослреал; } }

        public СвКонтрСд(ExportData exportData, int индексСтрокиСделки) : base(exportData, индексСтрокиСделки) { }

        public override IEnumerable<string> Print(LineCounter lc)
        {
            // заполним открывающий тэг
            yield return tagOpen(lc);

            // These three blocks share this deal's row index and always come first, in this order.
            foreach (var s in new ОснКонтрСд(_exportData, индексСтрокиСделки).Print(lc)) yield return s;

            foreach (var s in new КонтрСд(_exportData, индексСтрокиСделки).Print(lc)) yield return s;

            foreach (var s in new ДохРасхСд(_exportData, индексСтрокиСделки).Print(lc)) yield return s;

            int номерСделки;
            // Items are written only when the number text parses as an int that is a key of
            // DictTipSubjNomList. For example, "12" finds entry 12 and writes one СвПредмСдН per
            // listed value, while text that does not parse writes none.
            if (Int32.TryParse(НомерСделки, out номерСделки) && Data.DictTipSubjNomList.ContainsKey(номерСделки))
                foreach (var s in Data.DictTipSubjNomList[номерСделки])
                    foreach (var t in new СвПредмСдН(_exportData, s).Print(lc))
                        yield return t;

            // Matching is plain string equality with the deal number text, so "012" does not match
            // "12". The query is deferred and is evaluated by the foreach below.
            IEnumerable<int> индексыСведенияОбОбъекте = Data.ПослПредшСведения.Where(w => НомерСделки == Data.getDynaRowCellValue("060000800001", w));

            foreach (var i in индексыСведенияОбОбъекте)
                foreach (var s in new СвСдПослРеал(_exportData, i).Print(lc))
                    yield return s;

            индексыСведенияОбОбъекте = Data.СопутствУслугиСведения.Where(w => НомерСделки == Data.getDynaRowCellValue("070000800001", w));

            // The list fixes the matched rows, so the grouping and the per-group filter below do
            // not rerun the query over all service rows.
            var ids = индексыСведенияОбОбъекте.ToList();// чтобы не пересчитывать
            // Services are grouped by the cell 070000800002, and each distinct value produces one
            // СвСопУсл.
            var gs = ids.GroupBy(i => Data.getDynaRowCellValue("070000800002", i));

            foreach (var g in gs)
            {
                var нп = g.Key;
                // The filter selects the same rows as group g, and passes them together with the
                // group key.
                foreach (var s in new СвСопУсл(нп, _exportData, ids.Where(w => нп == Data.getDynaRowCellValue("070000800002", w)))
                    .Print(lc)) yield return s;
            }

            // заполним УчастСдЮЛ
            IEnumerable<int> индексыСведенияОбУчастникеЛице = Data.индексыЮрЛица.Where(w => НомерСделки == Data.getDynaRowCellValue("020000100001", w));
            // Legal-entity participants are matched by cell 020000100001 and are written in the
            // order that индексыЮрЛица yields them.
            foreach (int i in индексыСведенияОбУчастникеЛице)
                foreach (var s in new СвОргУчаст(_exportData, i).Print(lc))
                    yield return s;

            // заполним УчастСдФЛ
            индексыСведенияОбУчастникеЛице = Data.индексыФизЛица.Where(w => НомерСделки == Data.getDynaRowCellValue("030000100001", w));
            // Natural-person participants follow the legal entities and are matched by cell
            // 030000100001.
            foreach (int i in индексыСведенияОбУчастникеЛице)
                foreach (var s in new СвФЛУчаст(_exportData, i).Print(lc))
                    yield return s;

            // заполним УчПослРеалСтрНедв
            индексыСведенияОбОбъекте = Data.ПослПредПокупкаПродажаСведения.Where(w => НомерСделки == Data.getDynaRowCellValue("080000800001", w));
            // Rows from ПослПредПокупкаПродажаСведения whose cell 080000800001 equals the deal
            // number come last, before the closing tag.
            foreach (int i in индексыСведенияОбОбъекте)
                foreach (var s in new СвУчПослРеал(_exportData, i).Print(lc))
                    yield return s;

            yield return tagClose;

            // конец генерации закрывающих тагов
        }
    }

    /// <summary>
    /// Basis of control for the deal. It carries an optional ВзЗавис attribute and always holds the
    /// two basis blocks as sub-elements.
    /// </summary>
    public class ОснКонтрСд : NoXmlStringer1052WithRowIndex
    {
        public xmlString ВзЗавис
        {
            get
            { return xsCellValue("700000100002"); }
        }

        override protected void fillAttribs()
        {
            AddAttrib("ВзЗавис", ВзЗавис, required: false);
        }


        private Осн105_14 _осн105_14;

        public Осн105_14 Осн105_14 { get { return _осн105_14; } }

        private ОснРФ105_14 _оснрф105_14;

        public ОснРФ105_14 ОснРФ105_14 { get { return _оснрф105_14; } }

        /// <summary>
        /// Calls the base first, then adds Осн105_14 before ОснРФ105_14, which is the order the
        /// sub-elements are registered in.
        /// </summary>
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElement(new Осн105_14(exportData, индексСтрокиСделки));
            addSubElement(new ОснРФ105_14(exportData, индексСтрокиСделки));
        }

        public ОснКонтрСд(ExportData exportData, int ИндексСделки) : base(exportData, ИндексСделки) { }
    }
    /// <summary>
    /// Four required attributes, read from this deal row's cells 700000100003 to 700000100006.
    /// </summary>
    public class Осн105_14 : NoXmlStringer1052WithRowIndex
    {
        public xmlString Осн121
        {
            get
            { return xsCellValue("700000100003"); }
        }

        public xmlString Осн122
        {
            get
            { return xsCellValue("700000100004"); 
            }
        }

        public xmlString Осн123
        {
            get
            { return xsCellValue("700000100005"); 
            }
        }

        public xmlString Осн124
        {
            get
            { return xsCellValue("700000100006"); 
            }
        }

        /// <summary>
        /// The tag name contains a dot, which a C# class name cannot hold, so it is given here
        /// explicitly.
        /// </summary>
        protected override string TagName
        { get { return "Осн105.14"; } }

        override protected void fillAttribs()
        {
            AddAttrib("Осн121", Осн121, required: true);
            AddAttrib("Осн122", Осн122, required: true);
            AddAttrib("Осн123", Осн123, required: true);
            AddAttrib("Осн124", Осн124, required: true);
        }

        private xmlString _осн122;

        public Осн105_14(ExportData exportData, int ИндексСделки) : base(exportData, ИндексСделки) { }

    }

    /// <summary>
    /// Eight required attributes. The cell keys run 700000100007 to 700000100011, then 700000100036
    /// to 700000100038.
    /// </summary>
    public class ОснРФ105_14 : NoXmlStringer1052WithRowIndex
    {
        public xmlString Осн131
        {
            get
            { return xsCellValue("700000100007"); }
        }

        public xmlString Осн132
        {
            get
            { return xsCellValue("700000100008"); 
            }
        }

        public xmlString Осн133
        {
            get
            { return xsCellValue("700000100009"); 
            }
        }

        public xmlString Осн134
        {
            get
            { return xsCellValue("700000100010"); 
            }
        }

        public xmlString Осн135
        {
            get
            { return xsCellValue("700000100011"); 
            }
        }

        public xmlString Осн136
        {
            get
            { return xsCellValue("700000100036"); 
            }
        }

        public xmlString Осн137
        {
            get
            { return xsCellValue("700000100037"); 
            }
        }

        public xmlString Осн138
        { get
            { return xsCellValue("700000100038"); }
        }

        /// <summary>
        /// Given explicitly for the same reason as Осн105_14: the tag name contains a dot.
        /// </summary>
        protected override string TagName
        { get { return "ОснРФ105.14"; } }

        override protected void fillAttribs()
        {

            AddAttrib("Осн131", Осн131, required: true);
            AddAttrib("Осн132", Осн132, required: true);
            AddAttrib("Осн133", Осн133, required: true);
            AddAttrib("Осн134", Осн134, required: true);
            AddAttrib("Осн135", Осн135, required: true);
            AddAttrib("Осн136", Осн136, required: true);
            AddAttrib("Осн137", Осн137, required: true);
            AddAttrib("Осн138", Осн138, required: true);
        }

        public ОснРФ105_14(ExportData exportData, int ИндексСделки) : base(exportData, ИндексСделки) { }
    }
}
