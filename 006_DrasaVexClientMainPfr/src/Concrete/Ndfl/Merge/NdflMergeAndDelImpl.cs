/*
 * Finds duplicate person records (sub-documents) of one NDFL document kind and merges or deletes
 * them. It asks for scan options, reads every sub-document of the chosen type, and groups records
 * that share an INN, a passport key or a strict FIO key; a separate pass groups records whose
 * hashes are equal. The groups are shown to the user, and only if the user confirms are Merge
 * entries folded into each group's main record and Delete entries removed. State passes through
 * instance fields from fAllRecs to fDistinctiveRecs to fGroups, and fUsedSubDocsIDs maps
 * sub-document IDs to their group entry so later passes skip records already placed. A stop press
 * throws UserBreakException, which the year-specific AskAndMerge entry points catch and ignore.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2021;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2022;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2024;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Containers;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Main.Pfr.Volume;



namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Merge
{
    internal partial class NdflMergerOf<TRootRec> : NdflMergerBase
        where TRootRec : SDRootRecord<TRootRec>, ISDPersonLinkSource, INdflRootRec, IFieldsHasheable, new()
    {
        /// <summary>
        /// Title of the message box shown when the scan finds no groups.
        /// </summary>
        protected const string cStdTitle = "Поиск и работа с дублирующими сведениями";

        /// <summary>
        /// Document whose form number picks the implementer in the base GetSubDocTypeForRecords;
        /// set by the AskAndMerge entry points.
        /// </summary>
        protected DocSlot fDoc;
        /// <summary>
        /// Context for every sub-document read, save and delete done here.
        /// </summary>
        protected PfrDocContext fDocContext;
        /// <summary>
        /// Set only while a ProgressManager.Execute callback runs; DoAskAndMerge assigns it before
        /// each phase and clears it after.
        /// </summary>
        protected IProgressBlock fProgressBlock;
        /// <summary>
        /// Sub-document type that is scanned; fixed once at the start of DoAskAndMerge.
        /// </summary>
        protected PfrSubDocType fSubDocTypeForRecords;

        /// <summary>
        /// Runs four phases in order: options, scan, result and merge. A false from the options
        /// dialog or from the scan-result step ends the run before anything is saved or deleted.
        /// </summary>
        internal void DoAskAndMerge()
        {
            // Computed first because ScanForProblems queries sub-documents by this type.
            fSubDocTypeForRecords = GetSubDocTypeForRecords();

            // запрашиваем настройки
            if (!AskForOptions())
                return;

            // сканируем
            ProgressManager.Execute(
                x => { fProgressBlock = x; ScanForProblems(); fProgressBlock = null; },
                "Выполняется поиск дублирующих сведений ...");

            // показ результата сканирования
            if (!ShowScanResult())
                return;

            // пошло говно по трубам (то есть, мерж)
            ProgressManager.Execute(
                x => { fProgressBlock = x; DoMerging(); fProgressBlock = null; },
                "Обработка дублирующих сведений ...");
        }

        /// <summary>
        /// Call sites throw the returned instance; it unwinds to the AskAndMerge wrappers, which
        /// catch it and end the run.
        /// </summary>
        protected UserBreakException UserBreak()
        {
            return new UserBreakException();
        }

        /// <summary>
        /// Derives from InvalidOperationException, so a handler for that base type would also catch
        /// a user stop.
        /// </summary>
        public class UserBreakException : InvalidOperationException
        {
        }


        #region регуляция того что будет сравниваться

        /// <summary>
        /// Base rule: the implementer registered for the document's form number gives the
        /// sub-document type used for person linking, and without a document the type is None. The
        /// year-specific subclasses override this with a fixed type.
        /// </summary>
        protected virtual PfrSubDocType GetSubDocTypeForRecords()
        {
            if (fDoc == null)
                return PfrSubDocType.None;

            var lDocImplementer = ImplementersProvider.GetDocImplementer(fDoc.DocForm.FormNum);

            return lDocImplementer.GetSubDocTypeForPersonLinking();
        }

        /// <summary>
        /// Passed to the result form as HasKbk; true unless a subclass overrides it.
        /// </summary>
        protected virtual bool SheetHasKbk()
        {
            return true;
        }

        #endregion


        #region AskOptions

        /// <summary>
        /// Edits fScanOptions in a dialog; a false result means cancel and stops DoAskAndMerge
        /// before any scan.
        /// </summary>
        protected virtual bool AskForOptions()
        {
            if (!ScanOptionsForm.Execute(fScanOptions))
                return false;

            return true;
        }

        #endregion


        #region StepOneScanForProblems

        /// <summary>
        /// Every record read of the scanned type, with its auto-calculated values recomputed.
        /// </summary>
        protected List<TRootRec> fAllRecs = new List<TRootRec>();
        /// <summary>
        /// Records that take part in grouping: only Correcting ones, and only one per hash when
        /// clone search is on.
        /// </summary>
        protected List<TRootRec> fDistinctiveRecs = new List<TRootRec>();
        /// <summary>
        /// Hash to records; filled only when FindForDeletingClones is set, and read again by
        /// AddFullDuplicates.
        /// </summary>
        protected MultiMap<string, TRootRec> fRecsByHash = new MultiMap<string, TRootRec>();
        /// <summary>
        /// INN to records, filled by ScanByInnCriteria.
        /// </summary>
        private MultiMap<string, TRootRec> fRecsByInn = new MultiMap<string, TRootRec>();
        private MultiMap<string, TRootRec> fRecsByFio = new MultiMap<string, TRootRec>(
            StringComparer.CurrentCultureIgnoreCase);

        /// <summary>
        /// Sub-document ID to its entry in fGroups; a record found here is already placed, so the
        /// passport and FIO passes skip it.
        /// </summary>
        protected Dictionary<long, MergingSubDocOf<TRootRec>> fUsedSubDocsIDs =
            new Dictionary<long, MergingSubDocOf<TRootRec>>();
        protected MergingGroupsList fGroups = new MergingGroupsList();
        /// <summary>
        /// Groups and merge switches handed to the result form; DoMergeActions reads the switches
        /// the user chose.
        /// </summary>
        protected ScanResultForm.Data fMergingOptions = new ScanResultForm.Data();

        /// <summary>
        /// Progress goes from 0.1 to 0.9 while records are read, then steps toward 1 across the
        /// grouping passes. A stop press is checked after each step and aborts the scan before any
        /// change is made.
        /// </summary>
        private void ScanForProblems()
        {
            ProgressManager.EnsureProgressPresent(ref fProgressBlock);
            fProgressBlock.SetAppearance(true);
            fProgressBlock.StopEnabled = true;

            // читаем все подходящие подразделы
            var lSubDocs = fDocContext.QuerySubdocs("main", new List<PfrSubDocType> { fSubDocTypeForRecords }, false); // !useCache

            int lCount = lSubDocs.Count;
            int lCurr = 0;

            fProgressBlock.Position = 0.1;

            fAllRecs.Clear();
            foreach (var x in lSubDocs)
            {
                lCurr++;
                // The +1 in the divisor keeps the value below 0.9. Example: with 3 sub-documents,
                // the third read sets 0.1 + 0.8 * 3 / 4 = 0.7.
                fProgressBlock.Position
                    = 0.1 + 0.8 * lCurr / (lCount + 1);

                if (fProgressBlock.IsStopPressed(true))
                    throw UserBreak();

                var aSubDoc = fDocContext.ReadSubDoc(x.ID, false) as TRootRec;
                // Recomputed before hashing and grouping, so both work on the refreshed values.
                aSubDoc.NdflRecalcAutoCalc();

                fAllRecs.Add(aSubDoc);
            }

            fProgressBlock.Position = 0.9;
            if (fProgressBlock.IsStopPressed(true))
                throw UserBreak();

            // если не ищем совершенные дубликаты, копируем все
            if (fScanOptions.FindForDeletingClones)
            {
                // Keeps one record per hash, so identical clones stay out of the grouping passes;
                // they are brought back in by AddFullDuplicates.
                CollectDistinctiveRecs();
            }
            else
            {
                CopyAllRecsToDistinctive();
            }

            fProgressBlock.Position = 0.92;
            if (fProgressBlock.IsStopPressed(true))
                throw UserBreak();


            // Starts empty so each grouping pass sees only records placed during this scan.
            fUsedSubDocsIDs.Clear();
            // ByInn groups by INN, then optionally attaches INN-less records by passport, and only
            // inside that branch by strict FIO. Any other FindForMergingType value runs no
            // grouping pass, so only clone groups can result.
            if (fScanOptions.FindForMergingType == EnMergeFind.ByInn)
            {
                ScanByInnCriteria();

                fProgressBlock.Position = 0.93;
                if (fProgressBlock.IsStopPressed(true))
                    throw UserBreak();


                if (fScanOptions.UsePassportCriteria)
                {
                    ScanByPassportCriteria();

                    fProgressBlock.Position = 0.94;
                    if (fProgressBlock.IsStopPressed(true))
                        throw UserBreak();


                    if (fScanOptions.UseStrictFioCriteria)
                    {
                        ScanByStrictFioCriteria();
                    }


                }

                fProgressBlock.Position = 0.95;
                if (fProgressBlock.IsStopPressed(true))
                    throw UserBreak();


                // дальше объединяем группы с одним состоянием
                fGroups.RemoveGroupsWithSingleItem();
                // Single-item groups are dropped first, so the rebuilt map releases their records;
                // AddFullDuplicates then treats those records as ungrouped.
                RebuildUsedSubDocs();

            }
            else if (fScanOptions.FindForMergingType == EnMergeFind.ByFio)
            {
                // Groups purely by strict FIO key, whether or not a record has an INN.
                ScanByStrictFioCriteria_Primary();

                fProgressBlock.Position = 0.95;
                if (fProgressBlock.IsStopPressed(true))
                    throw UserBreak();


                // дальше объединяем группы с одним состоянием
                fGroups.RemoveGroupsWithSingleItem();
                RebuildUsedSubDocs();
            }


            fProgressBlock.Position = 0.96;
            if (fProgressBlock.IsStopPressed(true))
                throw UserBreak();


            if (fScanOptions.FindForDeletingClones)
            {
                // Clone groups come after merge groups so that clones can be inserted next to a
                // record that already sits in a merge group.
                AddFullDuplicates();
            }

            fProgressBlock.Position = 0.99;
            if (fProgressBlock.IsStopPressed(true))
                throw UserBreak();


            // Repeated so that the group list and the ID map agree after the clone pass.
            fGroups.RemoveGroupsWithSingleItem();
            RebuildUsedSubDocs();

            fGroups.PostBuild();

            fProgressBlock.Position = 1;
        }

        /// <summary>
        /// The first record of each hash bucket stands for the whole bucket. If that record is not
        /// Correcting, the bucket is left out of grouping.
        /// </summary>
        private void CollectDistinctiveRecs()
        {
            // по хешу формируем таблицу
            fRecsByHash.Clear();
            fAllRecs.ForEach(aSubDoc => fRecsByHash.Add(aSubDoc.GetHash(), aSubDoc));

            // из таблицы достаем только первый попавшийся объект по каждому хешу
            fDistinctiveRecs.Clear();
            foreach (var x in fRecsByHash.AllCoupledValues())
            {
                var aRec = x.FirstOrDefault(); // first is any :)
                if (aRec != null)
                    if (IsAppropriateForMerging(aRec))
                        // так мы избавляемся от повторяющихся одинаковых масок
                        fDistinctiveRecs.Add(aRec);
            }
        }

        /// <summary>
        /// Used when clone search is off: every non-null Correcting record is grouped, including
        /// identical ones.
        /// </summary>
        private void CopyAllRecsToDistinctive()
        {
            // копируем все корректировочные
            fDistinctiveRecs.Clear();
            foreach (var x in fAllRecs)
            {
                if (x == null)
                    continue;
                if (!IsAppropriateForMerging(x))
                    continue;

                fDistinctiveRecs.Add(x);
            }
        }

        #endregion


        #region Making merging objects

        private MergingSubDocOf<TRootRec> NewMergingSubDoc(TRootRec aRec, EnMergeAction aAction)
        {
            return new MergingSubDocOf<TRootRec>
            {
                Rec = aRec,
                Action = aAction,
            };
        }

        #endregion


        #region Selection by ИНН физ.лица

        /// <summary>
        /// Each non-empty INN gets one group with each of its records as a Merge entry. A group
        /// with a single record lasts only until RemoveGroupsWithSingleItem drops it.
        /// </summary>
        private void ScanByInnCriteria()
        {
            // строим таблицу
            foreach (var x in fDistinctiveRecs)
            {
                string anInn = x.PersonInn;
                if (anInn.NotNullOrEmpty())
                    fRecsByInn.Add(anInn, x);
            }

            // для каждого ИНН создаем группу
            foreach (var x in fRecsByInn.AllCoupledValues())
            {
                if (x.Count > 0)
                {
                    var lNewGroup = new MergingGroup();
                    foreach (var aRec in x)
                    {
                        var lMergeKeyCategory = NewMergingSubDoc(aRec, EnMergeAction.Merge);
                        lNewGroup.Add(lMergeKeyCategory);
                        // Dictionary.Add throws on a repeated key; here each record sits under
                        // exactly one INN, and the map was cleared before this pass.
                        fUsedSubDocsIDs.Add(aRec.SubDocID, lMergeKeyCategory);
                    }
                    fGroups.Add(lNewGroup);
                }
            }
        }

        #endregion 


        #region Selection by паспортные данные

        /// <summary>
        /// Attaches records without an INN to the existing groups by passport key. Example: an INN
        /// group holds A with key P, and B has no INN and key P, so B joins A's group; C has no INN
        /// and key Q, so C starts a single-item group, and a later D with key Q joins C's.
        /// </summary>
        private void ScanByPassportCriteria()
        {
            Dictionary<string,MergingSubDocOf<TRootRec>> lDict = null;

            lDict = new Dictionary<string, MergingSubDocOf<TRootRec>>();

            // накапливаем все найденные группы, совместно с word-паспортом
            foreach (var x in fGroups)
            {
                // Only records whose passport fields pass CanUsePassport feed the key table.
                foreach (var aLink in x.SubDocsOf<TRootRec>())
                {
                    if (!CanUsePassport(aLink.Rec))
                        continue;

                    var lPasspKey = GetPassportKey(aLink.Rec);
                    if (lPasspKey.NotNullOrEmpty())
                        lDict.Enrich(lPasspKey, aLink);
                }
            }

            // проверяем все неиспользованные записи, и добавляем их в случае существующей группы
            foreach (var aRec in fDistinctiveRecs)
            {
                // запись должна быть безинн и неучтенная в мапе
                if (!aRec.PersonInn.IsNullOrWhiteSpace() || fUsedSubDocsIDs.ContainsKey(aRec.SubDocID))
                    continue;

                if (!CanUsePassport(aRec))
                    continue;

                var lPasspKey = GetPassportKey(aRec);
                if (lPasspKey.NotNullOrEmpty())
                {
                    var lMergeKeyCategory = NewMergingSubDoc(aRec, EnMergeAction.Merge);

                    // A null result starts a new group; otherwise the record joins the group of
                    // the entry found, reached through its Group property.
                    MergingSubDocOf<TRootRec> lGroup = lDict.GetValueDef(lPasspKey);
                    if (lGroup != null)
                        lGroup.Group.Add(lMergeKeyCategory);
                    else
                        fGroups.AddNewGroupWithSingleItem(lMergeKeyCategory);

                    // Registering the new entry lets later records with the same key join it, even
                    // when it started its own group.
                    lDict.Enrich(lPasspKey, lMergeKeyCategory);
                    fUsedSubDocsIDs.Add(aRec.SubDocID, lMergeKeyCategory);
                }
            }
        }

        #endregion


        #region Selection by фамилия имя отчество

        /// <summary>
        /// Same attaching pattern as the passport pass, keyed by surname, name, patronymic and
        /// birth date. It runs after the passport pass, so records placed there are skipped.
        /// </summary>
        private void ScanByStrictFioCriteria()
        {
            Dictionary<string, MergingSubDocOf<TRootRec>> lDict = null;

            lDict = new Dictionary<string, MergingSubDocOf<TRootRec>>();

            // накапливаем все найденные группы, совместно с word-ключом
            foreach (var x in fGroups)
            {
                foreach (var aLink in x.SubDocsOf<TRootRec>())
                {
                    if (!CanUseStrictFioKey(aLink.Rec))
                        continue;

                    var lFioKey = GetStrictFioKey(aLink.Rec);
                    if (lFioKey.NotNullOrEmpty())
                        lDict.Enrich(lFioKey, aLink);
                }
            }

            // проверяем все неиспользованные записи, и добавляем их в случае существующей группы
            foreach (var aRec in fDistinctiveRecs)
            {
                // запись должна быть безинн и неучтенная в мапе
                if (!aRec.PersonInn.IsNullOrWhiteSpace() || fUsedSubDocsIDs.ContainsKey(aRec.SubDocID))
                    continue;

                if (!CanUseStrictFioKey(aRec))
                    continue;

                var lFioKey = GetStrictFioKey(aRec);
                if (lFioKey.NotNullOrEmpty())
                {
                    var lMergeKeyCategory = NewMergingSubDoc(aRec, EnMergeAction.Merge);
                    MergingSubDocOf<TRootRec> lGroup = lDict.GetValueDef(lFioKey);
                    if (lGroup != null)
                        lGroup.Group.Add(lMergeKeyCategory);
                    else
                        fGroups.AddNewGroupWithSingleItem(lMergeKeyCategory);

                    lDict.Enrich(lFioKey, lMergeKeyCategory);
                    fUsedSubDocsIDs.Add(aRec.SubDocID, lMergeKeyCategory);
                }
            }
        }

        /// <summary>
        /// Primary grouping for ByFio: every distinctive record with a usable strict FIO key lands
        /// in the group for that key. The key table is local and built fresh on each call.
        /// </summary>
        private void ScanByStrictFioCriteria_Primary()
        {
            var lRecsByFio = new MultiMap<string, TRootRec>();

            // строим таблицу
            foreach (var aRec in fDistinctiveRecs)
            {
                if (CanUseStrictFioKey(aRec))
                {
                    string anFio = GetStrictFioKey(aRec);
                    if (anFio.NotNullOrEmpty())
                        lRecsByFio.Add(anFio, aRec);
                }
            }

            // для каждого ФИО создаем группу
            foreach (var lFio in lRecsByFio.AllCoupledValues())
            {
                if (lFio.Count > 0)
                {
                    var lNewGroup = new MergingGroup();
                    foreach (var aRec in lFio)
                    {
                        var lMergeSubData = NewMergingSubDoc(aRec, EnMergeAction.Merge);
                        lNewGroup.Add(lMergeSubData);
                        fUsedSubDocsIDs.Add(aRec.SubDocID, lMergeSubData);
                    }
                    fGroups.Add(lNewGroup);
                }
            }
        }

        #endregion


        #region Append full doubles

        /// <summary>
        /// Looks at each hash shared by two or more records. If the bucket's first record, the same
        /// one CollectDistinctiveRecs kept, is already in a group, its clones are inserted after
        /// it; otherwise a new clone group is built.
        /// </summary>
        private void AddFullDuplicates()
        {
            foreach (var x in fRecsByHash.AllCoupledValues())
            {
                if (x.Count <= 1)
                    continue;

                // проверяем существующие группы
                var aFirstItem = x.FirstOrDefault();
                var lInGroup = fUsedSubDocsIDs.GetValueDef(aFirstItem.SubDocID);

                if (lInGroup != null)
                {
                    AddCloneBlockToExistingGroup(lInGroup.Group, x);
                }
                else
                {
                    AppendNewGroupForCloneDeletion(x);
                }
            }
        }

        private void AddCloneBlockToExistingGroup(MergingGroup aGroup, IReadOnlyList<TRootRec> aClones)
        {
            // если уже существует запись в группе - добавляем после неё

            var aFirstRec = aClones.FirstOrDefault();
            // Finds the bucket's first record in the group; if it is not there, nothing is added.
            int lIndex = aGroup.SubDocs.XFindIndex(x => ((MergingSubDocOf<TRootRec>)x).Rec.SubDocID == aFirstRec.SubDocID);
            if (lIndex < 0)
                return;

            foreach (var aRec in aClones.Skip(1))
            {
                var lSubData = NewMergingSubDoc(aRec, EnMergeAction.Delete);
                // The pre-increment keeps the clones in bucket order right after the original.
                // Example: with the original at index 2 and clones X and Y, X goes to 3 and Y to
                // 4.
                lIndex++;
                aGroup.InsertAt(lIndex, lSubData);
                fUsedSubDocsIDs.Add(aRec.SubDocID, lSubData);
            }
        }

        private void AppendNewGroupForCloneDeletion(IReadOnlyList<TRootRec> aClones)
        {
            MergingGroup aNewGroup = new MergingGroup();
            bool lIsFirst = true;
            foreach (var aRec in aClones)
            {
                MergingSubDocOf<TRootRec> lSubData = null;

                if (lIsFirst)
                {
                    lIsFirst = false;
                    // The first record is kept as DontMerge so the group leaves it untouched while
                    // every later clone is deleted.
                    lSubData = NewMergingSubDoc(aRec, EnMergeAction.DontMerge);
                }
                else
                {
                    lSubData = NewMergingSubDoc(aRec, EnMergeAction.Delete);
                }

                if (lSubData != null)
                {
                    aNewGroup.Add(lSubData);
                    fUsedSubDocsIDs.Add(aRec.SubDocID, lSubData);
                }
            }
            fGroups.Add(aNewGroup);
        }
        #endregion


        #region Служебные одиночки

        /// <summary>
        /// Records of any other correction type never reach fDistinctiveRecs, so they can appear
        /// only in clone groups.
        /// </summary>
        private bool IsAppropriateForMerging(TRootRec aRec)
        {
            // только корректирующие
            return aRec.NdflCorrType == PfrCorrType.Correcting;
        }

        /// <summary>
        /// Rebuilds the map from the groups that remain, so it lists exactly the records still in
        /// fGroups.
        /// </summary>
        private void RebuildUsedSubDocs()
        {
            fUsedSubDocsIDs.Clear();

            foreach (var group in fGroups)
            {
                foreach (var aSubData in group.SubDocsOf<TRootRec>())
                {
                    fUsedSubDocsIDs.Enrich(aSubData.Rec.SubDocID, aSubData);
                }
            }
        }

        #endregion


        #region Showing scan result
        /// <summary>
        /// Returns false when there are no groups (after telling the user) or when the result form
        /// is cancelled. Otherwise the form's edits stay in fMergingOptions and in the groups it
        /// was given.
        /// </summary>
        private bool ShowScanResult()
        {
            if (fGroups.Count == 0)
            {
                OiDialogs.InfoMsgBox("Проверка не выявила наличия дублирующих сведений.", cStdTitle);
                return false;
            }

            fMergingOptions.Groups = fGroups;
            fMergingOptions.HasKbk = SheetHasKbk(); 

            if (!ScanResultForm.Execute(fMergingOptions))
                return false;

            return true;
        }
        #endregion


        #region DoTheMerge

        /// <summary>
        /// Groups are handled one at a time, merges before deletes within each. A stop press ends
        /// the loop, but earlier groups stay saved and deleted. Example: with 4 groups, the last
        /// one sets progress to 4 / 5 = 0.8.
        /// </summary>
        private void DoMerging()
        {
            ProgressManager.EnsureProgressPresent(ref fProgressBlock);
            fProgressBlock.SetAppearance(true);
            fProgressBlock.StopEnabled = true;

            int lCount = fGroups.Count;
            int lCurr = 0;

            fProgressBlock.Position = 0;

            foreach (var g in fGroups)
            {
                lCurr++;
                fProgressBlock.Position
                    = (double)lCurr / (lCount + 1);

                if (fProgressBlock.IsStopPressed(true))
                    throw UserBreak();

                DoMergeActions(g);
                DoDeleteActions(g);
            }
        }

        // Records marked Merge go into the group's main one (incomes per the chosen options), which is saved; the merged ones are deleted.
        private void DoMergeActions(MergingGroup aGroup)
        {
            // Only Merge entries take part here; Delete entries are handled by DoDeleteActions,
            // and DontMerge entries are left as they are.
            var lItems = aGroup.SubDocsOf<TRootRec>().Where(x => x.Action == EnMergeAction.Merge).ToList();
            var lMain = lItems.FirstOrDefault(x => x.IsMain);
            var lSources = lItems.Where(x => x != lMain).ToList();
            // Nothing happens without a main entry and at least one other Merge entry.
            if (lMain == null || lSources.Count == 0)
                return;
            var lParams = new MergeIncomesParams
            {
                MergeSameRates = fMergingOptions.MergeSameRates,
                MergeIncomes = fMergingOptions.MergeIncomes,
                MergeMDeducts = fMergingOptions.MergeMDeducts
            };
            INdflRootRec lMainRec = lMain.Rec;
            lMainRec.NdflMergeFromAnotherPersons(lSources.Select(x => (INdflRootRec)x.Rec), lParams);
            lMainRec.NdflRecalcAutoCalc();
            // The main record is saved before the sources are deleted, so an exception from the
            // save leaves the sources in place.
            fDocContext.SaveExistingSubDoc(lMain.Rec.SubDocID, lMain.Rec);
            foreach (var x in lSources)
                fDocContext.DeleteSubDoc(x.Rec.SubDocID);
        }

        /// <summary>
        /// Removes every Delete entry, such as surplus clones; DontMerge and Merge entries are not
        /// touched here.
        /// </summary>
        private void DoDeleteActions(MergingGroup aGroup)
        {
            foreach (var x in aGroup.SubDocsOf<TRootRec>())
            {
                if (x.Action == EnMergeAction.Delete)
                    fDocContext.DeleteSubDoc(x.Rec.SubDocID);
            }
        }

        #endregion

        #region KeyGeneration

        /// <summary>
        /// These wrappers pass the record's fields to base-class overloads, which build the keys
        /// and make the checks.
        /// </summary>
        private string GetPassportKey(TRootRec aRec)
        {
            return GetPassportKey(aRec.PersonPassportCertType,
                aRec.PersonPassportSeries, aRec.PersonPassportNumber);
        }

        private bool CanUsePassport(TRootRec aRec)
        {
            return CanUsePassport(aRec.PersonPassportCertType,
                aRec.PersonPassportSeries, aRec.PersonPassportNumber);
        }

        private bool CanUseStrictFioKey(TRootRec aRec)
        {
            return CanUseStrictFioKey(aRec.Surname, aRec.Name,
                aRec.Patronymic, aRec.PersonBirthDate);
        }

        private bool CanUseWeakFioKey(TRootRec aRec)
        {
            return CanUseWeakFioKey(aRec.Surname, aRec.Name, aRec.Patronymic);
        }

        private string GetStrictFioKey(TRootRec aRec)
        {
            return GetStrictFioKey(aRec.Surname, aRec.Name,
                aRec.Patronymic, aRec.PersonBirthDate);
        }

        private string GetWeakFioKey(TRootRec aRec)
        {
            return GetWeakFioKey(aRec.Surname, aRec.Name, aRec.Patronymic);
        }

        #endregion
    }

    #region Инстанции дублей

    /// <summary>
    /// Entry point for the 2021 form: builds a merger for the given document and context, runs it,
    /// and ends quietly on a user stop. It fixes the sub-document type and reports that the sheet
    /// has no KBK.
    /// </summary>
    internal class NdflMerger_2021 : NdflMergerOf<Ndfl_2021.RootRec>
    {
        public static void AskAndMerge(DocSlot aDoc, PfrDocContext aDocContext)
        {
            var lMerger = new NdflMerger_2021
            {
                fDoc = aDoc,
                fDocContext = aDocContext
            };
            try
            {
                lMerger.DoAskAndMerge();
            }
            catch (UserBreakException)
            { }

        }

        protected override PfrSubDocType GetSubDocTypeForRecords()
        {
            return PfrSubDocType.Ndfl6Data2021;
        }

        protected override bool SheetHasKbk()
        {
            return false;
        }
    }

    /// <summary>
    /// Same entry pattern for the 2022 form, keeping the base HasKbk value of true.
    /// </summary>
    internal class NdflMerger_2022 : NdflMergerOf<Ndfl_2022.RootRec>
    {
        public static void AskAndMerge(DocSlot aDoc, PfrDocContext aDocContext)
        {
            var lMerger = new NdflMerger_2022
            {
                fDoc = aDoc,
                fDocContext = aDocContext
            };
            try
            {
                lMerger.DoAskAndMerge();
            }
            catch (UserBreakException)
            { }

        }

        protected override PfrSubDocType GetSubDocTypeForRecords()
        {
            return PfrSubDocType.Ndfl6Data2022;
        }
    }

    /// <summary>
    /// Same entry pattern for the 2024 form, with its own fixed sub-document type.
    /// </summary>
    internal class NdflMerger_2024 : NdflMergerOf<Ndfl_2024.RootRec>
    {
        public static void AskAndMerge(DocSlot aDoc, PfrDocContext aDocContext)
        {
            var lMerger = new NdflMerger_2024
            {
                fDoc = aDoc,
                fDocContext = aDocContext
            };
            try
            {
                lMerger.DoAskAndMerge();
            }
            catch (UserBreakException)
            { }

        }

        protected override PfrSubDocType GetSubDocTypeForRecords()
        {
            return PfrSubDocType.Ndfl6Data2024;
        }
    }

    #endregion
}
