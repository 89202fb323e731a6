/*
 * Writes the representative's НаимОрг and НаимДок attributes. Each is read straight from Data and
 * escaped with NoXMLStringer.ecranedString on every read.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc784 
{
    using System.Xml.Serialization;
     
    public class СвПред: NoXMLStringer784 
    {
        private string наимДокField = "наимДокField";

        private string наимОргField = "наимОргField";

         
        public string НаимДок
        {
            get
            {
                return NoXMLStringer.ecranedString(Data.ПредставительНаимДок);
            }
          }
         
        public string НаимОрг
        {
            get
            {
                return NoXMLStringer.ecranedString(Data.ПредставительНаимОрг);
            }
          }

        /// <summary>
        /// Data is read here without a null check, so it must be set before attributes are
        /// collected.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib("НаимОрг", НаимОрг, false);
            AddAttrib("НаимДок", НаимДок, true);
        }
    }
}
