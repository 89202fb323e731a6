/*
 * Prints the directories element: its opening tag, every manufacturer or importer from
 * Data.СловарьПроизводителиИмпортеры, then every supplier from Data.СловарьПоставщики, then the
 * closing tag. Elements are built fresh while printing and are not kept in the array properties.
 */
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11.Alco_11_4_31 {
    public class Справочники: NoXMLStringerAlco499_31
    {
        private ПроизводителиИмпортеры[] производителиИмпортеры;

        private Поставщики[] поставщикиField;

        [System.Xml.Serialization.XmlElementAttribute("ПроизводителиИмпортеры")]
        public ПроизводителиИмпортеры[] ПроизводителиИмпортеры
        {
            get
            {
                return this.производителиИмпортеры;
            }
            set
            {
                this.производителиИмпортеры = value;
            }
        }

        public Поставщики[] Поставщики {
            get {
                return this.поставщикиField;
            }
        }

        private ПроизводителиИмпортеры newПроизводителиИмпортеры(int ИД, string Имя, string ИНН, string КПП)
        {
            ПроизводителиИмпортеры _пр = null;
            // factory receives the null local by ref and must assign it, because the next line
            // dereferences _пр.
            factory(ref _пр, Data);
            _пр.ИДПроизвИмп = ИД;
            _пр.П000000000004  = Имя;
            _пр.П000000000005 = ИНН;
            _пр.П000000000006 = КПП;
            return _пр;
        }

        public override IEnumerable<string> Print(LineCounter lc)
        {
            yield return tagOpen(lc);

            foreach (var e in Data.СловарьПроизводителиИмпортеры)
                foreach (string c in newПроизводителиИмпортеры(e.ИД, e.Имя, e.ИНН, e.КПП).Print(lc))
                    yield return c;

            foreach (var e in Data.СловарьПоставщики)
                foreach (string c in DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11.Alco_11_4_31.Поставщики.newПоставщики(e, Data).Print(lc))
                    yield return c;

            yield return tagClose;
        }
    }
}
