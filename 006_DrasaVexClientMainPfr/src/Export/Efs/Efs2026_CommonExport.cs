/*
 * Builds the common parts of an EFS-1 XML report (root ЭДСФР) through the fXml writer inherited
 * from PfrExportBase, and leaves it to derived exporters to call these writers in the right order.
 * WriteHeader must run first: it opens the root node and sets the four prefix fields (fVsNs,
 * fAfNs, fUtNs, fEfsNs) that every later writer puts on its elements. Insurer data comes partly
 * from Doc.Stream.Sender and partly from form cells read through KprCellsStorageEx from fKprCells,
 * with some cell values overriding the stored ones. Person-level writers walk records down a tree:
 * labour events go to SZV-TD, and stage blocks go through periods down to privilege records. Small
 * static helpers turn enums into schema codes and strip punctuation from phone numbers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Linq;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Controller;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Pfr.Concrete;
using DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Pfr.Export.Efs
{
    //##################################################
    //##################################################
    abstract internal class Efs2026_CommonExport : PfrExportBase
    {
    //##################################################
    //## Группа: Типы
    //##################################################
    #region Группа: Типы

    #endregion Группа: Типы

    //##################################################
    //## Группа: Константы
    //##################################################
    #region Группа: Константы
        private static readonly char[] c__CharsToDeleteFromPhone =
            new char[] { ' ', '-', '(', ')', '+' };
    #endregion Группа: Константы

    //==================================================
    //= Группа: Открытые свойства
    //==================================================
    #region Группа: Открытые свойства

        public System.Collections.Generic.IReadOnlyCollection<SDCore.SubDocBaseItem> MainSubDocs
            { get; protected set; }

        /// <summary>
        /// The setter is protected, so only this class and derived classes assign it. It is a
        /// separate value and is not computed from MainSubDocs.
        /// </summary>
        public int MainSubDocsCount
            { get; protected set; }

    #endregion Группа: Открытые свойства

    //==================================================
    //= Группа: Защищенные поля
    //==================================================
    #region Группа: Защищенные поля
    /////////////////////////////////////////////////////
    // Группа: childs

        protected bool fIsTd;
        /// <summary>
        /// WriteTechInfo writes this into the service-information GUID element. This class never
        /// assigns it, so a derived class must set it before that call.
        /// </summary>
        protected Guid fFileGuid;
        /// <summary>
        /// Holds the prefix used on the worked-time nodes (ВыработкаВчасах, ВыработкаКалендарная)
        /// in privilege records. It is null until WriteHeader runs.
        /// </summary>
        protected string fVsNs;
        /// <summary>
        /// Holds the prefix used by WriteTechInfo for the service-information children. It is set
        /// in WriteHeader.
        /// </summary>
        protected string fAfNs;
        /// <summary>
        /// Holds the prefix for shared-type elements such as ИНН, КПП, contacts, СНИЛС, name parts,
        /// birth dates and period bounds. It is set in WriteHeader.
        /// </summary>
        protected string fUtNs;
        /// <summary>
        /// Holds the prefix for most EFS-specific elements: registration numbers, event fields and
        /// privilege sub-blocks. It is set in WriteHeader.
        /// </summary>
        protected string fEfsNs;

    #endregion Группа: Защищенные поля

    //==================================================
    //= Группа: Конструкторы и деструкторы
    //==================================================
    #region Группа: Конструкторы и деструкторы

    #endregion // Группа: Конструкторы и деструкторы

    //==================================================
    //= Группа: Методы
    //==================================================
    #region Группа: Методы

        //--------------------------------------------------
        protected override void FillSchemaInfo()
        {
            // Names the XSD file that the result is checked against with the classic XSD method.
            // It has to match the namespaces that WriteHeader declares.
            FileResult.Schema = "sfr_efs-1_2026-06-01.xsd";
            FileResult.SchemaCheckMethod = SchemaCheckMethod.ClassicXsd;
        } //procedure FillSchemaInfo

        //--------------------------------------------------
        protected void WriteHeader()
        {
            // The root node is opened here and left open. The later section writers nest inside
            // it, and the caller closes it when all sections are done.
            fXml.OpenNode("ЭДСФР");
            // The default namespace applies to every element written without a prefix, for example
            // СЗВ-ТД, Заявления and the bare ИНН in Write_SzvPersonData_2026.
            fXml.AddAttribute("xmlns", "http://пф.рф/ЕФС-1/2026-06-01");
            fXml.AddAttribute("xmlns:ВС8", "http://пф.рф/ВС/типы/2025-01-01");
            fXml.AddAttribute("xmlns:АФ8", "http://пф.рф/АФ/2025-01-01");
            fXml.AddAttribute("xmlns:УТ8", "http://пф.рф/УТ/2025-01-01");
            fXml.AddAttribute("xmlns:ЕФС9", "http://пф.рф/ВС/ЕФС/2026-06-01");
            fXml.AddAttribute("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
            // These strings must equal the xmlns prefixes declared just above. If one is renamed
            // without the other, the writers emit elements with undeclared prefixes.
            fVsNs = "ВС8";
            fAfNs = "АФ8";
            fUtNs = "УТ8";
            fEfsNs = "ЕФС9";
        } //procedure WriteHeader

        //--------------------------------------------------
        protected void WriteTechInfo()
        {
            // The service block holds three children: the file GUID, the creation time and the
            // version string of the preparing program.
            fXml.OpenNode("СлужебнаяИнформация");
            // Guid.ToString() with no format argument gives the 36-character hyphenated form (32
            // hex digits in groups 8-4-4-4-12).
            fXml.SimpleNode(fAfNs, "GUID", fFileGuid.ToString());
            // Uses local time with its UTC offset. The custom format copies T literally and
            // renders the offset as zzz, for example T14:05:09+03:00.
            fXml.SimpleNode(fAfNs, "ДатаВремя", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz"));
            fXml.SimpleNode(fAfNs, "ПрограммаПодготовки", Exporter.GetVersionStringForExport());
            fXml.CloseNode();
        } //procedure WriteTechInfo

        //--------------------------------------------------
        protected void WriteTaxpayerInfo()
        {
            // The stream's sender is the insurer itself. Its stored properties feed this block
            // unless a form cell overrides them.
            Common.Records.Person lPerson = this.Doc.Stream.Sender;
            fXml.OpenNode("Страхователь");
            // The registration number is written for every nature of insurer, before the
            // nature-specific elements.
            fXml.SimpleNode(fEfsNs, "РегНомер", lPerson.PfrNumber);
            //----------
            switch (lPerson.Nature)
            {
                // A legal person gets its short or full name and its INN. The КПП is taken from
                // the stream, not from the person record.
                case PersonNature.LegalPerson:
                    fXml.SimpleNode(fEfsNs, "Наименование", lPerson.ShortOrFullName());
                    fXml.SimpleNode(fUtNs, "ИНН", lPerson.Inn);
                    fXml.SimpleNode(fUtNs, "КПП", Doc.Stream.Kpp);
                    break;

                // A private person gets its full name (Fio) as Наименование and no КПП. Any other
                // Nature matches neither case, so no name or INN is written at all.
                case PersonNature.PrivatePerson:
                    fXml.SimpleNode(fEfsNs, "Наименование", lPerson.Fio());
                    fXml.SimpleNode(fUtNs, "ИНН", lPerson.Inn);
                    break;
            } //switch (lPerson.Nature)
            //----------
            switch (lPerson.OkfsCode.Denull())
            {
                // ОКФС is written only for the codes 12, 13 and 14. Any other value, including a
                // missing one, writes no ОКФС element.
                case "12":
                case "13":
                case "14":
                    fXml.SimpleNodeN(fEfsNs, "ОКФС", lPerson.OkfsCode);
                    break;
            } //switch (lPerson.OkfsCode.Denull())
            //----------
            fXml.SimpleNodeN(fEfsNs, "ОКОГУ", lPerson.Okogu);
            fXml.SimpleNodeN(fEfsNs, "ОКПО", lPerson.Okpo);
            fXml.SimpleNodeN(fUtNs, "КодПоОКВЭД", lPerson.OkvedCode);
            //----------
            switch (lPerson.Nature)
            {
                // Both natures read the same Ogrn property. Only the element name differs: ОГРН
                // for a legal person, ОГРНИП for a private one.
                case PersonNature.LegalPerson:
                    fXml.SimpleNode(fEfsNs, "ОГРН", lPerson.Ogrn);
                    break;

                case PersonNature.PrivatePerson:
                    fXml.SimpleNodeN(fEfsNs, "ОГРНИП", lPerson.Ogrn);
                    break;
            } //switch (lPerson.Nature)
            //----------
            fXml.SimpleNodeN(fUtNs, "Телефон", 
                    SweepPhone(
                        KprCellsStorageEx.GetString(this.fKprCells, "010092100002", 0, 0)
                         .CaseNullOrWhiteSpace(lPerson.Phone)
                    )
                );
            // As with the phone above, the cell value is passed through CaseNullOrWhiteSpace, with
            // the insurer's stored e-mail as the alternative value.
            fXml.SimpleNodeN(fUtNs, "АдресЭлПочты", 
                KprCellsStorageEx.GetString(this.fKprCells, "010000200002", 0, 0)
                 .CaseNullOrWhiteSpace(lPerson.Email)
            );
            // The insured-person category code is written only when the insurer is a private
            // person.
            if (lPerson.Nature == PersonNature.PrivatePerson)
            {
                fXml.SimpleNodeN(fEfsNs, "КодКатСтрахФЛ",
                    KprCellsStorageEx.GetString(this.fKprCells, "010002100002", 0, 0)
                );
            }
            // Страхователь is closed before the optional block that follows, so
            // СтраховательЗаКоторого becomes its sibling rather than its child.
            fXml.CloseNode();


            //----------
            if (KprCellsStorageEx.GetBool(this.fKprCells, "010001600002", 0, 0, false))
            {
                //------------------------
                fXml.OpenNode("СтраховательЗаКоторого");
                //----------
                var lZkPersonNature = PersonNature.None;
                // The nature is decided by the length of the value that is later written as ИНН.
                // Ten characters mean LegalPerson and 12 mean PrivatePerson. Any other length
                // keeps None, so the name, INN and ОГРН switches below write nothing.
                switch (KprCellsStorageEx.GetString(this.fKprCells, "010000900002", 0, 0).XLength())
                {
                    // Example: an INN of 10 characters selects LegalPerson, so the name, ИНН and
                    // КПП come from their cells, and ОГРН is written instead of ОГРНИП.
                    case 10:
                        lZkPersonNature = PersonNature.LegalPerson;
                        break;

                    case 12:
                        lZkPersonNature = PersonNature.PrivatePerson;
                        break;
                }
                //----------
                fXml.SimpleNode(fEfsNs, "РегНомер", KprCellsStorageEx.GetString(this.fKprCells, "010000400002", 0, 0));
                //----------
                switch (lZkPersonNature)
                {
                    // This block is filled entirely from form cells. Nothing here comes from the
                    // sender record.
                    case PersonNature.LegalPerson:
                        fXml.SimpleNode(fEfsNs, "Наименование", KprCellsStorageEx.GetString(this.fKprCells, "010000500002", 0, 0));
                        fXml.SimpleNode(fUtNs, "ИНН", KprCellsStorageEx.GetString(this.fKprCells, "010000900002", 0, 0));
                        fXml.SimpleNode(fUtNs, "КПП", KprCellsStorageEx.GetString(this.fKprCells, "010001000002", 0, 0));
                        break;

                    // The name is assembled by CoreLib.Stuff.Fio from three separate cells.
                    case PersonNature.PrivatePerson:
                        fXml.SimpleNode(fEfsNs, "Наименование",
                            CoreLib.Stuff.Fio(
                                KprCellsStorageEx.GetString(this.fKprCells, "010000600002", 0, 0),
                                KprCellsStorageEx.GetString(this.fKprCells, "010000700002", 0, 0),
                                KprCellsStorageEx.GetString(this.fKprCells, "010000800002", 0, 0)
                            ));
                        fXml.SimpleNode(fUtNs, "ИНН", KprCellsStorageEx.GetString(this.fKprCells, "010000900002", 0, 0));
                        break;
                }
                //----------
                var lOkfs = KprCellsStorageEx.GetString(this.fKprCells, "010001100002", 0, 0);
                // Applies the same 12/13/14 filter as the main insurer's ОКФС.
                switch (lOkfs.Denull())
                {
                    case "12":
                    case "13":
                    case "14":
                        fXml.SimpleNodeN(fEfsNs, "ОКФС", lOkfs);
                        break;
                } //switch (lOkfs.Denull())
                //----------
                fXml.SimpleNodeN(fEfsNs, "ОКОГУ", KprCellsStorageEx.GetString(this.fKprCells, "010001200002", 0, 0));
                fXml.SimpleNodeN(fEfsNs, "ОКПО", KprCellsStorageEx.GetString(this.fKprCells, "010001300002", 0, 0));
                fXml.SimpleNodeN(fUtNs, "КодПоОКВЭД", KprCellsStorageEx.GetString(this.fKprCells, "010001400002", 0, 0));
                //----------
                switch (lZkPersonNature)
                {
                    // The same cell feeds both ОГРН and ОГРНИП. lZkPersonNature picks which
                    // element name is used.
                    case PersonNature.LegalPerson:
                        fXml.SimpleNode(fEfsNs, "ОГРН", KprCellsStorageEx.GetString(this.fKprCells, "010001500002", 0, 0));
                        break;

                    case PersonNature.PrivatePerson:
                        fXml.SimpleNodeN(fEfsNs, "ОГРНИП", KprCellsStorageEx.GetString(this.fKprCells, "010001500002", 0, 0));
                        break;
                } //switch (lZkPersonNature)
                //----------
                fXml.SimpleNodeN(fUtNs, "Телефон",
                    SweepPhone(
                        KprCellsStorageEx.GetString(this.fKprCells, "010092100002", 0, 0)
                    )
                );
                // This reads the same phone and e-mail cells as the main insurer block, but with
                // no fallback to the sender's stored values.
                fXml.SimpleNodeN(fUtNs, "АдресЭлПочты",
                    KprCellsStorageEx.GetString(this.fKprCells, "010000200002", 0, 0)
                );
                // This test uses lPerson.Nature, the main insurer's nature, not lZkPersonNature.
                // It also reads a different cell from the one used for the main insurer's
                // category.
                if (lPerson.Nature == PersonNature.PrivatePerson)
                {
                    fXml.SimpleNodeN(fEfsNs, "КодКатСтрахФЛ",
                        KprCellsStorageEx.GetString(this.fKprCells, "010002000002", 0, 0)
                    );
                }
                // Closes СтраховательЗаКоторого.
                fXml.CloseNode();
            }
        } //procedure WriteTaxpayerInfo

        //--------------------------------------------------
        protected void WriteLeaderInfo()
        {
            // All four parts start as null. If no signer is found and no fallback applies,
            // Руководитель is still written below with these null values.
            string lPost = null;
            string lFamily = null;
            string lName = null;
            string lPatr = null;

            // Only the first signer in Subjects.Signers is used; any further signers are ignored.
            var lSigner = Subjects.Signers.FirstOrDefault();

            if (lSigner != null)
            {
                // The post and the three name parts are taken from the signer's Fio whatever its
                // SignerType.
                if (lSigner.SignerType == KprSignType.PresentOrg)
                {
                    lPost = lSigner.Post;
                    lFamily = lSigner.Fio.Surname;
                    lName = lSigner.Fio.Name;
                    lPatr = lSigner.Fio.Patronymic;
                }
                else
                {
                    lPost = lSigner.Post;
                    lFamily = lSigner.Fio.Surname;
                    lName = lSigner.Fio.Name;
                    lPatr = lSigner.Fio.Patronymic;
                }
            }
            else
            {
                // A missing signature is reported as an error only for legal persons. Private
                // persons are covered by the fallback below.
                if (Subjects.Tp.Nature == PersonNature.LegalPerson)
                {
                    AddCommonError(ErrorLevel.Error, "В документе отсутствуют подписи.", ErrorFlags.None);
                }
            }

            // For an entrepreneur, the taxpayer's own name stands in when no name part came from a
            // signer. The post falls back to a fixed title.
            if (Subjects.Tp.Nature == PersonNature.PrivatePerson)
            {
                //если подписант - ИП, то если он не был задан быть руководителем (отдельно), то будет подписан он
                if (lFamily.IsNullOrEmpty() && lName.IsNullOrEmpty() && lPatr.IsNullOrEmpty()
                    && Subjects.Tp.Fio != null
                )
                {
                    // Reached only when all three parts are empty and Tp.Fio is not null. A signer
                    // with only a surname keeps that surname and is not replaced.
                    lFamily = Subjects.Tp.Fio.Surname;
                    lName = Subjects.Tp.Fio.Name;
                    lPatr = Subjects.Tp.Fio.Patronymic;
                }
                // A post that is only whitespace is also replaced by the fixed entrepreneur title.
                if (lPost.IsNullOrWhiteSpace())
                {
                    lPost = "Индивидуальный предприниматель";
                }
            }

            // The leader node is always written. After the missing-signature error for a legal
            // person, all its values are still null.
            fXml.OpenNode("Руководитель");
            fXml.OpenNode(fUtNs, "ФИО");
            fXml.SimpleNodeN(fUtNs, "Фамилия", lFamily);
            fXml.SimpleNodeN(fUtNs, "Имя", lName);
            fXml.SimpleNodeN(fUtNs, "Отчество", lPatr);
            fXml.CloseNode();
            // Должность is written after the ФИО group closes, as a sibling of ФИО inside
            // Руководитель.
            fXml.SimpleNode(fUtNs, "Должность", lPost);
            fXml.CloseNode();
        }

        //--------------------------------------------------
        protected void Write_SzvPersonData_2026(RootRec aRec)
        {
            // СНИЛС carries the shared-types prefix, while the following ИНН has no prefix and so
            // lands in the default namespace.
            fXml.SimpleNode(fUtNs, "СНИЛС", aRec.Snils);
            fXml.SimpleNodeN("ИНН", aRec.Inn);
            //-------------------------
            WriteFioForPfr(aRec.Surname, aRec.Name, aRec.Patronymic, EnWriteFio.wfRRN, fUtNs, fUtNs);
            //-------------------------
            if (aRec.IsSbd)
            {
                // A special birth date is written as separate parts. ZeroToNull(0) turns a zero
                // part into null. Example: day 0 and month 5 give a null День and Месяц 5.
                fXml.OpenNode(fUtNs, "ДатаРожденияОсобая");
                fXml.SimpleNodeN(fUtNs, "День", aRec.SbdDay.ZeroToNull(0));
                fXml.SimpleNodeN(fUtNs, "Месяц", aRec.SbdMonth.ZeroToNull(0));
                fXml.SimpleNode(fUtNs, "Год", aRec.SbdYear.ZeroToNull(0));
                fXml.CloseNode(fUtNs, "ДатаРожденияОсобая");
            }
            else
            {
                // A regular birth date is written as one element in the XmlDateFormat.YmdDefis
                // format.
                fXml.SimpleNode(fUtNs, "ДатаРождения", aRec.BirthDate, XmlDateFormat.YmdDefis);
            }
            //--------------------
            fXml.SimpleNode("СтатусЗЛ", aRec.StatusCode);
            // Citizenship is stored as a dictionary ID. The code written to the file is looked up
            // in CountriesDict.
            fXml.SimpleNode("Гражданство", Common.Dicts.CountriesDict.GetCodeByID(aRec.CitizenshipID));
        } //procedure Write_SzvPersonData_2026



        //##Документ=Сведения о трудовой деятельности
        //##Юрлицо=Все
        //##Период=01.01.2026
        //##Версия=2026
        //--------------------
        //-----------------------------
        //<ЭДСФР 
        //  <СЗВ-ТД>
        //     <Заявления>
        //          <ЗаявлениеОПродолжении>
        //             <Дата>
        //             <СтатусЗаявления>
        //          </ЗаявлениеОПродолжении>
        //          <ЗаявлениеОПредоставлении>
        //             <Дата>
        //             <СтатусЗаявления>
        //          </ЗаявлениеОПредоставлении>
        //      </Заявления>
        //      <ТД>
        //          <Мероприятие>
        //              ←Мероприятие
        //          </Мероприятие>
        //          ···
        //          <Мероприятие>
        //              ←Мероприятие
        //          </Мероприятие>
        //          <МероприятиеОтменяемое>
        //              ←МероприятиеОтменяемое
        //          </МероприятиеОтменяемое>
        //          ···
        //          <МероприятиеОтменяемое>
        //              ←МероприятиеОтменяемое
        //          </МероприятиеОтменяемое>
        //      </ТД>
        //  </СЗВ-ТД>
        protected void Write_Szv_SzvTd_2026(RootRec aRec)
        {
            // Opens the SZV-TD section that wraps the optional Заявления block and the optional ТД
            // block.
            fXml.OpenNode("СЗВ-ТД");
            //-----
            if (!(aRec.Is_TdContAppEmpty()
               && aRec.Is_TdGetAppEmpty()
                ))
            {
                // Reached unless both applications are empty. Each application is then written
                // only if it has data itself, so Заявления may hold one child or both.
                fXml.OpenNode("Заявления");
                if (!aRec.Is_TdContAppEmpty())
                {
                    fXml.OpenNode("ЗаявлениеОПродолжении");
                    fXml.SimpleNode("Дата", aRec.Td_ContAppDate, XmlDateFormat.YmdDefis);
                    // AppStatusToCode maps Applied to "1" and Cancelled to "0". Any other state
                    // gives null.
                    fXml.SimpleNode("СтатусЗаявления", AppStatusToCode(aRec.Td_ContAppStatus));
                    fXml.CloseNode("ЗаявлениеОПродолжении");
                }
                if (!aRec.Is_TdGetAppEmpty())
                {
                    fXml.OpenNode("ЗаявлениеОПредоставлении");
                    fXml.SimpleNode("Дата", aRec.Td_GetAppDate, XmlDateFormat.YmdDefis);
                    fXml.SimpleNode("СтатусЗаявления", AppStatusToCode(aRec.Td_GetAppStatus));
                    fXml.CloseNode("ЗаявлениеОПредоставлении");
                }
                //------
                fXml.CloseNode("Заявления");
            } //if any Заявления

            // An empty Td_Events list produces no ТД element.
            if (aRec.Td_Events.Any())
            {
                fXml.OpenNode("ТД");
                foreach (TdEventRec lEvRec in aRec.Td_Events)
                {
                    // Records are written in list order, so the output keeps whatever order
                    // Td_Events has. Record types other than Event and Cancel are skipped
                    // silently.
                    switch (lEvRec.EvRecType)
                    {
                        case EnEfsTdRecType.Event:  
                            Write_Szv_SzvTd_Event_2026(lEvRec);      
                            break;

                        case EnEfsTdRecType.Cancel: 
                            Write_Szv_SzvTd_EventCancel_2026(lEvRec);
                            break;
                    } //switch (lEvRec.EvRecType)
                    //-------------
                } //foreach (TdEventRec lEvRec in aRec.Td_Events)
                //------
                fXml.CloseNode("ТД");
            } //if any TD
            fXml.CloseNode("СЗВ-ТД");
        } //Write_Szv_SzvTd_2026

        //--------------------------------------------------
        protected void Write_Szv_SzvTd_Event_2026(TdEventRec aRec)
        {
            //----
			//<СЗВ-ТД>
			// <ТД>
			//  <Мероприятие>               <--====
			//     <UUID>                   <--??
			//     <Дата>
			//     <Вид>
			//     <РаботаКС>               <--??
			//     <Сведения>               <--??
			//     <Должность>              <--??
			//     <ЯвляетсяСовместителем>  <--??
			//     <ВидПР>                  <--??
			//     <КодВФ>                  <--??
			//     <ОснованиеУвольнения>    <--???
			//         <КодПричиныУвольнения>
			//         <НормативныйДокумент>
			//         <Статья>
			//         <Часть>
			//         <Пункт>
			//         <Подпункт>
			//         <Абзац>
			//     </ОснованиеУвольнения>
			//     <Причина>                <--??
			//     <ДатаС>                  <--??
			//     <ДатаПо>                 <--??
			//     <Основание>              <--??
			//         <Наименование>
			//         <Дата>
			//     </Основание>
			//     <Основание>
			//         <Наименование>
			//         <Дата>
			//         <Серия>
			//         <Номер>
			//     </Основание>
			//     <РегНомер1>
			//     <РегНомер2>
			//  </Мероприятие>
			// </ТД>
			//</СЗВ-ТД>
            //----
            fXml.OpenNode("Мероприятие");
            // Every event carries its UUID, date and kind. The kind is turned into its schema code
            // by EfsDicts.TdEventKindToCode.
            fXml.SimpleNode(fEfsNs, "UUID", aRec.Uuid);
            fXml.SimpleNode(fEfsNs, "Дата", aRec.EvDate, XmlDateFormat.YmdDefis);
            fXml.SimpleNode(fEfsNs, "Вид", EfsDicts.TdEventKindToCode(aRec.Kind));
            fXml.SimpleNodeN(fEfsNs, "РаботаКС", aRec.NorthCode);
            fXml.SimpleNodeN(fEfsNs, "Сведения", aRec.Details);
            fXml.SimpleNodeN(fEfsNs, "Должность", aRec.Post);
            fXml.SimpleNodeN(fEfsNs, "ЯвляетсяСовместителем", aRec.PartTime);
            fXml.SimpleNodeN(fEfsNs, "ВидПР", aRec.JobDescription);
            // The division is placed between ВидПР and КодВФ, which follows the schema's element
            // order.
            fXml.SimpleNodeN(fEfsNs, "СтруктурноеПодразделение", aRec.Division);
            // Two separate fields feed two elements: FuncCodeGpc goes to КодВФ and FuncCode goes
            // to КодВФпоОКЗ.
            fXml.SimpleNodeN(fEfsNs, "КодВФ", aRec.FuncCodeGpc);
            fXml.SimpleNodeN(fEfsNs, "КодВФпоОКЗ", aRec.FuncCode);
            // Dismissal details are written only for Dismiss events.
            if (aRec.Kind == EnWjEventKind.Dismiss)
            {
                // With an Unknown basis type the whole ОснованиеУвольнения block is skipped, but
                // Причина below is still written.
                if (aRec.DismBType != EnWjDismBaseType.Unknown)
                {
                    //-----
                    fXml.OpenNode(fEfsNs, "ОснованиеУвольнения");
                    //-----
                    string lReasonCode = null;
                    // Under the labour code, a stored reason code wins. Otherwise one is built by
                    // BuildDismReasonCode(false).
                    if (aRec.DismBType == EnWjDismBaseType.WorkCodex)
                    {
                        lReasonCode = aRec.DismReasonCode;
                        if (lReasonCode.IsNullOrEmpty())
                        {
                            lReasonCode = aRec.BuildDismReasonCode(false);
                        }
                    }
                    else
                    {
                        // For other bases, an empty stored code becomes the literal "иное". Such
                        // events therefore always carry some reason code.
                        lReasonCode = aRec.DismReasonCode;
                        if (lReasonCode.IsNullOrEmpty())
                        {
                            lReasonCode = "иное"; // satisfying schema
                        }
                    }
                    fXml.SimpleNodeN(fEfsNs, "КодПричиныУвольнения", lReasonCode);
                    //-----
                    string lDocName = null;
                    // Under the labour code the document name is fixed. Other bases use the name
                    // stored on the record.
                    if (aRec.DismBType == EnWjDismBaseType.WorkCodex)
                    {
                        lDocName = "Трудовой кодекс Российской Федерации";
                    }
                    else
                    {
                        lDocName = aRec.DismBasisName;
                    }
                    fXml.SimpleNodeN(fEfsNs, "НормативныйДокумент", lDocName);
                    //-----
                    fXml.SimpleNodeN(fEfsNs, "Статья", aRec.DismBSect);
                    fXml.SimpleNodeN(fEfsNs, "Часть", aRec.DismBPart);
                    fXml.SimpleNodeN(fEfsNs, "Пункт", aRec.DismBPara);
                    fXml.SimpleNodeN(fEfsNs, "Подпункт", aRec.DismBSubPara);
                    fXml.SimpleNodeN(fEfsNs, "Абзац", aRec.DismBMiniPara);
                    //-----
                    fXml.CloseNode(fEfsNs, "ОснованиеУвольнения");
                }
                // Причина sits inside the Dismiss branch, so other event kinds never write it.
                fXml.SimpleNodeN(fEfsNs, "Причина", aRec.DismReason);
            }
            //----------
            if (aRec.Kind == EnWjEventKind.Ban)
            {
                // Only Ban events carry the ДатаС and ДатаПо range.
                fXml.SimpleNodeN(fEfsNs, "ДатаС", aRec.BegDate, XmlDateFormat.YmdDefis);
                fXml.SimpleNodeN(fEfsNs, "ДатаПо", aRec.EndDate, XmlDateFormat.YmdDefis);
            }
            //----------
            if (!aRec.Bd1_IsEmpty())
            {
                // Up to two Основание elements are written, each only when its Bd*_IsEmpty check
                // is false. Within each one, only Серия is written through SimpleNodeN.
                fXml.OpenNode(fEfsNs, "Основание");
                fXml.SimpleNode(fEfsNs, "Наименование", aRec.Bd1_Name);
                fXml.SimpleNode(fEfsNs, "Дата", aRec.Bd1_IssueDate, XmlDateFormat.YmdDefis);
                fXml.SimpleNodeN(fEfsNs, "Серия", aRec.Bd1_Series);
                fXml.SimpleNode(fEfsNs, "Номер", aRec.Bd1_Number);
                fXml.CloseNode(fEfsNs, "Основание");
            }
            if (!aRec.Bd2_IsEmpty())
            {
                // The second basis has the same layout as the first and follows it when present.
                fXml.OpenNode(fEfsNs, "Основание");
                fXml.SimpleNode(fEfsNs, "Наименование", aRec.Bd2_Name);
                fXml.SimpleNode(fEfsNs, "Дата", aRec.Bd2_IssueDate, XmlDateFormat.YmdDefis);
                fXml.SimpleNodeN(fEfsNs, "Серия", aRec.Bd2_Series);
                fXml.SimpleNode(fEfsNs, "Номер", aRec.Bd2_Number);
                fXml.CloseNode(fEfsNs, "Основание");
            }
            //----------
            if (aRec.Kind == EnWjEventKind.Rename)
            {
                // A rename records the old and new registration numbers. The new one is always the
                // sender's current PfrNumber.
                var lRen_nam_src = Doc.Stream.Sender;
                //--
                var lRen_nam_prevReg = KprCellsStorageEx.GetInt(this.fKprCells, "010001600002", 0, 0, 0) == 1
                    ? KprCellsStorageEx.GetString(this.fKprCells, "010000400002", 0, 0)
                    : null;
                // The previous number comes from a cell only when the flag cell equals 1;
                // otherwise, or when that cell is empty, the sender's number is used. Example:
                // flag 0 gives РегНомер1 equal to РегНомер2.
                if (lRen_nam_prevReg.IsNullOrEmpty())
                {
                    lRen_nam_prevReg = lRen_nam_src.PfrNumber;
                }

                var lRen_nam_newReg = lRen_nam_src.PfrNumber;
                
                // Both numbers are written through SimpleNode after the Основание elements.
                fXml.SimpleNode(fEfsNs, "РегНомер1", lRen_nam_prevReg);
                fXml.SimpleNode(fEfsNs, "РегНомер2", lRen_nam_newReg);
            }
            //----------
            fXml.CloseNode("Мероприятие");           
        } //procedure Write_Szv_SzvTd_Event_2026

        //--------------------------------------------------
        protected void Write_Szv_SzvTd_EventCancel_2026(TdEventRec aRec)
        {
            //----
			//<СЗВ-ТД>
			// <ТД>
			//  <МероприятиеОтменяемое>        <--====
			//     <UUID>
			//     <ДатаМероприятия>
            //     <ДатаОтмены>
			//     <Вид>
			//     <РаботаКС>
			//     <ЯвляетсяСовместителем>
			//  </МероприятиеОтменяемое>
			// </ТД>
			//</СЗВ-ТД>
            //----
            fXml.OpenNode("МероприятиеОтменяемое");
            // A cancellation names the event it cancels by UUID and by its original date
            // (SrcDate). EvDate holds the cancellation date.
            fXml.SimpleNode(fEfsNs, "UUID", aRec.Uuid);
            fXml.SimpleNode(fEfsNs, "ДатаМероприятия", aRec.SrcDate, XmlDateFormat.YmdDefis);
            fXml.SimpleNode(fEfsNs, "ДатаОтмены", aRec.EvDate, XmlDateFormat.YmdDefis);
            // The kind is mapped by the same EfsDicts.TdEventKindToCode as for regular events.
            fXml.SimpleNode(fEfsNs, "Вид", EfsDicts.TdEventKindToCode(aRec.Kind));
            //------------------
            fXml.SimpleNodeN(fEfsNs, "РаботаКС", aRec.NorthCode);
            // Only these two optional details follow. Position, division and dismissal data are
            // not repeated in a cancellation.
            fXml.SimpleNodeN(fEfsNs, "ЯвляетсяСовместителем", aRec.PartTime);
            //------------------
            fXml.CloseNode("МероприятиеОтменяемое");
        } //procedure Write_Szv_SzvTd_EventCancel_2026

        //--------------------------------------------------
        protected void Write_Szv_SzvStages_2026(RootRec aRec)
        {
            // Each stage block becomes its own СЗВ-СТАЖ element, written in list order as
            // siblings.
            foreach (StBlockRec lBlock in aRec.StageBlocks)
            {
                Write_StBlock_2026(lBlock);
            }
        } //procedure Write_Szv_SzvStages_2026

        //--------------------------------------------------
        protected void Write_StBlock_2026(StBlockRec aRec)
        {
            fXml.OpenNode("СЗВ-СТАЖ");
            // The reporting year of the block is written first.
            fXml.SimpleNode("ОтчетныйПериод", aRec.PeriodYear);
            // PfrCorrTypeToCode maps Source→1, Additional→2, Correcting→3, Cancelling→4 and
            // PensionSetting→5, and gives null for any other value.
            fXml.SimpleNode("Тип", PfrCorrTypeToCode(aRec.CorrType));
            // The corrected or cancelled year is needed only for types 3 and 4. For other types
            // CorrYear is not written.
            if (aRec.CorrType == PfrCorrType.Correcting || aRec.CorrType == PfrCorrType.Cancelling)
            {
                fXml.SimpleNode("КоррОтмПериод", aRec.CorrYear);
            }
            // Every stage record of the block is written inside it, in list order.
            foreach (StageRec lStageRec in aRec.StageRecs)
            {
                Write_Stage_2026(lStageRec);
            }
            fXml.CloseNode("СЗВ-СТАЖ");
        } //procedure Write_StBlock_2026

        //--------------------------------------------------
        protected void Write_Stage_2026(StageRec aRec)
        {
    		// Each stage period holds its date range followed by one ЛьготныйСтаж per privilege
    		// record.
    		fXml.OpenNode("СтажевыйПериод");
    		fXml.OpenNode("Период");
    		fXml.SimpleNode(fUtNs, "С", aRec.BegDate, XmlDateFormat.YmdDefis);
    		fXml.SimpleNode(fUtNs, "По", aRec.EndDate, XmlDateFormat.YmdDefis);
    		// This parameterless CloseNode closes Период, so the privilege records that follow are
    		// its siblings inside СтажевыйПериод.
    		fXml.CloseNode();

            // A period with no privilege records contains only its Период.
            foreach (LhotaRec lLhotaRec in aRec.LhotaRecs)
            {
                Write_Lhota_2026(lLhotaRec);
            }
    		fXml.CloseNode("СтажевыйПериод");
        } //procedure Write_Stage_2026

        //--------------------------------------------------
        protected void Write_Lhota_2026(LhotaRec aLhota)
        {
    		// ЛьготныйСтаж is opened for every record, even when none of the sub-blocks below have
    		// data.
    		fXml.OpenNode("ЛьготныйСтаж");
            //----------
            if (aLhota.TerrCond.NotNullOrEmpty()
             || aLhota.TerrFactor.Denull() != 0
                )
            {
                //------------------------
                fXml.OpenNode(fEfsNs, "ТУ");
                //----------
    			fXml.SimpleNode(fEfsNs, "Основание", aLhota.TerrCond);
                // ТУ is written when the territorial condition is set or the factor is non-zero.
                // Основание is written through SimpleNode even when only the factor is present.
                fXml.SimpleNodeN(fEfsNs, "Коэффициент", aLhota.TerrFactor, 2, true);
                fXml.SimpleNodeN(fEfsNs, "ДоляСтавки", aLhota.TerrRate, 2, true);
                //----------
            	fXml.CloseNode();
            }
            //----------
            {
                // The record's own enablement flags decide which worked-time parts count. A part
                // counts only when it is enabled and also has a value. Example: with days enabled
                // and StageDays 20, and hours enabled but StageHours null, only ВсеДни 20 is
                // written.
                LhotaRec.TStageTimingEnablement lStEnablement 
                        = aLhota.GetStageTimingEnablement();
                if (aLhota.StageCond.NotNullOrEmpty()
                 || aLhota.StageCond == "ВОДОЛАЗ"
                 || (lStEnablement.IsMonths && aLhota.StageMonths.HasValue)
                 || (lStEnablement.IsDays   && aLhota.StageDays.HasValue)
                 || (lStEnablement.IsHours  && aLhota.StageHours.HasValue)
                 || (lStEnablement.IsMins   && aLhota.StageMins.HasValue)
                    )
                {
                    //------------------------
                    fXml.OpenNode(fEfsNs, "ИС");
                    //----------
                    fXml.SimpleNodeN(fEfsNs, "Основание", aLhota.StageCond);
                    // For the diver condition, hours and minutes are both written through Denull,
                    // whatever the enablement flags say.
                    if (aLhota.StageCond == "ВОДОЛАЗ")
                    {
                        //Часы и минуты 
                        fXml.OpenNode(fVsNs, "ВыработкаВчасах");
                        fXml.SimpleNode(fVsNs, "Часы", aLhota.StageHours.Denull());
                        fXml.SimpleNode(fVsNs, "Минуты", aLhota.StageMins.Denull());
                        fXml.CloseNode();
                    }
                    else
                    if ((lStEnablement.IsHours && aLhota.StageHours.HasValue)
                     || (lStEnablement.IsMins  && aLhota.StageMins.HasValue))
                    {
    		            // The block opens if at least one enabled part has a value. Inside it,
    		            // each child is gated only by its flag, so an enabled but null part is
    		            // still passed to SimpleNodeN.
    		            fXml.OpenNode(fVsNs, "ВыработкаВчасах");
                        if (lStEnablement.IsHours) 
                        { 
                            fXml.SimpleNodeN(fVsNs, "Часы", aLhota.StageHours);
                        }
                        if (lStEnablement.IsMins)  
                        { 
                            fXml.SimpleNodeN(fVsNs, "Минуты", aLhota.StageMins);
                        }
    		            fXml.CloseNode();
    		        }
                    // The calendar block is checked separately from the hours block, so one ИС can
                    // contain both.
                    if ((lStEnablement.IsMonths && aLhota.StageMonths.HasValue)
                     || (lStEnablement.IsDays  && aLhota.StageDays.HasValue))
                    {
    		            fXml.OpenNode(fVsNs, "ВыработкаКалендарная");
                        if (lStEnablement.IsMonths) 
                        { 
                            fXml.SimpleNodeN(fVsNs, "ВсеМесяцы", aLhota.StageMonths);
                        }
                        if (lStEnablement.IsDays)   
                        { 
                            fXml.SimpleNodeN(fVsNs, "ВсеДни", aLhota.StageDays);
                        }
    		            fXml.CloseNode();
    		        }
                    //----------
                    fXml.CloseNode();
                }
                //----------
                fXml.SimpleNodeN(fEfsNs, "ДопСведенияИС", aLhota.StageAdd);
            }
            //----------
            if (aLhota.SpecCond.NotNullOrEmpty()
             || aLhota.ListPos.NotNullOrEmpty()
                )
            {
                //------------------------
                fXml.OpenNode(fEfsNs, "ОУТ");
                //----------
    			fXml.SimpleNode(fEfsNs, "Код", aLhota.SpecCond);
                // ОУТ is written when either the code or the list position is set. Код is written
                // through SimpleNode even when only the position is present.
                fXml.SimpleNodeN(fEfsNs, "ПозицияСписка", aLhota.ListPos);
                //----------
            	fXml.CloseNode();
            }
            //----------
            {
                // Unlike ИС, these enablement flags come from the condition code through EfsDicts,
                // not from the record.
                EfsDicts.EarlyCondEnablement lEcEnablement 
                        = EfsDicts.GetEarlyCondEnablement(aLhota.EarlyCond);
                if (aLhota.EarlyCond.NotNullOrEmpty()
                 || (lEcEnablement.Rate      && (aLhota.EarlyRate.HasValue))
                 || (lEcEnablement.Jumps     && (aLhota.EarlyJumps.HasValue))
                 || (lEcEnablement.Descents  && (aLhota.EarlyDescents.HasValue))
                 || (lEcEnablement.Months    && (aLhota.EarlyMonths.HasValue))
                 || (lEcEnablement.Days      && (aLhota.EarlyDays.HasValue))
                 || (lEcEnablement.Hours     && (aLhota.EarlyHours.HasValue))
                 || (lEcEnablement.Mins      && (aLhota.EarlyMins.HasValue))
                    )
                {
                    //------------------------
                    fXml.OpenNode(fEfsNs, "ВЛ");
                    //----------
                    fXml.SimpleNodeN(fEfsNs, "Основание", aLhota.EarlyCond);
                    // Hours, jumps and descents share the single Часы slot, in that priority
                    // order. Example: with Hours disabled and Jumps enabled, EarlyJumps fills Часы
                    // and EarlyDescents is ignored.
                    if ((lEcEnablement.Hours    && (aLhota.EarlyHours.HasValue))
                     || (lEcEnablement.Mins     && (aLhota.EarlyMins.HasValue))
                     || (lEcEnablement.Jumps    && (aLhota.EarlyJumps.HasValue))
                     || (lEcEnablement.Descents && (aLhota.EarlyDescents.HasValue))
                        )
                    {
    		            fXml.OpenNode(fVsNs, "ВыработкаВчасах");
                        if (lEcEnablement.Hours) 
                        { 
                            fXml.SimpleNodeN(fVsNs, "Часы", aLhota.EarlyHours);
                        }
                        else
                        if (lEcEnablement.Jumps) 
                        { 
                            fXml.SimpleNodeN(fVsNs, "Часы", aLhota.EarlyJumps);
                        }
                        else
                        if (lEcEnablement.Descents) 
                        { 
                            fXml.SimpleNodeN(fVsNs, "Часы", aLhota.EarlyDescents);
                        }
                        if (lEcEnablement.Mins)  
                        { 
                            fXml.SimpleNodeN(fVsNs, "Минуты", aLhota.EarlyMins);
                        }
    		            fXml.CloseNode();
    		        }
                    // The calendar part follows the same pattern as in ИС, using the
                    // early-retirement months and days.
                    if ((lEcEnablement.Months && (aLhota.EarlyMonths.HasValue)) 
                     || (lEcEnablement.Days   && (aLhota.EarlyDays.HasValue)))
                    {
    		            fXml.OpenNode(fVsNs, "ВыработкаКалендарная");
                        if (lEcEnablement.Months) 
                        { 
                            fXml.SimpleNodeN(fVsNs, "ВсеМесяцы", aLhota.EarlyMonths);
                        }
                        if (lEcEnablement.Days)   
                        { 
                            fXml.SimpleNodeN(fVsNs, "ВсеДни", aLhota.EarlyDays);
                        }
    		            fXml.CloseNode();
    		        }
                    //----------
                    if (lEcEnablement.Rate)
                    {
                        // The rate is written whenever the condition enables it, after both
                        // worked-time blocks.
                        fXml.SimpleNodeN(fEfsNs, "ДоляСтавки", aLhota.EarlyRate, 2, true);
                    }
                    //----------
            	    fXml.CloseNode();
                }
            }
            //----------
            if (aLhota.SoutNumber.NotNullOrEmpty()
             || aLhota.SoutClassCode.NotNullOrEmpty()
                )
            {
                //------------------------
                fXml.OpenNode(fEfsNs, "СОУТ");
                //----------
    			fXml.SimpleNodeN(fEfsNs, "Номер", aLhota.SoutNumber);
                // СОУТ is opened when either its number or its class code is set, and each of the
                // two is written through SimpleNodeN.
                fXml.SimpleNodeN(fEfsNs, "Код", aLhota.SoutClassCode);
                //----------
            	fXml.CloseNode();
            }
            //----------
    		fXml.CloseNode();
        } //procedure Write_Lhota_2026

        //--------------------------------------------------
        protected void WriteDnpNode()
        {
#region Кык тянется
            // When the cell table 60/31 has no rows, the whole ДНП section is omitted. No error is
            // raised.
            int lNodeCnt = fKprCells.GetRowsCount(60, 0, 31);
            if (lNodeCnt == 0)
            {
                return;
            }
            //----------
            fXml.OpenNode("ДНП");
            //----------
            fXml.SimpleNode("ОтчетныйПериод", Doc.Period.Year);
            //----------
            var lRep_uzel1010_Type = KprCellsStorageEx.GetInt(this.fKprCells, 60, 9, 2, 0, 0, 0);
            // The type is written as the raw integer read from the cell. Values 2 and 3 add
            // КоррОтмПериод.
            fXml.SimpleNode("Тип", lRep_uzel1010_Type);
            //----------
            if (lRep_uzel1010_Type == 2 || lRep_uzel1010_Type == 3)
            {
                // The corrected period is taken from the cell as a string, without conversion.
                fXml.SimpleNode("КоррОтмПериод", KprCellsStorageEx.GetString(this.fKprCells, 60, 12, 2, 0, 0));
            }
            //----------
            foreach (var lKswItem in this.fKprCells.IteratePseudoDynamics(60, 31, 0, 
                 x => x.IsCellsEmpty(2,3,4,5,6,7), x => x.RowNonEmpty()
            ))
            {
                //------------------------
                fXml.OpenNode("ОснованиеДНП");
                //----------
                {
                    // Header values for each grouped item are read at the item's StartRowIndex.
                    fXml.SimpleNode(fEfsNs, "Подразделение", 
                        KprCellsStorageEx.GetString(this.fKprCells, 60, 31, 2, 0, lKswItem.StartRowIndex)
                    );
                    fXml.SimpleNode(fEfsNs, "Профессия", 
                        KprCellsStorageEx.GetString(this.fKprCells, 60, 31, 3, 0, lKswItem.StartRowIndex)
                    );
                    fXml.SimpleNode(fEfsNs, "КоличествоШтат", 
                        KprCellsStorageEx.GetInt(this.fKprCells, 60, 31, 4, 0, lKswItem.StartRowIndex)
                    );
                    fXml.SimpleNode(fEfsNs, "КоличествоФакт", 
                        KprCellsStorageEx.GetInt(this.fKprCells, 60, 31, 5, 0, lKswItem.StartRowIndex)
                    );
                    fXml.SimpleNode(fEfsNs, "Описание", 
                        KprCellsStorageEx.GetString(this.fKprCells, 60, 31, 6, 0, lKswItem.StartRowIndex)
                    );
                    fXml.SimpleNode(fEfsNs, "Документы", 
                        KprCellsStorageEx.GetString(this.fKprCells, 60, 31, 7, 0, lKswItem.StartRowIndex)
                    );
                    //+++++++++
                    foreach (var lRowIndex in 
                        lKswItem.IterateRows()
                    )
                    {
                        // One ОУТ is written for each row that IterateRows yields for the item.
                        // Those rows supply the columns 11, 8 and 9 values.
                        fXml.OpenNode(fEfsNs, "ОУТ");
                        fXml.SimpleNodeN(fEfsNs, "КодОснованиеВЛ", 
                            KprCellsStorageEx.GetString(this.fKprCells, 60, 31, 11, 0, lRowIndex)
                        );
                        fXml.SimpleNodeN(fEfsNs, "КодОУТ", 
                            KprCellsStorageEx.GetString(this.fKprCells, 60, 31, 8, 0, lRowIndex)
                        );
                        fXml.SimpleNodeN(fEfsNs, "ПозицияСписка", 
                            KprCellsStorageEx.GetString(this.fKprCells, 60, 31, 9, 0, lRowIndex)
                        );
                        fXml.CloseNode();
                    } //loop row
                }
                //----------
                fXml.CloseNode("ОснованиеДНП");
            } //loop KSW row
            //----------
            fXml.SimpleNode(fEfsNs, "ВсегоШтат", 
                KprCellsStorageEx.GetInt(this.fKprCells, 60, 32, 4, 0, 0, 0)
            );
            // The staff totals come from fixed cells after the loop. They are not summed from the
            // ОснованиеДНП rows.
            fXml.SimpleNode(fEfsNs, "ВсегоФакт", 
                KprCellsStorageEx.GetInt(this.fKprCells, 60, 33, 4, 0, 0, 0)
            );
            //----------
            fXml.CloseNode("ДНП");
#endregion Кык тянется
        } //procedure WriteDnpNode

    #endregion // Группа: Методы

    //==================================================
    //= Группа: Внутренняя реализация
    //==================================================
    #region Группа: Внутренняя реализация

        //--------------------------------------------------
        protected static string AppStatusToCode(EnTdAppState aValue)
        {
            // Only Applied and Cancelled have codes; every other state returns null.
            switch (aValue)
            {
                case EnTdAppState.Applied:      return "1";
                case EnTdAppState.Cancelled:    return "0";
                default:                        return null;
            }
        } //function AppStatusToCode

        //--------------------------------------------------
        protected static string PfrCorrTypeToCode(PfrCorrType aValue)
        {
            // The numeric codes follow the declaration order of the cases. Any unlisted value
            // returns null.
            switch (aValue)
            {
                case PfrCorrType.Source:      return "1";
                case PfrCorrType.Additional: return "2";
                case PfrCorrType.Correcting:    return "3";
                case PfrCorrType.Cancelling:        return "4";
                case PfrCorrType.PensionSetting:     return "5";
                default:                        return null;
            }
        } //function PfrCorrTypeToCode

        //--------------------------------------------------
		protected static string SweepPhone(string aValue)
		{
			// Null or empty input is returned unchanged. Otherwise spaces, hyphens, parentheses
			// and plus signs are removed, so "+1 (23) 45-6" becomes "123456".
			return (aValue.IsNullOrEmpty() 
                 ? aValue 
                 : aValue.DeleteChars(c__CharsToDeleteFromPhone)
			);
		} //function SweepPhone

    #endregion // Группа: Внутренняя реализация

    //##################################################
    //##################################################
    } //class Efs2026_CommonExport
}
