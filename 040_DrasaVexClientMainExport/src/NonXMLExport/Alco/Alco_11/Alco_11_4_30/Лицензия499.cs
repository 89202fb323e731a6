/*
 * Holds one licence element, written under the tag Лицензия. Its four attributes are the activity
 * kind, series and number, start date and end date, each taken from the matching property.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11.Alco_11_4_30
{
    public class Лицензия499 : NoXMLStringerAlco499_30
    {
        #region properties
        private string видДеят;
        public string ВидДеят { get { return видДеят; } set { видДеят = value; } }
        private string серНомЛиц;
        public string СерНомЛиц { get { return серНомЛиц; } set { серНомЛиц = value; } }
        private string датаНачЛиц;
        public string ДатаНачЛиц { get { return датаНачЛиц; } set { датаНачЛиц = value; } }
        private string датаОконЛиц;
        public string ДатаОконЛиц { get { return датаОконЛиц; } set { датаОконЛиц = value; } }
        #endregion
        protected override string TagName { get { return "Лицензия"; } }
        /// <summary>
        /// The attributes are added in this fixed order, and each one is passed with the flag true.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib("ВидДеят", ВидДеят, true);
            AddAttrib("СерНомЛиц", СерНомЛиц, true);
            AddAttrib("ДатаНачЛиц", ДатаНачЛиц, true);
            AddAttrib("ДатаОконЛиц", ДатаОконЛиц, true);
        }
        /// <summary>
        /// Copies the four values one by one from a licence entry. Лицензируемая calls this both
        /// for real entries and for its empty placeholder, so every licence it prints is built
        /// here.
        /// </summary>
        public static Лицензия499 newЛицензия(ExportDataAlco499.ВидДеятЛицензии v)
        {
            return new Лицензия499 { ВидДеят = v.ВидДеят, ДатаНачЛиц = v.ДатаНачЛиц, ДатаОконЛиц = v.ДатаОконЛиц, СерНомЛиц = v.СерНомЛиц };
        }
    }
}
