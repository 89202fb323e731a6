/*
 * Builds the Маршрут element for the 668_2 version 4 export from an ExportData668.Маршрут record,
 * with one Рейс child per flight record in it. The constructor stores the record and then
 * immediately calls initThis, which adds the Рейс children by enumerating the record's list. Both
 * types write their values as attributes, passing most of them through ecranedString.
 */
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668_2.Vers4
{
    using Data668;
    public class Маршрут : Stringer668.NoXMLStringer668_2
    {
        ExportData668.Маршрут M;

        /// <summary>
        /// Iterator: a new Рейс wrapper is created for each record only while the sequence is
        /// enumerated, so M must already be assigned.
        /// </summary>
        IEnumerable<Рейс> Рейсы
        {
            get
            {
                foreach (ExportData668.Рейс R in M.Рейсы)
                    yield return new Рейс(R);
            }
        }

        public string СтранАПОтпр { get { return M.СтранАПОтпр; } }
        public string СтранАПНазн { get { return M.СтранАПНазн; } }

        public Маршрут(ExportData668.Маршрут m)
        {
            // M is set before initThis because initThis enumerates Рейсы, which reads M.Рейсы.
            M = m; initThis(Data);
        }

        protected override void fillAttribs()
        {
            AddAttrib("СтранАПОтпр", ecranedString(СтранАПОтпр));
            AddAttrib("СтранАПНазн", ecranedString(СтранАПНазн));
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElements<Рейс>(Рейсы);
        }
    }

    public class Рейс : Stringer668.NoXMLStringer668_2
    {
        ExportData668.Рейс R;

        public string НаимАПОтпр { get { return R.НаимАПОтпр; } }
        public string КодАПОтпр { get { return R.КодАПОтпр; } }
        public string НаимАПНазн { get { return R.НаимАПНазн; } }
        public string КодАПНазн { get { return R.КодАПНазн; } }
        public string НомРейс { get { return R.НомРейс; } }
        public string ДатаРейс { get { return R.ДатаРейс; } }

        /// <summary>
        /// Unlike Маршрут, this constructor only stores the record and does not call initThis.
        /// </summary>
        public Рейс(ExportData668.Рейс R) { this.R = R; }

        protected override void fillAttribs()
        {
            AddAttrib("НаимАПОтпр", ecranedString(НаимАПОтпр));
            AddAttrib("КодАПОтпр", ecranedString(КодАПОтпр));
            AddAttrib("НаимАПНазн", ecranedString(НаимАПНазн));
            AddAttrib("КодАПНазн", ecranedString(КодАПНазн));
            AddAttrib("НомРейс", ecranedString(НомРейс));
            // ДатаРейс is the one value added without ecranedString.
            AddAttrib("ДатаРейс", ДатаРейс);
        }
    }
}
