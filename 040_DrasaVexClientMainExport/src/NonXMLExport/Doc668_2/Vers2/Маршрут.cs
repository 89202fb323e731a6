/*
 * Wraps one route record. СтранАПОтпр and СтранАПНазн are passed through
 * NoXMLStringer.ecranedString and written as attributes, and one Рейс child is added for each
 * entry in the record's Рейсы.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668_2.Vers2
{
    public class Маршрут : NoXMLStringer668_2
    {
        DrasaVex.Client.Main.Export.NonXMLExport.Data668.ExportData668.Маршрут M;

        IEnumerable<Рейс> Рейсы
        {
            get
            {
                // Deferred: a new Рейс is built per entry every time the sequence is enumerated.
                foreach (var r in M.Рейсы)
                {
                    yield return new Рейс(r);
                }
            }
        }

        public string СтранАПОтпр
        {
            get
            {
                return M.СтранАПОтпр;
            }
        }

        public string СтранАПНазн
        {
            get
            {
                return M.СтранАПНазн;
            }
        }


        public Маршрут(DrasaVex.Client.Main.Export.NonXMLExport.Data668.ExportData668.Маршрут m)
        {
            this.M = m;

            // The record is stored before initThis runs, because initThis enumerates Рейсы, which
            // reads M; reversing the two lines would dereference a null M.
            initThis(Data);
        }

        protected override void fillAttribs()
        {
            AddAttrib("СтранАПОтпр", NoXMLStringer.ecranedString( СтранАПОтпр));
            AddAttrib("СтранАПНазн", NoXMLStringer.ecranedString( СтранАПНазн));
        }

        protected override void initThis(DrasaVex.Client.Main.Export.NonXMLExport.ExportData exportData)
        {
            base.initThis(exportData);

            addSubElements(Рейсы);
        }
    }
}
