/*
 * Copies income sums between a quarterly Rsv_2025 document and the monthly SzvM_2023
 * ("Персонифицированные сведения") documents of the same stream, in either direction, for the
 * records selected in a PfrVolumeControl. Each direction runs the same pipeline. It loads the
 * current document and derives the source periods from its period, then confirms a source document
 * exists there. It collects the selected records that are linked to an employee and asks the user
 * to confirm. It then processes them in chunks of 256 under a progress window and reports counts.
 * The steps share state through instance fields, so the static entry points build a fresh instance
 * per call and the steps must run in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using B2DocForms = DrasaVex.Domain.Enums.B2DocForms;
using Rsv_2025 = DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2025;
using SzvM_2023 = DrasaVex.Client.Main.Pfr.Concrete.SzvM.SzvM_2023;

namespace DrasaVex.Client.Main.Pfr.Check.Rsv.Y2025
{
    // Переносит суммы доходов между документами РСВ и "Персонифицированные сведения".

    internal class Rsv_SzvM_Interact_2025
    {
        /// <summary>
        /// Subdoc type codes. They decide which selected items are collected and which rows of the
        /// source tables are enumerated in each direction.
        /// </summary>
        private const PfrSubDocType cSzvMSubDocType = PfrSubDocType.SzvMData2023;
        private const PfrSubDocType cRsvSubDocType = PfrSubDocType.RsvData2025;
        /// <summary>
        /// Template type GUIDs are passed to the document queries to find a source document of the
        /// other kind in a period. They are readonly fields rather than constants because C# does
        /// not allow a Guid constant.
        /// </summary>
        private readonly Guid cSzvMTemplateType = DrasaVex.Domain.Enums.B2DocForms.SzvM_2023.Type_Guid;
        private readonly Guid cRsvTemplateType = DrasaVex.Domain.Enums.B2DocForms.Rsv.Type_Guid;

        /// <summary>
        /// Caption used for every confirmation, information and error box shown by this class.
        /// </summary>
        private const string cStdCaption = "Перенос суммы доходов";

        /// <summary>
        /// A failing step sets this to the message that the static entry point then shows. It is
        /// reset to null at the start of each transfer, so a user who declines a confirmation gets
        /// no error box.
        /// </summary>
        public string LastError;

        /// <summary>
        /// ID and record of the current document, which is the destination of the transfer. Its
        /// Period picks the source periods, and its Stream limits every source query.
        /// </summary>
        private Guid fDocID;
        private DocSlot fDoc;

        /// <summary>
        /// Context of the current document. Destination subdocs are read and saved only through it.
        /// </summary>
        private PfrDocContext fDestDocContext;

        /// <summary>
        /// For Rsv to SzvM this holds one period, the quarter. For SzvM to Rsv it holds the
        /// quarter's three months in order, so index i matches fee number i + 1 in the Rsv record.
        /// </summary>
        private Period[] fSrcPeriods;          // периоды, в которых искать исходные сведения
        /// <summary>
        /// Set only in the Rsv to SzvM direction. The other direction leaves it 0 and takes the
        /// month number from the position in fSrcPeriods instead.
        /// </summary>
        private int fSrcSumNumber;            // 1,2,3 - номер месяца суммы дохода в РСВ

        /// <summary>
        /// Month names of the quarter followed by the year. Used only in the error shown when no
        /// month has a source document.
        /// </summary>
        private string fSrcPeriodsName;
        /// <summary>
        /// One flag per month in SzvM to Rsv, filled by Rsv_CheckSrcDocPresence. Months whose flag
        /// is false are not queried, and their fees in the destination are left as they are.
        /// </summary>
        private bool[] fIsFoundSrcDocInPeriods;


        /// <summary>
        /// Loaded for the document's year in Perform_SzvMToRsv. It is the threshold at which a
        /// monthly income is split between two Rsv main items.
        /// </summary>
        private decimal fMrot;

        /// <summary>
        /// Selected destination items of the right subdoc type whose PersonID is not empty. Only
        /// these items are processed.
        /// </summary>
        private List<SubDocExItem> fDestLinkedItems;
        private int fDestTotalItemsCount;     // только для известных типов сведений
        /// <summary>
        /// The counters are reset before collection and again before processing. Processed counts
        /// destination records that passed the filters in the chunk step. Found and NotFound divide
        /// Processed, and Changed counts saved records.
        /// </summary>
        private int fDestUnlinkedItemsCount;
        private int fDestProcessedItemsCount;
        private int fDestNotFoundInSrcItemsCount;
        private int fDestFoundInSrcItemsCount;
        private int fDestChangedItemsCount;

        /// <summary>
        /// Becomes true once any destination subdoc is saved. It is the return value of both
        /// transfers.
        /// </summary>
        private bool fChanged = false;
        /// <summary>
        /// Set when the user stops the progress loop. It adds an interruption note to the summary.
        /// </summary>
        private bool fIsStopped = false;
        /// <summary>
        /// Created fresh by each Perform method, shared by all its chunks, and cleared afterwards.
        /// </summary>
        private PfrActualSubDocsIterator fSrcSubDocsIterator;
        /// <summary>
        /// True only when the current document is a correction. Cancelling checks on destination
        /// records are applied only in that case.
        /// </summary>
        private bool fDestCanBeCalcelling = true;

        /// <summary>
        /// Uses a new instance per call, so no counters or periods carry over between runs. If
        /// LastError was set, it is shown and false is returned; otherwise the result tells whether
        /// any record was saved.
        /// </summary>
        public static bool TransferFromRsvToSzvM(Guid aDocID, PfrVolumeControl aVolumeControl)
        {
            var XH = new Rsv_SzvM_Interact_2025();
            var Result = XH.DoTransferFromRsvToSzvM(aDocID, aVolumeControl);
            if (CoreLib.Stuff.NotNullOrEmpty(XH.LastError))
            {
                OiDialogs.ErrorMsgBox(XH.LastError, cStdCaption);
                return false;
            }
            return Result;
        }

        /// <summary>
        /// Mirror of TransferFromRsvToSzvM for the opposite direction, with the same error handling
        /// and result.
        /// </summary>
        public static bool TransferFromSzvMToRsv(Guid aDocID, PfrVolumeControl aVolumeControl)
        {
            var XH = new Rsv_SzvM_Interact_2025();
            var Result = XH.DoTransferFromSzvMToRsv(aDocID, aVolumeControl);
            if (CoreLib.Stuff.NotNullOrEmpty(XH.LastError))
            {
                OiDialogs.ErrorMsgBox(XH.LastError, cStdCaption);
                return false;
            }
            return Result;
        }

        /// <summary>
        /// Commits pending edits in the control, then reloads the document. An empty Period.ID
        /// means the record no longer exists. InvalidateCache makes later subdoc reads come from
        /// storage. Each check step either sets LastError or returns false after the user declines.
        /// Processing and the result dialog run only when every step succeeded.
        /// </summary>
        protected bool DoTransferFromRsvToSzvM(Guid aDocID, PfrVolumeControl aVolumeControl)
        {
            LastError = null;
            aVolumeControl.CommitEditing();
            fDocID = aDocID;
            fDoc = DocSlot.LoadRecord(fDocID);
            if (Stuff.IsEmpty(fDoc.Period.ID))
            {
                LastError = "Текущий документ не найден в базе данных. Возможно, удален другим пользователем.";
                return false;
            }

            fDestDocContext = PfrDocContextProvider.GetDocContext(fDocID);   // файл ЕФС-1
            fDestDocContext.InvalidateCache();
            // The cancelling checks in the collect and chunk steps depend on this flag.
            fDestCanBeCalcelling = fDoc.IsCorrection();

            if (!BuildSrcPeriods_RsvToSzvM())
            {
                return false;
            }

            if (!SzvM_CheckSrcDocPresence())
            {
                return false;
            }

            if (!SzvM_CollectAndCheckDestContext(aVolumeControl))
            {
                return false;
            }

            // The result is fChanged, so a run in which every sum already matched returns false
            // even though the transfer succeeded.
            Perform_RsvToSzvM(aVolumeControl);
            ShowResults_RsvToSzvM();
            return fChanged;
        }

        /// <summary>
        /// Same sequence as DoTransferFromRsvToSzvM, but the source is up to three monthly
        /// documents and the destination is the quarterly Rsv document.
        /// </summary>
        protected bool DoTransferFromSzvMToRsv(Guid aDocID, PfrVolumeControl aVolumeControl)
        {
            LastError = null;
            aVolumeControl.CommitEditing();
            fDocID = aDocID;
            fDoc = DocSlot.LoadRecord(fDocID);
            if (Stuff.IsEmpty(fDoc.Period.ID))
            {
                LastError = "Текущий документ не найден в базе данных. Возможно, удален другим пользователем.";
                return false;
            }

            fDestDocContext = PfrDocContextProvider.GetDocContext(fDocID);   // файл РСВ
            fDestDocContext.InvalidateCache();
            fDestCanBeCalcelling = fDoc.IsCorrection();

            if (!BuildSrcPeriods_SzvMToRsv())
            {
                return false;
            }

            if (!Rsv_CheckSrcDocPresence())
            {
                return false;
            }

            if (!Rsv_CollectAndCheckDestContext(aVolumeControl))
            {
                return false;
            }

            Perform_SzvMToRsv(aVolumeControl);
            ShowResults_SzvMToRsv();
            return fChanged;
        }

        /// <summary>
        /// Only checks that an actual Rsv document exists in the quarter period. The returned ID is
        /// not kept, because each chunk queries the source subdocs by period and person again.
        /// </summary>
        private bool SzvM_CheckSrcDocPresence()
        {
            Guid? FSrcDocID = WcfDocQueries.GetActualDocInPeriod_Solo(fDoc.Stream.ID, fSrcPeriods[0].ID, cRsvTemplateType);
            if (Stuff.IsNullOrEmpty(FSrcDocID))
            {
                LastError = "В отчетном периоде \"" + fSrcPeriods[0].Caption() + "\" не найдено ни одного документа РСВ.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Looks for an actual SzvM document in each of the three months and records a flag per
        /// month. It fails only when all three are missing. A quarter with, say, only the first and
        /// third months present goes on and skips the second month.
        /// </summary>
        private bool Rsv_CheckSrcDocPresence()
        {
            Guid? FSrcDocID;
            fIsFoundSrcDocInPeriods = new bool[3];

            FSrcDocID = WcfDocQueries.GetActualDocInPeriod_Solo(fDoc.Stream.ID, fSrcPeriods[0].ID, cSzvMTemplateType);
            fIsFoundSrcDocInPeriods[0] = Stuff.NotNullOrEmpty(FSrcDocID);

            FSrcDocID = WcfDocQueries.GetActualDocInPeriod_Solo(fDoc.Stream.ID, fSrcPeriods[1].ID, cSzvMTemplateType);
            fIsFoundSrcDocInPeriods[1] = Stuff.NotNullOrEmpty(FSrcDocID);

            FSrcDocID = WcfDocQueries.GetActualDocInPeriod_Solo(fDoc.Stream.ID, fSrcPeriods[2].ID, cSzvMTemplateType);
            fIsFoundSrcDocInPeriods[2] = Stuff.NotNullOrEmpty(FSrcDocID);

            if (!fIsFoundSrcDocInPeriods[0] && !fIsFoundSrcDocInPeriods[1] && !fIsFoundSrcDocInPeriods[2])
            {
                LastError = "В отчетных периодах \"" + fSrcPeriodsName + "\" не найдено ни одного документа \"Персонифицированные сведения\".";
                return false;
            }

            return true;
        }


        /// <summary>
        /// Scans the selected items and counts only those of cSzvMSubDocType. Items of other types
        /// are ignored and do not appear in any count. For example, selecting five such items of
        /// which two have an empty PersonID gives a total of 5, 3 linked and 2 unlinked. It fails
        /// when nothing suitable or nothing linked is selected, and otherwise asks for
        /// confirmation.
        /// </summary>
        private bool SzvM_CollectAndCheckDestContext(PfrVolumeControl aControl)
        {
            string FMsg;
            Guid FPersonID;

            fDestLinkedItems = new List<SubDocExItem>();
            fDestTotalItemsCount = 0;
            fDestUnlinkedItemsCount = 0;
            fDestNotFoundInSrcItemsCount = 0;
            fDestFoundInSrcItemsCount = 0;

            foreach (var XItem in aControl.GetSelectedItems())
            {
                if (XItem.SubDocType == cSzvMSubDocType)
                {
                    fDestTotalItemsCount++;
                    FPersonID = XItem.PersonID;
                    if (Stuff.IsEmpty(FPersonID))
                    {
                        fDestUnlinkedItemsCount++;
                    }
                    else
                    {
                        fDestLinkedItems.Add(XItem);
                    }
                }
            }

            if (fDestTotalItemsCount == 0)
            {
                LastError = "Не выбрано ни одного сведения, подходящего для переноса.";
                return false;
            }

            // Reached only when some suitable items exist but all of them are unlinked. The
            // message gets an extra line when more than one was selected.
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

            // With one suitable item and a non-empty linked list, the only item is
            // fDestLinkedItems[0]. For several items, the cancelling check is done per record
            // during processing instead.
            if (fDestTotalItemsCount == 1)
            {
                if (fDestCanBeCalcelling)
                {
                    var FDestRec = fDestDocContext.ReadSubDoc(fDestLinkedItems[0].ID, false) as SzvM_2023.RootRec;
                    if (FDestRec != null)
                    {
                        if (FDestRec.IsCancelling)
                        {
                            LastError = "Выбранное сведение является аннулирующим. Перенос суммы в такое сведение не предусмотрен.";
                            return false;
                        }
                    }
                }

                FMsg = "Выполнять перенос суммы дохода из РСВ для указанного сведения?";
                if (!OiDialogs.YesNoMsgBox(FMsg, cStdCaption, MessageBoxDefaultButton.Button1))
                {
                    return false;
                }
            }
            else
            {
                // The long confirmation shows the quarter searched, the month number whose fee is
                // read, and the linked and unlinked counts. Declining returns false without an
                // error message.
                FMsg = null;
                FMsg = "В каждом из выбранных записей поле \"Сведения о сумме выплат...\" будет заполнено суммой, найденной в документе РСВ из соответствующего отчетного периода (р. 3.2.1 гр. 140).\nИз графы 140 РСВ будет взята сумма, соответствующая номеру месяца текущего документа.\nЕсли документ РСВ имеет уточнения, для каждого получателя дохода из цепочки уточнений будет взято самое последнее корректирующее сведение.\n\nОбратите внимание: перенос сумм будет работать только для записей, связанных со справочником сотрудников.\nСвязь со справочником должна присутствовать во всех документах-участниках: и в текущем, и во всей цепочке уточнений РСВ.\nСведения, не связанные со справочником сотрудников (хоть в текущем документе, хоть в РСВ), участия в переносе сумм не принимают.\nЕсли имеются сомнения, рекомендуется воспользоваться инструментом связывания (выпадающее меню по списку сведений, \"Связать со справочником сотрудников\").\n\nАннулирующие сведения в текущем документе изменены не будут. Отменённые сведения РСВ участия в переносе не принимают.\nЕсли в текущем документе у одного сотрудника имеется несколько сведений, будут изменены все из них.\nЕсли в цепочке РСВ у одного сотрудника имеется несколько актуальных неотменяющих сведений, будет взята сумма только из одного из них.\nЕсли в РСВ у сотрудника имеется несколько категорий, сумма дохода по соответствующему месяцу будет просуммирована по всем категориям.\n\nДокумент РСВ будет разыскиваться в следующем периоде: " + fSrcPeriods[0].Caption() + ". Сумма из гр. 140 будет браться из " + fSrcSumNumber.ToString() + "-го месяца.\nВы выбрали " + CoreLib.Lingua.ToStringWithUnit(fDestTotalItemsCount, "запись", "записи", "записей") + ".\nИз них связано со справочником сотрудников: " + fDestLinkedItems.Count.ToString() + ", не связано: " + fDestUnlinkedItemsCount.ToString() + ".\n\nВыполнять перенос сумм из РСВ?";
                if (!OiDialogs.YesNoMsgBox(FMsg, cStdCaption, MessageBoxDefaultButton.Button1))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Same collection and confirmation as SzvM_CollectAndCheckDestContext, but for Rsv
        /// records. A single record is rejected when its CorrType is Cancelling, and the
        /// confirmation names the months whose source documents were found.
        /// </summary>
        private bool Rsv_CollectAndCheckDestContext(PfrVolumeControl aControl)
        {
            string FMsg;
            Guid FPersonID;

            fDestLinkedItems = new List<SubDocExItem>();
            fDestTotalItemsCount = 0;
            fDestUnlinkedItemsCount = 0;
            fDestNotFoundInSrcItemsCount = 0;
            fDestFoundInSrcItemsCount = 0;

            foreach (var XItem in aControl.GetSelectedItems())
            {
                if (XItem.SubDocType == cRsvSubDocType)
                {
                    fDestTotalItemsCount++;
                    FPersonID = XItem.PersonID;
                    if (Stuff.IsEmpty(FPersonID))
                    {
                        fDestUnlinkedItemsCount++;
                    }
                    else
                    {
                        fDestLinkedItems.Add(XItem);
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

            if (fDestTotalItemsCount == 1)
            {
                if (fDestCanBeCalcelling)
                {
                    var FDestRec = fDestDocContext.ReadSubDoc(fDestLinkedItems[0].ID, false) as Rsv_2025.RootRec;
                    if (FDestRec != null)
                    {
                        if (FDestRec.CorrType == PfrCorrType.Cancelling)
                        {
                            LastError = "Выбранное сведение является отменяющим. Перенос суммы в такое сведение не предусмотрен.";
                            return false;
                        }
                    }
                }


                FMsg = "Выполнять перенос суммы дохода из \"Персонифицированных сведений\" для указанной записи?";
                if (!OiDialogs.YesNoMsgBox(FMsg, cStdCaption, MessageBoxDefaultButton.Button1))
                {
                    return false;
                }
            }
            else
            {
                FMsg = null;
                // Joins with ", " the captions of the months whose flag is set, in month order.
                string FFoundPeriods = "";

                if (fIsFoundSrcDocInPeriods[0])
                {
                    FFoundPeriods = Stuff.Combine(FFoundPeriods, ", ", fSrcPeriods[0].Caption());
                }
                if (fIsFoundSrcDocInPeriods[1])
                {
                    FFoundPeriods = Stuff.Combine(FFoundPeriods, ", ", fSrcPeriods[1].Caption());
                }
                if (fIsFoundSrcDocInPeriods[2])
                {
                    FFoundPeriods = Stuff.Combine(FFoundPeriods, ", ", fSrcPeriods[2].Caption());
                }

                FMsg = "В каждой из выбранных записей поле \"Сведения о сумме выплат... (140)\" будет заполнено суммами, найденными в документах \"Персонифицированные сведения\" из соответствующих отчетных периодов.\nДля трёх сумм графы 140 РСВ будут взяты суммы, найденные в документах \"Персонифицированные сведения\" соответствующих месяцев.\nЕсли документ \"Персонифицированные сведения\" имеет уточнения, для каждого получателя дохода из цепочки уточнений будет взято сведение с самым большим номером уточнения.\n\nОбратите внимание: перенос сумм будет работать только для записей, связанных со справочником сотрудников.\nСвязь со справочником должна присутствовать во всех документах-участниках: и в текущем, и во всей цепочке уточнений \"Персонифицированных сведений\".\nСведения, не связанные со справочником сотрудников (хоть в текущем документе, хоть в \"Персонифицированных сведениях\"), участия в переносе сумм не принимают.\nЕсли имеются сомнения, рекомендуется воспользоваться инструментом связывания (выпадающее меню по списку сведений, \"Связать со справочником сотрудников\").\n\nОтменяющие сведения в текущем документе изменены не будут. Аннулирующие сведения \"Персонифицированных сведений\" участия в переносе не принимают.\nЕсли в текущем документе у одного сотрудника имеется несколько сведений, будут изменены все из них.\nЕсли в цепочке \"Персонифицированных сведений\" у одного сотрудника имеется несколько актуальных неаннулирующих сведений (что обычно не допускается), будет взята сумма только из одного из них.\nЕсли документ \"Персонифицированные сведения\" в каком-то из месяцев отсутствует, сумма по этому месяцу в текущем документе изменена не будет.\nЕсли нужный сотрудник не найден в \"Персонифицированных сведениях\" в каком-то из месяцев, сумма \"отсутствующих\" месяцев изменена не будет.\n\nИз документа РСВ в изменении сумм участвуют только следующие тарифы: НР (ВЖНР, ВПНР), МС (ВЖМС, ВПМС), ИЦС (ВЖЦС, ВПЦС), ОВЭД (ВЖОВ, ВПОВ).\nПрочие тарифы игнорируются, имеющиеся в них суммы не меняются и никак не учитываются.\nЕсли у сотрудника имеется тариф НР (ВЖНР, ВПНР) и один из перечисленных тарифов (МС, ВЖМС, ...), сумма из \"Персонифицированных сведений\" будет разбита на МРОТ (помещается в НР) и остаток от неё (помещается в МС, ВЖМС...).\nЕсли же у сотрудника имеется или тариф НР (ВЖНР, ВПНР), или из перечисленных тарифов кроме НР (МС, ВЖМС, ...), но не обе группы одновременно, то сумма из \"Персонифицированных сведений\" будет целиком (без разбивки) помещена в этот тариф.\n\nДокумент \"Персонифицированные сведения\" найден в периодах: " + FFoundPeriods + ".\n\nВы выбрали " + CoreLib.Lingua.ToStringWithUnit(fDestTotalItemsCount, "запись", "записи", "записей") + ".\nИз них связано со справочником сотрудников: " + fDestLinkedItems.Count.ToString() + ", не связано: " + fDestUnlinkedItemsCount.ToString() + ".\n\nВыполнять перенос сумм из \"Персонифицированных сведений\"?";
                if (!OiDialogs.YesNoMsgBox(FMsg, cStdCaption, MessageBoxDefaultButton.Button1))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Maps the document's month to its quarter and to the fee number inside that quarter. For
        /// example, Month05 gives Quartal2 and fee 2, and Month12 gives Quartal4 and fee 3. A
        /// period that is not a single month fails in the first switch, so the second switch needs
        /// no default.
        /// </summary>
        private bool BuildSrcPeriods_RsvToSzvM()
        {
            B2WMonth FMonth = 0;
            Period FPeriod;

            fSrcSumNumber = 0;

            switch (fDoc.Period.Month)
            {
                case B2WMonth.Month01:
                case B2WMonth.Month02:
                case B2WMonth.Month03:
                    FMonth = B2WMonth.Quartal1;
                    break;
                case B2WMonth.Month04:
                case B2WMonth.Month05:
                case B2WMonth.Month06:
                    FMonth = B2WMonth.Quartal2;
                    break;
                case B2WMonth.Month07:
                case B2WMonth.Month08:
                case B2WMonth.Month09:
                    FMonth = B2WMonth.Quartal3;
                    break;
                case B2WMonth.Month10:
                case B2WMonth.Month11:
                case B2WMonth.Month12:
                    FMonth = B2WMonth.Quartal4;
                    break;
                default:
                    LastError = "Период отчетности документа не поддерживается.";
                    return false;
            }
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

            // The quarter period must exist as a record for the document's year. An empty ID means
            // it was not found.
            FPeriod = Period.LoadRecord(fDoc.Period.Year, FMonth);
            if (Stuff.IsEmpty(FPeriod.ID))
            {
                LastError = "Нужный период отчетности не найден.";
                return false;
            }

            fSrcPeriods = new Period[1];
            fSrcPeriods[0] = FPeriod;
            return true;
        }

        /// <summary>
        /// Maps a quarter to its three months. For example, Quartal3 gives Month07, Month08 and
        /// Month09. All three month periods must exist for the document's year, otherwise the
        /// transfer fails even if the source documents would be in the months that do exist. A
        /// period that is not a quarter is rejected.
        /// </summary>
        private bool BuildSrcPeriods_SzvMToRsv()
        {
            B2WMonth FMonth1 = 0;
            B2WMonth FMonth2 = 0;
            B2WMonth FMonth3 = 0;
            Period FPeriod1;
            Period FPeriod2;
            Period FPeriod3;

            fSrcSumNumber = 0;

            switch (fDoc.Period.Month)
            {
                case B2WMonth.Quartal1:
                    FMonth1 = B2WMonth.Month01;
                    FMonth2 = B2WMonth.Month02;
                    FMonth3 = B2WMonth.Month03;
                    fSrcPeriodsName = "январь, февраль, март";
                    break;
                case B2WMonth.Quartal2:
                    FMonth1 = B2WMonth.Month04;
                    FMonth2 = B2WMonth.Month05;
                    FMonth3 = B2WMonth.Month06;
                    fSrcPeriodsName = "апрель, май, июнь";
                    break;
                case B2WMonth.Quartal3:
                    FMonth1 = B2WMonth.Month07;
                    FMonth2 = B2WMonth.Month08;
                    FMonth3 = B2WMonth.Month09;
                    fSrcPeriodsName = "июль, август, сентябрь";
                    break;
                case B2WMonth.Quartal4:
                    FMonth1 = B2WMonth.Month10;
                    FMonth2 = B2WMonth.Month11;
                    FMonth3 = B2WMonth.Month12;
                    fSrcPeriodsName = "октябрь, ноябрь, декабрь";
                    break;
                default:
                    LastError = "Период отчетности документа не поддерживается.";
                    return false;
            }

            FPeriod1 = Period.LoadRecord(fDoc.Period.Year, FMonth1);
            FPeriod2 = Period.LoadRecord(fDoc.Period.Year, FMonth2);
            FPeriod3 = Period.LoadRecord(fDoc.Period.Year, FMonth3);
            if (Stuff.IsEmpty(FPeriod1.ID) || Stuff.IsEmpty(FPeriod2.ID) || Stuff.IsEmpty(FPeriod3.ID))
            {
                LastError = "Нужный период отчетности не найден.";
                return false;
            }

            fSrcPeriods = new Period[] { FPeriod1, FPeriod2, FPeriod3 };
            // The year is appended so that the error message names the months unambiguously.
            fSrcPeriodsName = fSrcPeriodsName + " " + fDoc.Period.Year.ToString();

            return true;
        }

        /// <summary>
        /// Splits the linked items into chunks of 256, so each source query covers a bounded set of
        /// persons. For example, 600 items give chunks of 256, 256 and 88. A user stop raises
        /// OiUserBreakException from the iteration and is caught here. Chunks already handled keep
        /// their saved changes, because each record is saved as it is processed.
        /// </summary>
        private void Perform_RsvToSzvM(PfrVolumeControl aControl)
        {
            fDestProcessedItemsCount = 0;
            fDestNotFoundInSrcItemsCount = 0;
            fDestFoundInSrcItemsCount = 0;
            fDestChangedItemsCount = 0;

            var FDestChunks = Stuff.SplitIntoChunksList(fDestLinkedItems, 256);

            fIsStopped = false;
            fSrcSubDocsIterator = new PfrActualSubDocsIterator();
            fSrcSubDocsIterator.DefaultIsUnleashed = false;


            // The first argument is whether there is more than one chunk.
            ProgressManager.ExecuteForMany(FDestChunks.Count > 1, x =>
                {
                    x.SetAppearance(true, 1, 0);
                    x.StopEnabled = true;
                    try
                    {
                        foreach (var XChunk in ProgressManager.IterateWithProgress(FDestChunks, x, new OiUserBreakException()))
                        {
                            Process_RsvToSzvM_Chunk(XChunk);
                        }
                    }
                    catch (OiUserBreakException)
                    {
                        fIsStopped = true;
                    }
                },
                "Проверка наличия ссылок из документов на удаляемых сотрудников...");

            fSrcSubDocsIterator = null;
        }

        /// <summary>
        /// Queries the quarter's actual Rsv subdocs for the distinct persons of the chunk. It skips
        /// cancelling and unlinked source records and indexes the rest by PfrPersonID. The lookup
        /// uses the PfrPersonID of each destination record as read from storage, not the PersonID
        /// of the list item.
        /// </summary>
        private void Process_RsvToSzvM_Chunk(List<SubDocExItem> aItems)
        {
            var FPersonIDs = aItems.Select(x => x.PersonID).Distinct().ToList();
            var FSrcDataTable = WcfPfrFormQueries.Rsv2025_GetRsvAllActualSubDocs_InPeriodForPersons(fDoc.Stream.ID, fSrcPeriods[0].ID, FPersonIDs);

            var FSrcRecs = new Dictionary<Guid, Rsv_2025.RootRec>();
            foreach (var XSrcRec in fSrcSubDocsIterator.EnumerateActualSubDocsTable<Rsv_2025.RootRec>(FSrcDataTable, cRsvSubDocType))
            {
                if (XSrcRec.CorrType == PfrCorrType.Cancelling || Stuff.IsEmpty(XSrcRec.PfrPersonID))
                {
                    continue;
                }

                FSrcRecs.Enrich(XSrcRec.PfrPersonID, XSrcRec);
            }

            foreach (var XDestItem in aItems)
            {
                var FDoc = fDestDocContext.ReadSubDoc(XDestItem.ID, true) as SzvM_2023.RootRec;
                // Records that cannot be read, are cancelling in a correction document, or have no
                // person are skipped. They are not counted in Processed or NotFound.
                if (FDoc == null)
                {
                    continue;
                }
                if (fDestCanBeCalcelling && FDoc.IsCancelling)
                {
                    continue;
                }
                if (Stuff.IsEmpty(FDoc.PfrPersonID))
                {
                    continue;
                }

                fDestProcessedItemsCount++;
                var FSrcRec = FSrcRecs.GetValueDef(FDoc.PfrPersonID);
                if (FSrcRec == null)
                {
                    fDestNotFoundInSrcItemsCount++;
                    continue;
                }

                if (FSrcRec.IsCancelling)
                {
                    fDestNotFoundInSrcItemsCount++;
                    continue;
                }

                fDestFoundInSrcItemsCount++;
                // The income is the sum of the chosen month's fee over every main record of the
                // person, so all categories add up. For example, two categories with 30000 and
                // 5000 in month 2 give an Income of 35000.
                decimal FValue = 0;
                foreach (var XMainRec in FSrcRec.MainRecs)
                {
                    FValue += XMainRec.GetFees(fSrcSumNumber);
                }
                // The record is saved only when the value differs. A person whose sum already
                // matches counts as found but not changed.
                if (FDoc.Income != FValue)
                {
                    FDoc.Income = FValue;
                    fDestDocContext.SaveExistingSubDoc(FDoc);
                    fChanged = true;
                    fDestChangedItemsCount++;
                }
            }
        }

        /// <summary>
        /// With one selected item, it shows a short message based on whether the person was found.
        /// It reports "transferred" even when the value was already equal. With several items, it
        /// lists the processed count and the found and not-found counts, plus the note about
        /// interruption.
        /// </summary>
        private void ShowResults_RsvToSzvM()
        {
            string FMsg = null;
            if (fDestTotalItemsCount == 1)
            {
                if (fDestFoundInSrcItemsCount > 0)
                {
                    FMsg = "Сумма перенесена.";
                }
                else
                {
                    FMsg = "Сведения по указанному лицу не найдены в документе РСВ (или являются отменяющими в РСВ).";
                }
                OiDialogs.InfoMsgBox(FMsg, cStdCaption);
                return;
            }

            FMsg = "Обработано неаннулирующих сведений в текущем документе: " + fDestProcessedItemsCount.ToString() + ".\n";
            if (fDestFoundInSrcItemsCount == 0)
            {
                FMsg = FMsg + "Ни по одному из этих сведений не найдено соответствующих им сведений в документе РСВ (не являющихся отменяющими).";
            }
            else
            {
                FMsg = FMsg + "Из них - тех, по которым найдены соответствующие сведения в документе РСВ: " + fDestFoundInSrcItemsCount.ToString() + " (суммы по ним перенесены в текущий документ).\n" + "Из них - тех, по которым НЕ найдены соответствующие сведения в документе РСВ: " + fDestNotFoundInSrcItemsCount.ToString() + " (суммы по ним оставлены без изменений).\n";
            }

            if (fIsStopped)
            {
                FMsg = FMsg + "\nПроцесс был прерван пользователем.";
            }

            OiDialogs.InfoMsgBox(FMsg, cStdCaption);
        }

        /// <summary>
        /// Same reporting as ShowResults_RsvToSzvM, with texts naming the monthly documents and
        /// "неотменяющих" records.
        /// </summary>
        private void ShowResults_SzvMToRsv()
        {
            string FMsg = null;
            if (fDestTotalItemsCount == 1)
            {
                if (fDestFoundInSrcItemsCount > 0)
                {
                    FMsg = "Сумма перенесена.";
                }
                else
                {
                    FMsg = "Сведения по указанному лицу не найдены в документах \"Персонифицированные сведения\" (или являются там аннулирующими).";
                }
                OiDialogs.InfoMsgBox(FMsg, cStdCaption);
                return;
            }

            FMsg = "Обработано неотменяющих сведений в текущем документе: " + fDestProcessedItemsCount.ToString() + ".\n";
            if (fDestFoundInSrcItemsCount == 0)
            {
                FMsg = FMsg + "Ни по одному из этих сведений не найдено соответствующих им сведений в документах \"Персонифицированные сведения\" (не являющихся аннулирующими).";
            }
            else
            {
                FMsg = FMsg + "Из них - тех, по которым найдены соответствующие сведения в документах \"Персонифицированные сведения\": " + fDestFoundInSrcItemsCount.ToString() + " (суммы по ним перенесены в текущий документ).\n" + "Из них - тех, по которым НЕ найдены соответствующие сведения в документах \"Персонифицированные сведения\": " + fDestNotFoundInSrcItemsCount.ToString() + " (суммы по ним оставлены без изменений).\n";
            }

            if (fIsStopped)
            {
                FMsg = FMsg + "\nПроцесс был прерван пользователем.";
            }

            OiDialogs.InfoMsgBox(FMsg, cStdCaption);
        }

        /// <summary>
        /// Same chunking and stop handling as Perform_RsvToSzvM. It also loads fMrot once for the
        /// document's year before any chunk is processed.
        /// </summary>
        private void Perform_SzvMToRsv(PfrVolumeControl aControl)
        {
            fDestProcessedItemsCount = 0;
            fDestNotFoundInSrcItemsCount = 0;
            fDestFoundInSrcItemsCount = 0;
            fDestChangedItemsCount = 0;

            var FDestChunks = Stuff.SplitIntoChunksList(fDestLinkedItems, 256);

            fIsStopped = false;
            fSrcSubDocsIterator = new PfrActualSubDocsIterator();
            fSrcSubDocsIterator.DefaultIsUnleashed = false;
            fMrot = PfrRatesDicts.GetMrot(fDoc.Period.Year);

            ProgressManager.ExecuteForMany(FDestChunks.Count > 1, x =>
                {
                    x.SetAppearance(true, 1, 0);
                    x.StopEnabled = true;
                    try
                    {
                        foreach (var XChunk in ProgressManager.IterateWithProgress(FDestChunks, x, new OiUserBreakException()))
                        {
                            Process_SzvMToRsv_Chunk(XChunk);
                        }
                    }
                    catch (OiUserBreakException)
                    {
                        fIsStopped = true;
                    }
                },
                "Проверка наличия ссылок из документов на удаляемых сотрудников...");

            fSrcSubDocsIterator = null;
        }

        /// <summary>
        /// For each month with a found document, it queries the actual SzvM subdocs of the chunk's
        /// persons. Non-cancelling, linked records are indexed per month by person. Months without
        /// a document keep a null table and an empty dictionary and are never read.
        /// </summary>
        private void Process_SzvMToRsv_Chunk(List<SubDocExItem> aItems)
        {
            var FPersonIDs = aItems.Select(x => x.PersonID).Distinct().ToList();
            var FSrcDataTables = new OiDataTable[3];
            for (int i = 0; i < 3; i++)
            {
                FSrcDataTables[i] = null;
                if (fIsFoundSrcDocInPeriods[i])
                {
                    FSrcDataTables[i] = WcfPfrFormQueries.GetAllActualSubDocs_InPeriodForPersons(fDoc.Stream.ID, fSrcPeriods[i].ID, cSzvMTemplateType, cSzvMSubDocType, FPersonIDs);
                }
            }

            var FSrcRecsSets = new Dictionary<Guid, SzvM_2023.RootRec>[3];
            for (int i = 0; i < 3; i++)
            {
                FSrcRecsSets[i] = new Dictionary<Guid, SzvM_2023.RootRec>();
            }
            for (int i = 0; i < 3; i++)
            {
                if (fIsFoundSrcDocInPeriods[i])
                {
                    foreach (var XSrcRec in fSrcSubDocsIterator.EnumerateActualSubDocsTable<SzvM_2023.RootRec>(FSrcDataTables[i], cSzvMSubDocType))
                    {
                        if (XSrcRec.IsCancelling || Stuff.IsEmpty(XSrcRec.PfrPersonID))
                        {
                            continue;
                        }

                        FSrcRecsSets[i].Enrich(XSrcRec.PfrPersonID, XSrcRec);
                    }
                }
            }

            foreach (var XDestItem in aItems)
            {
                var FDoc = fDestDocContext.ReadSubDoc(XDestItem.ID, true) as Rsv_2025.RootRec;
                if (FDoc == null)
                {
                    continue;
                }
                if (fDestCanBeCalcelling && FDoc.IsCancelling)
                {
                    continue;
                }
                if (Stuff.IsEmpty(FDoc.PfrPersonID))
                {
                    continue;
                }

                fDestProcessedItemsCount++;

                var FSrcRecs = new SzvM_2023.RootRec[3];
                for (int i = 0; i < 3; i++)
                {
                    FSrcRecs[i] = null;
                    if (fIsFoundSrcDocInPeriods[i])
                    {
                        FSrcRecs[i] = FSrcRecsSets[i].GetValueDef(FDoc.PfrPersonID);
                    }
                }

                // The person counts as not found only if no month has a non-cancelling source
                // record. One usable month is enough to count as found.
                if (!FSrcRecs.Any(x => x!= null && !x.IsCancelling))
                {
                    fDestNotFoundInSrcItemsCount++;
                    continue;
                }

                fDestFoundInSrcItemsCount++;

                // Picks the НР item and one other item, taken from the first group that matches in
                // this order: МС, ИЦС, ИНТЦ, ОВЭД, ПО. Within each group, the three codes are
                // tried in argument order.
                var FRsvNrItem = FindRsvMainItem(FDoc, "НР", "ВЖНР", "ВПНР");
                var FRsvWithDropItem = FindRsvMainItem(FDoc, "МС", "ВЖМС", "ВПМС");
                if (FRsvWithDropItem == null)
                {
                    FRsvWithDropItem = FindRsvMainItem(FDoc, "ИЦС", "ВЖЦС", "ВПЦС");
                }
                if (FRsvWithDropItem == null)
                {
                    FRsvWithDropItem = FindRsvMainItem(FDoc, "ИНТЦ", "ВЖТЦ", "ВПТЦ");
                }
                if (FRsvWithDropItem == null)
                {
                    FRsvWithDropItem = FindRsvMainItem(FDoc, "ОВЭД", "ВЖОВ", "ВПОВ");
                }
                if (FRsvWithDropItem == null)
                {
                    FRsvWithDropItem = FindRsvMainItem(FDoc, "ПО", "ВЖПО", "ВППО");
                }
                // A record with neither kind of item is counted as found but is left unchanged,
                // and no counter records it.
                if (FRsvNrItem == null && FRsvWithDropItem == null)
                {
                    continue;
                }

                bool FChanged = false;
                // Each month i that has a usable source sets fee i + 1; other months are left as
                // they are. With both items, a value at or above fMrot is split. For example, with
                // fMrot 20000, an income of 50000 puts 20000 in НР and 30000 in the other item. An
                // income of 15000 puts 15000 in НР and 0 in the other. With only one item, the
                // whole value goes there.
                for (int i = 0; i < 3; i++)
                {
                    if (fIsFoundSrcDocInPeriods[i] && FSrcRecs[i] != null && !FSrcRecs[i].IsCancelling)
                    {
                        var FValue = FSrcRecs[i].Income;
                        if (FRsvNrItem != null && FRsvWithDropItem != null)
                        {
                            if (FValue >= fMrot)
                            {
                                FRsvNrItem.SetFees(i + 1, fMrot);
                                FRsvWithDropItem.SetFees(i + 1, FValue - fMrot);
                            }
                            else
                            {
                                FRsvNrItem.SetFees(i + 1, FValue);
                                FRsvWithDropItem.SetFees(i + 1, 0);
                            }
                        }
                        else
                        {
                            var FRsvItem = FRsvNrItem;
                            if (FRsvItem == null) FRsvItem = FRsvWithDropItem;
                            if (FRsvItem == null)
                            {
                                break;
                            }
                            FRsvItem.SetFees(i + 1, FValue);
                        }

                        FChanged = true;
                    }
                }

                // The record is saved whenever any month was set, even if the amounts are
                // unchanged. Taxes are recalculated before saving, but only when AutoCalc is on,
                // so the saved record carries the new taxes.
                if (FChanged)
                {
                    if (FDoc.AutoCalc)
                    {
                        FDoc.RecalcTaxes();
                    }

                    fDestDocContext.SaveExistingSubDoc(FDoc);
                    fChanged = true;
                    fDestChangedItemsCount++;
                }
            }
        }

        /// <summary>
        /// Returns the first MainRec whose Code equals aCode1, otherwise aCode2, otherwise aCode3,
        /// and null if none matches. Null or empty codes are skipped. The order of the arguments
        /// sets the priority, so a record holding both ВЖНР and ВПНР yields the ВЖНР item.
        /// </summary>
        private Rsv_2025.MainRec FindRsvMainItem(Rsv_2025.RootRec aRec, string aCode1, string aCode2, string aCode3)
        {
            Rsv_2025.MainRec FRecDef;

            FRecDef = null;


            if (Stuff.NotNullOrEmpty(aCode1))
            {
                FRecDef = aRec.MainRecs.FirstOrDefault(x => x.Code == aCode1);
                if (FRecDef != null)
                {
                    return FRecDef;
                }
            }

            if (Stuff.NotNullOrEmpty(aCode2))
            {
                FRecDef = aRec.MainRecs.FirstOrDefault(x => x.Code == aCode2);
                if (FRecDef != null)
                {
                    return FRecDef;
                }
            }

            if (Stuff.NotNullOrEmpty(aCode3))
            {
                FRecDef = aRec.MainRecs.FirstOrDefault(x => x.Code == aCode3);
                if (FRecDef != null)
                {
                    return FRecDef;
                }
            }

            return null;
        }

        /// <summary>
        /// Plain holder that pairs a subdoc ID with its document ID, person ID and subdoc type.
        /// </summary>
        internal class TSrcSubDocItem
        {
            public long SubDocID;
            public Guid DocID;
            public Guid PersonID;
            public PfrSubDocType SubDocType;
        }
    }

}
