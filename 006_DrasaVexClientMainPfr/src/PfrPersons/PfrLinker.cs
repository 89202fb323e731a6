/*
 * Links the person records of a pension-fund document volume to the employer's employee directory.
 * LinkPersonsFromVolume resets state through InitLink and runs PrepareInfoFromVolume under a
 * progress dialog. That step loads the document's persons, loads the employer's existing persons,
 * groups the file persons into link items, collects directory candidates for each item, sets
 * decisions and severities, and preselects the first candidates, before the results form is shown
 * with this linker. MakeLinkBatch turns chosen items into link records. ExecuteLinkBatch sends
 * them to the server, marks linked persons and prunes fLinkItems. The fields filled during
 * preparation are read by every later step, so that order of calls is required.
 */
namespace DrasaVex.Client.Main.Pfr.PfrPersons {

    using System;
    using System.Collections.Generic;
    using System.Linq;

    using DevExpress.XtraEditors;

    using DrasaVex.Client.Main.Common.Dicts;
    using DrasaVex.Client.Main.Common.Records;
    using DrasaVex.Client.Main.Pfr.Implementers;
    using DrasaVex.Client.Main.Pfr.PfrPersons.Linking;
    using DrasaVex.Client.Main.Pfr.SDCore;
    using DrasaVex.CoreLib;
    using DrasaVex.CoreLib.Containers;
    using DrasaVex.CoreLib.Data;
    using DrasaVex.Domain.Enums;
    using DrasaVex.Domain.QueryRecords.Pfr;
    using DrasaVex.Domain.Queries;
    using DrasaVex.Client.UserInterface;

    /// <summary>
    /// Holds the state of one linking session: the document, its context, the field-set flags, the
    /// loaded file persons, the directory snapshot and the resulting link items.
    /// </summary>
    internal class PfrLinker {

        /// <summary>
        /// Thrown to stop preparation. LastError is set before the throw wherever a reason is
        /// known. LinkPersonsFromVolume swallows it, so the caller sees false through tmpOk staying
        /// false.
        /// </summary>
        public class TerminateException : Exception {
        }

        /// <summary>
        /// Passed to the progress iterators as the exception to raise when the user presses Stop.
        /// It derives from TerminateException, so its catch clauses must come before the base
        /// type's.
        /// </summary>
        public class UserBreakException : TerminateException {
        }


        /// <summary>
        /// Допустимо ли не строгое совпадение ФИО (MAX и Мах)
        /// </summary>
        public bool AllowNonStrictFioMatching = true;

        /// <summary>
        /// Cleared by InitLink and set by ExecuteLinkBatch as soon as any server reply matches a
        /// file person of the batch.
        /// </summary>
        public bool NeedReload;

        /// <summary>
        /// Признак того, что пользователь прервал связку (условно)
        /// </summary>
        public bool IsUserBreak;

        /// <summary>
        /// Document being linked; InitLink derives the doc context and employer ID from it, and
        /// BuildFilePersonsList reads its form number.
        /// </summary>
        protected DocSlot fDoc;

        protected PfrDocContext fDocContext;

        /// <summary>
        /// Taxpayer ID of the document stream's sender; it scopes both the directory load and every
        /// link call sent to the server.
        /// </summary>
        protected Guid fEmployerID;

        /// <summary>
        /// One entry per sub-document of the main linking type; after CombineFilePersons every
        /// entry has a ParentItem.
        /// </summary>
        protected List<FilePerson> fFilePersons;

        /// <summary>
        /// Scratch set reused by GetDistinctPersonsBy and cleared each time its enumeration starts,
        /// so two of those enumerations must not be interleaved; each foreach in
        /// DraftlyLinkCombinedItems finishes before the next begins.
        /// </summary>
        protected readonly HashSet<String> fDistinctDict = new HashSet<String>();

        /// <summary>
        /// Cleared by InitLink and set by BuildFilePersonsList to whether the field set carries INN
        /// or SNILS.
        /// </summary>
        protected bool fIsFieldSetLoaded;

        /// <summary>
        /// Flag set reported by the sub-document implementer; MakeLinkBatch checks it again to
        /// decide which file values may be written into the directory.
        /// </summary>
        protected PersonLinkFieldSet fFieldSet;

        /// <summary>
        /// Together with the following flags, decoded from fFieldSet in BuildFilePersonsList; they
        /// choose which keys are used for grouping and for directory lookups.
        /// </summary>
        protected bool fHasSnils;

        protected bool fHasInn;

        protected bool fHasBirthDate;

        protected bool fHasResidentStatus;

        protected bool fHasCitizenship;

        protected bool fHasGender;

        protected bool fHasPassport;

        /// <summary>
        /// True when passport series and number come as separate fields rather than one combined
        /// value.
        /// </summary>
        protected bool fIsSeparatedPassport;

        /// <summary>
        /// Snapshot of the employer's directory, loaded once per preparation;
        /// DraftlyLinkCombinedItems and CreateDictPerson look people up in it.
        /// </summary>
        protected ExistingPersonsList fExistingPersons;

        /// <summary>
        /// Groups of file persons taken to be the same individual; built by CombineFilePersons and
        /// pruned by ExecuteLinkBatch.
        /// </summary>
        protected List<LinkItem> fLinkItems;


        /// <summary>
        /// Identifier used for the first grouping pass; SNILS is preferred over INN when the field
        /// set has both.
        /// </summary>
        protected enum EnLinkPrimaryKey {
            None,
            Snils,
            Inn,
        }


        /// <summary>
        /// Null at the start of each public operation; any non-empty value means the operation
        /// failed.
        /// </summary>
        public string LastError;

        internal Guid EmployerID {
            get { return fEmployerID; }
        }

        internal PfrDocContext DocContext
        {
            get { return fDocContext; }
        }

        internal DocSlot Doc
        {
            get { return fDoc; }
        }


        /// <summary>
        /// Returns true only when preparation succeeded, no error was recorded, at least one link
        /// item exists, and LastError is still empty after the results form returns, so an error
        /// recorded while the form runs also makes the result false.
        /// </summary>
        public bool LinkPersonsFromVolume(DocSlot aDoc, IReadOnlyList<SubDocExItem> aItems) {
            LastError = null;
            IsUserBreak = false;

            fDoc = aDoc;

            InitLink();

            var tmpOk = false;
            // tmpOk is captured by the lambda and stays false when either exception ends the work
            // early.
            ProgressManager.Execute(x => {
                try {
                    tmpOk = PrepareInfoFromVolume(aItems, x);
                }
                catch (UserBreakException) {
                    IsUserBreak = true;
                }
                catch (TerminateException) {
                }
            }, "Сбор информации о связываемых сотрудниках ...");

            // False here means preparation was stopped, either by a recorded error or by the user.
            if (!tmpOk) {
                return false;
            }
            if (LastError.NotNullOrEmpty()) {
                return false;
            }
            // Every file person ends up in some link item, so this triggers only when no items
            // were built at all.
            if (fLinkItems.Count == 0) {
                LastError = "Не найдено записей, пригодных к связыванию.";
                return false;
            }

            // The form receives the linker itself, along with the grouped items and the context it
            // needs to show them.
            var tmpData = new LinkFirstResultsForm.TData {
                Linker = this,
                EmployerID = fEmployerID,
                DbName = fDocContext.DbName,
                FieldSet = fFieldSet,
                Items = fLinkItems
            };

            LinkFirstResultsForm.Execute(tmpData);

            return LastError.IsNullOrEmpty();
        }

