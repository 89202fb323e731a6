/*
 * Copies income amounts between the quarterly RSV report and the monthly SZV-M personal reports of
 * the same stream and year, in either direction. Amounts go into the sub-documents the user
 * selected in the current document. Each entry point creates a fresh instance and runs a fixed
 * sequence: commit edits and load the document, derive source periods, confirm source documents
 * exist, filter and confirm the selection, process it in chunks under a progress window, then
 * report counts. The steps pass results to each other through instance fields, so each step needs
 * the earlier ones to have run. Records are matched across documents only by the person ID linked
 * to the employee directory.
 */
using Rsv_2023 = DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2023;
using SzvM_2023 = DrasaVex.Client.Main.Pfr.Concrete.SzvM.SzvM_2023;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv;
using DrasaVex.Client.Main.Pfr.Concrete.SzvM;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;

namespace DrasaVex.Client.Main.Pfr.Check.Rsv.Y2023
{
    //Класс переноса суммовых показателей между документами РСВ и "Персонифицированные сведения"
    internal class Rsv_SzvM_Interact_2023
    {
        //Код типа документа при обработке сведений СЗВ-М
        private readonly Guid cSzvMTemplateType = B2DocForms.SzvM_2023.Type_Guid;
			
        //Код типа документа при обработке сведений РСВ
        private readonly Guid cRsvTemplateType = B2DocForms.Rsv.Type_Guid;

        //--------------------------------------------------------------------------------

        //Код типа подсведения при обработке сведений СЗВ-М
        private const PfrSubDocType cSzvMSubDocType = PfrSubDocType.SzvMData2023;

        //Код типа подсведения при обработке сведений РСВ
        private const PfrSubDocType cRsvSubDocType = PfrSubDocType.RsvData2023;

        //Стандартный заголовок диалогов
        private const string cStdCaption = "Перенос суммы доходов";

        //--------------------------------------------------------------------------------

        //Текст последней ошибки
        public string LastError = null;

        //Можно ли аннулировать документ. Определяется при запуске процедуры
        private bool fDestCanBeCalcelling = true;


        //--------------------------------------------------------------------------------

        //ID текущего обрабатываемого документа
        private Guid fDocID = Guid.Empty;

        //Запись о текущем обрабатываемом документе
        private DocSlot fDoc = null;

        //Контекст текущего обрабатываемого документа
        private PfrDocContext fDestDocContext = null;


        //Периоды, в которых должны быть данные для переноса
        private Period[] fSrcPeriods = null;

        //Номер суммы из 140-й графы, которую следует перенести
        //1..3
        private int fSrcSumNumber = 0;

        //Строковое представление периодов, в которых должны быть данные для переноса
        private string fSrcPeriodsName = null;

        //Найдены ли данные в периодах (массив синхронен массиву периодов)
        private bool[] fIsFoundSrcDocInPeriods = null;

        //МРОТ на текущий год
        private decimal fMrot = 0m;


        //Список связанных выбранных подсведений, в которые необходимо (возможно) что-то перенести
        private List<SubDocExItem> fDestLinkedItems = null;

        //Общее количество выбранных подсведений, в которые необходимо (возможно) что-то перенести
        private int fDestTotalItemsCount = 0;

        //Количество связанных выбранных подсведений, в которые необходимо (возможно) что-то перенести
        private int fDestUnlinkedItemsCount = 0;

        //Количество обработанных выбранных подсведений, в которые необходимо что-то перенести
        private int fDestProcessedItemsCount = 0;

        //Количество не найденных в источнике сведений выбранных подсведений
        private int fDestNotFoundInSrcItemsCount = 0;

        //Количество найденных в источнике сведений выбранных подсведений (и прочих подобных показателей)
        private int fDestFoundInSrcItemsCount = 0;

        //Количество смененных значений в подсведениях приемника (для выбранных подсведений)
        private int fDestChangedItemsCount = 0;


        //Были ли изменения приемника? (return value)
        private bool fChanged = false;


        //Был ли процесс прерван пользователем?
        private bool fIsStopped = false;

        //Итератор подчинённых документов-источников
        PfrActualSubDocsIterator fSrcSubDocsIterator = null;


        //--------------------------------------------------------------------------------


        //Вспомогательный класс-пакет для итератора источника
        internal class TSrcSubDocItem
        {
            public long SubDocID;
            public Guid DocID;
            public Guid PersonID;
            public PfrSubDocType SubDocType;
        }


        //************************************************************
        //********************* ТОЧКИ ВХОДА **************************
        //************************************************************

        //Точка входа: перенос суммы дохода из РСВ в выбранные сведения отчетного периода.
        //aDocID - ID текущего документа
        //------------
        //Допускаются выбранные сведения типа СЗВ-М.
        //При ошибках показывает сообщение об ошибке и возвращает false.
        public static bool TransferFromRsvToSzvM(Guid aDocID, PfrVolumeControl aVolumeControl)
        {
            // A new instance per call starts every field at its initial value, so counters,
            // fChanged and the found flags never carry over from an earlier run.
            Rsv_SzvM_Interact_2023 Sample = new Rsv_SzvM_Interact_2023();
            bool Result = Sample.DoTransferFromRsvToSzvM(aDocID, aVolumeControl);
            // LastError is set only by validation failures. When the user answers No to a
            // confirmation, the method returns false with LastError still null, so no error box
            // appears.
            if (Stuff.NotNullOrEmpty(Sample.LastError))
            {
                // Any failure reported through LastError makes the entry point return false,
                // whatever the inner method returned.
                OiDialogs.ErrorMsgBox(Sample.LastError, cStdCaption);
                return false;
            }
            // True means at least one destination sub-document was saved, which the caller can use
            // to decide whether to refresh its view.
            return Result;
        }


        //Точка входа: перенос суммы дохода из сведений СЗВ-М в выбранные сведения документа РСВ.
        //aDocID - ID текущего документа
        //------------
        //Допускаются выбранные сведения типа РСВ.
        //При ошибках показывает сообщение об ошибке и возвращает false.
        public static bool TransferFromSzvMToRsv(Guid aDocID, PfrVolumeControl aVolumeControl)
        {
            // Same pattern as TransferFromRsvToSzvM, but for the SZV-M to RSV direction. The fresh
            // instance also means the found flags and fMrot are recomputed for this document.
            Rsv_SzvM_Interact_2023 Sample = new Rsv_SzvM_Interact_2023();
            bool Result = Sample.DoTransferFromSzvMToRsv(aDocID, aVolumeControl);
            if (Stuff.NotNullOrEmpty(Sample.LastError))
            {
                OiDialogs.ErrorMsgBox(Sample.LastError, cStdCaption);
                return false;
            }
            return Result;
        }


        //************************************************************
        //******************** ВСПОМОГАТЕЛЬНЫЕ ***********************
        //************************************************************

