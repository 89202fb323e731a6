/*
 * Wraps one route record. It writes the escaped departure and destination country attributes and
 * adds one Рейс child for each flight in the record. The constructor runs initialisation itself,
 * so the whole subtree exists as soon as the object is built.
 */
using System.Collections.Generic;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using DrasaVex.Client.Main.Export.NonXMLExport.Data668;
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668_2.Vers5
{
    public class Маршрут : NoXMLStringer668_2
    {

        private ExportData668.Маршрут M;

        /// <summary>
        /// The sequence is lazy: each flight record is wrapped only as addSubElements enumerates
        /// it.
        /// </summary>
        private IEnumerable<Рейс> Рейсы { get { foreach (var r in M.Рейсы) yield return new Рейс(r); } }
        public string СтранАПОтпр { get { return M.СтранАПОтпр; } }
        public string СтранАПНазн { get { return M.СтранАПНазн; } }

        public Маршрут(ExportData668.Маршрут m)
        {
            M = m;
            // M must be assigned before this call, because initThis enumerates Рейсы, which reads
            // M.
            initThis(Data);
        }
        protected override void fillAttribs()
        {
            AddAttrib("СтранАПОтпр", ecranedString(СтранАПОтпр));
            AddAttrib("СтранАПНазн", ecranedString(СтранАПНазн));
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            addSubElements(Рейсы);
        }
    }
}