        /// <summary>
        /// Sends the given sub-document IDs to the server's unlink call. It returns true whenever
        /// that call returns without throwing. InitLink runs first because the call needs the
        /// database name from the doc context.
        /// </summary>
        public bool UnlinkPersonsFromVolume(DocSlot aDoc, IReadOnlyList<Int64> aItems) {
            LastError = null;

            fDoc = aDoc;

            InitLink();
            var tmpItems = aItems.ToArray();
            WcfPfrPersonQueries.UnlinkSubDocs_Solo(fDocContext.DbName, tmpItems);
            return true;
        }

        /// <summary>
        /// Must run before any step that reads fDocContext or fEmployerID. The context cache is
        /// invalidated so the preparation works on fresh data.
        /// </summary>
        private void InitLink() {
            NeedReload = false;
            fDocContext = PfrDocContextProvider.GetDocContext(fDoc);
            fDocContext.InvalidateCache();

            fIsFieldSetLoaded = false;

            fEmployerID = fDoc.Stream.Sender.TaxpayerID;
        }
        
        /// <summary>
        /// Repeats InitLink's reset of NeedReload, the doc context, the field-set flag and the
        /// employer ID.
        /// </summary>
        private void InitUnlink()
        {
            NeedReload = false;
            fDocContext = PfrDocContextProvider.GetDocContext(fDoc);
            fDocContext.InvalidateCache();

            fIsFieldSetLoaded = false;

            fEmployerID = fDoc.Stream.Sender.TaxpayerID;
        }
        
        /// <summary>
        /// Splits the progress range: 0 to 0.75 for reading the document, 0.75 to 0.9 for loading
        /// the directory, and the rest for the four in-memory steps. Those steps must run in order:
        /// grouping creates fLinkItems, lookups fill DictPersons, decisions read both counts, and
        /// selections take the first entries. The method either returns true or throws.
        /// </summary>
        private bool PrepareInfoFromVolume(IReadOnlyList<SubDocExItem> aItems, IProgressBlock aProgress) {
            aProgress.SetAppearance(true, 1, 1);
            using (var tmpProgress = ProgressManager.CreateProjected(aProgress, 0.0, 0.75, ProjectedCaption.CaptionToCaption_SubCaptionToSubCaption)) {
                fFilePersons = BuildFilePersonsList(aItems, tmpProgress);
            }

            // Covers both a volume with no sub-documents of the main type and one whose reads
            // produced nothing.
            if (fFilePersons.Count == 0) {
                LastError = "Записи, пригодные к связыванию со справочником сотрудников, не найдены.";
                throw new TerminateException();
            }

            aProgress.SubCaption = "Загрузка справочника сотрудников...";
            using (ProgressManager.CreateProjected(aProgress, 0.75, 0.9, ProjectedCaption.CaptionToCaption_SubCaptionToSubCaption)) {
                fExistingPersons = new ExistingPersonsList();
                fExistingPersons.LoadFromEmployer(fEmployerID);
            }

            aProgress.SubCaption = "Предварительное связывание...";
            CombineFilePersons();
            DraftlyLinkCombinedItems();
            MakeDecisions();
            MakeFirstSelections();

            return true;
        }