        //"Сердечник" перемещения суммы из РСВ в выбранные СЗВ-М.
        protected bool DoTransferFromRsvToSzvM(Guid aDocID, PfrVolumeControl aVolumeControl)
        {
            // Cleared at the start so that only failures from this run reach the entry point's
            // error box.
            LastError = null;

            //Завершить редактирование записей в контроллере, чтобы прочитать актуальный контекст
            //со всеми чистыми изменениями
            aVolumeControl.CommitEditing();

            fDocID = aDocID;
            // An empty period ID on the loaded slot is treated as the document being absent. Every
            // later step reads fDoc.Period or fDoc.Stream, so none of them may run in that case.
            fDoc = DocSlot.LoadRecord(fDocID);
            if (Stuff.IsEmpty(fDoc.Period.ID))
            {
                LastError = "Текущий документ не найден в базе данных. Возможно, удален другим пользователем.";
                return false;
            }

            //Получили контекст документа
            fDestDocContext = PfrDocContextProvider.GetDocContext(fDocID);
            //Сбросим кэш, чтобы всегда наверняка получить актуальные данные
            fDestDocContext.InvalidateCache();


            //Определяется один раз
            fDestCanBeCalcelling = fDoc.IsCorrection();


            //--------------------------------------

            //Посчитаем периоды для источника
            if (!BuildSrcPeriods_RsvToSzvM()) return false;

            //Найдем, есть ли вообще документы в РСВ в источнике (для контроля, сразу после определения периодов)
            if (!SzvM_CheckSrcDocPresence()) return false;

            //Предварительные проверки и формирование связей в контексте приемника
            if (!SzvM_CollectAndCheckDestContext(aVolumeControl)) return false;


            //--------------------------------------

            //"Сердечник"
            Perform_RsvToSzvM(aVolumeControl);

            //Сказать, что сделали
            ShowResults_RsvToSzvM();

            //Вернём показатель "есть изменения": в этом случае рекомендуется сделать рефреш (вызвавшему).
            return fChanged;
        }



        //"Сердечник" перемещения суммы из СЗВ-М в выбранные сведения РСВ.
        protected bool DoTransferFromSzvMToRsv(Guid aDocID, PfrVolumeControl aVolumeControl)
        {
            // Here the destination is a quarterly RSV document and the sources are the SZV-M
            // documents of its three months. The step order matches DoTransferFromRsvToSzvM:
            // periods first, then found flags, then linked items, because each step reads the
            // fields the previous one filled.
            LastError = null;

            //Завершить редактирование записей в контроллере, чтобы прочитать актуальный контекст
            //со всеми чистыми изменениями
            aVolumeControl.CommitEditing();

            fDocID = aDocID;
            // Same missing-document check as in the RSV-to-SZV-M path; the period and stream of
            // fDoc are needed by every later step.
            fDoc = DocSlot.LoadRecord(fDocID);
            if (Stuff.IsEmpty(fDoc.Period.ID))
            {
                LastError = "Текущий документ не найден в базе данных. Возможно, удален другим пользователем.";
                return false;
            }

            //Получили контекст документа
            fDestDocContext = PfrDocContextProvider.GetDocContext(fDocID);
            //Сбросим кэш, чтобы всегда наверняка получить актуальные данные
            fDestDocContext.InvalidateCache();


            //Определяется один раз
            fDestCanBeCalcelling = fDoc.IsCorrection();


            //--------------------------------------

            //Посчитаем периоды для источника
            if (!BuildSrcPeriods_SzvMToRsv()) return false;

            //Найдем, есть ли вообще документы СЗВ-М в источнике (для контроля, сразу после определения периодов)
            if (!Rsv_CheckSrcDocPresence()) return false;

            //Предварительные проверки и формирование связей в контексте приемника
            if (!Rsv_CollectAndCheckDestContext(aVolumeControl)) return false;


            //--------------------------------------

            //"Сердечник"
            Perform_SzvMToRsv(aVolumeControl);

            //Сказать, что сделали
            ShowResults_SzvMToRsv();

            //Вернём показатель "есть изменения": в этом случае рекомендуется сделать рефреш (вызвавшему).
            return fChanged;
        }


        //--------------------------------------------------------------------------------


        //Проверка наличия в документе источника документов РСВ
        private bool SzvM_CheckSrcDocPresence()
        {
            // Looks up the actual RSV document of the same stream in the quarter held in
            // fSrcPeriods[0], so BuildSrcPeriods_RsvToSzvM must have filled that array first. No
            // found flags are recorded in this direction; only presence or absence matters.
            Guid? DocID = WcfDocQueries.GetActualDocInPeriod_Solo(fDoc.Stream.ID, fSrcPeriods[0].ID, cRsvTemplateType);
            if (Stuff.IsNullOrEmpty(DocID))
            {
                // The message names the searched quarter by its scope-and-month caption, so the
                // user can see which period lacked an RSV document.
                LastError = "В отчетном периоде \"" + fSrcPeriods[0].Caption(Period.CaptionType.ScopeAndMonth) + "\" не найдено ни одного документа РСВ.";
                return false;
            }
            return true;
        }


        //Проверка наличия в документе источника документов СЗВ-М
        private bool Rsv_CheckSrcDocPresence()
        {
            // Queries each of the three monthly periods separately. The results go into
            // fIsFoundSrcDocInPeriods, whose indexes 0..2 line up with fSrcPeriods and later with
            // fee positions 1..3.
            Guid? DocID = WcfDocQueries.GetActualDocInPeriod_Solo(fDoc.Stream.ID, fSrcPeriods[0].ID, cSzvMTemplateType);
            // Allocated here, so this method must run before Rsv_CollectAndCheckDestContext and
            // Process_SzvMToRsv_Chunk, which both index the array.
            fIsFoundSrcDocInPeriods = new bool[3];
            fIsFoundSrcDocInPeriods[0] = Stuff.NotNullOrEmpty(DocID);

            DocID = WcfDocQueries.GetActualDocInPeriod_Solo(fDoc.Stream.ID, fSrcPeriods[1].ID, cSzvMTemplateType);
            fIsFoundSrcDocInPeriods[1] = Stuff.NotNullOrEmpty(DocID);

            DocID = WcfDocQueries.GetActualDocInPeriod_Solo(fDoc.Stream.ID, fSrcPeriods[2].ID, cSzvMTemplateType);
            fIsFoundSrcDocInPeriods[2] = Stuff.NotNullOrEmpty(DocID);

            // One month with a document is enough to continue. For example, documents in only the
            // first and third months give flags true, false, true: the run goes on, and the second
            // month's amounts stay untouched later.
            if (fIsFoundSrcDocInPeriods[0] || fIsFoundSrcDocInPeriods[1] || fIsFoundSrcDocInPeriods[2])
            {
                return true;
            }
            // fSrcPeriodsName, completed with the year by BuildSrcPeriods_SzvMToRsv, names all
            // three months in the message.
            LastError = "В отчетных периодах \"" + fSrcPeriodsName + "\" не найдено ни одного документа \"Персонифицированные сведения\".";
            return false;
        }


