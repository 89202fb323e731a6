using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Exchange.Excel.Books._2026.Helpers;
using DrasaVex.Client.Exchange.Excel.Books._2026.NDS.Helpers;
using DrasaVex.Client.Exchange.Excel.Common;

namespace DrasaVex.Client.Exchange.Excel.Books.Helpers
{
    /// <summary>
    /// Books whose layout is another helper's: the source helper's handlers call this one's, and
    /// its columns are taken through a letter map (a column left out of the map is dropped).
    /// </summary>
    public abstract class DerivedBookHelper : BookHelper
    {
        protected BookHelper[] sources;
        protected IReadOnlyDictionary<string, string> map;

        protected void init(IReadOnlyDictionary<string, string> map, params BookHelper[] sources)
        {
            this.map = map;
            this.sources = sources;
            foreach (var s in sources)
            {
                s.onNumDat = numDat; s.onInnKpp = innKpp; s.onMultNumDat = multNumDat; s.onMoneyNameCode = moneyNameCode;
                s.onMoneyOnlyCode = moneyOnlyCode; s.onMultDate = multDate; s.onMultNum = multNum;
            }
        }

        protected string mapped(string col) => null == map ? col : map.ContainsKey(col) ? map[col] : null;

        protected IList<ColumnVSeparatorDesc> mapSeparators(IList<ColumnVSeparatorDesc> seps) =>
            seps.Where(s => null != mapped(s.ColumnXL))
                .Select(s => new ColumnVSeparatorDesc { ColumnXL = mapped(s.ColumnXL), ColumnName = s.ColumnName, Separator = s.Separator }).ToList();

        /// <summary>The i-th source loaded takes the i-th sheet given (or its own sheet under the name sheetName(i)).</summary>
        protected abstract string sheetName(int i);

        protected virtual IEnumerable<int> loadedSources => Enumerable.Range(0, sources.Length);

        public override void recreateBookInfos(IEnumerable<sheetDescriptor> shD, IList<ColumnVSeparatorDesc> separs = null)
        {
            base.recreateBookInfos(shD, separs);
            if (null == sources) return;
            var given = null == shD ? new sheetDescriptor[0] : shD.ToArray();
            int n = 0;
            foreach (int i in loadedSources)
            {
                var own = sources[i].bookInfos.First();
                var sd = n < given.Length ? given[n] : new sheetDescriptor(sheetName(i), own.descriptor.startColumn, own.descriptor.startRowNo);
                var crts = own.crts.Where(c => null != mapped(c.colRef)).Select(c => null == map ? c : shiftColRefDBType(map, c)).ToArray();
                var seps = (0 == n++ ? separs : null) ?? mapSeparators(sources[i].ColumnSeparators.First().Value);
                appendBookInfo(sd, crts, seps);
            }
        }

        public override IDictionary<string, IList<ColumnVSeparatorDesc>> ColumnSeparators =>
            sources.SelectMany(s => s.ColumnSeparators).ToDictionary(kv => kv.Key, kv => mapSeparators(kv.Value));

        protected virtual BookHelper headerSource => sources[0];

        protected override string[] columnsText =>
            headerSource.columnHeaders.Where(h => null != mapped(h.Key)).Select(h => h.Value).ToArray();
    }

    /// <summary>Purchase books up to 2025: the 2026 layout without column H (7а), the later columns one letter left.</summary>
    public abstract class PurchaseBook2021Helper : DerivedBookHelper
    {
        protected static readonly IReadOnlyDictionary<string, string> withoutH =
            "ABCDEFGIJKLMNOPQRST".Select((c, i) => new { c, i }).ToDictionary(x => x.c.ToString(), x => ExcelUtils.colNoToAZ((uint)x.i + 1));
    }

    /// <summary>Книга покупок (форма до 2026 года).</summary>
    public class PurchaseHelper : PurchaseBook2021Helper
    {
        public PurchaseHelper() { init(withoutH, new PrchaseBookHelper_1085()); recreateBookInfos(null); }
        protected override string sheetName(int i) => "Книга покупок с 2021";
    }

    /// <summary>Дополнительный лист книги покупок (форма до 2026 года).</summary>
    public class PurchaseBookAddPageHelper : PurchaseBook2021Helper
    {
        public PurchaseBookAddPageHelper() { init(withoutH, new PurchaseBookAddPage_Helper_1086()); recreateBookInfos(null); }
        protected override string sheetName(int i) => "Доплист КнигиПокупок 2021";
    }

    /// <summary>
    /// Журнал учета выставленных (код 14) и полученных (код 15) счетов-фактур; loadCode picks the
    /// part being loaded (-1: none chosen yet).
    /// </summary>
    public class LogFacturaInvoiceHelper : DerivedBookHelper
    {
        private int _loadCode = -1;
        public int loadCode { get { return _loadCode; } set { _loadCode = value; recreateBookInfos(null); } }

        public LogFacturaInvoiceHelper() { init(null, new NdsBookHelper_10(), new NdsBookHelper_11()); recreateBookInfos(null); }

        protected override string sheetName(int i) => 0 == i ? NdsBookHelper_10.cOutFactura : NdsBookHelper_11.cInFactura;

        protected override BookHelper headerSource => NdsBookHelper_11.cInFacturaId == loadCode ? sources[1] : sources[0];

        /// <summary>With a load code chosen only that journal part is loaded.</summary>
        protected override IEnumerable<int> loadedSources =>
            NdsBookHelper_10.cOutFacturaId == loadCode ? new[] { 0 } : NdsBookHelper_11.cInFacturaId == loadCode ? new[] { 1 } : new[] { 0, 1 };
    }
}
