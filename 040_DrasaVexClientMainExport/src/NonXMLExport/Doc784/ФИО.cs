/*
 * Holds Фамилия, Имя and Отчество as attributes. They are set either through setФИО or, in
 * subclasses, through the protected properties.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc784 
{
    using System.Xml;
    using System.Xml.Serialization;
     
    public class ФИО: NoXMLStringer784 
    {
        [System.Xml.Serialization.XmlAttribute()]
        protected string Фамилия { get { return фамилия; } set { фамилия = value; } }
        /// <summary>
        /// These non-empty literal defaults stay in place until setФИО or a subclass assigns a
        /// value.
        /// </summary>
        private string фамилия = "фамилия";
        [System.Xml.Serialization.XmlAttribute()]
        protected string Имя { get { return имя; } set { имя = value; } }
        private string имя = "имя";
        [System.Xml.Serialization.XmlAttribute()]
        protected string Отчество { get { return отчество; } set { отчество = value; } }
        private string отчество = "отчество";

        protected override void fillAttribs()
        {
            AddAttrib("Фамилия", Фамилия, true);
            AddAttrib("Имя", Имя, true);
            // Отчество alone is passed false, unlike the other two.
            AddAttrib("Отчество", Отчество, false);
        }

        /// <summary>
        /// Writes the backing fields directly; null arguments are stored as given.
        /// </summary>
        internal void setФИО(string фамилия, string имя, string отчество)
        {
            this.фамилия = фамилия;
            this.имя = имя;
            this.отчество = отчество;
        }
    }
}