        //Проверка согласованности выбранных сведений в приемнике + поиск связанных с ними подсведений в источнике
        private bool SzvM_CollectAndCheckDestContext(PfrVolumeControl aControl)
        {
            // Resets the linked list and the counters. It then keeps only selected items of the
            // SZV-M sub-document type; items of any other type are ignored and counted nowhere.
            fDestLinkedItems = new List<SubDocExItem>();
            fDestTotalItemsCount = 0;
            fDestUnlinkedItemsCount = 0;
            fDestNotFoundInSrcItemsCount = 0;
            fDestFoundInSrcItemsCount = 0;
            foreach (SubDocExItem iTestItem in aControl.GetSelectedItems())
            {
                if (iTestItem.SubDocType == cSzvMSubDocType)
                {
                    fDestTotalItemsCount++;
                    Guid iPersonID = iTestItem.PersonID;
                    // An empty person ID means the record is not linked to the employee directory.
                    // Such items are counted but never processed, because source records are
                    // matched by person ID only.
                    if (Stuff.IsEmpty(iPersonID))
                    {
                        fDestUnlinkedItemsCount++;
                    }
                    else
                    {
                        fDestLinkedItems.Add(iTestItem);
                    }
                }
            }

            // Zero means the selection held nothing of the SZV-M type, for example only rows of
            // another sub-document type.
            if (fDestTotalItemsCount == 0)
            {
                LastError = "Не выбрано ни одного сведения, подходящего для переноса.";
                return false;
            }
            // Reached when every matching item is unlinked. When more than one item was selected,
            // the message gets an extra sentence saying none of them is linked.
            if (Stuff.IsNullOrEmpty(fDestLinkedItems))
            {
                if (fDestTotalItemsCount == 1)
                {
                    LastError = "Выполнение данной операции возможно только для записей, в которых получатель дохода связан со справочником сотрудников.";
                }
                else
                {
                    LastError = "Выполнение данной операции возможно только для записей, в которых получатель дохода связан со справочником сотрудников.\nНи одна из выбранных записей не связана со справочником сотрудников.";
                }
                return false;
            }

            //******************************************************
            //Уточнение операции

            if (fDestTotalItemsCount == 1)
            {
                // With a single selected item, the cancelling check is made before asking the
                // user, and only in a correction document, since fDestCanBeCalcelling comes from
                // fDoc.IsCorrection(). If the read record is not an SZV-M root record, the check
                // is skipped.
                if (fDestCanBeCalcelling)
                {
                    //Контроль на аннулирующие сведения
                    SzvM_2023.RootRec DestRec = fDestDocContext.ReadSubDoc(fDestLinkedItems[0].ID, false) as SzvM_2023.RootRec;
                    if (DestRec != null)
                    {
                        if (DestRec.IsCancelling)
                        {
                            // The error stops the whole run. With several items, cancelling
                            // records are instead skipped one by one inside the chunk processing.
                            LastError = "Выбранное сведение является аннулирующим. Перенос суммы в такое сведение не предусмотрен.";
                            return false;
                        }
                    }
                }

                // A single item gets a short question. Several items get the long explanation
                // below, with the searched quarter, the month position and the linked and unlinked
                // counts.
                string MsgS = "Выполнять перенос суммы дохода из РСВ для указанного сведения?";
                if (!OiDialogs.YesNoMsgBox(MsgS, cStdCaption, MessageBoxDefaultButton.Button1))
                {
                    return false;
                }
            }
            else
            {
                string MsgS = null;
                // fSrcSumNumber is already set by BuildSrcPeriods_RsvToSzvM, so the text can state
                // which of the three column 140 amounts will be taken, e.g. 2 for a May document.
                MsgS =
                    "В каждом из выбранных записей поле \"Сведения о сумме выплат...\" будет заполнено суммой, найденной в документе РСВ из соответствующего отчетного периода (р. 3.2.1 гр. 140).\n" +
                    "Из графы 140 РСВ будет взята сумма, соответствующая номеру месяца текущего документа.\n" +
                    "Если документ РСВ имеет уточнения, для каждого получателя дохода из цепочки уточнений будет взято самое последнее корректирующее сведение.\n" +
                    "\n" +
                    "Обратите внимание: перенос сумм будет работать только для записей, связанных со справочником сотрудников.\n" +
                    "Связь со справочником должна присутствовать во всех документах-участниках: и в текущем, и во всей цепочке уточнений РСВ.\n" +
                    "Сведения, не связанные со справочником сотрудников (хоть в текущем документе, хоть в РСВ), участия в переносе сумм не принимают.\n" +
                    "Если имеются сомнения, рекомендуется воспользоваться инструментом связывания (выпадающее меню по списку сведений, \"Связать со справочником сотрудников\").\n" +
                    "\n" +
                    "Аннулирующие сведения в текущем документе изменены не будут. Отменённые сведения РСВ участия в переносе не принимают.\n" +
                    "Если в текущем документе у одного сотрудника имеется несколько сведений, будут изменены все из них.\n" +
                    "Если в цепочке РСВ у одного сотрудника имеется несколько актуальных неотменяющих сведений, будет взята сумма только из одного из них.\n" +
                    "Если в РСВ у сотрудника имеется несколько категорий, сумма дохода по соответствующему месяцу будет просуммирована по всем категориям.\n" +
                    "\n" +
                    "Документ РСВ будет разыскиваться в следующем периоде: " + fSrcPeriods[0].Caption(Period.CaptionType.ScopeAndMonth) + ". Сумма из гр. 140 будет браться из " + fSrcSumNumber.ToString() + "-го месяца.\n" +
                    "Вы выбрали " + Lingua.ToStringWithUnit(fDestTotalItemsCount, "запись", "записи", "записей") + ".\n" +
                    "Из них связано со справочником сотрудников: " + fDestLinkedItems.Count.ToString() + ", не связано: " + fDestUnlinkedItemsCount.ToString() + ".\n" +
                    "\nВыполнять перенос сумм из РСВ?";

                if (!OiDialogs.YesNoMsgBox(MsgS, cStdCaption, MessageBoxDefaultButton.Button1))
                {
                    return false;
                }
            }

            // From here on, fDestLinkedItems holds only linked SZV-M items and is the input for
            // Perform_RsvToSzvM.
            return true;
        }


