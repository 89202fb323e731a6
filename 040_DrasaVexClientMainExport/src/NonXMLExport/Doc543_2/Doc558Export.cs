/*
 * Builds the export tree for a notice document: a root Файл holds one Документ, which holds
 * taxpayer, signer and notice sections. Each section is a NoXMLStringer543 that lists its
 * attributes in fillAttribs and its children in initThis. Values come either from named fields of
 * the shared export data or from cells looked up by code through extractCellValue. Most children
 * are obtained through factory, whose callbacks copy the parent's pageIndex down so that nested
 * cell reads use the same page. Some parts are chosen at run time, such as individual versus
 * organisation taxpayer and whether a representative block appears.
 */
using System;
using System.Linq;
using RENBERIO.SysLib;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using DrasaVex.Client.Main.Export.NonXMLExport.Doc543;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc543_2
{
    public class Файл : FileStringer543
    {
        private xmlString _идфайл;             //Элемент (Обязательный атрибут)
        private xmlString _верспрог;           //Элемент   (Опциональный атрибут)                                          
        private xmlString _версформ;           //Элемент (Обязательный атрибут) Выбор значения из перечня:                 //Определяется схемой            5.03
        private Документ _документ;           //Элемент (Обязательный элемент)

        /// <summary>
        /// ВерсПрог and ВерсФорм fall back to an empty string when Data is null instead of
        /// dereferencing it; ИдФайл is taken from the base class.
        /// </summary>
        public xmlString ИдФайл => new xmlString(base.ИдФайл);
        public xmlString ВерсПрог => new xmlString(Data == null ? string.Empty : Data.ВерсПрог);
        public xmlString ВерсФорм => new xmlString(Data == null ? string.Empty : Data.ВерсФорм);

        /// <summary>
        /// The xsi namespace declaration is written as a required attribute ahead of the file
        /// attributes.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance", true);
            AddAttrib(nameof(ИдФайл), ИдФайл, true);
            AddAttrib(nameof(ВерсПрог), ВерсПрог);
            AddAttrib(nameof(ВерсФорм), ВерсФорм, true);
        }
        public Документ Документ { get { return factory(ref _документ, Data, () => { _документ.pageIndex = this.pageIndex; }); } }
        /// <summary>
        /// Документ is the single child; reading the property creates it with this file's
        /// pageIndex.
        /// </summary>
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            this.addSubElement(Документ);
        }
    }

    //5.02
    public class Документ : NoXMLStringer543
    {
        private СвНП _свнп;                   //Элемент (Обязательный элемент)
        private Подписант _подписант;           //Элемент (Обязательный элемент)
        private УведПравОсв _уведправосв;       //Элемент (Обязательный элемент)

        /// <summary>
        /// The first three values come from Data, with the same null fallback as the file element;
        /// КодНО and НаимНО are read from cells on the current page.
        /// </summary>
        public xmlString КНД => new xmlString(Data == null ? string.Empty : Data.КНД);               //Элемент (Обязательный атрибут)    код документа по КНД
        public xmlString ДатаДок => new xmlString(Data == null ? string.Empty : Data.ДатаДок);            //Элемент  (Обязательный атрибут)  Дата формирования документа
        public xmlString ВремяДок => new xmlString(Data == null ? string.Empty : Data.ВремяДок);//Элемент (Обязательный атрибут) Время формирования документа
        public xmlString КодНО => new xmlString(extractCellValue("010000200002"));              //Элемент (Обязательный атрибут) Код налогового органа
        public xmlString НаимНО => new xmlString(extractCellValue("010000100002"));              //Элемент (Обязательный атрибут)
        protected override void fillAttribs()
        {
            AddAttrib(nameof(КНД), КНД, true);
            AddAttrib(nameof(ДатаДок), ДатаДок, true);
            AddAttrib(nameof(ВремяДок), ВремяДок, true);
            AddAttrib(nameof(КодНО), КодНО, true);
            AddAttrib(nameof(НаимНО), НаимНО, true);
        }
        public СвНП СвНП { get { return factory(ref _свнп, Data, () => { _свнп.pageIndex = this.pageIndex; }); } }
        public Подписант Подписант { get { return factory(ref _подписант, Data, () => { _подписант.pageIndex = this.pageIndex; }); } }
        public УведПравОсв УведПравОсв { get { return factory(ref _уведправосв, Data, () => { _уведправосв.pageIndex = this.pageIndex; }); } }
        /// <summary>
        /// Children are added in the order СвНП, Подписант, УведПравОсв.
        /// </summary>
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            this.addSubElement(this.СвНП);
            this.addSubElement(this.Подписант);
            this.addSubElement(this.УведПравОсв);

        }
    }

    //5.03
    public class СвНП : NoXMLStringer543
    {
        private НПЮЛ _нпюл;      //Элемент Сведения о налогоплательщике
        private НПФЛ _нпфл;      //Элемент Сведения о налогоплательщике - ф. лице
        
        public НПЮЛ НПЮЛ { get { return factory(ref _нпюл, Data, () => { _нпюл.pageIndex = this.pageIndex; }); } }
        public НПФЛ НПФЛ { get { return factory(ref _нпфл, Data, () => { _нпфл.pageIndex = this.pageIndex; }); } }

        /// <summary>
        /// Decides individual versus organisation by the length of the value in cell
        /// "010001900002". A value of exactly 12 characters yields true; one of 10 characters, an
        /// empty string or null yields false.
        /// </summary>
        private bool этоФизлицо()
        {
            string инн = extractCellValue("010001900002");
            return !String.IsNullOrEmpty(инн) && 12 == инн.Length;
        }
        
        /// <summary>
        /// initThis reads only one of НПФЛ and НПЮЛ, so only that one is created here. Both read
        /// their identification number from the same cell that этоФизлицо checks.
        /// </summary>
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            if(этоФизлицо())
                this.addSubElement(this.НПФЛ);
            else
                this.addSubElement(this.НПЮЛ);
        }
    }

    //5.04
    public class НПЮЛ : NoXMLStringer543
    {
        /// <summary>
        /// All three attributes are read from cells and passed as required. When this element is
        /// added by СвНП, the identification cell is known not to hold 12 characters.
        /// </summary>
        public xmlString НаимЮЛ => new xmlString(extractCellValue("010001500002"));
        public xmlString ИННЮЛ => new xmlString(extractCellValue("010001900002"));
        public xmlString КПП => new xmlString(extractCellValue("010002000002"));
        
        protected override void fillAttribs()
        {
            AddAttrib(nameof(НаимЮЛ), НаимЮЛ, true);
            AddAttrib(nameof(ИННЮЛ), ИННЮЛ, true);
            AddAttrib(nameof(КПП), КПП, true);
        }
    }

    //5.05
    public class НПФЛ : NoXMLStringer543
    {
        private xmlString _иннфл;     //Элемент (Обязательный атрибут) Идентификационный номер налогоплательщика - физического лица
        private ФИО _фио; //Элемент (Обязательный элемент)

        public xmlString ИННФЛ => xmlString.strProp(ref _иннфл, extractCellValue("010001900002"));
        
        protected override void fillAttribs()
        {
            AddAttrib(nameof(ИННФЛ), ИННФЛ, true);
        }

        /// <summary>
        /// The name is built once from three cells on first access and then reused. Unlike the
        /// other children, it is constructed directly rather than through factory, so no pageIndex
        /// is copied onto it.
        /// </summary>
        public ФИО ФИО
        {
            get
            {
                if (_фио == null)
                {
                    _фио = new ФИО(
                        extractCellValue("010001600002"),
                        extractCellValue("010001700002"),
                        extractCellValue("010001800002")
                        );
                }
                return _фио;
            }
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            this.addSubElement(ФИО);
        }
    }

    //5.08
    public class Подписант : NoXMLStringer543
    {
        private xmlString _прподп;  //Элемент (Обязательный атрибут) Статус лица, подписавшего документ
        private ФИО _фио;         //Элемент (Обязательный элемент)
        private СвПред _свпред;   //Элемент

        /// <summary>
        /// The status is read from Data once and kept in _прподп, so later reads, including the one
        /// in showСвПред, return the same object.
        /// </summary>
        public xmlString ПрПодп //Статус лица, подписавшего документ
        {
            get
            {
                if (_прподп == null)
                {
                    _прподп = new xmlString(Data.ПрПодп);
                }
                return _прподп;
            }
        }

        /// <summary>
        /// Requires Data to be an ExportData543_2; with any other type the as cast gives null and
        /// the call throws a NullReferenceException. The attribute is optional.
        /// </summary>
        public xmlString ДолжОтв => new xmlString((Data as ExportData543_2).ПодписантДолжность());

        protected override void fillAttribs()
        {
            AddAttrib(nameof(ПрПодп), ПрПодп, true);
            AddAttrib(nameof(ДолжОтв), ДолжОтв);
        }

        /// <summary>
        /// The signer's name comes from the Подписант fields of Data, passed to setФИО once factory
        /// supplies the object.
        /// </summary>
        public ФИО ФИО { get { return factory(ref _фио, Data, () => { _фио.setФИО(Data.ПодписантФамилия, Data.ПодписантИмя, Data.ПодписантОтчество); }); } }
        public СвПред СвПред { get { return factory(ref _свпред, Data, () => { _свпред.pageIndex = this.pageIndex; }); } }

        /// <summary>
        /// СвПред is read to build the argument even when showСвПред is false, so the object is
        /// created either way; only the flag decides whether it is added.
        /// </summary>
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            this.addSubElement(ФИО);
            this.addSubElement(showСвПред, СвПред);
        }
        /// <summary>
        /// True only when the status text is exactly "2" and a representative document name is
        /// present. Status "1", or "2" with an empty name, leaves СвПред out.
        /// </summary>
        private bool showСвПред { get { return "2".Equals(ПрПодп.ToString()) && !string.IsNullOrEmpty(Data.ПредставительНаимДок); } }
    }

    //5.09
    public class СвПред : NoXMLStringer543
    {
        private xmlString _наимдок;       //Элемент (Обязательный атрибут)

        public xmlString НаимДок => new xmlString(Data.ПредставительНаимДок);

        /// <summary>
        /// The single attribute is taken straight from Data.ПредставительНаимДок. showСвПред has
        /// already checked that value to be non-empty whenever Подписант adds this element.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib(nameof(НаимДок), НаимДок, true);
        }
    }

    //5.10
    public class УведПравОсв : NoXMLStringer543
    {
        private xmlString _номувед;   //Элемент (Обязательный атрибут)   

        private xmlString _датавыдувед;//Элемент (Обязательный атрибут) Дата выдачи уведомления
        private xmlString _номдоггар;  //Элемент  (Обязательный атрибут) Номер договора (контракта)
        private xmlString _датадоггар;//Элемент  (Обязательный атрибут) Дата договора (контракта) с банком (иной кредитной организацией) или страховой компанией
        private xmlString _номгар;//Элемент (Обязательный атрибут) Порядковый номер гарантии (поручительства) 
        private xmlString _датагар;//Элемент  (Обязательный атрибут) Дата предоставления банком (страховой компанией) гарантии (поручительства)
        private xmlString _датаначгар;//Элемент (Обязательный атрибут) Дата начала действия гарантии
        private xmlString _датаокончгар;//Элемент  Дата окончания срока действия  
        private xmlDecimal _сумгар;  //Элемент  (Обязательный атрибут) Сумма гарантии
        private xmlString _телотвиспбанк;//Элемент Телефон ответственного исполнителя банка
        private СвБанк _свбанк;    //Элемент (Обязательный элемент)
        private ПодписантБГ _подписантбг; //Элемент (Обязательный элемент) Данные об уполномоченном лице банка, подписавшем уведомление 

        /// <summary>
        /// Each notice value is read from its own cell on the current page and passed through
        /// strProp. СумГар is the exception: it goes through dcmProp as a decimal.
        /// </summary>
        public xmlString НомУвед => xmlString.strProp(ref _номувед, extractCellValue("010000400002"));
        public xmlString ДатаВыдУвед => xmlString.strProp(ref _датавыдувед, extractCellValue("010000500002"));
        public xmlString НомДогГар => xmlString.strProp(ref _номдоггар, extractCellValue("010000600002"));
        public xmlString ДатаДогГар => xmlString.strProp(ref _датадоггар, extractCellValue("010000700002"));
        public xmlString НомГар => xmlString.strProp(ref _номгар, extractCellValue("010000800002"));
        public xmlString ДатаГар => xmlString.strProp(ref _датагар, extractCellValue("010000900002"));
        public xmlString ДатаНачГар => xmlString.strProp(ref _датаначгар, extractCellValue("010001000002"));
        public xmlString ДатаОкончГар => xmlString.strProp(ref _датаокончгар, extractCellValue("010001100002"));
        public xmlDecimal СумГар => xmlDecimal.dcmProp(ref _сумгар, extractCellValue("010001200002"));
        /// <summary>
        /// The phone comes from the first row of this notice page's dynamic table; with no rows the
        /// attribute is written as an empty string rather than throwing on First().
        /// </summary>
        public xmlString ТелОтвИспБанк => xmlString.strProp(ref _телотвиспбанк,
            Data.индексыУведомления.Any()
            ? Data.getDynaRowCellValue("010004200002", 0, pageIndex ?? Data.индексыУведомления.First())
            : string.Empty);

        /// <summary>
        /// Every attribute of the notice is passed with true.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib(nameof(НомУвед), НомУвед, true);
            AddAttrib(nameof(ДатаВыдУвед), ДатаВыдУвед, true);
            AddAttrib(nameof(НомДогГар), НомДогГар, true);
            AddAttrib(nameof(ДатаДогГар), ДатаДогГар, true);
            AddAttrib(nameof(НомГар), НомГар, true);
            AddAttrib(nameof(ДатаГар), ДатаГар, true);
            AddAttrib(nameof(ДатаНачГар), ДатаНачГар, true);
            AddAttrib(nameof(ДатаОкончГар), ДатаОкончГар, true);
            AddAttrib(nameof(СумГар), СумГар, true);
            // The phone lookup uses this element's pageIndex when it is set. It falls back to the
            // first entry of индексыУведомления only when pageIndex is null.
            AddAttrib(nameof(ТелОтвИспБанк), ТелОтвИспБанк, true);
        }
        public СвБанк СвБанк { get { return factory(ref _свбанк, Data, () => { _свбанк.pageIndex = this.pageIndex; }); } }
        public ПодписантБГ ПодписантБГ { get { return factory(ref _подписантбг, Data, () => { _подписантбг.pageIndex = this.pageIndex; }); } }
        /// <summary>
        /// Both children get this notice's pageIndex from their factory callbacks, so their cell
        /// reads stay on the same page; СвБанк is added before ПодписантБГ.
        /// </summary>
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            this.addSubElement(this.СвБанк);
            this.addSubElement(this.ПодписантБГ);
        }
    }
    /// <summary>
    /// Bank attributes with no child elements. Each property builds a new wrapper on every read,
    /// and the numeric ones are created from the value with an empty second argument.
    /// </summary>
    public class СвБанк : NoXMLStringer543
    {
        private xmlString _бик;

        public xmlString НаимБанк => new xmlString(Data.НаимОрг);
        public xmlString ОГРНБанк => new xmlString(Data.ОГРН);
        public xmlString ИННБанк => new xmlString(Data.ИНН);
        public xmlString КППБанк => new xmlString(Data.КПП);
        public xmlInteger РегНом => new xmlInteger(Data.банкРегНом, "");
        public xmlInteger НомФил => new xmlInteger(extractCellValue("010001300002"), "");
        public xmlString БИК => new xmlString(Data.банкБИК);

        /// <summary>
        /// НомФил is the only attribute passed without true, so it is optional. Its value comes
        /// from a cell, while the rest come from Data.
        /// </summary>
        protected override void fillAttribs()
        {
            AddAttrib(nameof(НаимБанк), НаимБанк, true);
            AddAttrib(nameof(ОГРНБанк), ОГРНБанк, true);
            AddAttrib(nameof(ИННБанк), ИННБанк, true);
            AddAttrib(nameof(КППБанк), КППБанк, true);
            AddAttrib(nameof(РегНом), РегНом, true);
            AddAttrib(nameof(НомФил), НомФил);
            AddAttrib(nameof(БИК), БИК, true);
        }
    }
    public class ПодписантБГ : NoXMLStringer543
    {
        private xmlString _должотв;   //Элемент (Обязательный атрибут) должность отв. сотрудника 
        private ФИО _фио;      //Элемент (Обязательный элемент)

        /// <summary>
        /// The position is read from a cell and passed without true, so it is written as optional.
        /// </summary>
        public xmlString ДолжОтв => xmlString.strProp(ref _должотв, extractCellValue("010004400002"));
        protected override void fillAttribs()
        {
            AddAttrib(nameof(ДолжОтв), ДолжОтв);
        }

        /// <summary>
        /// The bank signer's name comes from three cells, passed to setФИО once factory supplies
        /// the object.
        /// </summary>
        public ФИО ФИО { get { return factory(ref _фио, Data, () => { _фио.setФИО(extractCellValue("010004500002"), extractCellValue("010004600002"), extractCellValue("010004700002")); }); } }
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            this.addSubElement(ФИО);
        }
    }
}
