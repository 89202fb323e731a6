/*
 * Holds a surname, given name and patronymic as xmlString values and emits them as the attributes
 * Фамилия, Имя and Отчество in fillAttribs. Names come from the three-argument constructor or
 * later from setФИО, and hasFIO reports whether any part is non-empty.
 */
using System.Linq;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Common
{
    public class ФИОТип: NoXMLStringer
    {
        protected xmlString Фамилия
        {
            get { return фамилия; }
        }

        protected xmlString Имя
        {
            get { return имя; }
        }

        protected xmlString Отчество
        {
            get { return отчество; }
        }

        /// <summary>
        /// These values stay empty unless a name is set through the constructor or
        /// setФИО.
        /// </summary>
        private xmlString фамилия = new xmlString(string.Empty);
        private xmlString имя = new xmlString(string.Empty);
        private xmlString отчество = new xmlString(string.Empty);

        public ФИОТип(string Фамилия, string Имя, string Отчество)
        {
            setФИО(Фамилия, Имя, Отчество);
        }

        public ФИОТип()
        {
        }

        protected override void fillAttribs()
        {
            AddAttrib("Фамилия", Фамилия);
            AddAttrib("Имя", Имя);
            // Отчество is the only one of the three passed false as the third argument.
            AddAttrib("Отчество", Отчество,false);
        }

        /// <summary>
        /// Replaces all three parts together, so an empty argument clears that part even if it held
        /// a value before.
        /// </summary>
        internal void setФИО(string фамилия, string имя, string отчество)
        {
            this.фамилия = new xmlString(фамилия);
            this.имя = new xmlString(имя);
            this.отчество = new xmlString(отчество);
        }

        /// <summary>
        /// True when at least one part has a character in its string form; for example ("", "Иван",
        /// "") gives true, while three empty strings give false.
        /// </summary>
        public bool hasFIO()
        {
            return (фамилия != null && фамилия.ToString().Any())
                || (имя !=null && имя.ToString().Any())
                || (отчество != null && отчество.ToString().Any());
        }

    }
}