        /// <summary>
        /// Resolves the document implementer from the form number, then the sub-document type used
        /// for linking, then that type's linking implementer and field set; any missing piece ends
        /// the run with a TerminateException. The IDs of the matching sub-documents are then
        /// fetched from the server in chunks, and the implementer builds one FilePerson per
        /// sub-document.
        /// </summary>
        private List<FilePerson> BuildFilePersonsList(IReadOnlyList<SubDocExItem> aItems, IProgressBlock aProgress) {
            aProgress.Caption = "Загрузка сведений о связываемых записях из документа...";

            var tmpList = new List<FilePerson>();
            aProgress.StopEnabled = true;

            var tmpDocImplementer = ImplementersProvider.GetDocImplementer(fDoc.DocForm.FormNum);
            var tmpMainSubDocType = tmpDocImplementer.GetSubDocTypeForPersonLinking();
            if (tmpMainSubDocType == PfrSubDocType.None) {
                LastError = "Связывание со справочником сотрудников для данной отчетной формы не реализовано.";
                throw new TerminateException();
            }
            var tmpSubDocImplementer = ImplementersProvider.GetSubDocImplementer(tmpMainSubDocType);
            // The cast yields null when the sub-document implementer does not support person
            // linking.
            var tmpPersonLinkImplementer = tmpSubDocImplementer as IPfrSubDocPersonLinkingImplementer;
            if (tmpPersonLinkImplementer == null) {
                LastError = "Связывание со справочником сотрудников для данного типа сведений не реализовано.";
                throw new TerminateException();
            }

            var tmpCellKeys = tmpPersonLinkImplementer.GetCellKeysForLoadRecord();

            var tmpFieldSet = tmpPersonLinkImplementer.GetFieldSet();
            if (tmpFieldSet == PersonLinkFieldSet.None) {
                LastError = "Связывание со справочником сотрудников для данного типа сведений не реализовано (2).";
                throw new TerminateException();
            }
            fFieldSet = tmpFieldSet;
            
            // Example: a field set of HasSnils plus PassportCombinedSerAndNum gives fHasSnils and
            // fHasPassport true, fIsSeparatedPassport false, and all other flags false.
            fHasInn = (tmpFieldSet & PersonLinkFieldSet.HasInn) != 0;
            fHasSnils = (tmpFieldSet & PersonLinkFieldSet.HasSnils) != 0;
            fHasBirthDate = (tmpFieldSet & PersonLinkFieldSet.HasBirthDate) != 0;
            fHasResidentStatus = (tmpFieldSet & PersonLinkFieldSet.HasResidentStatus) != 0;
            fHasCitizenship = (tmpFieldSet & PersonLinkFieldSet.HasCitizenship) != 0;
            fHasGender = (tmpFieldSet & PersonLinkFieldSet.HasGender) != 0;
            fHasPassport = (tmpFieldSet & (PersonLinkFieldSet.PassportSeparateSerAndNum | PersonLinkFieldSet.PassportCombinedSerAndNum)) != 0;
            fIsSeparatedPassport = (tmpFieldSet & PersonLinkFieldSet.PassportSeparateSerAndNum) != 0;

            fIsFieldSetLoaded = fHasInn || fHasSnils;

            // Only sub-documents of the main linking type are read; items of other types in the
            // selection are ignored.
            var tmpSubDocIDs = aItems
                .Where(x => x.SubDocType == tmpMainSubDocType)
                .Select(x => x.ID).ToList() ;
            if (tmpSubDocIDs.Count == 0) {
                return tmpList;
            }

            var tmpExFields = new PfrSubDocExpressFields();
            // Sized for one chunk of 64 sub-documents times the number of cell keys; for example,
            // 5 keys reserve 320 cells.
            var tmpSubDocCells = new LightCellsStorage(64 * tmpCellKeys.Count);

            // Example: 150 IDs give chunks of 64, 64 and 22, each fetched in one server call.
            var tmpSubDocChunks = tmpSubDocIDs.SplitIntoChunksList(64);

            // Maps chunk progress onto 0.05–0.95 of this block and throws the given
            // UserBreakException when the user stops.
            foreach (var tmpChunk in ProgressManager.IterateWithProgressInRange(tmpSubDocChunks, aProgress, new UserBreakException(), 0.05, 0.95)) {
                var tmpContent = WcfPfrDocQueries.GetSubdocsLightContentBuffered_Solo(fDocContext.DbName, tmpChunk, tmpCellKeys);

                // Columns are looked up again for each chunk because every server reply comes as
                // its own table pair.
                var tmpIdColumn = tmpContent.ExFields.FindColumn(@"ID");
                var tmpEmployerColumn = tmpContent.ExFields.FindColumn(@"PersonID");
                var tmpSurnameColumn = tmpContent.ExFields.FindColumn(@"Surname");
                var tmpNameColumn = tmpContent.ExFields.FindColumn(@"Name");
                var tmpPatronymicColumn = tmpContent.ExFields.FindColumn(@"Patronymic");
                var tmpNumColumn = tmpContent.ExFields.FindColumn(@"Num");
                var tmpExData1Column = tmpContent.ExFields.FindColumn(@"ExData1");
                var tmpExData2Column = tmpContent.ExFields.FindColumn(@"ExData2");
                var tmpExData3Column = tmpContent.ExFields.FindColumn(@"ExData3");
                
                var tmpSnilsColumn = tmpContent.ExFields.FindColumn(@"Snils");
                var tmpInnColumn = tmpContent.ExFields.FindColumn(@"Inn");
                var tmpBirthDateColumn = tmpContent.ExFields.FindColumn(@"BirthDate");
                var tmpPassportTypeColumn = tmpContent.ExFields.FindColumn(@"PaspType");
                var tmpPassportCombinedNumberColumn = tmpContent.ExFields.FindColumn(@"PaspSeries");
                var tmpPassportNumberColumn = tmpContent.ExFields.FindColumn(@"PaspNumber");

                var tmpSubDocColumn = tmpContent.Cells.FindColumn(@"SubDocID");
                var tmpKeyColumn = tmpContent.Cells.FindColumn(@"Key");
                var tmpValueColumn = tmpContent.Cells.FindColumn(@"Value");

                // Cleared per chunk so cells of the previous chunk's sub-documents are not seen
                // while filling this chunk's persons.
                tmpSubDocCells.Clear();

                // The cells table holds one row per sub-document, key and value; the rows are
                // loaded into the storage before any person is built.
                foreach (var tmpCellsRow in tmpContent.Cells.Rows) {
                    var tmpSubDocId = tmpCellsRow.GetInt64(tmpSubDocColumn);
                    var tmpCellKey = tmpCellsRow.GetEnum32<PfrKey>(tmpKeyColumn);
                    var tmpValue = tmpCellsRow.GetString(tmpValueColumn);
                    tmpSubDocCells.IntSetValue(tmpSubDocId, tmpCellKey, tmpValue);
                }

                // tmpExFields is one reused object; each listed field is reassigned for every row
                // before FillPerson reads it.
                foreach (var tmpExFieldsRow in tmpContent.ExFields.Rows) {

                    var tmpId = tmpExFieldsRow.GetInt64(tmpIdColumn);
                    tmpExFieldsRow.GetNuGuid(tmpEmployerColumn);

                    tmpExFields.Surname = tmpExFieldsRow.GetString(tmpSurnameColumn);
                    tmpExFields.Name = tmpExFieldsRow.GetString(tmpNameColumn);
                    tmpExFields.Patronymic = tmpExFieldsRow.GetString(tmpPatronymicColumn);
                    tmpExFields.Num = tmpExFieldsRow.GetNuInt32(tmpNumColumn);
                    tmpExFields.ExData1 = tmpExFieldsRow.GetString(tmpExData1Column);
                    tmpExFields.ExData2 = tmpExFieldsRow.GetString(tmpExData2Column);
                    tmpExFields.ExData3 = tmpExFieldsRow.GetString(tmpExData3Column);

                    tmpExFields.Snils = tmpExFieldsRow.GetString(tmpSnilsColumn);
                    tmpExFields.Inn = tmpExFieldsRow.GetString(tmpInnColumn);
                    tmpExFields.BirthDate = tmpExFieldsRow.GetNuDateTime(tmpBirthDateColumn);
                    tmpExFields.PaspType = tmpExFieldsRow.GetNuInt32(tmpPassportTypeColumn);
                    tmpExFields.PaspSeries = tmpExFieldsRow.GetString(tmpPassportCombinedNumberColumn);
                    tmpExFields.PaspNumber = tmpExFieldsRow.GetString(tmpPassportNumberColumn);

                    //  формируем и заполняем поля записи
                    tmpSubDocCells.SetCurrentSubDocID(tmpId);

                    var tmpFilePerson = new FilePerson();
                    tmpFilePerson.SubDocID = tmpId;
                    // The implementer decides how express fields and cells map onto the person's
                    // properties.
                    tmpPersonLinkImplementer.FillPerson(tmpExFields, tmpSubDocCells, tmpFilePerson);

                    // Values are trimmed here so that the key building and emptiness checks in
                    // later steps see the trimmed text.
                    tmpFilePerson.Surname = tmpFilePerson.Surname.XTrim();
                    tmpFilePerson.Name = tmpFilePerson.Name.XTrim();
                    tmpFilePerson.Patronymic = tmpFilePerson.Patronymic.XTrim();
                    tmpFilePerson.Inn = tmpFilePerson.Inn.XTrim();
                    tmpFilePerson.Snils = tmpFilePerson.Snils.XTrim();
                    
                    tmpFilePerson.SerNum = tmpFilePerson.SerNum.XTrim();
                    tmpFilePerson.PaspSeries = tmpFilePerson.PaspSeries.XTrim();
                    tmpFilePerson.PaspNumber = tmpFilePerson.PaspNumber.XTrim();

                    tmpList.Add(tmpFilePerson);
                }

            }

            aProgress.StopEnabled = false;

            return tmpList;
        }