        //Проверка согласованности выбранных сведений в приемнике + поиск связанных с ними подсведений в источнике
        private bool Rsv_CollectAndCheckDestContext(PfrVolumeControl aControl)
        {
            // Mirrors SzvM_CollectAndCheckDestContext for the RSV sub-document type. The counts it
            // leaves in the fields decide whether ShowResults_SzvMToRsv shows the single-item or
            // the multi-item message.
            fDestLinkedItems = new List<SubDocExItem>();
            fDestTotalItemsCount = 0;
            fDestUnlinkedItemsCount = 0;
            fDestNotFoundInSrcItemsCount = 0;
            fDestFoundInSrcItemsCount = 0;
            foreach (SubDocExItem iTestItem in aControl.GetSelectedItems())
            {
                if (iTestItem.SubDocType == cRsvSubDocType)
                {
                    fDestTotalItemsCount++;
                    Guid iPersonID = iTestItem.PersonID;
                    if (Stuff.IsEmpty(iPersonID))
                    {
                        fDestUnlinkedItemsCount++;
                    }
                    else
                    {
                        fDestLinkedItems.Add(iTestItem);
                    }
                }
            }

            if (fDestTotalItemsCount == 0)
            {
                LastError = "Не выбрано ни одного сведения, подходящего для переноса.";
                return false;
            }
            if (Stuff.IsNullOrEmpty(fDestLinkedItems))
            {
                if (fDestTotalItemsCount == 1)
                {
                    LastError = "Выполнение данной операции возможно только для записей, в которых получатель дохода связан со справочником сотрудников.";
                }
                else
                {
                    LastError = "Выполнение данной операции возможно только для записей, в которых получатель дохода связан со справочником сотрудников.\nНи одна из выбранных записей не связана со справочником сотрудников.";
                }
                return false;
            }

            //******************************************************
            //Уточнение операции

            if (fDestTotalItemsCount == 1)
            {
                // Only in a correction document is a single selected record rejected before
                // asking, when its CorrType is Cancelling. A record that does not cast to the RSV
                // root type skips the check.
                if (fDestCanBeCalcelling)
                {
                    //Контроль: не отменяющие ли выбранные сведения?
                    Rsv_2023.RootRec DestRec = fDestDocContext.ReadSubDoc(fDestLinkedItems[0].ID, false) as Rsv_2023.RootRec;
                    if (DestRec != null)
                    {
                        if (DestRec.CorrType == PfrCorrType.Cancelling)
                        {
                            LastError = "Выбранное сведение является отменяющим. Перенос суммы в такое сведение не предусмотрен.";
                            return false;
                        }
                    }
                }

                string MsgS = "Выполнять перенос суммы дохода из \"Персонифицированных сведений\" для указанной записи?";

                if (!OiDialogs.YesNoMsgBox(MsgS, cStdCaption, MessageBoxDefaultButton.Button1))
                {
                    return false;
                }
            }
            else
            {
                string MsgS = null;

                // Builds a comma-separated list of only the months where an SZV-M document was
                // found, using the flags from Rsv_CheckSrcDocPresence. For example, flags true,
                // false, true list the first and third months.
                string fnd = "";
                if (fIsFoundSrcDocInPeriods[0])
                {
                    fnd = Stuff.Combine(fnd, ", ", fSrcPeriods[0].Caption(Period.CaptionType.ScopeAndMonth));
                }
                if (fIsFoundSrcDocInPeriods[1])
                {
                    fnd = Stuff.Combine(fnd, ", ", fSrcPeriods[1].Caption(Period.CaptionType.ScopeAndMonth));
                }
                if (fIsFoundSrcDocInPeriods[2])
                {
                    fnd = Stuff.Combine(fnd, ", ", fSrcPeriods[2].Caption(Period.CaptionType.ScopeAndMonth));
                }

                // The text describes the tariff handling done in Process_SzvMToRsv_Chunk: with
                // both groups present, amounts up to the minimum wage go to the NR row and the
                // remainder to the other tariff row.
                MsgS =
                    "В каждой из выбранных записей поле \"Сведения о сумме выплат... (140)\" будет заполнено суммами, найденными в документах \"Персонифицированные сведения\" из соответствующих отчетных периодов.\n" +
                    "Для трёх сумм графы 140 РСВ будут взяты суммы, найденные в документах \"Персонифицированные сведения\" соответствующих месяцев.\n" +
                    "Если документ \"Персонифицированные сведения\" имеет уточнения, для каждого получателя дохода из цепочки уточнений будет взято сведение с самым большим номером уточнения.\n" +
                    "\n" +
                    "Обратите внимание: перенос сумм будет работать только для записей, связанных со справочником сотрудников.\n" +
                    "Связь со справочником должна присутствовать во всех документах-участниках: и в текущем, и во всей цепочке уточнений \"Персонифицированных сведений\".\n" +
                    "Сведения, не связанные со справочником сотрудников (хоть в текущем документе, хоть в \"Персонифицированных сведениях\"), участия в переносе сумм не принимают.\n" +
                    "Если имеются сомнения, рекомендуется воспользоваться инструментом связывания (выпадающее меню по списку сведений, \"Связать со справочником сотрудников\").\n" +
                    "\n" +
                    "Отменяющие сведения в текущем документе изменены не будут. Аннулирующие сведения \"Персонифицированных сведений\" участия в переносе не принимают.\n" +
                    "Если в текущем документе у одного сотрудника имеется несколько сведений, будут изменены все из них.\n" +
                    "Если в цепочке \"Персонифицированных сведений\" у одного сотрудника имеется несколько актуальных неаннулирующих сведений (что обычно не допускается), будет взята сумма только из одного из них.\n" +
                    "Если документ \"Персонифицированные сведения\" в каком-то из месяцев отсутствует, сумма по этому месяцу в текущем документе изменена не будет.\n" +
                    "Если нужный сотрудник не найден в \"Персонифицированных сведениях\" в каком-то из месяцев, сумма \"отсутствующих\" месяцев изменена не будет.\n" +
                    "\n" +
                    "Из документа РСВ в изменении сумм участвуют только следующие тарифы: НР (ВЖНР, ВПНР), МС (ВЖМС, ВПМС), ИЦС (ВЖЦС, ВПЦС), ОВЭД (ВЖОВ, ВПОВ).\n" +
                    "Прочие тарифы игнорируются, имеющиеся в них суммы не меняются и никак не учитываются.\n" +
                    "Если у сотрудника имеется тариф НР (ВЖНР, ВПНР) и один из перечисленных тарифов (МС, ВЖМС, ...), сумма из \"Персонифицированных сведений\" будет разбита на МРОТ (помещается в НР) и остаток от неё (помещается в МС, ВЖМС...).\n" +
                    "Если же у сотрудника имеется или тариф НР (ВЖНР, ВПНР), или из перечисленных тарифов кроме НР (МС, ВЖМС, ...), но не обе группы одновременно, то сумма из \"Персонифицированных сведений\" будет целиком (без разбивки) помещена в этот тариф.\n" +
                    "\n" +
                    "Документ \"Персонифицированные сведения\" найден в периодах: " + fnd + ".\n" +
                    "\n" +
                    "Вы выбрали " + Lingua.ToStringWithUnit(fDestTotalItemsCount, "запись", "записи", "записей") + ".\n" +
                    "Из них связано со справочником сотрудников: " + fDestLinkedItems.Count.ToString() + ", не связано: " + fDestUnlinkedItemsCount.ToString() + ".\n" +
                    "\nВыполнять перенос сумм из \"Персонифицированных сведений\"?";

                // Answering No returns false without setting LastError, so the entry point shows
                // nothing and nothing is changed.
                if (!OiDialogs.YesNoMsgBox(MsgS, cStdCaption, MessageBoxDefaultButton.Button1))
                {
                    return false;
                }
            }

            return true;
        }


