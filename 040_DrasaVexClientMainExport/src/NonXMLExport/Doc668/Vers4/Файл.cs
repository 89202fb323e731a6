/*
 * Builds the text form of the report, down from the root file element. Файл writes the file id and
 * versions and holds one Документ. Документ writes the header attributes, then the taxpayer block
 * (person or organisation, with optional reorganisation details), the signatory (with an optional
 * representative) and one register line per source item. Each element is created on first read
 * from the shared Data, gets its children in initThis and writes its attributes in fillAttribs.
 * Файл also hooks afterAddSubfile, so the first sub-file's name lands in the Документ's
 * НаимРеестрАВН_9 attribute, which fillAttribs reads whenever it runs.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;
using System;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668.Vers4
{
    /// <summary>
    /// Root of the report file. Its header document takes the register sub-file's name once that
    /// sub-file exists.
    /// </summary>
    public class Файл : FileStringer668_1
    {
        /// <summary>
        /// Cache for the single header document. The Документ getter fills it on first read.
        /// </summary>
        private Документ _документ;
        /// <summary>
        /// Escaped through ecranedString, unlike ВерсФорм. Empty string when Data is null.
        /// </summary>
        private string ВерсПрог
        {
            get
            {
                if (Data != null)
                {
                    return ecranedString(Data.ВерсПрог);
                }
                return String.Empty;
            }
        }
        /// <summary>
        /// Passed through unescaped. Empty string when Data is null.
        /// </summary>
        private string ВерсФорм
        {
            get
            {
                if (Data != null)
                {
                    return Data.ВерсФорм;
                }
                return String.Empty;
            }
        }
        /// <summary>
        /// Attribute order is file id, program version, form version, then the xsi namespace
        /// declaration, each passed with true.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib("ИдФайл", ИдФайл, true);
            AddAttrib("ВерсПрог", ВерсПрог, true);
            AddAttrib("ВерсФорм", ВерсФорм, true);
            AddAttrib("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance", true);
        }
        /// <summary>
        /// The first read calls factory with the ref field and Data, which fills _документ. Later
        /// reads return that same instance, so initThis and _afterAddSubfile work on one object.
        /// </summary>
        public Документ Документ
        {
            get
            {
                if (_документ == null)
                {
                    factory(ref _документ, Data);
                }
                return _документ;
            }
        }
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            // Subscribed before the document is added, so the callback is in place when sub-files
            // are attached.
            afterAddSubfile += new FileStringer.dlgAfterAddSubfile(_afterAddSubfile);
            // Reading Документ here creates it from the Data set by base.initThis.
            addSubElement(Документ);
        }

        /// <summary>
        /// Always returns true and leaves msg as it was.
        /// </summary>
        public override bool validateBeforeExport(ref String msg)
        {
            return true;
        }

        /// <summary>
        /// Only the first sub-file, index 0, names the register. Later sub-files leave the document
        /// attribute unchanged.
        /// </summary>
        private void _afterAddSubfile(int idx)
        {
            // Example: with sub-files added at indexes 0 and 1, only the call with 0 copies a
            // name. Reading Документ here also creates it if it does not exist yet.
            if (idx == 0)
            {
                // Copied after the sub-file is added, so until then the document attribute is the
                // initial empty string.
                Документ.НаимРеестрАВН_9 = subFiles[0].FileName;
            }
        }
    }

    /// <summary>
    /// Header document. Each scalar property returns the matching Data value, or an empty string
    /// when Data is null.
    /// </summary>
    public class Документ : NoXMLStringer668
    {
        /// <summary>
        /// Child caches, filled on first read of the matching property.
        /// </summary>
        private СвНП свНПField;
        private Подписант подписантField;
        private РеестрАВН_9[] реестрАВН_9Field;

        /// <summary>
        /// Starts empty and changes only through the НаимРеестрАВН_9 setter, which Файл calls after
        /// its first sub-file is added.
        /// </summary>
        private string _наимРеестрАВН_9 = String.Empty;

        /// <summary>
        /// Built once from Data.РеестрАВН_9. Its length equals the source Count, so an empty source
        /// gives an empty array and no register elements.
        /// </summary>
        private РеестрАВН_9[] РеестрАВН_9
        {
            get
            {
                // Unlike the header properties, this reads Data.РеестрАВН_9 with no null check, so
                // Data must be set before initThis asks for the register lines.
                if (реестрАВН_9Field == null)
                {
                    int idx = 0;
                    // Example: a source with 3 items gives an array of length 3. The loop fills
                    // indexes 0, 1, 2 in enumeration order.
                    реестрАВН_9Field = new РеестрАВН_9[Data.РеестрАВН_9.Count];
                    foreach (var el in Data.РеестрАВН_9)
                    {
                        реестрАВН_9Field[idx++] = new РеестрАВН_9(el);
                    }

                }
                return реестрАВН_9Field;
            }
        }

        private СвНП СвНП
        {
            get
            {
                // factory fills the ref field on first call and returns it, so the taxpayer block
                // is built once.
                return factory(ref свНПField, Data);
            }
        }
        private Подписант Подписант
        {
            get
            {
                // Same single-creation pattern as СвНП.
                return factory(ref подписантField, Data);
            }
        }

        public string КНД
        {
            get
            {
                if (Data != null)
                {
                    return Data.КНД;
                }
                return String.Empty;
            }
        }

        public string ДатаДок
        {
            get
            {
                if (Data != null)
                {
                    return Data.ДатаДок;
                }
                return String.Empty;
            }
        }

        public string КодНО
        {
            get
            {
                if (Data != null)
                {
                    return Data.КодНО;
                }
                return String.Empty;
            }
        }

        public string Период
        {
            get
            {
                if (Data != null)
                {
                    return Data.Период;
                }
                return String.Empty;
            }
        }

        public string ОтчетГод
        {
            get
            {
                if (Data != null)
                {
                    return Data.ОтчетГод;
                }
                return String.Empty;
            }
        }

        public string ИмяФайлНДС
        {
            get
            {
                if (Data != null)
                {
                    return Data.ИмяФайлНДС;
                }
                return String.Empty;
            }
        }

        public string НомКорр
        {
            get
            {
                if (Data != null)
                {
                    return Data.НомКорр;
                }
                return String.Empty;
            }
        }
        public string НаимРеестрАВН_9
        {
            get { return _наимРеестрАВН_9; }
            set { _наимРеестрАВН_9 = value; }
        }

        /// <summary>
        /// Written in the order КНД, ДатаДок, КодНО, Период, ОтчетГод, НомКорр, НаимРеестрАВН_9,
        /// each with true.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib("КНД", КНД, true);
            AddAttrib("ДатаДок",ДатаДок, true);
            AddAttrib("КодНО", КодНО, true);
            AddAttrib("Период", Период, true);
            AddAttrib("ОтчетГод", ОтчетГод, true);
            AddAttrib("НомКорр", НомКорр, true);
            // Only this header value is escaped; it holds the file name copied from the first
            // sub-file, or empty.
            AddAttrib("НаимРеестрАВН_9", ecranedString(НаимРеестрАВН_9), true);
        }
        /// <summary>
        /// Child order is taxpayer, signatory, then register lines.
        /// </summary>
        protected override void initThis(ExportData exportData)
        {
            // Base initialisation runs first, then the children are added in their output order.
            base.initThis(exportData);
            addSubElement(СвНП);
            addSubElement(Подписант);
            // Adds one element per array slot. An empty register array adds none.
            addSubElements(РеестрАВН_9);
        }
    }

    #region СвНП
    /// <summary>
    /// Taxpayer block. It writes no attributes of its own, only one child chosen by
    /// Data.этоФизлицо().
    /// </summary>
    public class СвНП : NoXMLStringer668
    {
        /// <summary>
        /// Both are created lazily, but initThis reads only the one it writes.
        /// </summary>
        НПФЛ _НПФЛ;
        НПЮЛ _НПЮЛ;

        НПФЛ НПФЛ
        {
            get { return factory(ref _НПФЛ, Data); }
        }
        НПЮЛ НПЮЛ
        {
            get { return factory(ref _НПЮЛ, Data); }
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            // Exactly one taxpayer form is written: the person block for an individual, otherwise
            // the organisation block.
            if (Data.этоФизлицо())
            {
                addSubElement(НПФЛ);
            }
            else
            {
                addSubElement(НПЮЛ);
            }
        }
    }

    #region НПФЛ
    /// <summary>
    /// Individual taxpayer: the INN as an attribute and the full name as a child element.
    /// </summary>
    public class НПФЛ : NoXMLStringer668
    {
        private ФИО _ФИО;
        public ФИО ФИО
        {
            get
            {
                // Built once. With null Data all three name parts are empty strings; otherwise the
                // sender's surname, first name and patronymic, in that order.
                if (_ФИО == null)
                {
                    if (Data == null)
                        _ФИО = new ФИО(String.Empty, String.Empty, String.Empty);
                    else
                        _ФИО = new ФИО(Data.отправительФамимлия, Data.отправительИмя, Data.отправительОтчество);
                }
                return _ФИО;
            }
        }
        public string ИННФЛ
        {
            get
            {
                if (Data == null)
                    return String.Empty;
                return Data.ИНН;
            }
        }
        protected override void fillAttribs()
        {
            AddAttrib("ИННФЛ", ИННФЛ, true);
        }
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            // The name block is this element's only child.
            this.addSubElement<ФИО>(ФИО);
        }
    }


    #endregion

    #region НПЮЛ
    /// <summary>
    /// Organisation taxpayer: name, INN and KPP attributes, plus reorganisation details when
    /// present.
    /// </summary>
    public class НПЮЛ : NoXMLStringer668
    {
        private СвРеоргЮЛ свРеоргЮЛField;
        public СвРеоргЮЛ СвРеоргЮЛ
        {
            get
            {
                return factory(ref свРеоргЮЛField, Data);
            }
        }
        public string НаимОрг
        {
            get
            {
                // Only the organisation name is escaped; INN and KPP are passed as read.
                if (Data != null)
                {
                    return ecranedString(Data.НаимОрг);
                }
                return String.Empty;
            }
        }
        public string ИННЮЛ
        {
            get
            {
                if (Data != null)
                {
                    return Data.ИНН;
                }
                return String.Empty;
            }
        }
        public string КПП
        {
            get
            {
                if (Data != null)
                {
                    return Data.КПП;
                }
                return String.Empty;
            }
        }

        protected override void fillAttribs()
        {
            AddAttrib("НаимОрг", НаимОрг, true);
            AddAttrib("ИННЮЛ", ИННЮЛ, true);
            AddAttrib("КПП", КПП, true);
        }
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            // Reorganisation details are added only when the data reports them. The nested INN and
            // KPP are optional there, but the form attribute is required.
            if (Data.СвРеоргЮЛ())
            {
                addSubElement(СвРеоргЮЛ);
            }
        }
    }

    /// <summary>
    /// Reorganisation details, read from the Реорг-prefixed Data fields, not from the
    /// organisation's own INN and KPP.
    /// </summary>
    public class СвРеоргЮЛ : NoXMLStringer668
    {
        public string ФормРеорг
        {
            get
            {
                if (Data != null)
                {
                    return Data.ФормРеорг;
                }
                return String.Empty;
            }
        }
        public string ИННЮЛ
        {
            get
            {
                if (Data != null)
                {
                    return Data.РеоргИННЮЛ;
                }
                return String.Empty;
            }
        }
        public string КПП
        {
            get
            {
                if (Data != null)
                {
                    return Data.РеоргКПП;
                }
                return String.Empty;
            }
        }

        protected override void fillAttribs()
        {
            AddAttrib("ФормРеорг", ФормРеорг, true);
            AddAttrib("ИННЮЛ", ИННЮЛ, false);
            AddAttrib("КПП", КПП, false);
        }
    }
    #endregion

    #endregion

    #region Подписант
    /// <summary>
    /// Signatory block: the name as a child, plus the sign and phone attributes, with the
    /// representative's details as a further child when the sign is "2".
    /// </summary>
    public class Подписант : NoXMLStringer668
    {
        private СвПред свПредField;
        private ФИО _ФИО;
        public ФИО ФИО
        {
            get
            {
                // Built once from the signatory's surname, first name and patronymic. With null
                // Data all three are empty strings.
                if (_ФИО == null)
                {
                    if (Data == null)
                        _ФИО = new ФИО(String.Empty, String.Empty, String.Empty);
                    else
                        _ФИО = new ФИО(Data.ПодписантФамилия, Data.ПодписантИмя, Data.ПодписантОтчество);
                }
                return _ФИО;
            }
        }
        public СвПред СвПред
        {
            get
            {
                return factory(ref свПредField, Data);
            }
        }
        public string ПрПодп
        {
            get
            {
                if (Data != null)
                {
                    return Data.ПрПодп;
                }
                return String.Empty;
            }
        }
        public string Тлф
        {
            get
            {
                if (Data != null)
                {
                    return Data.ПодписантТЛФ;
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// Phone comes first and is passed with false; the signatory sign is passed with true.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib("Тлф", Тлф, false);
            AddAttrib("ПрПодп", ПрПодп, true);
        }
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            // The name block is always added, before any representative block.
            this.addSubElement<ФИО>(ФИО);
            // The representative block is written only when the signatory attribute equals "2".
            // Any other value, including empty, omits it.
            if ("2" == ПрПодп)
            {
                addSubElement(СвПред);
            }
        }
    }
    public class СвПред : NoXMLStringer668
    {
        /// <summary>
        /// These two fields are never used; the properties read Data directly, so Data must be
        /// non-null when attributes are filled.
        /// </summary>
        private string наимДокField;
        private string наимОргField;

        /// <summary>
        /// Both values are escaped. НаимДок is passed with true, НаимОрг with false.
        /// </summary>
        public string НаимДок
        {
            get
            {
                return ecranedString(Data.ПредставительНаимДок);
            }
        }
        public string НаимОрг
        {
            get
            {
                return ecranedString(Data.ПредставительНаимОрг);
            }
        }

        protected override void fillAttribs()
        {
            AddAttrib("НаимДок", НаимДок, true);
            AddAttrib("НаимОрг", НаимОрг, false);
        }
    }
    #endregion

    #region РеестрАВН_9
    /// <summary>
    /// In this file's version the register line carries only its totals and has no waybill
    /// children, and the constructor does not call initThis.
    /// </summary>
    public class РеестрАВН_9 : NoXMLStringer668
    {
        /// <summary>
        /// Register source item, set only by the constructor. The getters read it with no null
        /// check, so a null item fails when fillAttribs runs.
        /// </summary>
        Data668.ExportData668.элементРеестрАВН_9 e9;
        public string КодОпер
        {
            get
            {
                return e9.КодОпер;
            }
        }
        public string НалБазаИт
        {
            get
            {
                return e9.НалБазаИт;
            }
        }

        protected override void fillAttribs()
        {
            // Total tax base is written before the operation code.
            AddAttrib("НалБазаИт", НалБазаИт, true);
            AddAttrib("КодОпер", КодОпер, true);
        }

        public РеестрАВН_9(Data668.ExportData668.элементРеестрАВН_9 e9)
        {
            this.e9 = e9;
        }

    }
    #endregion
}
