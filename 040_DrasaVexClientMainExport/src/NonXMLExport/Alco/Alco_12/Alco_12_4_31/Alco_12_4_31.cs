/*
 * Turns a tree of ExportDataAlco records into output lines through nested Print iterators. Оборот
 * yields its opening tag, then one СведПроизвИмпорт per entry in its list, or a single placeholder
 * built with -1 when the list is null or empty, then its closing tag. Each СведПроизвИмпорт yields
 * its Поставщик children, then its Движение children. Each Поставщик yields its Продукция
 * children, or one default-built Продукция when it has none. The same LineCounter is handed down
 * every level, so the whole tree shares one counter, and nothing is produced until the caller
 * enumerates the outer Print.
 */
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_12.Alco_12_4_31
{
    public class Оборот : NoXMLStringerAlco31
    {
        string пN;
        string п000000000003;
        /// <summary>
        /// Kept so Print can reach the nested list later; the two attribute strings are fixed once
        /// in the constructor.
        /// </summary>
        ExportDataAlco.strОборот O;
        public string ПN { get { return пN; } }
        public string П000000000003 { get { return п000000000003; } }

        override protected void fillAttribs()
        {
            AddAttrib("ПN", ПN, true);
            AddAttrib("П000000000003", П000000000003, true);
        }

        public override IEnumerable<string> Print(LineCounter lc)
        {
            yield return tagOpen(lc);
            // Null and empty lists are handled alike, so an Оборот always yields at least one
            // child element.
            if (O.сведПроизвИмпорт != null && O.сведПроизвИмпорт.Any())
            {
                foreach (ExportDataAlco.strСведПроизвИмпорт СПИ in O.сведПроизвИмпорт)
                {
                    foreach (string s in new СведПроизвИмпорт(СПИ).Print(lc))
                        yield return s;
                }
            }
            else
            {
                // A record built with -1 stands in for missing data, so the element is still
                // written with that record's values.
                foreach (string s in new СведПроизвИмпорт(new ExportDataAlco.strСведПроизвИмпорт(-1)).Print(lc))
                    yield return s;
            }
            yield return tagClose;

        }


        /// <summary>
        /// serial is stored as text and prodCode as is; fillAttribs later reads these stored
        /// strings, not O.
        /// </summary>
        public Оборот(ExportDataAlco.strОборот o)
        {
            O = o;
            пN = O.serial.ToString();
            п000000000003 = O.prodCode;
        }
    }

    public class СведПроизвИмпорт : NoXMLStringerAlco31
    {
        string пN;
        string идПроизвИмп;
        ExportDataAlco.strСведПроизвИмпорт imp;

        /// <summary>
        /// Unlike Оборот, these getters read imp on every call rather than caching strings.
        /// </summary>
        public string ПN { get { return imp.Serial.ToString(); } }
        public string ИдПроизвИмп { get { return imp.ИДПроизвИмп.ToString(); } }

        override protected void fillAttribs()
        {
            AddAttrib("ПN", ПN, true);
            AddAttrib("ИдПроизвИмп", ИдПроизвИмп, true);
        }
        public override IEnumerable<string> Print(LineCounter lc)
        {
            yield return tagOpen(lc);
            // Suppliers are written before movements. A null list adds no child here and, unlike
            // the other levels, no placeholder is written.
            if (imp.lstПоставщик != null)
            {
                foreach (ExportDataAlco.strПоставщик strP in imp.lstПоставщик)
                {
                    foreach (string s in new Поставщик(strP).Print(lc))
                        yield return s;
                }
            }
            if (imp.lstДвижение != null)
            {
                foreach (ExportDataAlco.strДвижение d in imp.lstДвижение)
                {
                    foreach (string s in new Движение(d).Print(lc))
                        yield return s;
                }
            }

            yield return tagClose;
        }

        public СведПроизвИмпорт(ExportDataAlco.strСведПроизвИмпорт imp)
        {
            this.imp = imp;
        }
    }
    public class Поставщик : NoXMLStringerAlco31
    {
        ExportDataAlco.strПоставщик П;

        public string ПN { get { return П.Serial.ToString(); } }
        public string ИдПоставщика { get { return П.ИдПоставщика.ToString(); } }

        override protected void fillAttribs()
        {
            AddAttrib("ПN", ПN, true);
            AddAttrib("ИдПоставщика", ИдПоставщика, true);
        }

        public override IEnumerable<string> Print(LineCounter lc)
        {
            yield return tagOpen(lc);
            // A null or empty product list yields one Продукция built from a default strПродукция,
            // so each Поставщик has at least one product element.
            if (П.lstПродукция == null || !П.lstПродукция.Any())
            {
                foreach (string s in new Продукция(new ExportDataAlco.strПродукция()).Print(lc))
                {
                    yield return s;
                }
            }
            else
            {
                foreach (ExportDataAlco.strПродукция прод in П.lstПродукция)
                {
                    foreach (string s in new Продукция(прод).Print(lc))
                    {
                        yield return s;
                    }
                }
            }
            yield return tagClose;
        }
        public Поставщик(ExportDataAlco.strПоставщик п)
        {
            П = п;
        }
    }
    /// <summary>
    /// No Print override here, so its output comes from the base class, using the attributes
    /// registered in fillAttribs.
    /// </summary>
    public class Продукция : NoXMLStringerAlco31
    {
        ExportDataAlco.strПродукция прод;

        public string ДатаЗакупки { get { return прод.ДатаЗакупки; } }
        public string НомерТтн { get { return прод.НомерТТН; } }
        public string НомерДт { get { return прод.НомерДТ; } }
        public string Объем { get { return прод.Объем; } }

        override protected void fillAttribs()
        {
            // Attribute names are the П2000000000xx codes, not the property names. The date, TTN,
            // DT and volume strings are passed as stored, with no formatting.
            AddAttrib("П200000000013", ДатаЗакупки, true);
            AddAttrib("П200000000014", НомерТтн, true);
            AddAttrib("П200000000015", НомерДт, true);
            AddAttrib("П200000000016", Объем, true);
        }

        public Продукция(ExportDataAlco.strПродукция П)
        {
            прод = П;
        }
    }
    public class Движение : NoXMLStringerAlco31
    {
        ExportDataAlco.strДвижение Д;
        public string ПN { get { return Д.Serial.ToString(); } }
        /// <summary>
        /// Each amount goes through NoXMLStringer.toDecimal with the pattern "0.00", so the text
        /// carries two decimal places.
        /// </summary>
        public string П100000000006 { get { return NoXMLStringer.toDecimal(Д.П100000000006, "0.00"); } }
        public string П100000000007 { get { return NoXMLStringer.toDecimal(Д.П100000000007, "0.00"); } }
        public string П100000000008 { get { return NoXMLStringer.toDecimal(Д.П100000000008, "0.00"); } }
        public string П100000000009 { get { return NoXMLStringer.toDecimal(Д.П100000000009, "0.00"); } }
        public string П100000000010 { get { return NoXMLStringer.toDecimal(Д.П100000000010, "0.00"); } }
        public string П100000000011 { get { return NoXMLStringer.toDecimal(Д.П100000000011, "0.00"); } }
        public string П100000000012 { get { return NoXMLStringer.toDecimal(Д.П100000000012, "0.00"); } }
        public string П100000000013 { get { return NoXMLStringer.toDecimal(Д.П100000000013, "0.00"); } }
        public string П100000000014 { get { return NoXMLStringer.toDecimal(Д.П100000000014, "0.00"); } }
        public string П100000000015 { get { return NoXMLStringer.toDecimal(Д.П100000000015, "0.00"); } }
        public string П100000000016 { get { return NoXMLStringer.toDecimal(Д.П100000000016, "0.00"); } }
        public string П100000000017 { get { return NoXMLStringer.toDecimal(Д.П100000000017, "0.00"); } }
        public string П100000000018 { get { return NoXMLStringer.toDecimal(Д.П100000000018, "0.00"); } }

        override protected void fillAttribs()
        {
            // Attributes are added in order: ПN, then П100000000006 through П100000000018.
            AddAttrib("ПN", ПN, true);
            AddAttrib("П100000000006", П100000000006, true);
            AddAttrib("П100000000007", П100000000007, true);
            AddAttrib("П100000000008", П100000000008, true);
            AddAttrib("П100000000009", П100000000009, true);
            AddAttrib("П100000000010", П100000000010, true);
            AddAttrib("П100000000011", П100000000011, true);
            AddAttrib("П100000000012", П100000000012, true);
            AddAttrib("П100000000013", П100000000013, true);
            AddAttrib("П100000000014", П100000000014, true);
            AddAttrib("П100000000015", П100000000015, true);
            AddAttrib("П100000000016", П100000000016, true);
            AddAttrib("П100000000017", П100000000017, true);
            AddAttrib("П100000000018", П100000000018, true);
        }

        public Движение(ExportDataAlco.strДвижение Д)
        {
            this.Д = Д;
        }
    }
}