        //Составление описания периодов обработанных сведений (для начальной проверки наличия документов для переноса)
        private bool BuildSrcPeriods_RsvToSzvM()
        {
            //Номера следующих по порядку периодов
            B2WMonth Post1 = (B2WMonth)0;
            // Reset so that the value always comes from the month switch below.
            fSrcSumNumber = 0;

            // Maps the monthly SZV-M period to the quarter of the same year in which the RSV is
            // searched. Any period that is not one of the twelve months, a quarter for example,
            // fails with an error.
            switch (fDoc.Period.Month)
            {
                case B2WMonth.Month01:
                case B2WMonth.Month02:
                case B2WMonth.Month03:
                    Post1 = B2WMonth.Quartal1;
                    break;
                case B2WMonth.Month04:
                case B2WMonth.Month05:
                case B2WMonth.Month06:
                    Post1 = B2WMonth.Quartal2;
                    break;
                case B2WMonth.Month07:
                case B2WMonth.Month08:
                case B2WMonth.Month09:
                    Post1 = B2WMonth.Quartal3;
                    break;
                case B2WMonth.Month10:
                case B2WMonth.Month11:
                case B2WMonth.Month12:
                    Post1 = B2WMonth.Quartal4;
                    break;
                default:
                    LastError = "Период отчетности документа не поддерживается.";
                    return false;
            }

            // Gives the month's position inside its quarter, 1 to 3, which picks the column 140
            // amount. For example, Month08 gives Quartal3 above and 2 here. No default is needed,
            // because every other value has already returned false in the first switch.
            switch (fDoc.Period.Month)
            {
                case B2WMonth.Month01:
                case B2WMonth.Month04:
                case B2WMonth.Month07:
                case B2WMonth.Month10:
                    fSrcSumNumber = 1;
                    break;
                case B2WMonth.Month02:
                case B2WMonth.Month05:
                case B2WMonth.Month08:
                case B2WMonth.Month11:
                    fSrcSumNumber = 2;
                    break;
                case B2WMonth.Month03:
                case B2WMonth.Month06:
                case B2WMonth.Month09:
                case B2WMonth.Month12:
                    fSrcSumNumber = 3;
                    break;
            }


            // Period.LoadRecord is treated as not found when the returned ID is empty. In that
            // case the run stops before any document query.
            Period Src1 = Period.LoadRecord(fDoc.Period.Year, Post1);
            if (Stuff.IsEmpty(Src1.ID))
            {
                LastError = "Нужный период отчетности не найден.";
                return false;
            }

            // Exactly one source period is used in this direction, so SzvM_CheckSrcDocPresence and
            // Process_RsvToSzvM_Chunk read only index 0.
            fSrcPeriods = new Period[1];
            fSrcPeriods[0] = Src1;

            return true;
        }


        //Составление описания периодов обработанных сведений (для начальной проверки наличия документов для переноса)
        private bool BuildSrcPeriods_SzvMToRsv()
        {
            //Номера следующих по порядку периодов
            B2WMonth Post1 = (B2WMonth)0;
            B2WMonth Post2 = (B2WMonth)0;
            B2WMonth Post3 = (B2WMonth)0;

            // Not used in this direction; reset so that no stale value remains.
            fSrcSumNumber = 0;

            // Expands the quarterly RSV period into its three months in calendar order. That order
            // fixes the indexes of fSrcPeriods, of the found flags and of the fee positions.
            // Non-quarter periods fail.
            switch (fDoc.Period.Month)
            {
                case B2WMonth.Quartal1:
                    Post1 = B2WMonth.Month01;
                    Post2 = B2WMonth.Month02;
                    Post3 = B2WMonth.Month03;
                    // The month names are used only in messages; the year is appended after all
                    // three periods have loaded.
                    fSrcPeriodsName = "январь, февраль, март";
                    break;

                case B2WMonth.Quartal2:
                    Post1 = B2WMonth.Month04;
                    Post2 = B2WMonth.Month05;
                    Post3 = B2WMonth.Month06;
                    fSrcPeriodsName = "апрель, май, июнь";
                    break;

                case B2WMonth.Quartal3:
                    Post1 = B2WMonth.Month07;
                    Post2 = B2WMonth.Month08;
                    Post3 = B2WMonth.Month09;
                    fSrcPeriodsName = "июль, август, сентябрь";
                    break;

                case B2WMonth.Quartal4:
                    Post1 = B2WMonth.Month10;
                    Post2 = B2WMonth.Month11;
                    Post3 = B2WMonth.Month12;
                    fSrcPeriodsName = "октябрь, ноябрь, декабрь";
                    break;

                default:
                    LastError = "Период отчетности документа не поддерживается.";
                    return false;
            }


            Period Src1 = Period.LoadRecord(fDoc.Period.Year, Post1);
            Period Src2 = Period.LoadRecord(fDoc.Period.Year, Post2);
            Period Src3 = Period.LoadRecord(fDoc.Period.Year, Post3);
            // All three month periods must exist. If any is missing, the whole transfer stops,
            // although later steps cope with a month that merely lacks a source document.
            if (Stuff.IsEmpty(Src1.ID) || Stuff.IsEmpty(Src2.ID) || Stuff.IsEmpty(Src3.ID))
            {
                LastError = "Нужный период отчетности не найден.";
                return false;
            }

            fSrcPeriods = new Period[3];
            fSrcPeriods[0] = Src1;
            fSrcPeriods[1] = Src2;
            fSrcPeriods[2] = Src3;

            // For example, Quartal3 gives the three third-quarter month names followed by the
            // document's year.
            fSrcPeriodsName = fSrcPeriodsName + " " + fDoc.Period.Year.ToString();

            return true;
        }