        /// <summary>
        /// Groups file persons in passes. The first pass keys on the primary identifier and creates
        /// items. Each later pass runs only if some persons are still ungrouped, and it only
        /// attaches them to existing items: by INN when the primary was SNILS, then by passport,
        /// then by name with or without birth date. Persons left over get solo items. Every person
        /// ends with exactly one ParentItem.
        /// </summary>
        private void CombineFilePersons() {
            fLinkItems = new List<LinkItem>();
            
            var tmpHasRest = true;
            var tmpPrimaryDict = new Dictionary<String, LinkItem>();
            var tmpPrimaryKey = EnLinkPrimaryKey.None;
            // Without SNILS or INN in the field set no grouping is possible, and the run stops
            // with an error.
            if (fHasSnils) {
                tmpPrimaryKey = EnLinkPrimaryKey.Snils;
            }
            else if (fHasInn) {
                tmpPrimaryKey = EnLinkPrimaryKey.Inn;
            }
            else {
                LastError = "Отсутствуют ИНН или СНИЛС, по которым возможно связывание.";
                throw new TerminateException();
            }
            // Persons without a primary value are skipped here. Example: SNILS values A, A and
            // empty give one item holding the first two persons, while the third stays ungrouped.
            // Items are appended in order of first appearance.
            foreach (var tmpFilePerson in fFilePersons) {
                string tmpKey = null;
                if (tmpPrimaryKey == EnLinkPrimaryKey.Snils) {
                    if (tmpFilePerson.Snils.NotNullOrEmpty()) {
                        tmpKey = LinkUtils.SnilsKey(tmpFilePerson.Snils);
                    }
                }
                else if (tmpPrimaryKey == EnLinkPrimaryKey.Inn) {
                    if (tmpFilePerson.Inn.NotNullOrEmpty()) {
                        tmpKey = LinkUtils.InnKey(tmpFilePerson.Inn);
                    }
                }

                if (tmpKey != null) {
                    var tmpItem = tmpPrimaryDict.GetValueDef(tmpKey);
                    if (tmpItem == null) {
                        tmpItem = new LinkItem();
                        tmpPrimaryDict.Add(tmpKey, tmpItem);
                        fLinkItems.Add(tmpItem);
                    }
                    tmpItem.FilePersons.Add(tmpFilePerson);
                    tmpFilePerson.ParentItem = tmpItem;
                }
            }
            tmpHasRest = fFilePersons.Any(x => x.ParentItem == null);

            // Runs only when the primary pass used SNILS, since an INN primary pass already
            // grouped by INN.
            if (tmpHasRest && tmpPrimaryKey == EnLinkPrimaryKey.Snils) {
                // The map holds every person with an INN, grouped or not, so an ungrouped person
                // can find a grouped one with the same key. Example: P1 has SNILS X and INN 7, P2
                // has only INN 7; P2 joins P1's item.
                var tmpMultiMap = new MultiMap<String, FilePerson>();
                foreach (var tmpFilePerson in fFilePersons) {
                    if (tmpFilePerson.Inn.NotNullOrEmpty()) {
                        var tmpKey = LinkUtils.InnKey(tmpFilePerson.Inn);
                        tmpMultiMap.Add(tmpKey, tmpFilePerson);
                    }
                }
                foreach (var tmpFilePerson in fFilePersons) {
                    if (tmpFilePerson.ParentItem == null && tmpFilePerson.Inn.NotNullOrEmpty()) {
                        var tmpKey = LinkUtils.InnKey(tmpFilePerson.Inn);
                        var tmpCollection = tmpMultiMap.GetValues(tmpKey);
                        // Only an already grouped person in the bucket can serve as the anchor;
                        // when none exists the person stays ungrouped and no new item is made.
                        var tmpItem = tmpCollection.FirstOrDefault(x => x.ParentItem != null);
                        if (tmpItem != null) {
                            tmpItem.ParentItem.FilePersons.Add(tmpFilePerson);
                            tmpFilePerson.ParentItem = tmpItem.ParentItem;
                        }
                    }
                }

                tmpHasRest = fFilePersons.Any(x => x.ParentItem == null);
            }

            // Same attach-only pass keyed on passport series and number, run when the field set
            // has passport data and persons remain.
            if (tmpHasRest && fHasPassport) {
                var tmpMultiMap = new MultiMap<String, FilePerson>();
                foreach (var tmpFilePerson in fFilePersons) {
                    if (LinkUtils.HasEnoughPassportSerNum(tmpFilePerson)) {
                        var tmpKey = LinkUtils.PassportKey(tmpFilePerson);
                        tmpMultiMap.Add(tmpKey, tmpFilePerson);
                    }
                }
                foreach (var tmpFilePerson in fFilePersons) {
                    if (tmpFilePerson.ParentItem == null && LinkUtils.HasEnoughPassportSerNum(tmpFilePerson)) {
                        var tmpKey = LinkUtils.PassportKey(tmpFilePerson);
                        var tmpCollection = tmpMultiMap.GetValues(tmpKey);
                        var tmpItem = tmpCollection.FirstOrDefault(x => x.ParentItem != null);
                        if (tmpItem != null) {
                            tmpItem.ParentItem.FilePersons.Add(tmpFilePerson);
                            tmpFilePerson.ParentItem = tmpItem.ParentItem;
                        }
                    }
                }

                tmpHasRest = fFilePersons.Any(x => x.ParentItem == null);
            }

            // Strict and non-strict maps are kept apart. The birth-date maps take only persons
            // that have a birth date, and the non-strict maps are filled only when
            // AllowNonStrictFioMatching is set.
            if (tmpHasRest) {
                var tmpFioAndBirthDateMap1 = new MultiMap<String, FilePerson>();//	строгий
                var tmpFioAndBirthDateMap2 = new MultiMap<String, FilePerson>();//	нестрогий
                var tmpFioMap1 = new MultiMap<String, FilePerson>();			//	строгий
                var tmpFioMap2 = new MultiMap<String, FilePerson>();			//	нестрогий

                foreach (var tmpFilePerson in fFilePersons) {
                    if (LinkUtils.HasEnoughFio(tmpFilePerson)) {
                        if (fHasBirthDate && tmpFilePerson.BirthDate.NotNullOrEmpty()) {
                            string tmpKey;

                            tmpKey = LinkUtils.FioAndBirthDateKey(tmpFilePerson, true);
                            tmpFioAndBirthDateMap1.Add(tmpKey, tmpFilePerson);

                            if (AllowNonStrictFioMatching) {
                                tmpKey = LinkUtils.FioAndBirthDateKey(tmpFilePerson, false);
                                tmpFioAndBirthDateMap2.Add(tmpKey, tmpFilePerson);
                            }
                        }

                        {
                            var tmpKey = LinkUtils.FioKey(tmpFilePerson, true);
                            tmpFioMap1.Add(tmpKey, tmpFilePerson);

                            if (AllowNonStrictFioMatching) {
                                tmpKey = LinkUtils.FioKey(tmpFilePerson, false);
                                tmpFioMap2.Add(tmpKey, tmpFilePerson);
                            }
                        }
                    }
                }

                // Lookup order per person: strict name plus birth date, non-strict name plus birth
                // date, strict name, non-strict name; the first bucket holding a grouped person
                // wins. A person whose name matches but whose birth date differs can therefore
                // still join through the name-only keys.
                foreach (var tmpFilePerson in fFilePersons) {
                    if (tmpFilePerson.ParentItem == null && LinkUtils.HasEnoughFio(tmpFilePerson)) {

                        IReadOnlyCollection<FilePerson> tmpCollection = null;
                        FilePerson tmpItem = null;

                        if (fHasBirthDate && tmpFilePerson.BirthDate.NotNullOrEmpty()) {
                            var tmpKey = LinkUtils.FioAndBirthDateKey(tmpFilePerson, true);
                            tmpCollection = tmpFioAndBirthDateMap1.GetValues(tmpKey);
                            tmpItem = tmpCollection.FirstOrDefault(x => x.ParentItem != null);

                            if (AllowNonStrictFioMatching && tmpItem == null) {
                                tmpKey = LinkUtils.FioAndBirthDateKey(tmpFilePerson, false);
                                tmpCollection = tmpFioAndBirthDateMap2.GetValues(tmpKey);
                                tmpItem = tmpCollection.FirstOrDefault(x => x.ParentItem != null);
                            }
                        }

                        if (tmpItem == null) {
                            var tmpKey = LinkUtils.FioKey(tmpFilePerson, true);
                            tmpCollection = tmpFioMap1.GetValues(tmpKey);
                            tmpItem = tmpCollection.FirstOrDefault(x => x.ParentItem != null);

                            if (AllowNonStrictFioMatching && tmpItem == null) {
                                tmpKey = LinkUtils.FioKey(tmpFilePerson, false);
                                tmpCollection = tmpFioMap2.GetValues(tmpKey);
                                tmpItem = tmpCollection.FirstOrDefault(x => x.ParentItem != null);
                            }
                        }


                        if (tmpItem != null) {
                            tmpItem.ParentItem.FilePersons.Add(tmpFilePerson);
                            tmpFilePerson.ParentItem = tmpItem.ParentItem;
                        }
                    }
                }

                tmpHasRest = fFilePersons.Any(x => x.ParentItem == null);
            }

            // Each person still ungrouped gets an item of its own, marked with a DontLink decision
            // and a message about insufficient data.
            if (tmpHasRest) {
                foreach (var tmpFilePerson in fFilePersons) {
                    if (tmpFilePerson.ParentItem == null) {
                        var tmpItem = new LinkItem();
                        tmpItem.FilePersons.Add(tmpFilePerson);
                        tmpFilePerson.ParentItem = tmpItem;
                        tmpItem.Decision = EnLinkDecision.DontLink;
                        tmpItem.Message = "Запись не содержит достаточного количества данных для связывания.";

                        fLinkItems.Add(tmpItem);
                    }
                }
            }
        }

