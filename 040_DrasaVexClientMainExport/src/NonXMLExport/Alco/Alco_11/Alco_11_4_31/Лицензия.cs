/*
 * Represents one license as a set of attributes. The static newЛицензия builds an instance from a
 * license entry's five values, and fillAttribs writes them out in a fixed order through the
 * read-only properties.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11.Alco_11_4_31 {
    public class Лицензия : NoXMLStringerAlco499_31
    {
        
        private int идЛицензии;
        
        private string п000000000011;
        
        private string п000000000012;
        
        private string п000000000013;
        
        private string п000000000014;

        /// <summary>
        /// This is the only way the private fields get values, since the properties have no
        /// setters. Лицензии calls it once per license entry.
        /// </summary>
        protected internal static Лицензия newЛицензия(int _идЛицензии,
            string _п000000000011,
            string _п000000000012,
            string _п000000000013,
            string _п000000000014)
        {
            return new Лицензия()
            {
                идЛицензии = _идЛицензии,
                п000000000011 = _п000000000011,
                п000000000012 = _п000000000012,
                п000000000013 = _п000000000013,
                п000000000014 = _п000000000014
            };
        }

        public int ИдЛицензии {
            get { return this.идЛицензии; }
        }

        public string П000000000011 {
            get { return п000000000011; }
        }

        public string П000000000012 {
            get { return п000000000012; }
        }

        public string П000000000013 {
            get { return п000000000013; }
        }

        public string П000000000014 {
            // Only this string goes through ecranedString. fillAttribs reads the property, not the
            // field, so the attribute gets the processed value.
            get { return ecranedString(п000000000014); }
        }

        protected override void fillAttribs()
        {
            AddAttrib("ИдЛицензии", идЛицензии.ToString());
            AddAttrib("П000000000011", П000000000011);
            AddAttrib("П000000000012", П000000000012);
            AddAttrib("П000000000013", П000000000013);
            AddAttrib("П000000000014", П000000000014);
        }
    }
}