        //"Сердечник" перемещения суммы из РСВ в выбранные сведения.
        private void Perform_RsvToSzvM(PfrVolumeControl aControl)
        {
            // The counters are reset before processing so the results message reflects only this
            // pass. fChanged is not reset; it is only ever set to true.
            fDestProcessedItemsCount = 0;
            fDestNotFoundInSrcItemsCount = 0;
            fDestFoundInSrcItemsCount = 0;
            fDestChangedItemsCount = 0;

            // Splits the linked items into chunks of up to 256, so each chunk needs one server
            // query for its persons. For example, 600 items become chunks of 256, 256 and 88.
            List<List<SubDocExItem>> Chunks = Stuff.SplitIntoChunksList(fDestLinkedItems, 256);

            fIsStopped = false;
            // One iterator serves every chunk of the run and is released afterwards.
            // Process_RsvToSzvM_Chunk reads it through the field, so it must be created before the
            // loop starts.
            fSrcSubDocsIterator = new PfrActualSubDocsIterator(null);
            fSrcSubDocsIterator.DefaultIsUnleashed = false;
            // The first argument is true only when there is more than one chunk. x is the progress
            // object that drives the loop below.
            ProgressManager.ExecuteForMany((Chunks.Count > 1), (x) =>
            {
                x.SetAppearance(true, 1, 0);
                // Lets the user stop the run. IterateWithProgress receives an
                // OiUserBreakException, and catching that exception below ends the chunk loop.
                x.StopEnabled = true;

                try
                {
                    foreach (List<SubDocExItem> iChunk in ProgressManager.IterateWithProgress(Chunks, x, new OiUserBreakException()))
                    {
                        // Each chunk reads its source data and saves its destination records
                        // before the next chunk starts.
                        Process_RsvToSzvM_Chunk(iChunk);
                    }
                }
                catch (OiUserBreakException)
                {
                    // Chunks finished before the stop have already saved their records, because
                    // saving happens per record inside each chunk. The flag only adds a note to
                    // the results message.
                    fIsStopped = true;
                }
            },
                                "Проверка наличия ссылок из документов на удаляемых сотрудников...", null, true);
            // Cleared so the iterator is not kept past the run.
            fSrcSubDocsIterator = null;
        }


        //"Сердечник" перемещения суммы из выбранных СЗВ-М в РСВ предыдущих периодов.
        private void Perform_SzvMToRsv(PfrVolumeControl aControl)
        {
            fDestProcessedItemsCount = 0;
            fDestNotFoundInSrcItemsCount = 0;
            fDestFoundInSrcItemsCount = 0;
            fDestChangedItemsCount = 0;

            // Same chunking as in Perform_RsvToSzvM; each chunk then queries up to three monthly
            // periods instead of one quarter.
            List<List<SubDocExItem>> Chunks = Stuff.SplitIntoChunksList(fDestLinkedItems, 256);


            fIsStopped = false;
            fSrcSubDocsIterator = new PfrActualSubDocsIterator(null);
            fSrcSubDocsIterator.DefaultIsUnleashed = false;
            // The minimum wage for the document's year is loaded once per run. Every chunk uses it
            // to split amounts between tariff rows.
            fMrot = PfrRatesDicts.GetMrot(fDoc.Period.Year);
            ProgressManager.ExecuteForMany((Chunks.Count > 1), (x) =>
            {
                x.SetAppearance(true, 1, 0);
                x.StopEnabled = true;

                try
                {
                    foreach (List<SubDocExItem> iChunk in ProgressManager.IterateWithProgress(Chunks, x, new OiUserBreakException()))
                    {
                        // Process_SzvMToRsv_Chunk reads fIsFoundSrcDocInPeriods, fSrcPeriods and
                        // fMrot, all filled before this loop.
                        Process_SzvMToRsv_Chunk(iChunk);
                    }
                }
                catch (OiUserBreakException)
                {
                    // As in the other direction, records saved before the stop stay saved.
                    fIsStopped = true;
                }
            },
                                "Проверка наличия ссылок из документов на удаляемых сотрудников...", null, true);
            fSrcSubDocsIterator = null;
        }


        //Обработка части подсведений приемника за один проход
        private void Process_RsvToSzvM_Chunk(List<SubDocExItem> aItems)
        {
            // Distinct person IDs of this chunk. Several destination records of one person share a
            // single source record, and all of them are updated.
            List<Guid> DestPersonIDs = aItems.Select(x => x.PersonID).Distinct().ToList();

            // Fetches in one query the RSV sub-documents of the source quarter for this chunk's
            // persons. The iterator below turns the table rows into RSV root records.
            OiDataTable DestPersonDataTable = WcfPfrFormQueries.Rsv2023_GetRsvAllActualSubDocs_InPeriodForPersons(
                                        fDoc.Stream.ID,
                                        fSrcPeriods[0].ID,
                                        DestPersonIDs);


            Dictionary<Guid, Rsv_2023.RootRec> SrcDataPacks = new Dictionary<Guid, Rsv_2023.RootRec>();
            foreach (Rsv_2023.RootRec iSrcDataPack in fSrcSubDocsIterator.EnumerateActualSubDocsTable<Rsv_2023.RootRec>(DestPersonDataTable, PfrSubDocType.RsvData2023))
            {
                // Source records whose CorrType is Cancelling, or that have no person ID, are
                // dropped and cannot match any destination record.
                if (iSrcDataPack.CorrType != PfrCorrType.Cancelling //Аннулированные сведения принимающими документами не обрабатываются
                    && !Stuff.IsEmpty(iSrcDataPack.PfrPersonID))
                {
                    // Keyed by person ID, so the dictionary holds at most one source record per
                    // person even when the correction chain yields several.
                    Stuff.Enrich(SrcDataPacks, iSrcDataPack.PfrPersonID, iSrcDataPack);
                }
            }


            //Поиск значений + внесение изменений в приемнике
            foreach (SubDocExItem iDestItem in aItems)
            {
                // Each selected record is read from the current document's context. A result that
                // is not an SZV-M root record is skipped without being counted.
                SzvM_2023.RootRec DestRec = fDestDocContext.ReadSubDoc(iDestItem.ID, true) as SzvM_2023.RootRec;
                if (DestRec != null)
                {
                    // Cancelling destination records are skipped only in a correction document;
                    // otherwise every record is processed whatever its IsCancelling value.
                    if (!fDestCanBeCalcelling || !DestRec.IsCancelling)
                    {
                        if (!Stuff.IsEmpty(DestRec.PfrPersonID))
                        {
                            // Counted as processed before the source lookup, so processed always
                            // equals found plus not found for this run.
                            fDestProcessedItemsCount = fDestProcessedItemsCount + 1;
                            Rsv_2023.RootRec SrcDataPack = Stuff.GetValueDef(SrcDataPacks, DestRec.PfrPersonID);
                            // A person absent from the source quarter counts as not found, as does
                            // one whose source record is flagged IsCancelling. In both cases the
                            // destination income is left as it is.
                            if (SrcDataPack == null)
                            {
                                fDestNotFoundInSrcItemsCount = fDestNotFoundInSrcItemsCount + 1;
                            }
                            else if (SrcDataPack.IsCancelling)
                            {
                                fDestNotFoundInSrcItemsCount = fDestNotFoundInSrcItemsCount + 1;
                            }
                            else
                            {
                                fDestFoundInSrcItemsCount = fDestFoundInSrcItemsCount + 1;

                                // Adds the fee at the chosen month position across all the
                                // person's tariff rows. For example, for a November document
                                // (position 2) with two rows whose second-month fees are 10000 and
                                // 5000, Income becomes 15000.
                                decimal Sum = 0;
                                foreach (Rsv_2023.MainRec iFee in SrcDataPack.MainRecs)
                                {
                                    Sum = Sum + iFee.GetFees(fSrcSumNumber);
                                }

                                // Saved only when the value differs. Running the transfer a second
                                // time therefore changes nothing, and the changed counter stays
                                // zero.
                                if (DestRec.Income != Sum)
                                {
                                    DestRec.Income = Sum;
                                    fDestDocContext.SaveExistingSubDoc(DestRec);
                                    fChanged = true;
                                    fDestChangedItemsCount++;
                                }
                            }
                        }
                    }
                }

            }
        }



