/*
 * Writes the unlicensed-activity element with a single ВидДеят attribute.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11.Alco_11_4_30
{
    public class Нелицензируемая : NoXMLStringerAlco499_30
    {
        #region Свойства
        private string видДеят;
        /// <summary>
        /// The getter reads Data.нелицензВидДеят anew on every call.
        /// </summary>
        public string ВидДеят { get { return Data.нелицензВидДеят; } }
        #endregion
        protected override void fillAttribs()
        {
            AddAttrib("ВидДеят", ВидДеят, true);
        }

    }
}