        /// <summary>
        /// For every item and every criterion the field set allows, looks up the directory once per
        /// distinct key among the item's file persons and passes each result to DictPersons with a
        /// flag naming the criterion. The order is SNILS, INN, name with passport (strict, then
        /// non-strict), passport alone, name with birth date (strict, then non-strict), then name
        /// alone (strict, then non-strict).
        /// </summary>
        private void DraftlyLinkCombinedItems() {
            foreach (var tmpItem in fLinkItems) {
                if (fHasSnils) {
                    foreach (var tmpPerson in GetDistinctPersonsBy(tmpItem.FilePersons, x => LinkUtils.SnilsKey(x.Snils), x => LinkUtils.HasGoodSnils(x))) {
                        tmpItem.DictPersons.Add(fExistingPersons.FindBySnils(tmpPerson.Snils), EnLinkMatch.Snils);
                    }
                }
                if (fHasInn) {
                    foreach (var tmpPerson in GetDistinctPersonsBy(tmpItem.FilePersons, x => LinkUtils.InnKey(x.Inn), x => LinkUtils.HasGoodInn(x))) {
                        tmpItem.DictPersons.Add(fExistingPersons.FindByInn(tmpPerson.Inn), EnLinkMatch.Inn);
                    }
                }

                if (fHasPassport) {
                    foreach (var tmpPerson in GetDistinctPersonsBy(tmpItem.FilePersons, x => LinkUtils.FioAndPassportKey(x, true), x => LinkUtils.HasEnoughFio(x) && LinkUtils.HasEnoughPassportSerNum(x))) {
                        tmpItem.DictPersons.Add(fExistingPersons.FindByFioAndPassport(tmpPerson.Surname, tmpPerson.Name, tmpPerson.Patronymic, 0, tmpPerson.SerNum, true), EnLinkMatch.Passport | EnLinkMatch.FioStrict);
                    }

                    if (AllowNonStrictFioMatching) {
                        foreach (var tmpPerson in GetDistinctPersonsBy(tmpItem.FilePersons, x => LinkUtils.FioAndPassportKey(x, false), x => LinkUtils.HasEnoughFio(x) && LinkUtils.HasEnoughPassportSerNum(x))) {
                            tmpItem.DictPersons.Add(fExistingPersons.FindByFioAndPassport(tmpPerson.Surname, tmpPerson.Name, tmpPerson.Patronymic, 0, tmpPerson.SerNum, false), EnLinkMatch.Passport | EnLinkMatch.FioNonStrict);
                        }
                    }
                    foreach (var tmpPerson in GetDistinctPersonsBy(tmpItem.FilePersons, x => LinkUtils.PassportKey(x), x => LinkUtils.HasEnoughPassportSerNum(x))) {
                        tmpItem.DictPersons.Add(fExistingPersons.FindByPassport(tmpPerson.PassportType, tmpPerson.SerNum), EnLinkMatch.Passport);
                    }
                }

                if (fHasBirthDate) {
                    foreach (var tmpPerson in GetDistinctPersonsBy(tmpItem.FilePersons, x => LinkUtils.FioAndBirthDateKey(x, true), x => LinkUtils.HasEnoughFio(x) && x.BirthDate.NotNullOrEmpty())) {
                        tmpItem.DictPersons.Add(fExistingPersons.FindByFioAndBirthDate(tmpPerson.Surname, tmpPerson.Name, tmpPerson.Patronymic, tmpPerson.BirthDate, true), EnLinkMatch.FioStrict | EnLinkMatch.BirthDate);
                    }

                    if (AllowNonStrictFioMatching) {
                        foreach (var tmpPerson in GetDistinctPersonsBy(tmpItem.FilePersons, x => LinkUtils.FioAndBirthDateKey(x, false), x => LinkUtils.HasEnoughFio(x) && x.BirthDate.NotNullOrEmpty())) {
                            tmpItem.DictPersons.Add(fExistingPersons.FindByFioAndBirthDate(tmpPerson.Surname, tmpPerson.Name, tmpPerson.Patronymic, tmpPerson.BirthDate, false), EnLinkMatch.FioNonStrict | EnLinkMatch.BirthDate);
                        }
                    }
                }

                foreach (var tmpPerson in GetDistinctPersonsBy(tmpItem.FilePersons, x => LinkUtils.FioKey(x, true), x => LinkUtils.HasEnoughFio(x))) {
                    tmpItem.DictPersons.Add(fExistingPersons.FindByFio(tmpPerson.Surname, tmpPerson.Name, tmpPerson.Patronymic, true), EnLinkMatch.FioStrict);
                }

                if (AllowNonStrictFioMatching) {
                    foreach (var tmpPerson in GetDistinctPersonsBy(tmpItem.FilePersons, x => LinkUtils.FioKey(x, false), x => LinkUtils.HasEnoughFio(x))) {
                        tmpItem.DictPersons.Add(fExistingPersons.FindByFio(tmpPerson.Surname, tmpPerson.Name, tmpPerson.Patronymic, false), EnLinkMatch.FioNonStrict);
                    }
                }
            }
        }