        //Обработка части подсведений приемника за один проход
        private void Process_SzvMToRsv_Chunk(List<SubDocExItem> aItems)
        {
            // Distinct person IDs of the chunk, shared by the up to three monthly queries below.
            List<Guid> DestPersonIDs = aItems.Select(x => x.PersonID).Distinct().ToList();

            // One table per month. A month without a source document keeps a null table and is
            // never queried or enumerated.
            OiDataTable[] SrcDataTable = new OiDataTable[3];
            {
                int i;
                for (i = 0; i <= 2; i++)
                {
                    SrcDataTable[i] = null;
                    if (fIsFoundSrcDocInPeriods[i])
                    {
                        // Each month is queried separately with the same person list, the stream
                        // and that month's period.
                        SrcDataTable[i] = WcfPfrFormQueries.GetAllActualSubDocs_InPeriodForPersons(
                                                                fDoc.Stream.ID, fSrcPeriods[i].ID,
                                                                B2DocForms.SzvM_2023.Type_Guid,
                                                                PfrSubDocType.SzvMData2023,
                                                                DestPersonIDs);
                    }
                }
            }

            // Dictionaries are created for all three months, even months without data, so later
            // lookups by index never meet null.
            Dictionary<Guid, SzvM_2023.RootRec>[] SrcDataPacks = new Dictionary<Guid, SzvM_2023.RootRec>[3];
            {
                int i;
                for (i = 0; i <= 2; i++)
                {
                    SrcDataPacks[i] = new Dictionary<Guid, SzvM_2023.RootRec>();
                }
            }
            {
                int i;
                for (i = 0; i <= 2; i++)
                {
                    if (fIsFoundSrcDocInPeriods[i])
                    {
                        foreach (SzvM_2023.RootRec iSrcDataPack in fSrcSubDocsIterator.EnumerateActualSubDocsTable<SzvM_2023.RootRec>(SrcDataTable[i], PfrSubDocType.SzvMData2023))
                        {
                            // SZV-M records flagged IsCancelling, or without a person ID, are
                            // excluded, so each month's dictionary has at most one usable record
                            // per person.
                            if (!iSrcDataPack.IsCancelling && !Stuff.IsEmpty(iSrcDataPack.PfrPersonID))
                            {
                                Stuff.Enrich(SrcDataPacks[i], iSrcDataPack.PfrPersonID, iSrcDataPack);
                            }
                        }
                    }
                }
            }


            //Поиск значений + внесение изменений в приемнике
            int DataIndex;
            foreach (SubDocExItem iDestItem in aItems)
            {
                // A record that does not cast to the RSV root type is skipped and not counted.
                Rsv_2023.RootRec DestRec = fDestDocContext.ReadSubDoc(iDestItem.ID, true) as Rsv_2023.RootRec;
                if (DestRec != null)
                {
                    // Same rule as in the other direction: cancelling records are skipped only in
                    // a correction document.
                    if (!fDestCanBeCalcelling || !DestRec.IsCancelling)
                    {
                        if (!Stuff.IsEmpty(DestRec.PfrPersonID))
                        {
                            fDestProcessedItemsCount++;


                            //Ищем актуальные неотменяющие сведения за каждый из периодов источника.
                            SzvM_2023.RootRec[] SrcDataPack = new SzvM_2023.RootRec[3];
                            {
                                // Collects the person's record for each month. The entry stays
                                // null where the month had no document or no record for that
                                // person.
                                for (DataIndex = 0; DataIndex <= 2; DataIndex++)
                                {
                                    SrcDataPack[DataIndex] = null;
                                    if (fIsFoundSrcDocInPeriods[DataIndex])
                                    {
                                        SrcDataPack[DataIndex] = Stuff.GetValueDef(SrcDataPacks[DataIndex], DestRec.PfrPersonID);
                                    }
                                }
                            }

                            //Если ни за один из искомых месяцев актуальных неотменяющих сведений не найдено, считаем сотрудника не найденным.
                            if (SrcDataPack.Any(x => x != null && !x.IsCancelling))
                            {
                                // At least one month has a usable record, so the person counts as
                                // found, even if no tariff row matches later and nothing is
                                // written.
                                fDestFoundInSrcItemsCount++;
                            }
                            else
                            {
                                fDestNotFoundInSrcItemsCount++;
                                // With no month matched, the RSV record is left untouched and the
                                // loop moves on to the next item.
                                continue;
                            }


                            //--------------------


                            Rsv_2023.MainRec FeeNR = FindRsvMainItem(DestRec, "НР", "ВЖНР", "ВПНР");
                            // Searches for the second tariff row in a fixed order of groups: МС,
                            // then ИЦС, then ИНТЦ, then ОВЭД, each by its three codes. The first
                            // group present wins; a record with both ИЦС and ОВЭД rows uses ИЦС.
                            Rsv_2023.MainRec FeeC = FindRsvMainItem(DestRec, "МС", "ВЖМС", "ВПМС");
                            if (FeeC == null)
                            {
                                FeeC = FindRsvMainItem(DestRec, "ИЦС", "ВЖЦС", "ВПЦС");
                            }
                            if (FeeC == null)
                            {
                                FeeC = FindRsvMainItem(DestRec, "ИНТЦ", "ВЖТЦ", "ВПТЦ");
                            }
                            if (FeeC == null)
                            {
                                FeeC = FindRsvMainItem(DestRec, "ОВЭД", "ВЖОВ", "ВПОВ");
                            }

                            // Records with neither an NR row nor a row from these groups are
                            // skipped without change. Other tariff rows are never read or written.
                            if ((FeeNR != null) || (FeeC != null))
                            {
                                bool ItemChanged = false;
                                // DataIndex 0..2 is the month within the quarter; the fee position
                                // written is DataIndex + 1.
                                for (DataIndex = 0; DataIndex <= 2; DataIndex++)
                                {
                                    //Перезаписываем только если нашли данные для соответствующего периода.
                                    if (fIsFoundSrcDocInPeriods[DataIndex] && (SrcDataPack[DataIndex] != null) && !SrcDataPack[DataIndex].IsCancelling)
                                    {
                                        // Only months with a usable source record reach this line,
                                        // so the fees of other months keep their current values.
                                        decimal Sum = SrcDataPack[DataIndex].Income;
                                        if ((FeeNR != null) && (FeeC != null))
                                        {
                                            // With both rows present, the monthly income is split
                                            // at the minimum wage. If fMrot were 20000, an income
                                            // of 50000 puts 20000 into NR and 30000 into the other
                                            // row. An income of 15000 puts 15000 into NR and 0
                                            // into the other row.
                                            if (Sum >= fMrot)
                                            {
                                                FeeNR.SetFees(DataIndex + 1, fMrot);
                                                FeeC.SetFees(DataIndex + 1, Sum - fMrot);
                                            }
                                            else
                                            {
                                                FeeNR.SetFees(DataIndex + 1, Sum);
                                                FeeC.SetFees(DataIndex + 1, 0);
                                            }
                                        }
                                        else
                                        {
                                            // With only one of the two rows present, the whole
                                            // income goes into that row without splitting.
                                            Rsv_2023.MainRec Fee = FeeNR ?? FeeC;
                                            if (Fee == null) break;
                                            Fee.SetFees(DataIndex + 1, Sum);
                                        }
                                        // Set once any month has been written, even if the new
                                        // values equal the old ones. The record is then saved and
                                        // counted as changed in that case too.
                                        ItemChanged = true;
                                    }
                                }
                                if (ItemChanged)
                                {
                                    // Taxes are recalculated from the new fees only for records
                                    // with AutoCalc on; other records keep their stored tax
                                    // values.
                                    if (DestRec.AutoCalc)
                                    {
                                        DestRec.RecalcTaxes();
                                    }
                                    // Each record is saved straight away inside the chunk loop,
                                    // not at the end of the run.
                                    fDestDocContext.SaveExistingSubDoc(DestRec);
                                    fChanged = true;
                                    fDestChangedItemsCount++;
                                }
                            }
                        }
                    }
                }
            }
        }


