/*
 * Writes one flight element as attributes of a wrapped flight record: departure and destination
 * airport names and codes, flight number and date. The getters read the record directly, with no
 * null check, so it must be non-null by the time fillAttribs runs.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668_2.Vers2
{
    public class Рейс : NoXMLStringer668_2
    {
        /// <summary>
        /// Set only by the constructor. Every getter reads it.
        /// </summary>
        DrasaVex.Client.Main.Export.NonXMLExport.Data668.ExportData668.Рейс R;

        public string НаимАПОтпр
        {
            get
            {
                return R.НаимАПОтпр;
            }
        }

        public string КодАПОтпр
        {
            get
            {
                return R.КодАПОтпр;
            }
        }

        public string НаимАПНазн
        {
            get
            {
                return R.НаимАПНазн;
            }
        }

        public string КодАПНазн
        {
            get
            {
                return R.КодАПНазн;
            }
        }

        public string НомРейс
        {
            get
            {
                return R.НомРейс;
            }
        }

        public string ДатаРейс
        {
            get
            {
                return R.ДатаРейс;
            }
        }


        /// <summary>
        /// No initThis call here; the element only writes attributes.
        /// </summary>
        public Рейс(DrasaVex.Client.Main.Export.NonXMLExport.Data668.ExportData668.Рейс R)
        {
            this.R = R;
        }

        protected override void fillAttribs()
        {
            // Escaping goes through the static NoXMLStringer.ecranedString, and no third argument
            // is passed to AddAttrib for any of the six attributes.
            AddAttrib("НаимАПОтпр", NoXMLStringer.ecranedString( НаимАПОтпр));
            AddAttrib("КодАПОтпр", NoXMLStringer.ecranedString( КодАПОтпр));
            AddAttrib("НаимАПНазн", NoXMLStringer.ecranedString( НаимАПНазн));
            AddAttrib("КодАПНазн", NoXMLStringer.ecranedString( КодАПНазн));
            AddAttrib("НомРейс", NoXMLStringer.ecranedString( НомРейс));
            // The flight date is the only attribute written without escaping.
            AddAttrib("ДатаРейс", ДатаРейс);
        }
    }
}
