/*
 * Wraps one flight record as a leaf element. It writes six attributes: the departure and
 * destination airport names and codes, the flight number and the flight date.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Data668;
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668_2.Vers5
{
    public class Рейс : NoXMLStringer668_2
    {

        private ExportData668.Рейс R;

        public string НаимАПОтпр { get { return R.НаимАПОтпр; } }
        public string КодАПОтпр { get { return R.КодАПОтпр; } }
        public string НаимАПНазн { get { return R.НаимАПНазн; } }
        public string КодАПНазн { get { return R.КодАПНазн; } }
        public string НомРейс { get { return R.НомРейс; } }
        public string ДатаРейс { get { return R.ДатаРейс; } }

        /// <summary>
        /// The constructor only stores the record. It does not call initThis, and no subelements
        /// are added here.
        /// </summary>
        public Рейс(ExportData668.Рейс R) { this.R = R; }

        protected override void fillAttribs()
        {
            AddAttrib("НаимАПОтпр", ecranedString(НаимАПОтпр));
            AddAttrib("КодАПОтпр", ecranedString(КодАПОтпр));
            AddAttrib("НаимАПНазн", ecranedString(НаимАПНазн));
            AddAttrib("КодАПНазн", ecranedString(КодАПНазн));
            AddAttrib("НомРейс", ecranedString(НомРейс));
            // Only the date goes out unescaped; the other five values pass through ecranedString.
            AddAttrib("ДатаРейс", ДатаРейс);
        }
    }
}