        //Отображение результатов обработки
        private void ShowResults_RsvToSzvM()
        {
            string MsgS = null;
            // A single selected item gets a short message based only on whether its person was
            // found. Several items get the counts.
            if (fDestTotalItemsCount == 1)
            {
                if (fDestFoundInSrcItemsCount > 0)
                {
                    MsgS = "Сумма перенесена.";
                }
                else
                {
                    MsgS = "Сведения по указанному лицу не найдены в документе РСВ (или являются отменяющими в РСВ).";
                }
                OiDialogs.InfoMsgBox(MsgS, cStdCaption);
            }
            else
            {
                // The processed, found and not-found counts come from Process_RsvToSzvM_Chunk.
                // Items dropped earlier as unlinked, or skipped as cancelling, are not included in
                // them.
                MsgS = "Обработано неаннулирующих сведений в текущем документе: " + fDestProcessedItemsCount.ToString() + ".\n";
                if (fDestFoundInSrcItemsCount == 0)
                {
                    MsgS = MsgS + "Ни по одному из этих сведений не найдено соответствующих им сведений в документе РСВ (не являющихся отменяющими).";
                }
                else
                {
                    MsgS = MsgS +
                           "Из них - тех, по которым найдены соответствующие сведения в документе РСВ: " + fDestFoundInSrcItemsCount.ToString() + " (суммы по ним перенесены в текущий документ).\n" +
                           "Из них - тех, по которым НЕ найдены соответствующие сведения в документе РСВ: " + fDestNotFoundInSrcItemsCount.ToString() + " (суммы по ним оставлены без изменений).\n";
                }
                // Added only when the user stopped the progress loop; the counts then cover only
                // the chunks finished before the stop.
                if (fIsStopped)
                {
                    MsgS = MsgS + "\n" + "Процесс был прерван пользователем.";
                }
                OiDialogs.InfoMsgBox(MsgS, cStdCaption);
            }
        }


        //Отображение результатов обработки
        private void ShowResults_SzvMToRsv()
        {
            string MsgS = null;
            // Same layout as ShowResults_RsvToSzvM. Here "found" also includes persons whose RSV
            // record had no matching tariff row and so received no new amounts.
            if (fDestTotalItemsCount == 1)
            {
                if (fDestFoundInSrcItemsCount > 0)
                {
                    MsgS = "Сумма перенесена.";
                }
                else
                {
                    MsgS = "Сведения по указанному лицу не найдены в документах \"Персонифицированные сведения\" (или являются там аннулирующими).";
                }
                OiDialogs.InfoMsgBox(MsgS, cStdCaption);
            }
            else
            {
                // The processed count excludes cancelling records skipped in a correction document
                // and records that could not be read as RSV root records.
                MsgS = "Обработано неотменяющих сведений в текущем документе: " + fDestProcessedItemsCount.ToString() + ".\n";
                if (fDestFoundInSrcItemsCount == 0)
                {
                    MsgS = MsgS + "Ни по одному из этих сведений не найдено соответствующих им сведений в документах \"Персонифицированные сведения\" (не являющихся аннулирующими).";
                }
                else
                {
                    MsgS = MsgS +
                           "Из них - тех, по которым найдены соответствующие сведения в документах \"Персонифицированные сведения\": " + fDestFoundInSrcItemsCount.ToString() + " (суммы по ним перенесены в текущий документ).\n" +
                           "Из них - тех, по которым НЕ найдены соответствующие сведения в документах \"Персонифицированные сведения\": " + fDestNotFoundInSrcItemsCount.ToString() + " (суммы по ним оставлены без изменений).\n";
                }
                if (fIsStopped)
                {
                    MsgS = MsgS + "\n" + "Процесс был прерван пользователем.";
                }
                OiDialogs.InfoMsgBox(MsgS, cStdCaption);
            }
        }


        //Получение из записи документа РСВ (подсведения РСВ) строки тарифа с первым найденным из указанных кодов
        private Rsv_2023.MainRec FindRsvMainItem(Rsv_2023.RootRec aRec, string aCode1, string aCode2, string aCode3)
        {
            // Tries the three codes in the given order and returns the first row whose Code
            // matches exactly; a null or empty code is skipped. With duplicate rows of one code,
            // the earliest in MainRecs is returned.
            Rsv_2023.MainRec Result = null;
            if(Stuff.NotNullOrEmpty(aCode1))
            {
                Result = aRec.MainRecs.FirstOrDefault(x => (x.Code == aCode1));
                if(Result != null)
                {
                    return Result;
                }
            }
            if(Stuff.NotNullOrEmpty(aCode2))
            {
                Result = aRec.MainRecs.FirstOrDefault(x => (x.Code == aCode2));
                if(Result != null)
                {
                    return Result;
                }
            }
            if(Stuff.NotNullOrEmpty(aCode3))
            {
                Result = aRec.MainRecs.FirstOrDefault(x => (x.Code == aCode3));
                if(Result != null)
                {
                    return Result;
                }
            }
            // Null means none of the codes is present. The caller then tries the next tariff group
            // or leaves that row unused.
            return null;
        }
    }
}
