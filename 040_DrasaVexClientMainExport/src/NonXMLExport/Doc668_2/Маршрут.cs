/*
 * Wraps one route record and its flight records from Data668 as export elements. Маршрут keeps the
 * route in M and writes the sender and destination country attributes. Its constructor calls
 * initThis, which attaches one Рейс per item of M.Рейсы. Рейс only maps the flight record's fields
 * to six attributes and adds no children.
 */
using System.Collections.Generic;
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668_2
{
    /// <summary>
    /// Сведения о маршруте перевозки
    /// </summary>
    public class Маршрут : NoXMLStringer668_2
    {
        private Data668.ExportData668.Маршрут M;

        /// <summary>
        /// This is a lazy iterator: a new Рейс is created for every item each time the sequence is
        /// enumerated, so the objects are not cached.
        /// </summary>
        private IEnumerable<Рейс> Рейсы
        {
            get
            {
                foreach (Data668.ExportData668.Рейс r in M.Рейсы)
                {
                    yield return new Рейс(r);
                }

            }
        }

        public string СтранАПОтпр { get { return M.СтранАПОтпр; } }
        public string СтранАПНазн { get { return M.СтранАПНазн; } }

        public Маршрут(Data668.ExportData668.Маршрут m)
        {
            // M must be assigned before initThis, because initThis enumerates Рейсы, which reads
            // M.Рейсы.
            this.M = m;
            initThis(Data);
        }

        protected override void fillAttribs()
        {
            AddAttrib("СтранАПОтпр", ecranedString(СтранАПОтпр), true);
            AddAttrib("СтранАПНазн", ecranedString(СтранАПНазн), true);
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElements<Рейс>(Рейсы);
        }
    }

    /// <summary>
    /// Сведения о рейсе
    /// </summary>
    public class Рейс : NoXMLStringer668_2
    {
        private Data668.ExportData668.Рейс R;

        public string НаимАПОтпр { get { return R.НаимАПОтпр; } }
        public string КодАПОтпр { get { return R.КодАПОтпр; } }
        public string НаимАПНазн { get { return R.НаимАПНазн; } }
        public string КодАПНазн { get { return R.КодАПНазн; } }
        public string НомРейс { get { return R.НомРейс; } }
        public string ДатаРейс { get { return R.ДатаРейс; } }

        public Рейс(Data668.ExportData668.Рейс R)
        {
            this.R = R;
        }

        protected override void fillAttribs()
        {
            // Every flight value except ДатаРейс goes through ecranedString.
            AddAttrib("НаимАПОтпр", ecranedString(НаимАПОтпр), true);
            AddAttrib("КодАПОтпр", ecranedString(КодАПОтпр), true);
            AddAttrib("НаимАПНазн", ecranedString(НаимАПНазн), true);
            AddAttrib("КодАПНазн", ecranedString(КодАПНазн), true);
            AddAttrib("НомРейс", ecranedString(НомРейс), true);
            AddAttrib("ДатаРейс", ДатаРейс, true);
        }
    }
}
