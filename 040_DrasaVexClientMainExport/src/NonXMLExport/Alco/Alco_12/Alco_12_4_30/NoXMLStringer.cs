/*
 * Writes the report-form header and the two reference dictionaries of the 4.30 layout as text
 * lines. ФормаОтч prints the form number, period kind and year as attributes, then one child line
 * marking the report as primary or corrective. Справочники turns each entry of the producer and
 * supplier dictionaries into a freshly built stringer and prints it, producers first.
 * ПроизводителиИмпортеры and Поставщики each write an ID and an escaped name as attributes. They
 * keep INN and KPP in a lazily created child element that initThis attaches, so both numbers are
 * printed inside that child.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.NonXMLExport;
using DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11;
using DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_12;
using DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11.Alco_11_4_30;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_12.Alco_12_4_30
{
    public class ФормаОтч : NoXMLStringerAlco30
    {
        #region XmlField
        private object itemField;
        #endregion
        #region XmlElements

        /// <summary>
        /// With XmlSerializer, Item is written as Первичная or Корректирующая depending on the
        /// runtime type of the object it holds.
        /// </summary>
        [XmlElement("Первичная", typeof(ФормаОтчПервичная))]
        [XmlElement("Корректирующая", typeof(ФормаОтчКорректирующая))]
        public object Item
        {
            get { return this.itemField; }
            set { this.itemField = value; }
        }
        #endregion


        #region Properties
        public string НомФорм
        {
            get { return Data.НомФорм; }
        }

        public string ПризПериодОтч
        {
            get { return Data.ПризПериодОтч; }
        }

        public string ГодПериодОтч
        {
            // The year attribute comes from Data.ОтчетГод.
            get { return Data.ОтчетГод; }
        }
        #endregion

        protected override void fillAttribs()
        {
            AddAttrib("НомФорм", НомФорм, true);
            AddAttrib("ПризПериодОтч", ПризПериодОтч, true);
            AddAttrib("ГодПериодОтч", ГодПериодОтч, true);
        }

        /// <summary>
        /// An iterator: nothing is produced until the caller enumerates the result.
        /// </summary>
        public override IEnumerable<string> Print(LineCounter lc)
        {
            yield return tagOpen(lc);

            // Exact string compare: only "0" counts as primary. Any other value, null included,
            // prints a corrective element; for example "2" gives Корректирующая НомерКорр="2".
            if ("0".Equals(Data.НомКорр))
                yield return Print(lc, "Первичная");
            else
                yield return Print(lc, string.Format("Корректирующая НомерКорр=\"{0}\" ", Data.НомКорр));

            yield return tagClose;
        }
    }

    public class ФормаОтчКорректирующая
    {
        private string номерКорр;

        public string НомерКорр
        {
            get { return this.номерКорр; }
            set { this.номерКорр = value; }
        }
    }

    public class ФормаОтчПервичная
    {

    }

    public class Справочники : NoXMLStringerAlco30
    {
        private ПроизводителиИмпортеры[] _производителиИмпортерыField;

        private Поставщики[] поставщикиField;

        [XmlElement("ПроизводителиИмпортеры")]
        public ПроизводителиИмпортеры[] ПроизводителиИмпортеры
        {
            get { return _производителиИмпортерыField; }
        }

        [XmlElement("Поставщики")]
        public Поставщики[] Поставщики
        {
            get { return this.поставщикиField; }
        }

        /// <summary>
        /// The local starts as null, and factory must fill it through the ref argument before the
        /// fields are set.
        /// </summary>
        private Поставщики newПоставщики(int ИД, string Имя, string ИНН, string КПП)
        {
            Поставщики Поставщик = null;
            factory(ref Поставщик, Data);

            Поставщик.ИдПостав = ИД;
            Поставщик.П000000000007 = Имя;
            Поставщик.ИНН = ИНН;
            Поставщик.КПП = КПП;

            return Поставщик;
        }

        /// <summary>
        /// Same pattern for producers. The ИНН and КПП setters write through to the nested ЮЛ_ФЛ
        /// child.
        /// </summary>
        private ПроизводителиИмпортеры newПроизводителиИмпортеры(int ИД, string Имя, string ИНН, string КПП)
        {
            ПроизводителиИмпортеры ПроизвИмп = null;
            factory(ref ПроизвИмп, Data);

            ПроизвИмп.ИДПроизвИмп = ИД;
            ПроизвИмп.П000000000004 = Имя;
            ПроизвИмп.ИНН = ИНН;
            ПроизвИмп.КПП = КПП;

            return ПроизвИмп;
        }

        public override IEnumerable<string> Print(LineCounter lc)
        {
            yield return tagOpen(lc);

            // Null dictionaries are skipped. With both null or empty, only the opening and closing
            // tags are printed.
            if (Data.СловарьПроизводителиИмпортеры != null)
            {
                foreach (var item in Data.СловарьПроизводителиИмпортеры)
                {
                    // A stringer is built per entry and dropped after printing, so nothing is
                    // stored in the array fields.
                    foreach (var s in newПроизводителиИмпортеры(item.ИД, item.Имя, item.ИНН, item.КПП).Print(lc))
                        yield return s;
                }
            }

            if (Data.СловарьПоставщики != null)
            {
                foreach (var item in Data.СловарьПоставщики)
                {
                    foreach (var s in newПоставщики(item.ИД, item.Имя, item.ИНН, item.КПП).Print(lc))
                        yield return s;
                }
            }

            yield return tagClose;
        }
    }

    public class ПроизводителиИмпортеры : NoXMLStringerAlco30
    {
        private int иДПроизвИмп;

        private string п000000000004;

        private ПроизводителиИмпортеры_ЮЛ_ФЛ юлфл;

        public int ИДПроизвИмп
        {
            get { return this.иДПроизвИмп; }
            set { this.иДПроизвИмп = value; }
        }

        public string П000000000004
        {
            // Escaping happens on each read; the field keeps the raw name that was set.
            get { return ecranedString(this.п000000000004); }
            set { this.п000000000004 = value; }
        }

        protected ПроизводителиИмпортеры_ЮЛ_ФЛ ЮЛ_ФЛ
        {
            get
            {
                // The same child instance serves the ИНН/КПП setters and addSubElement, so values
                // set through them appear in its output.
                if (юлфл == null)
                    юлфл = factory<ПроизводителиИмпортеры_ЮЛ_ФЛ>(ref юлфл, Data);
                return юлфл;
            }
        }

        public string ИНН
        {
            // INN is not stored on this element; it lives only in ЮЛ_ФЛ, as does KPP below.
            get { return ЮЛ_ФЛ.INN; }
            set { ЮЛ_ФЛ.INN = value; }
        }

        public string КПП
        {
            get { return ЮЛ_ФЛ.KPP; }
            set { ЮЛ_ФЛ.KPP = value; }
        }

        private string _ИНН = "";

        private string _КПП = "";
        #region Constructors

        public ПроизводителиИмпортеры()
            : base()
        {
        }
        #endregion

        protected override void fillAttribs()
        {
            // The ID is written as its decimal string, and both attributes are passed with true.
            AddAttrib("ИДПроизвИмп", ИДПроизвИмп.ToString(), true);
            AddAttrib("П000000000004", П000000000004, true);
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            // Attaching ЮЛ_ФЛ here makes the INN/KPP child part of this element's output.
            addSubElement(ЮЛ_ФЛ);
        }
    }

    public class Поставщики : NoXMLStringerAlco30
    {
        private int идПостав;

        private string п000000000007;

        private Поставщики_ЮЛ_ФЛ юлфл;

        public int ИдПостав
        {
            get { return this.идПостав; }
            set { this.идПостав = value; }
        }

        public string П000000000007
        {
            // The name is escaped on read, as for producers.
            get { return ecranedString(this.п000000000007); }
            set { this.п000000000007 = value; }
        }

        public string ИНН
        {
            get { return ЮЛ_ФЛ.INN; }
            set { ЮЛ_ФЛ.INN = value; }
        }

        public string КПП
        {
            get { return ЮЛ_ФЛ.KPP; }
            set { ЮЛ_ФЛ.KPP = value; }
        }

        protected Поставщики_ЮЛ_ФЛ ЮЛ_ФЛ
        {
            get
            {
                // Here only the ref assignment made by factory is relied on, and its return value
                // is not used.
                if (юлфл == null)
                    factory(ref юлфл, Data);
                return юлфл;
            }
        }
        #region Constructors

        public Поставщики()
            : base()
        {
        }

        #endregion

        protected override void fillAttribs()
        {
            // Supplier ID as a decimal string, followed by the escaped name.
            AddAttrib("ИдПостав", ИдПостав.ToString(), true);
            AddAttrib("П000000000007", П000000000007, true);
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            // Attaches the INN/KPP child, as in the producer class.
            addSubElement(ЮЛ_ФЛ);
        }
    }
}
