/*
 * Builds one record element. It writes the sequence number, escaped document number, confirmed tax
 * base and note attributes. At construction it appends four children: a sender, an agent, a
 * recipient and a route. Each child is created lazily by its property and cached, and all of them
 * read from the same stored svd record.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using DrasaVex.Client.Main.Export.NonXMLExport.Data668;
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668_2.Vers5
{
    public class СведАВН : NoXMLStringer668_2
    {
        ExportData668.СведАВН svd;
        Отпр отпр;
        АгентАв агентАв;
        Получ получ;
        Маршрут маршрут;
        /// <summary>
        /// Each party wrapper is built on first access from the whole svd. Its runtime type then
        /// selects which party record it uses.
        /// </summary>
        Отпр Отпр { get { if (отпр==null) отпр=new Отпр(svd); return отпр; } }
        АгентАв АгентАв { get { if (агентАв==null) агентАв=new АгентАв(svd); return агентАв; } }
        Получ Получ { get { if (получ==null) получ=new Получ(svd); return получ; } }
        /// <summary>
        /// Unlike the party wrappers, the route receives only the route part of the record.
        /// </summary>
        public Маршрут Маршрут { get { if (маршрут==null) маршрут=new Маршрут(svd.Маршрут); return маршрут; } }
        public string НомПор { get { return svd.НомПор; } }
        public string НомАВН { get { return ecranedString(svd.НомАВН); } }
        public string НалБазаОпПдтв { get { return svd.НалБазаОпПдтв; } }
        public string Прим { get { return svd.Прим; } }

        protected override void fillAttribs()
        {
            AddAttrib("НомПор", НомПор);
            // НомАВН is already escaped by its getter, so it is not escaped again here.
            AddAttrib("НомАВН", НомАВН);
            AddAttrib("НалБазаОпПдтв", НалБазаОпПдтв);
            // The note is escaped here, because its getter returns the raw value.
            AddAttrib("Прим", ecranedString(Прим), false);
        }
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            // The order of these calls sets the child order in the output: sender, agent,
            // recipient, route.
            addSubElement(Отпр);
            addSubElement(АгентАв);
            addSubElement(Получ);
            addSubElement(Маршрут);
        }
        /// <summary>
        /// svd is assigned before initThis because every child property reads it.
        /// </summary>
        public СведАВН(ExportData668.СведАВН svd) { this.svd = svd; initThis(Data); }
    }
}