        /// <summary>
        /// Lazily yields the first person for each distinct non-empty key among those that are
        /// non-null and pass the filter. Example: SNILS keys A, A and B yield persons one and
        /// three. The shared set is cleared only when enumeration begins, not at the call.
        /// </summary>
        protected IEnumerable<FilePerson> GetDistinctPersonsBy(List<FilePerson> aList, Func<FilePerson, String> aKeyFunctor, Predicate<FilePerson> aFilter = null) {
            fDistinctDict.Clear();
            foreach (var tmpPerson in aList) {
                if (tmpPerson != null && (aFilter == null || aFilter(tmpPerson))) {
                    var tmpKey = aKeyFunctor(tmpPerson);
                    if (tmpKey.NotNullOrEmpty() && fDistinctDict.Add(tmpKey)) {
                        yield return tmpPerson;
                    }
                }
            }
        }


        /// <summary>
        /// Bases the decision on the number of directory candidates: none gives CreateNew, one
        /// gives Link, several give Link with a Warning. More than one file person adds a
        /// LightWarning and a message asking which document data to use. Missing or conflicting
        /// SNILS or INN values within the item then raise the severity through IncreaseSeverity and
        /// add messages.
        /// </summary>
        private void MakeDecisions() {
            foreach (var tmpItem in fLinkItems) {
                tmpItem.Decision = EnLinkDecision.DontLink;
                
                var tmpFileCount = tmpItem.FilePersons.Count();
                var tmpDictCount = tmpItem.DictPersons.Count();

                if (tmpDictCount == 0) {
                    tmpItem.Decision = EnLinkDecision.CreateNew;
                    tmpItem.Severity = EnLinkSeverity.OK;

                    // Example: two file persons and no candidates give CreateNew with LightWarning
                    // and one message.
                    if (tmpFileCount > 1) {
                        tmpItem.Severity = EnLinkSeverity.LightWarning;
                        tmpItem.AddMessage("Уточните сведения из документа, принимаемые за основу при привязке.");
                    }
                }
                else if (tmpDictCount == 1) {
                    tmpItem.Decision = EnLinkDecision.Link;
                    tmpItem.Severity = EnLinkSeverity.OK;

                    if (tmpFileCount > 1) {
                        tmpItem.Severity = EnLinkSeverity.LightWarning;
                        tmpItem.AddMessage("Уточните сведения из документа, принимаемые за основу при привязке.");
                    }
                }
                else if (tmpDictCount > 1) {
                    tmpItem.Decision = EnLinkDecision.Link;
                    tmpItem.Severity = EnLinkSeverity.Warning;

                    // With several candidates and several file persons both clarification messages
                    // are added, while the severity stays at Warning.
                    if (tmpFileCount > 1) {
                        tmpItem.AddMessage("Уточните сведения из документа, принимаемые за основу при привязке.");
                        tmpItem.AddMessage("Уточните запись в справочнике, к которой привязываются сведения из документа.");
                    }
                    else {
                        tmpItem.AddMessage("Уточните запись в справочнике, к которой привязываются сведения из документа.");
                    }
                }


                var tmpMultiFlag_FileSnils = tmpItem.GetMultiFlag_FileSnils();
                var tmpMultiFlag_FileInn = tmpItem.GetMultiFlag_FileInn();

                // The one-to-many combinations are checked before the general Multi case, so Multi
                // on both sides falls through to the plain Warning branch.
                if (fHasSnils && fHasInn) {
                    if (tmpMultiFlag_FileSnils == EnMultiFlag.None && tmpMultiFlag_FileInn == EnMultiFlag.None) {
                        tmpItem.IncreaseSeverity(EnLinkSeverity.Warning);
                        tmpItem.AddMessage("Отсутствуют СНИЛС и ИНН в сведениях из документа. Уверенное связывание невозможно. Проверьте правильность выбора записи из справочника.");
                    }
                    else if (tmpMultiFlag_FileSnils == EnMultiFlag.One && tmpMultiFlag_FileInn== EnMultiFlag.Multi) {
                        tmpItem.IncreaseSeverity(EnLinkSeverity.HeavyWarning);
                        tmpItem.AddMessage("Одному СНИЛС соответствуют несколько ИНН в сведениях из документа.");
                    }
                    else if (tmpMultiFlag_FileSnils == EnMultiFlag.Multi && tmpMultiFlag_FileInn == EnMultiFlag.One) {
                        tmpItem.IncreaseSeverity(EnLinkSeverity.HeavyWarning);
                        tmpItem.AddMessage("Одному ИНН соответствуют несколько СНИЛС в сведениях из документа.");
                    }
                    else if (tmpMultiFlag_FileSnils == EnMultiFlag.Multi || tmpMultiFlag_FileInn == EnMultiFlag.Multi) {
                        tmpItem.IncreaseSeverity(EnLinkSeverity.Warning);
                        tmpItem.AddMessage("В сведениях из файла имеется неоднозначность в ИНН или СНИЛС.");
                    }
                }
                else if (fHasSnils) {
                    if (tmpMultiFlag_FileSnils == EnMultiFlag.None) {
                        tmpItem.IncreaseSeverity(EnLinkSeverity.Warning);
                        tmpItem.AddMessage("Отсутствует СНИЛС в сведениях из документа. Уверенное связывание невозможно. Проверьте правильность выбора записи из справочника.");
                    }
                    else if (tmpMultiFlag_FileSnils == EnMultiFlag.Multi) {
                        tmpItem.IncreaseSeverity(EnLinkSeverity.Warning);
                        tmpItem.AddMessage("В сведениях из файла имеется неоднозначность в СНИЛС.");
                    }
                }
                else if (fHasInn) {
                    if (tmpMultiFlag_FileInn == EnMultiFlag.None) {
                        tmpItem.IncreaseSeverity(EnLinkSeverity.Warning);
                        tmpItem.AddMessage("Отсутствует ИНН в сведениях из документа. Уверенное связывание невозможно. Проверьте правильность выбора записи из справочника.");
                    }
                    else if (tmpMultiFlag_FileInn == EnMultiFlag.Multi) {
                        tmpItem.IncreaseSeverity(EnLinkSeverity.Warning);
                        tmpItem.AddMessage("В сведениях из файла имеется неоднозначность в ИНН.");
                    }
                }
            }
        }

        /// <summary>
        /// Preselects the first file person and the first directory candidate of each item; an
        /// empty list leaves that selection untouched.
        /// </summary>
        private void MakeFirstSelections() {
            foreach (var tmpItem in fLinkItems) {
                var tmpFileCount = tmpItem.FilePersons.Count();
                var tmpDictCount = tmpItem.DictPersons.Count();

                if (tmpFileCount > 0) {
                    tmpItem.SelectedFilePerson = tmpItem.FilePersons[0];
                }

                if (tmpDictCount > 0) {
                    tmpItem.SelectedDictPerson = tmpItem.DictPersons[0];
                }
            }
        }


