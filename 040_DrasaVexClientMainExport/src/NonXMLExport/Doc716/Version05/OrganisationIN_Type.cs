using System;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using RENBERIO.SysLib.Lib2;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version05
{
    /* Класс "00X_OrganisationIN_Type" ("Идентификационный номер представителя финнасовой организации ")
     * По структуре и по тэгам соответствует классу "IN_Type2009" модуля Export
     */
    // 00X_OrganisationIN_Type
    public class OrganisationIN_Type : TextOnlyStringer
    {
        /// <summary>
        /// issuedBy comes from the third slash-separated segment of the identifier string, INType
        /// from the first; both are cached on first read, so setIN must run before either is read.
        /// </summary>
        private xmlString _issuedby;
        /* Код страны, выдавший ID
         * Из справочника ISO3166-1 Alpha-2
		 * Из класса IN_Type атрибут issuedBy (кла.хд.)
		 */
        public xmlString issuedBy { get { return xmlString.strProp(ref _issuedby, spl[2]); } }

        /// <summary>
        /// TypeIdn, ReasonCodeEnt, ReasonDescription, ResIndiciaEnt and RequestResult come from the
        /// strIN passed to setIN, not from the split string.
        /// </summary>
        private xmlString _typeidn;
        /* Тип регистрируемого номера (НОМЕР В ENUM!!!)
		 * Из класса IN_Type атрибут TypeIdn
		 */
        public xmlString TypeIdn { get { return xmlString.strProp(ref _typeidn, strIN.TypeIdn); } }

        private xmlString _intype;
        /* Тип регистрируемого номера
		* Из класса IN_Type атрибут inType
		*/
        public xmlString INType { get { return xmlString.strProp(ref _intype, spl[0]); } }

        private xmlString _reasoncodeent;
        public xmlString ReasonCodeEnt { get { return xmlString.strProp(ref _reasoncodeent, strIN.ReasonCodeEnt); } }

        private xmlString _reasondescription;
        public xmlString ReasonDescription { get { return xmlString.strProp(ref _reasondescription, strIN.ReasonDescription); } }

        private xmlString _resIndiciaEnt;
        public xmlString ResIndiciaEnt { get { return xmlString.strProp(ref _resIndiciaEnt, strIN.ResIndiciaEnt); } }

        private xmlString _requestResult;
        public xmlString RequestResult { get { return xmlString.strProp(ref _requestResult, strIN.RequestResult); } }


        /// <summary>
        /// issuedBy and INType are passed as required and the rest as optional. ResIndiciaEnt is
        /// never added here, so it does not reach the output through this method.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib("issuedBy", issuedBy, true);
            AddAttrib("TypeIdn", TypeIdn, false);
            AddAttrib("INType", INType, true);
            AddAttrib("ReasonCodeEnt", ReasonCodeEnt, false);
            AddAttrib("ReasonDescription", ReasonDescription, false);
            AddAttrib("RequestResult", RequestResult, false);
        }

        /// <summary>
        /// Структура из строковой переменной ID представителя финансовой организации, 
        /// полностью соответствующая XML-представлению данного идентификатора. 
        ///     [_0][1][2]
        ///     [_0]- Тип идентификатора ID: 
        ///         Health - полис ОМС;
        ///			INN - Индивидульный номер налогоплательщика;
        ///			Licence - Лицензия (не указывается при передаче данных по доезд);
        ///			MedInst - Идентификатор медицинской организации;
        ///			NPFIN - Номер плательщика страховых взносов в ПФ;
        ///			NPID - Внебюджетный идентификатор (не указывается при передаче данных по доезд);
        ///			Passport - Номер паспорта;
        ///			Pension - СНИЛС;
        ///			SecCode - Код видов экономической деятельности по ОКВЭД;
        ///			SSN - Номер страхователя в ФСС;
        ///			Temp - Временное свидетельство;
        ///     [1]- Русский идентификатор
        ///     [2]- Код страны, выдавший ID
        /// </summary>
        public void setIN(ExportData716.strIN str)
        {
            // Keeps the whole structure for the strIN-backed properties, then splits _IN on '/'
            // into type, number and issuing country.
            strIN = str;
            spl = new utilsNonXML.splitter(str._IN, '/');
            // The number segment is transliterated into Latin letters. A '|' in it is written back
            // as '/', which lets a number keep a slash without breaking the '/' split above. The
            // replace is skipped when the result is null or empty.
            text = RENBERIO.SysLib.Lib2._Lib2.Translit_RU_ENG(spl[1]);
            if (!string.IsNullOrEmpty(text)) text = text.Replace("|", "/");
        }
        // Параметры:
        private utilsNonXML.splitter spl;
        /// <summary>
        /// Stays null until setIN runs, so reading a strIN-backed property before then fails.
        /// </summary>
        private ExportData716.strIN strIN;
    }
}
