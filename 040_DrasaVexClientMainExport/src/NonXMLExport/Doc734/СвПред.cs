/*
 * Prints the representative node with two attributes read from Data, each passed through
 * ecranedString. НаимОрг is added with false as the third argument and НаимДок with true, in that
 * order.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc734
{
    using System.Xml.Serialization;

    /// <remarks/>
    public class СвПред : NoXMLStringer734
    {
        /// <remarks/>
        public string НаимДок
        {
            get
            {
                return ecranedString(this.Data.ПредставительНаимДок);
            }
        }

        /// <remarks/>
        public string НаимОрг
        {
            get
            {
                return ecranedString(this.Data.ПредставительНаимОрг);
            }
        }

        protected override void fillAttribs()
        {
            AddAttrib("НаимОрг", НаимОрг, false);
            AddAttrib("НаимДок", НаимДок, true);
        }

        private string наимДокField = "наимДокField";

        private string наимОргField = "наимОргField";
    }
}
