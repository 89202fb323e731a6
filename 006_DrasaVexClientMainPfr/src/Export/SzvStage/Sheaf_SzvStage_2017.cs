/*
 * Builds one SZV-STAZh XML file per batch of personnel records. ExportSheet buffers each record,
 * and when adding ends DoEndOfSheetAdding writes the whole file and clears the buffer.
 * DoStartSheaf must run first, because it fixes the document year, the reporting year and the
 * correction type that the writing steps read later. WriteFile picks a schema generation from the
 * document year (2020 and later, 2018 and later, otherwise the earliest), which decides the
 * namespace declarations and prefixes, then writes the service header, the ОДВ-1 summary and the
 * СЗВ-СТАЖ body in that order. The body holds one ЗЛ element per record, plus a contributions
 * section when the batch is for pension setting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DrasaVex.Client.Main.Pfr.Concrete.SzvStage.SzvStage_2017;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Export.SzvStage
{
    // **************************************
    //    Sheaf_SzvStage_2017
    // **************************************
    
    /// <summary>
    /// Пачка документов СЗВ-СТАЖ.
    /// </summary>
    internal class Sheaf_SzvStage_2017 : PfrExportSheafBase
    {
        #region Поля

        /// <summary>Ссылка на мастера подготовки документа.</summary>
        protected Master_SzvStage_2017 fMyMaster;

        /// <summary>Дополнительная информация пачки.</summary>
        protected Master_SzvStage_2017.TAddInfo fAddInfo;

        /// <summary>Ячейки КПР в текущей версии.</summary>
        protected DrasaVex.Client.Main.Export.Cells.IKprCellsStorage fKprCells;

        /// <summary>Год документа.</summary>
        protected int fDocYear;

        /// <summary>Месяц документа.</summary>
        protected int fDocMonth;

        /// <summary>Отчетный год.</summary>
        protected int fActualYear;

        /// <summary>Отчетный месяц.</summary>
        protected int fActualMonth;

        /// <summary>GUID связки. Добавляется к имени файла и записывается в файл.</summary>
        protected Guid fFileGuid;

        /// <summary>Пенсионер? Или страхователь?</summary>
        protected bool fIsPension;

        /// <summary>Тип корректирующего документа</summary>
        /// <remarks>
        /// Если отчетный, то равно corNo.
        /// </remarks>
        protected PfrCorrType fCorrType = PfrCorrType.Source;

        /// <summary>Версия схемы файла.</summary>
        protected EnFileVersion fFileVersion = EnFileVersion.f2018;

        /// <summary>Порядковый номер листа для нумерации в нарушениях.</summary>
        protected int fOrderNum;

        /// <summary>Префикс для вывода ненаследованных элементов из пространства имен АФ.</summary>
        protected string fAfNs;

        /// <summary>Префикс для вывода ненаследованных элементов из пространства имен ИС.</summary>
        protected string fIndNs;

        /// <summary>Листы пачки.</summary>
        protected List<TSheet> fSheets = new List<TSheet>();
        #endregion

        #region EnFileVersion

        /// <summary>Версия схемы файла.</summary>
        protected enum EnFileVersion
        {
            /// <summary>Первая версия 2016 года.</summary>
            /// <remarks>Также покрывает и 2017-й год.</remarks>
            f2016,

            /// <summary>Модернизированная версия 2018 года.</summary>
            f2018,

            /// <summary>Модернизированная версия 2020 года.</summary>
            f2020,
        }
        #endregion

        #region Construction и FillSchemaInfo /override/

        /// <summary>
        /// The pension flag is fixed for the life of the batch. It overrides the correction type
        /// taken from the extra info in DoStartSheaf, drops the dismissal date and the ОснованияДНП
        /// section, and adds the СВ and Уплата sections after the person list.
        /// </summary>
        public Sheaf_SzvStage_2017(bool aIsPension)
        {
            fIsPension = aIsPension;
        }

        protected override void FillSchemaInfo()
        {
            base.FillSchemaInfo();
            // Uses the same year thresholds as WriteFile, and both read the document period year,
            // so the schema named here matches the namespaces written into the file; for example,
            // 2019 selects the 2018 schema.
            if (Master.Doc.Period.Year >= 2020)
            {
                Result.Schema = "szv-stazh_2020-08-10.xsd";
            }
            else if (Master.Doc.Period.Year >= 2018)
            {
                Result.Schema = "SZV-STAZh_2018-03-22.xsd";
            }
            else
            {
                Result.Schema = "pfr_szv-staj.xsd";
            }
            Result.SchemaCheckMethod = SchemaCheckMethod.ClassicXsd;
        }
        #endregion

        #region DoStartSheaf /override/

        /// <summary>Начало формирования пачки.</summary>
        protected override void DoStartSheaf(object aAddInfo)
        {
            // The casts yield null when the master or extra info is of another type. The
            // non-pension branch below reads fAddInfo.CorrType, so a batch not for pension setting
            // needs extra info of this type.
            fMyMaster = Master as Master_SzvStage_2017;
            fAddInfo = aAddInfo as Master_SzvStage_2017.TAddInfo;
            fKprCells = Master.KprCells;

            // fDocYear drives the schema generation in WriteFile, while fActualYear is the year
            // the file reports in both ОтчетныйПериод elements and the dismissal date.
            fDocYear = Master.Doc.Period.Year;
            // The month is fixed at 1, and every branch below copies it into the actual month;
            // only the years and the correction type differ between branches.
            fDocMonth = 1;
            // Pension-case batches are always written with the pension type, whatever
            // correction type the extra info carries.
            if (fIsPension)
            {
                fActualYear = fDocYear;
                fActualMonth = fDocMonth;
                fCorrType = PfrCorrType.PensionSetting;
            }
            else
            {
                switch (fAddInfo.CorrType)
                {
                    case PfrCorrType.Additional:
                        // A supplementing batch reports for the correction year when it is 2000 or
                        // later; a lower value falls back to the document year, e.g. CorrYear 0
                        // with document year 2019 gives 2019.
                        fActualYear = fAddInfo.CorrYear >= 2000 ? fAddInfo.CorrYear : fDocYear;
                        fActualMonth = fDocMonth;
                        fCorrType = PfrCorrType.Additional;
                        break;
                    case PfrCorrType.PensionSetting:
                        fActualYear = fDocYear;
                        fActualMonth = fDocMonth;
                        fCorrType = PfrCorrType.PensionSetting;
                        break;
                    // Any other correction type, including values the switch does not list, is
                    // written as a source report.
                    default:
                        fActualYear = fDocYear;
                        fActualMonth = fDocMonth;
                        fCorrType = PfrCorrType.Source;
                        break;
                }
            }
        }
        #endregion

        #region DoEndSheaf и ExportSheet /override/

        /// <summary>Конец обработки записей в пачке.</summary>
        protected override void DoEndOfSheetAdding()
        {
            // The whole buffered batch goes into one file; clearing afterwards keeps these records
            // out of the next batch.
            WriteFile();
            fSheets.Clear();
        }

        /// <summary>Добавление записи в текущую пачку.</summary>
        public override void ExportSheet(DrasaVex.Client.Main.Pfr.SDCore.ISDRootRecord aRecord, long aSubDocID,
                                         PfrSubDocType aSubDocType, Guid aPersonID, object aAddInfo)
        {
            // Records are only buffered here, because ОДВ-1 must state the number of persons
            // before the person list is written, and that number is known only once adding ends.
            fSheets.Add(new TSheet { Record = aRecord, SubDocID = aSubDocID, SubDocType = aSubDocType, PersonID = aPersonID, AddInfo = aAddInfo });
        }
        #endregion

        #region WriteFile и WriteXxx

        private void WriteFile()
        {
            // The version and both prefixes must be set before WriteHeader, which declares exactly
            // the prefix names chosen here for each generation.
            if (fDocYear >= 2020)
            {
                fFileVersion = EnFileVersion.f2020;
                fAfNs = "АФ5";
                fIndNs = "ИС5";
            }
            else if (fDocYear >= 2018)
            {
                fFileVersion = EnFileVersion.f2018;
                fAfNs = "АФ4";
                fIndNs = "ИС4";
            }
            else
            {
                fFileVersion = EnFileVersion.f2016;
                fAfNs = "АФ4";
                fIndNs = "ИС2";
            }

            // A fresh GUID per file goes both into the file name and into the СлужебнаяИнформация
            // header, tying the two together; the order counter restarts at zero for each file.
            fOrderNum = 0;
            fFileGuid = Guid.NewGuid();
            string name = Path.Combine(Master.Folder, GenerateFileNameForPfr("СЗВ-СТАЖ", fFileGuid));

            // The root ЭДПФР is opened inside WriteHeader but closed here after the body, so the
            // three Write calls must keep this order.
            OpenXml(name, Encoding.UTF8);
            fXml.StartXml();
            WriteHeader();
            WriteOdv1();
            WriteSzvStage();
            fXml.CloseNode("ЭДПФР");
            fXml.EndXml();
        }

        private void WriteHeader()
        {
            fXml.OpenNode("ЭДПФР");

            // Each case declares the shared ВС2 and УТ2 prefixes plus the generation's АФ and ИС
            // prefixes and default namespace; those АФ and ИС prefix names match fAfNs and fIndNs
            // set in WriteFile.
            switch (fFileVersion)
            {
                case EnFileVersion.f2020:
                    fXml.AddAttribute("xmlns:ВС2", "http://пф.рф/ВС/типы/2017-10-23");
                    fXml.AddAttribute("xmlns:УТ2", "http://пф.рф/УТ/2017-08-21");
                    fXml.AddAttribute("xmlns:АФ5", "http://пф.рф/АФ/2018-12-07");
                    fXml.AddAttribute("xmlns:ds", "http://www.w3.org/2000/09/xmldsig#");
                    fXml.AddAttribute("xmlns:ИС5", "http://пф.рф/ВС/ИС/2020-08-10");
                    fXml.AddAttribute("xmlns", "http://пф.рф/СЗВ-СТАЖ/2020-08-10");
                    fXml.AddAttribute("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
                    break;
                case EnFileVersion.f2018:
                    fXml.AddAttribute("xmlns:ВС2", "http://пф.рф/ВС/типы/2017-10-23");
                    fXml.AddAttribute("xmlns:УТ2", "http://пф.рф/УТ/2017-08-21");
                    fXml.AddAttribute("xmlns:АФ4", "http://пф.рф/АФ/2017-08-21");
                    fXml.AddAttribute("xmlns:ds", "http://www.w3.org/2000/09/xmldsig#");
                    fXml.AddAttribute("xmlns:ИС4", "http://пф.рф/ВС/ИС/типы/2018-11-20");
                    fXml.AddAttribute("xmlns", "http://пф.рф/ВС/СЗВ-СТАЖ/2018-03-22");
                    fXml.AddAttribute("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
                    break;
                case EnFileVersion.f2016:
                    fXml.AddAttribute("xmlns:ВС2", "http://пф.рф/ВС/типы/2017-10-23");
                    fXml.AddAttribute("xmlns:УТ2", "http://пф.рф/УТ/2017-08-21");
                    fXml.AddAttribute("xmlns:АФ4", "http://пф.рф/АФ/2017-08-21");
                    fXml.AddAttribute("xmlns:ds", "http://www.w3.org/2000/09/xmldsig#");
                    fXml.AddAttribute("xmlns:ИС2", "http://пф.рф/ВС/ИС/типы/2017-09-11");
                    fXml.AddAttribute("xmlns", "http://пф.рф/ВС/СЗВ-СТАЖ/2018-01-29");
                    fXml.AddAttribute("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
                    break;
            }

            fXml.OpenNode("СлужебнаяИнформация");
            fXml.SimpleNode(fAfNs, "GUID", fFileGuid.ToString());
            // The current local time with its UTC offset; this differs from the filling date
            // written at the end of ОДВ-1.
            fXml.SimpleNode(fAfNs, "ДатаВремя", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz"));
            fXml.SimpleNode(fAfNs, "ПрограммаПодготовки", Exporter.GetVersionStringForExport());
            fXml.CloseNode();
        }

        private void WriteOdv1()
        {
            fXml.OpenNode("ОДВ-1");

            // Type and period code are fixed at 0 in this summary, unlike the СЗВ-СТАЖ body, whose
            // type follows the correction type.
            fXml.SimpleNode("Тип", "0");
            WriteTaxpayerInfo();
            fXml.OpenNode("ОтчетныйПериод");
            fXml.SimpleNode("Код", "0");
            fXml.SimpleNode("Год", fActualYear.StableToString());
            fXml.CloseNode();
            // The count is the number of buffered entries, taken before WriteSheet filters them by
            // subdocument type.
            fXml.SimpleNode("КоличествоЗЛ", fSheets.Count.StableToString());

            // The grounds section is written only for batches not for pension setting, and only
            // when at least one row exists or either total cell holds a value.
            if (!fIsPension && fKprCells != null)
            {
                int i1 = fKprCells.GetRowsCount(60, 0, 31);
                if (i1 > 0 ||
                    fKprCells.GetString("600003200004", 0, 0).NotNullOrEmpty() ||
                    fKprCells.GetString("600003300004", 0, 0).NotNullOrEmpty())
                {
                    fXml.OpenNode("ОснованияДНП");
                    // Rows sharing a group value form one Основание: the first non-empty row of a
                    // group supplies its descriptive fields, and the inner loop then walks that
                    // row and the following ones, emitting an ОУТ for each row that has a code.
                    for (int i = 0; i < i1; ++i)
                    {
                        if (!fKprCells.IsRowEmpty(60, 0, 31, i))
                        {
                            fXml.OpenNode("Основание");

                            int up1 = fKprCells.GetInt("600003100001", 0, i);
                            fXml.SimpleNode(fIndNs, "Подразделение", fKprCells.GetString("600003100002", 0, i));
                            fXml.SimpleNode(fIndNs, "ПрофессияДолжность", fKprCells.GetString("600003100003", 0, i));
                            fXml.SimpleNode(fIndNs, "КоличествоШтат", fKprCells.GetInt("600003100004", 0, i));
                            fXml.SimpleNode(fIndNs, "КоличествоФакт", fKprCells.GetInt("600003100005", 0, i));
                            fXml.SimpleNode(fIndNs, "Описание", fKprCells.GetString("600003100006", 0, i));
                            fXml.SimpleNode(fIndNs, "Документы", fKprCells.GetString("600003100007", 0, i));
                            // A row whose group value is 0 or equals the first row's value stays
                            // in the group; a different non-zero value ends it. With group values
                            // 1, 0, 2 the first group takes rows 0 and 1 and stops at row 2.
                            while (i < i1)
                            {
                                int up2 = fKprCells.GetInt("600003100001", 0, i);
                                if (up2 != 0 && up2 != up1)
                                {
                                    break;
                                }
                                if (fKprCells.GetString("600003100008", 0, i).NotNullOrEmpty())
                                {
                                    fXml.OpenNode("ОУТ");
                                    fXml.SimpleNode("Код", fKprCells.GetString("600003100008", 0, i));
                                    fXml.SimpleNodeN("ПозицияСписка", fKprCells.GetString("600003100009", 0, i));
                                    fXml.CloseNode();
                                }
                                ++i;
                            }

                            // The inner loop leaves i on the row that ended the group, or on the
                            // row count. Stepping back lets the for loop's increment land on that
                            // row, so in the example above the next Основание starts at row 2, and
                            // at the end the loop exits.
                            --i;
                            fXml.CloseNode();
                        }
                    }
                    // Both totals are read from the first row of their cells and follow all groups
                    // inside ОснованияДНП.
                    fXml.SimpleNode(fIndNs, "ВсегоШтат", fKprCells.GetInt("600003200004", 0, 0));
                    fXml.SimpleNode(fIndNs, "ВсегоФакт", fKprCells.GetInt("600003300004", 0, 0));
                    fXml.CloseNode();
                }
            }


            WriteLeaderInfo();

            // The document's sign date is used when present, otherwise today's date.
            fXml.SimpleNode("ДатаЗаполнения", (Master.Doc.SignDate.HasValue ? Master.Doc.SignDate.Value : DateTime.Today).ToString("yyyy-MM-dd", Stable.Culture));

            fXml.CloseNode("ОДВ-1");
        }

        private void WriteTaxpayerInfo()
        {
            fXml.OpenNode("Страхователь");

            // Called for both ОДВ-1 and СЗВ-СТАЖ, so both sections carry the same sender data. A
            // sender of a nature other than the two handled gets only the registration number.
            Person from = Master.Doc.Stream.Sender;

            fXml.SimpleNode("УТ2:РегНомер", from.PfrNumber);
            switch (from.Nature)
            {
                case PersonNature.LegalPerson:
                    fXml.SimpleNode("УТ2:ИНН", from.Inn);
                    fXml.SimpleNode("УТ2:КПП", Master.Doc.Stream.Kpp);
                    fXml.SimpleNode(fIndNs, "Наименование", from.ShortOrFullName());
                    break;

                case PersonNature.PrivatePerson:
                    fXml.SimpleNode("УТ2:ИНН", from.Inn);
                    fXml.SimpleNode(fIndNs, "Наименование", from.Fio());
                    break;
            }
            fXml.CloseNode();
        }

        private void WriteLeaderInfo()
        {
            string post = null;
            string surname = null;
            string name = null;
            string patronymic = null;

            // Only the first signer is used, and its post and name are taken whatever its signer
            // type. With no signer, a warning is recorded and the Руководитель element is still
            // written, with null passed for every field.
            ExchangeSubjects.DocSign signer = Master.Subjects.Signers.FirstOrDefault();
            if (signer != null)
            {
                if (signer.SignerType == KprSignType.Boss)
                {
                    post = signer.Post;
                    surname = signer.Fio.Surname;
                    name = signer.Fio.Name;
                    patronymic = signer.Fio.Patronymic;
                }
                else
                {
                    post = signer.Post;
                    surname = signer.Fio.Surname;
                    name = signer.Fio.Name;
                    patronymic = signer.Fio.Patronymic;
                }
            }
            else
            {
                AddError(Enums.ErrorLevel.Warning, "В документе отсутствуют подписи.");
            }

            fXml.OpenNode("Руководитель");
            fXml.SimpleNode("Должность", post);
            fXml.OpenNode("ФИО");
            fXml.SimpleNode("УТ2:Фамилия", surname);
            fXml.SimpleNode("УТ2:Имя", name);
            fXml.SimpleNode("УТ2:Отчество", patronymic);
            fXml.CloseNode();
            fXml.CloseNode();
        }

        private void WriteSzvStage()
        {
            fXml.OpenNode("СЗВ-СТАЖ");

            WriteTaxpayerInfo();
            // Type code mapping: supplementing (corCorrect) gives 1, pension (corAddInfo) gives 2, anything else gives 0.
            fXml.SimpleNode("Тип", fCorrType == PfrCorrType.Additional ? "1" : (fCorrType == PfrCorrType.PensionSetting ? "2" : "0"));
            fXml.OpenNode("ОтчетныйПериод");
            fXml.SimpleNode("Код", "0");
            fXml.SimpleNode("Год", fActualYear.StableToString());
            fXml.CloseNode();

            // Sheets are written in the order ExportSheet received them.
            foreach (var kv in fSheets)
            {
                WriteSheet(kv);
            }

            // The СВ and Уплата parts appear only in a pension-setting batch and come after the
            // person list.
            if (fIsPension)
            {
                WriteNpf();
            }

            fXml.CloseNode("СЗВ-СТАЖ");
        }

        private void WriteSheet(TSheet aSheet)
        {
            // Only the two SZV-STAZh subdocument types produce output; any other type, or a record
            // that is not a RootRec, is passed over without an error.
            switch (aSheet.SubDocType)
            {
                case PfrSubDocType.SzvStagePension2017:
                case PfrSubDocType.SzvStage2017:
                    RootRec rec = aSheet.Record as RootRec;
                    if (rec == null)
                    {
                        return;
                    }

                    // Задаем текущую секцию в XML-писателе.
                    using (FileRangesMap<AffectedArea>.RangeKeeper section = OpenSubdocRange(rec.SubDocID, "main"))
                    {
                        // The ЗЛ element is written while the range for this subdocument is open,
                        // and the using block ends that range only after ЗЛ is closed.
                        fXml.OpenNode("ЗЛ");
                        WriteFioForPfr(rec.Surname, rec.Name, rec.Patronymic, EnWriteFio.wfRRN, null, "УТ2");
                        fXml.SimpleNode("СНИЛС", rec.Snils);
                        // Each stage period gets its dates, then one ЛьготныйСтаж element per
                        // benefit record; the nullable ToYMD turns a missing date into null.
                        foreach (StageRec sr in rec.StageRecs)
                        {
                            fXml.OpenNode("СтажевыйПериод");
                            fXml.OpenNode(fIndNs, "Период");
                            fXml.SimpleNode("УТ2", "С", ToYMD(sr.BegDate));
                            fXml.SimpleNode("УТ2", "По", ToYMD(sr.EndDate));
                            fXml.CloseNode();
                            foreach (LhotaRec lr in sr.LhotaRecs)
                            {
                                WriteLhota(lr);
                            }
                            fXml.CloseNode();
                        }

                        // The dismissal date is always 31 December of the reporting year, e.g.
                        // 2019 gives 2019-12-31. It is written only when the record carries that
                        // flag and the batch is not for pension setting.
                        if (!fIsPension && rec.IsDismiss1231)
                        {
                            DateTime dd = new DateTime(fActualYear, 12, 31);
                            fXml.SimpleNode("ДатаУвольнения", ToYMD(dd));
                        }

                        fXml.CloseNode("ЗЛ");
                    }

                    break;
            }
        }

        private void WriteLhota(LhotaRec aLhota)
        {
            // Each of the four groups below is written only when its code is set or one of its
            // values is present, so an empty benefit record yields an empty ЛьготныйСтаж element.
            fXml.OpenNode(fIndNs, "ЛьготныйСтаж");

            // Льгота в районах экстремального, в т.ч. Крайнего Севера
            if (aLhota.TerrCond.NotNullOrEmpty() || aLhota.TerrFactor.Denull() != 0)
            {
                // A zero or missing factor alone does not open ТУ; when written, the factor has
                // two decimals.
                fXml.OpenNode(fIndNs, "ТУ");
                fXml.SimpleNode(fIndNs, "Основание", aLhota.TerrCond);
                fXml.SimpleNodeN(fIndNs, "Коэффициент", aLhota.TerrFactor, 2, true);
                fXml.CloseNode();
            }

            // Льгота за работу в особых УТ из списков
            if (aLhota.SpecCond.NotNullOrEmpty() || aLhota.ListPos.NotNullOrEmpty())
            {
                fXml.OpenNode(fIndNs, "ОУТ");
                fXml.SimpleNode(fIndNs, "Код", aLhota.SpecCond);
                fXml.SimpleNodeN(fIndNs, "ПозицияСписка", aLhota.ListPos);
                fXml.CloseNode();
            }

            // Иной стаж
            var stageTiming = aLhota.GetStageTimingEnablement();
            // A value counts only when the condition's enablement allows that unit, so a stored
            // month count is ignored if months are not enabled for the condition.
            if (aLhota.StageCond.NotNullOrEmpty() ||
                ((stageTiming.IsMonths && aLhota.StageMonths.HasValue) ||
                 (stageTiming.IsDays && aLhota.StageDays.HasValue) ||
                 (stageTiming.IsHours && aLhota.StageHours.HasValue) ||
                 (stageTiming.IsMins && aLhota.StageMins.HasValue)))
            {
                fXml.OpenNode(fIndNs, "ИС");
                fXml.SimpleNodeN(fIndNs, "Основание", aLhota.StageCond);

                // For ВОДОЛАЗ, hours and minutes are written through Denull whatever the
                // enablement. Other conditions write the hours block only when an enabled hours or
                // minutes value is present, and inside it only the enabled units.
                if (aLhota.StageCond == "ВОДОЛАЗ")
                {
                    fXml.OpenNode("ВС2", "ВыработкаВчасах");
                    fXml.SimpleNode("ВС2", "Часы", aLhota.StageHours.Denull());
                    fXml.SimpleNode("ВС2", "Минуты", aLhota.StageMins.Denull());
                    fXml.CloseNode();
                }
                else if (stageTiming.IsHours && aLhota.StageHours.HasValue ||
                         stageTiming.IsMins && aLhota.StageMins.HasValue)
                {
                    fXml.OpenNode("ВС2", "ВыработкаВчасах");
                    if (stageTiming.IsHours) { fXml.SimpleNodeN("ВС2", "Часы", aLhota.StageHours); }
                    if (stageTiming.IsMins) { fXml.SimpleNodeN("ВС2", "Минуты", aLhota.StageMins); }
                    fXml.CloseNode();
                }
                // Calendar months and days are checked independently of the hours block, so both
                // blocks can appear under one ИС.
                if (stageTiming.IsMonths && aLhota.StageMonths.HasValue ||
                    stageTiming.IsDays && aLhota.StageDays.HasValue)
                {
                    fXml.OpenNode("ВС2", "ВыработкаКалендарная");
                    if (stageTiming.IsMonths) { fXml.SimpleNodeN("ВС2", "ВсеМесяцы", aLhota.StageMonths); }
                    if (stageTiming.IsDays) { fXml.SimpleNodeN("ВС2", "ВсеДни", aLhota.StageDays); }
                    fXml.CloseNode();
                }

                fXml.CloseNode();
            }

            // Доп. сведения (в виде текста) за иной стаж
            fXml.SimpleNodeN(fIndNs, "ДопСведенияИС", aLhota.StageAdd);

            // Досрочные пенсионеры
            Dicts.SzvStageDicts.EarlyCondEnablement i2 = Dicts.SzvStageDicts.GetEarlyCondEnablement(aLhota.EarlyCond);
            // As with the other-service block, each value counts only when the early-retirement
            // enablement for the condition allows it.
            if (aLhota.EarlyCond.NotNullOrEmpty() ||
                ((i2.Rate && aLhota.EarlyRate.HasValue) ||
                 (i2.Jumps && aLhota.EarlyJumps.HasValue) ||
                 (i2.Descents && aLhota.EarlyDescents.HasValue) ||
                 (i2.Months && aLhota.EarlyMonths.HasValue) ||
                 (i2.Days && aLhota.EarlyDays.HasValue) ||
                 (i2.Hours && aLhota.EarlyHours.HasValue) ||
                 (i2.Mins && aLhota.EarlyMins.HasValue)))
            {
                fXml.OpenNode(fIndNs, "ВЛ");
                fXml.SimpleNodeN(fIndNs, "Основание", aLhota.EarlyCond);

                if (i2.Hours && aLhota.EarlyHours.HasValue ||
                    i2.Mins && aLhota.EarlyMins.HasValue ||
                    i2.Jumps && aLhota.EarlyJumps.HasValue ||
                    i2.Descents && aLhota.EarlyDescents.HasValue)
                {
                    fXml.OpenNode("ВС2", "ВыработкаВчасах");
                    // The Часы slot carries only one value: hours if enabled, else jumps, else
                    // descents. With hours disabled and jumps enabled, EarlyJumps is written as
                    // Часы.
                    if (i2.Hours) { fXml.SimpleNodeN("ВС2", "Часы", aLhota.EarlyHours); }
                    else if (i2.Jumps) { fXml.SimpleNodeN("ВС2", "Часы", aLhota.EarlyJumps); }
                    else if (i2.Descents) { fXml.SimpleNodeN("ВС2", "Часы", aLhota.EarlyDescents); }
                    if (i2.Mins) { fXml.SimpleNodeN("ВС2", "Минуты", aLhota.EarlyMins); }
                    fXml.CloseNode();
                }
                if (i2.Months && aLhota.EarlyMonths.HasValue ||
                    i2.Days && aLhota.EarlyDays.HasValue)
                {
                    fXml.OpenNode("ВС2", "ВыработкаКалендарная");
                    if (i2.Months) { fXml.SimpleNodeN("ВС2", "ВсеМесяцы", aLhota.EarlyMonths); }
                    if (i2.Days) { fXml.SimpleNodeN("ВС2", "ВсеДни", aLhota.EarlyDays); }
                    fXml.CloseNode();
                }

                // The rate share is written with two decimals whenever the condition enables a
                // rate; unlike the other units, the presence of its value is not checked here.
                if (i2.Rate)
                {
                    fXml.SimpleNodeN(fIndNs, "ДоляСтавки", aLhota.EarlyRate, 2, true);
                }

                fXml.CloseNode();
            }

            fXml.CloseNode();
        }

        private void WriteNpf()
        {
            // Contribution data comes from the first buffered sheet only. An empty batch, or a
            // first record that is not a RootRec, writes nothing here.
            if (fSheets.Count == 0) return;
            RootRec rec = fSheets[0].Record as RootRec;
            if (rec == null) return;

            // Начислялись ли на стаж взносы на страховую и накопительную части пенсии
            fXml.OpenNode("СВ");
            fXml.SimpleNode("НачисленыНаОПС", rec.PensionMainCharges ? "1" : "0");
            // Only Yes becomes 1; any other value, including an absent answer, becomes 0.
            fXml.SimpleNode("НачисленыПоДТ", rec.PensionAddCharges == EnYesNoAbsent.Yes ? "1" : "0");
            fXml.CloseNode();

            // Начислялись ли на стаж взносы в НПФ
            foreach (NpfRec r in rec.NpfRecs)
            {
                fXml.OpenNode("Уплата");
                fXml.OpenNode("Период");
                fXml.SimpleNode("УТ2", "С", ToYMD(r.BegDate));
                fXml.SimpleNode("УТ2", "По", ToYMD(r.EndDate));
                fXml.CloseNode();
                fXml.SimpleNode("Уплачено", r.IsPayed ? "1" : "0");
                fXml.CloseNode();
            }
        }

        /// <summary>
        /// Dates use the fixed culture, so separators and digits do not depend on the machine's
        /// settings.
        /// </summary>
        private static string ToYMD(DateTime aValue)
        {
            return aValue.ToString("yyyy-MM-dd", Stable.Culture);
        }

        /// <summary>
        /// A missing date gives null rather than a default date.
        /// </summary>
        private static string ToYMD(DateTime? aValue)
        {
            return aValue.HasValue ? aValue.Value.ToString("yyyy-MM-dd", Stable.Culture) : null;
        }
        #endregion
    }
}