        /// <summary>
        /// Builds one link record per item that has file persons and a decision of CreateNew or
        /// Link. A single person is sent as SubDocID, several as the SubDocIDs array. The file
        /// persons of each accepted item are indexed by sub-document ID so server replies can be
        /// matched back.
        /// </summary>
        internal LinkBatch MakeLinkBatch(IEnumerable<LinkItem> aItems) {

            var tmpBatch = new List<PfrLinker_Link>();
            var tmpFileItemsByID = new Dictionary<Int64, FilePerson>();

            foreach (var tmpLinkItem in aItems) {
                PfrLinker_Link tmpLinkItemRecord = new PfrLinker_Link();
                if (tmpLinkItem.FilePersons.Count != 0) {
                    if (tmpLinkItem.FilePersons.Count == 1) {
                        tmpLinkItemRecord.SubDocID = tmpLinkItem.FilePersons[0].SubDocID;
                        tmpLinkItemRecord.SubDocIDs = null;
                    }
                    else {
                        tmpLinkItemRecord.SubDocIDs = tmpLinkItem.FilePersons.Select(x => x.SubDocID).ToArray();
                    }

                    // A continue inside this switch continues the outer foreach, so the record is
                    // not added and the item's persons are not indexed.
                    switch (tmpLinkItem.Decision) {
                        case EnLinkDecision.CreateNew: {
                            tmpLinkItemRecord.Action = EnPfrLink_Action.CreateNew;

                            // With a custom source the user-entered person is used; otherwise the
                            // selected document person is.
                            FilePerson tmpFileSource = null;
                            if (tmpLinkItem.NewSource == EnLinkNewSource.CustomRecord) {
                                tmpFileSource = tmpLinkItem.CustomFilePerson;
                            }
                            else {
                                tmpFileSource = tmpLinkItem.SelectedFilePerson;
                            }

                            // A source without a surname cannot produce a new directory entry, so
                            // the item is skipped.
                            if (tmpFileSource == null || String.IsNullOrWhiteSpace(tmpFileSource.Surname)) {
                                // нет данных для генерации новой записи
                                continue;
                            }

                            tmpLinkItemRecord.Surname = tmpFileSource.Surname;
                            tmpLinkItemRecord.Name = tmpFileSource.Name;
                            tmpLinkItemRecord.Patronymic = tmpFileSource.Patronymic;

                            tmpLinkItemRecord.Inn = tmpFileSource.Inn;
                            tmpLinkItemRecord.Snils = tmpFileSource.Snils;

                            tmpLinkItemRecord.PassportType = tmpFileSource.PassportType;
                            tmpLinkItemRecord.SerNum = tmpFileSource.SerNum;
                            tmpLinkItemRecord.PaspSeries = tmpFileSource.PaspSeries;
                            tmpLinkItemRecord.PaspNumber = tmpFileSource.PaspNumber;

                            tmpLinkItemRecord.BirthDate = tmpFileSource.BirthDate;

                            tmpLinkItemRecord.ResidentStatus =
                                tmpFileSource.ResidentStatus.Denull(PfrResidentStatus.None);
                            tmpLinkItemRecord.CitizenshipCountryID = tmpFileSource.CizizenshipID;

                            // When no citizenship is given and the resident status is Resident or
                            // NREaes, the citizenship defaults to CountriesDict.RissiaCountryId.
                            if (tmpLinkItemRecord.CitizenshipCountryID.IsNullOrEmpty()) {
                                if (
                                    tmpLinkItemRecord.ResidentStatus == PfrResidentStatus.Resident ||
                                    tmpLinkItemRecord.ResidentStatus == PfrResidentStatus.NREaes
                                    ) {
                                    tmpLinkItemRecord.CitizenshipCountryID =
                                        CountriesDict.RissiaCountryId;
                                }
                            }
                        }
                            break;


                        case EnLinkDecision.Link: {
                            tmpLinkItemRecord.Action = EnPfrLink_Action.LinkToExisting;

                            var tmpSelectedDictPerson = tmpLinkItem.SelectedDictPerson;
                            // Linking needs a chosen directory person with a non-empty ID;
                            // otherwise the item is skipped.
                            if (tmpSelectedDictPerson == null || tmpSelectedDictPerson.ExistingPerson.ID.IsEmpty()) {
                                continue;
                            }

                            // DictFields starts empty; each AddFieldFlag below marks a value that
                            // should be written into the directory entry.
                            tmpLinkItemRecord.DictFields = EnPfrLink_Fields.None;

                            var tmpSelectedFilePerson = tmpLinkItem.SelectedFilePerson;
                            if (tmpSelectedFilePerson != null) {
                                var tmpFileDictPerson = tmpSelectedFilePerson;
                                var tmpExistingDictPerson = tmpSelectedDictPerson.ExistingPerson;

                                tmpLinkItemRecord.PfrPersonID = tmpExistingDictPerson.ID;

                                // Each field is filled only where the directory value is empty,
                                // the field set carries that field, and the file value passes its
                                // check, so existing directory data is never replaced here.
                                if (LinkUtils.OiHasFlag(fFieldSet, PersonLinkFieldSet.HasSnils)) {
                                    if (tmpExistingDictPerson.Snils.IsNullOrEmpty() && LinkUtils.HasVeryGoodSnils(tmpFileDictPerson.Snils)) {
                                        tmpLinkItemRecord.AddFieldFlag(EnPfrLink_Fields.Snils);
                                        tmpLinkItemRecord.Snils = tmpFileDictPerson.Snils;
                                    }
                                }
                                if (LinkUtils.OiHasFlag(fFieldSet, PersonLinkFieldSet.HasInn)) {
                                    if (tmpExistingDictPerson.Inn.IsNullOrEmpty() && LinkUtils.HasVeryGoodInn(tmpFileDictPerson.Inn)) {
                                        tmpLinkItemRecord.AddFieldFlag(EnPfrLink_Fields.Inn);
                                        tmpLinkItemRecord.Inn = tmpFileDictPerson.Inn;
                                    }
                                }

                                // The name is copied whenever the directory surname is blank and
                                // the file has enough name data, whatever the field set says.
                                if (LinkUtils.HasEnoughFio(tmpFileDictPerson) && tmpExistingDictPerson.Surname.IsNullOrWhiteSpace()) {
                                    tmpLinkItemRecord.AddFieldFlag(EnPfrLink_Fields.Fio);
                                    tmpLinkItemRecord.Surname = tmpFileDictPerson.Surname;
                                    tmpLinkItemRecord.Name = tmpFileDictPerson.Name;
                                    tmpLinkItemRecord.Patronymic = tmpFileDictPerson.Patronymic;
                                }

                                if (LinkUtils.OiHasFlag(fFieldSet, PersonLinkFieldSet.HasBirthDate)) {
                                    if (tmpExistingDictPerson.BirthDate.IsNullOrEmpty() && tmpFileDictPerson.BirthDate.NotNullOrEmpty()) {
                                        tmpLinkItemRecord.AddFieldFlag(EnPfrLink_Fields.BirthDate);
                                        tmpLinkItemRecord.BirthDate = tmpFileDictPerson.BirthDate;
                                    }
                                }

                                // Passport data is added only when the directory person has none.
                                // A combined field set is checked before a separate one, and the
                                // separate form also requires the series or the number to be
                                // non-empty.
                                if (!tmpExistingDictPerson.HasPassportData()) {
                                    if (LinkUtils.OiHasFlag(fFieldSet, PersonLinkFieldSet.PassportCombinedSerAndNum)) {
                                        if (LinkUtils.HasEnoughPassportSerNum(tmpFileDictPerson)) {
                                            tmpLinkItemRecord.AddFieldFlag(EnPfrLink_Fields.PassportCombined);
                                            tmpLinkItemRecord.SerNum = tmpFileDictPerson.SerNum;
                                        }
                                    }
                                    else if (LinkUtils.OiHasFlag(fFieldSet, PersonLinkFieldSet.PassportSeparateSerAndNum)) {
                                        if (LinkUtils.HasEnoughPassportSerNum(tmpFileDictPerson)) {
                                            if (tmpFileDictPerson.PaspSeries.NotNullOrEmpty() ||
                                                tmpFileDictPerson.PaspNumber.NotNullOrEmpty()) {
                                                tmpLinkItemRecord.AddFieldFlag(EnPfrLink_Fields.PassportSeparated);
                                                tmpLinkItemRecord.PaspSeries = tmpFileDictPerson.PaspSeries;
                                                tmpLinkItemRecord.PaspNumber = tmpFileDictPerson.PaspNumber;
                                            }
                                        }
                                    }
                                }

                                // A null directory status counts as None; the file status is
                                // copied only when it is known.
                                if (tmpExistingDictPerson.ResidentStatus.Denull(PfrResidentStatus.None) == PfrResidentStatus.None) {
                                    if (LinkUtils.OiHasFlag(fFieldSet, PersonLinkFieldSet.HasResidentStatus) && tmpFileDictPerson.ResidentStatus.Denull(PfrResidentStatus.None) != PfrResidentStatus.None) {
                                        tmpLinkItemRecord.AddFieldFlag(EnPfrLink_Fields.ResidentStatus);
                                        tmpLinkItemRecord.ResidentStatus = tmpFileDictPerson.ResidentStatus.HasValue ? tmpFileDictPerson.ResidentStatus.Value : PfrResidentStatus.None;
                                    }
                                }

                                if (LinkUtils.OiHasFlag(fFieldSet, PersonLinkFieldSet.HasCitizenship)) {
                                    if (tmpExistingDictPerson.CitizenshipID.IsNullOrEmpty() && tmpFileDictPerson.CizizenshipID.NotNullOrEmpty()) {
                                        tmpLinkItemRecord.AddFieldFlag(EnPfrLink_Fields.Citizenship);
                                        tmpLinkItemRecord.CitizenshipCountryID = tmpFileDictPerson.CizizenshipID.ZeroToNull();
                                    }
                                }

                                // Both flags can be set with an empty citizenship only when
                                // ZeroToNull returned an empty value for a non-empty file
                                // citizenship; residents and NREaes then get the
                                // CountriesDict.RissiaCountryId default.
                                if (
                                    (tmpLinkItemRecord.DictFields & EnPfrLink_Fields.Citizenship) != 0 &&
                                    (tmpLinkItemRecord.DictFields & EnPfrLink_Fields.ResidentStatus) != 0 &&
                                    tmpLinkItemRecord.CitizenshipCountryID.IsNullOrEmpty()
                                    ) {
                                    if (
                                        tmpLinkItemRecord.ResidentStatus == PfrResidentStatus.Resident ||
                                        tmpLinkItemRecord.ResidentStatus == PfrResidentStatus.NREaes
                                        ) {
                                        tmpLinkItemRecord.CitizenshipCountryID =
                                            CountriesDict.RissiaCountryId;
                                    }
                                }
                            }

                        }
                            break;

                        // Any other decision, such as DontLink, produces no record.
                        default:
                            continue;

                    }

                    tmpBatch.Add(tmpLinkItemRecord);

                    foreach (var tmpFilePerson in tmpLinkItem.FilePersons) {
                        // Only persons of items that reached the batch are indexed.
                        tmpFileItemsByID.Enrich(tmpFilePerson.SubDocID, tmpFilePerson);
                    }
                }
            }

            var tmpResult = new LinkBatch { Batch = tmpBatch, FileItemsByID = tmpFileItemsByID };

            return tmpResult;
        }

