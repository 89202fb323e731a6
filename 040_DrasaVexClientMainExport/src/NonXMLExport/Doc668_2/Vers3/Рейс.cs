/*
 * Wraps a flight record and writes its departure and destination airport names and codes, flight
 * number and flight date as required attributes, escaping every value except the date.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;



namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668_2.Vers3
{
    public class Рейс : NoXMLStringer668_2
    {
        /// <summary>
        /// Source record; each property getter reads straight from it, so this class keeps no
        /// copies of the values.
        /// </summary>
        Data668.ExportData668.Рейс R;       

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
            AddAttrib("НаимАПОтпр", ecranedString(НаимАПОтпр),true);
            AddAttrib("КодАПОтпр", ecranedString(КодАПОтпр), true);
            AddAttrib("НаимАПНазн", ecranedString(НаимАПНазн), true);
            AddAttrib("КодАПНазн", ecranedString(КодАПНазн), true);
            AddAttrib("НомРейс", ecranedString(НомРейс), true);
            // The date goes out as-is, without ecranedString, unlike the other five values.
            AddAttrib("ДатаРейс", ДатаРейс, true);
        }
    }
}