        /// <summary>
        /// Sends the records in chunks of 512. For example, 1200 records go as 512, 512 and 176.
        /// Each reply's SubDocID marks the matching file person as linked and sets NeedReload. A
        /// user stop is caught, so chunks already sent stay linked and the pruning below still
        /// runs. It returns the pruned fLinkItems list itself.
        /// </summary>
        internal List<LinkItem> ExecuteLinkBatch(LinkBatch aBatch, IProgressBlock aProgress = null) {

            ProgressManager.EnsureProgressPresent(ref aProgress);

            aProgress.SetAppearance(true, 1, 0);
            aProgress.StopEnabled = true;

            try {
                var tmpBatchChunks = aBatch.Batch.SplitIntoChunksList(512);

                foreach (var tmpBatch in ProgressManager.IterateWithProgress(tmpBatchChunks, aProgress, new UserBreakException())) {
                    var tmpResult = WcfPfrPersonQueries.LinkPfrPersons_Solo(fEmployerID, fDocContext.DbName, tmpBatch);
                    if (tmpResult != null) {
                        foreach (var tmpReply in tmpResult) {
                            var tmpFilePerson = aBatch.FileItemsByID.GetValueDef(tmpReply.SubDocID);
                            if (tmpFilePerson != null) {
                                tmpFilePerson.IsLinked = true;
                                NeedReload = true;
                            }
                        }
                    }
                }
            }
            catch (UserBreakException) {
            }

            // Linked persons leave their items, and items with nothing left to link are dropped,
            // so the returned list holds only the remaining work.
            foreach (var tmpLinkItem in fLinkItems) {
                tmpLinkItem.FilePersons.RemoveAll(x => x.IsLinked);
            }
            fLinkItems.RemoveAll(x => !x.HasAnyFilePersonsToLink());

            return fLinkItems;
        }


        /// <summary>
        /// Returns null for an empty ID or an unknown person. The loaded snapshot is searched first
        /// and the person is loaded singly only on a miss. The result carries no match flags, since
        /// it was not found through any criterion.
        /// </summary>
        internal DictPerson CreateDictPerson(Guid aPfrPersonID) {
            if (aPfrPersonID.IsEmpty()) {
                return null;
            }

            var tmpExistingPerson = fExistingPersons.FindByID(aPfrPersonID);
            if (tmpExistingPerson == null) {
                tmpExistingPerson = ExistingPersonsList.LoadExistingPerson(aPfrPersonID);
                if (tmpExistingPerson == null) {
                    return null;
                }
            }

            return new DictPerson {ExistingPerson = tmpExistingPerson, LinkMatches = EnLinkMatch.None};
        }


        /// <summary>
        /// Pairs the records to send with the sub-document lookup that ExecuteLinkBatch uses to
        /// mark persons as linked.
        /// </summary>
        internal class LinkBatch {
            public List<PfrLinker_Link> Batch;
            public Dictionary<Int64, FilePerson> FileItemsByID;
        }
    }
}
