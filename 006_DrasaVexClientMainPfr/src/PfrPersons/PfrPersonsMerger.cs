/*
 * Finds likely duplicate person records in a list, then merges or drops the resulting groups
 * through a server call. MergePersons runs PrepareInfo under a progress window. CombinePersons
 * builds fMergeGroups by matching keys in a fixed order: SNILS, then INN, then passport, then full
 * name with birth date. LoadFullInfo loads the full record for every group item, and PostPrepare
 * has each group compute its result record and selected item. The results form then calls
 * MergeOneGroup, MergeGroupsList, ExcludeOneGroup and ExcludeGroupsList, which shrink fMergeGroups
 * as groups are handled, while LastError, IsUserBreak, NoRecordsToMerge and NeedRefresh report
 * outcomes to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Utils;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain.Queries;
using DrasaVex.Domain.QueryRecords.TrRecords;

using DrasaVex.Client.Main.Pfr.PfrPersons.Merging;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.PfrPersons
{
    //Процессор объединения:
    internal class PfrPersonsMerger
    {
        //Исключения для прерывания по таймауту или по запросу пользователя:
        public class TerminateException: Exception
        {
            /// <summary>
            /// Base for exceptions that end data collection early. MergePersons swallows it
            /// silently, so the run just reports as not completed.
            /// </summary>
            public TerminateException() : base()
            { }
        }

        /// <summary>
        /// Thrown through the progress iterators when the user presses Stop. MergePersons catches
        /// it before its base type and sets IsUserBreak.
        /// </summary>
        public class UserBreakException : TerminateException
        {
            public UserBreakException() : base()
            { }
        }

        //Данные:
        private IReadOnlyList<PfrPersonDictItem> fAllPersons;
        /// <summary>
        /// Built by CombinePersons and after that only shrunk: successful merges and exclusions
        /// remove groups by HashID.
        /// </summary>
        private List<MergeGroup> fMergeGroups;

        public List<MergeGroup> MergeGroups 
        { 
            get { return fMergeGroups; }
        }
        public Guid EmployerID;
        public string LastError;
        /// <summary>
        /// Set by MergePersons when the user stops data collection with the Stop button.
        /// </summary>
        public bool IsUserBreak;
        /// <summary>
        /// Set only when collection finished without error but no group kept two or more records.
        /// </summary>
        public bool NoRecordsToMerge;
        /// <summary>
        /// Raised after merge calls so the caller reloads the registry drop-down lists.
        /// </summary>
        public bool NeedRefresh;

        //Операции слияния и исключения:
        //------------------------------
        // MergePersons(...) начало операции слияния:
        public bool MergePersons(IReadOnlyList<PfrPersonDictItem> aPersons, Guid aTaxpayerID)
        {
            fAllPersons = aPersons;
            EmployerID = aTaxpayerID;
            // Stays false when PrepareInfo is cut short by an exception. MergePersons then returns
            // false without reading fMergeGroups.
            bool dIsCompleted = false;
            NoRecordsToMerge = false;
            LastError = null;
            NeedRefresh = false;

            ProgressManager.Execute((x) =>
                {
                    try
                    {
                        // PrepareInfo fills fMergeGroups, which the checks after the progress
                        // window read, so it must complete first.
                        dIsCompleted = PrepareInfo(x);
                    }
                    catch (UserBreakException)
                    {
                        //Нормально, пользователь просто жмет кнопку "Стоп" для выхода из операции.
                        IsUserBreak = true;
                    }
                    catch (TerminateException)
                    {
                        //Обработка этих исключений в специализированных функциях.
                    }
                }, 
                "Сбор информации о сотрудниках ...");

            //Проверки и отображение информации для пользователя:
            if (!dIsCompleted)
            {
                return false;
            }
            // Any error text left after collection aborts before the results form is shown.
            if (Stuff.NotNullOrEmpty(LastError))
            {
                return false;
            }
            // Empty after the single-item filter in CombinePersons, for example when every person
            // has distinct keys.
            if (fMergeGroups.Count == 0)
            {
                NoRecordsToMerge = true;
                return false;
            }
            // The form works on this instance and calls back into the merge and exclude methods.
            // The return value then depends only on LastError after the form closes.
            MergeResultsForm.Execute(this);
            return Stuff.IsNullOrEmpty(LastError);
        }

        // PrepareInfo(...) подготовка данных для формы с результатами:
        private bool PrepareInfo(IProgressBlock aProgress)
        {
            aProgress.SetAppearance(true, 1, 1);
            aProgress.Caption = "Поиск записей для объединения ...";

            //Группировка записей:
            CombinePersons();

            //Загрузка полной информации по объединяемым записям:
            aProgress.Caption = "Загрузка сведений об объединяемых записях...";
            // Loads full records between grouping and PostPrepare. PrepareMergingBatchItem later
            // rejects a selected item whose full record is missing.
            LoadFullInfo(aProgress);

            //Завершающая подготовка:
            PostPrepare();

            return true;
        }

        // CombinePersons(...) - группировка записей:
        private void CombinePersons()
        {
            //Построение словарей групп:
            fMergeGroups = new List<MergeGroup>();
            // Maps each grouped person ID to its group. Later stages check it to skip persons
            // already placed, so a person matched by an earlier key is not placed again.
            Dictionary<Guid, MergeGroup> dGroupsByPersonID = new Dictionary<Guid, MergeGroup>();

            //Сначала группируем все по СНИЛСу:
            Dictionary<string, MergeGroup> dGroupsBySnils = new Dictionary<string, MergeGroup>();
            MergeGroup dGroup;
            string dKey;
            // First pass: a person with a usable SNILS key opens a group for that key or joins the
            // existing one. Persons without such a key wait for the later passes.
            foreach (PfrPersonDictItem dPerson in fAllPersons)
            { 
                if (MergeUtils.HasGoodSnils(dPerson))
                {
                    dKey = MergeUtils.SnilsKey(dPerson.Snils);
                    if (Stuff.NotNullOrEmpty(dKey))
                    {
                        dGroup = dGroupsBySnils.GetValueDef(dKey);
                        if (dGroup == null)
                        {
                            dGroup = new MergeGroup(dPerson);
                            fMergeGroups.Add(dGroup);
                            dGroupsBySnils.Add(dKey, dGroup);
                        }
                        else
                        {
                            dGroup.Enrich(dPerson);
                        }
                        dGroupsByPersonID.Enrich(dPerson.ID, dGroup);
                    }
                }
            }

            //Теперь добавляем в группы совпадающие по ИНН:
            Dictionary<string, MergeGroup> dGroupsByInn = new Dictionary<string, MergeGroup>();

            //Заносимт в словарь то, что уже сегрупировано (для привязки к ним):
            string dInnKey;
            // Indexes members of existing groups by INN so a person with no SNILS match can still
            // join them. Example: A has SNILS X and INN 1, B has only INN 1, and C has only INN 2.
            // The SNILS pass gives {A}, this index maps INN 1 to that group, the next pass adds B
            // to it and opens {C}, and the final filter drops {C}.
            foreach (MergeGroup dGr in fMergeGroups)
            {
                foreach (PfrPersonDictItem dPerson in dGr.Items.Select(x => x.LPerson))
                {
                    if (MergeUtils.HasGoodInn(dPerson))
                    {
                        dInnKey = MergeUtils.InnKey(dPerson.Inn);
                        if (Stuff.NotNullOrEmpty(dInnKey))
                        {
                            dGroupsByInn.Enrich(dInnKey, dGr);
                        }
                    }
                }
            }

            //И заносим по ИНН в группы то, что еще не попало в группы по снилсу:
            foreach (PfrPersonDictItem dPerson in fAllPersons)
            {
                //Уже в группу попало - пропускаем:
                if (dGroupsByPersonID.ContainsKey(dPerson.ID))
                {
                    // A person already placed by SNILS keeps that group even if their INN points
                    // to another one.
                    continue;
                }

                if (MergeUtils.HasGoodInn(dPerson))
                {
                    dKey = MergeUtils.InnKey(dPerson.Inn);
                    if (Stuff.NotNullOrEmpty(dKey))
                    {
                        dGroup = dGroupsByInn.GetValueDef(dKey);
                        if (dGroup == null)
                        {
                            // A new INN group is only indexed by INN here. The passport index
                            // below loops over all groups, so it picks this group up there.
                            dGroup = new MergeGroup(dPerson);
                            fMergeGroups.Add(dGroup);
                            dGroupsByInn.Add(dKey, dGroup);
                        }
                        else
                        {
                            dGroup.Enrich(dPerson);
                        }
                        dGroupsByPersonID.Enrich(dPerson.ID, dGroup);
                    }
                }
            }

            //Теперь добавляем в группы совпадающие по паспорту:
            Dictionary<string, MergeGroup> dGroupsByPassp = new Dictionary<string, MergeGroup>();

            //Заносимт в словарь то, что уже сегрупировано (для привязки к ним):
            string dPasspKey;
            // Same pattern as the INN stage, now over every group formed by SNILS or INN. The
            // passport key is built with its second argument false in both indexing and lookup, so
            // the keys line up.
            foreach (MergeGroup dGr in fMergeGroups)
            {
                foreach (PfrPersonDictItem dPerson in dGr.Items.Select(x => x.LPerson))
                {
                    if (MergeUtils.HasEnoughPassport(dPerson, false))
                    {
                        dPasspKey = MergeUtils.PassportKey(dPerson, false);
                        if (Stuff.NotNullOrEmpty(dPasspKey))
                        {
                            dGroupsByPassp.Enrich(dPasspKey, dGr);
                        }
                    }
                }
            }

            //И заносим по паспорту в группы то, что еще не попало в группы по снилсу и ИНН:
            foreach (PfrPersonDictItem dPerson in fAllPersons)
            {
                //Уже в группу попало - пропускаем:
                if (dGroupsByPersonID.ContainsKey(dPerson.ID))
                {
                    continue;
                }

                if (MergeUtils.HasEnoughPassport(dPerson, false))
                {
                    dKey = MergeUtils.PassportKey(dPerson, false);
                    if (Stuff.NotNullOrEmpty(dKey))
                    {
                        dGroup = dGroupsByPassp.GetValueDef(dKey);
                        if (dGroup == null)
                        {
                            dGroup = new MergeGroup(dPerson);
                            fMergeGroups.Add(dGroup);
                            dGroupsByPassp.Add(dKey, dGroup);
                        }
                        else
                        {
                            dGroup.Enrich(dPerson);
                        }
                        dGroupsByPersonID.Enrich(dPerson.ID, dGroup);
                    }
                }
            }

            //Теперь добавляем в группы по ФИО и ДР.
            //Сначала ФИО + пол + ДР
            Dictionary<string, MergeGroup> dGroupsByPerson_I = new Dictionary<string, MergeGroup>();
            // The _I dictionaries take FioAndBirthDateKey with true and the _IA ones with false.
            // Lookup tries _I first, then _IA.
            Dictionary<string, MergeGroup> dGroupsByPerson_IA = new Dictionary<string, MergeGroup>();
            //Затем - только ФИО:
            Dictionary<string, MergeGroup> dGroupsByPerson_II = new Dictionary<string, MergeGroup>();
            Dictionary<string, MergeGroup> dGroupsByPerson_IIA = new Dictionary<string, MergeGroup>();

            //Заносимт в словари то, что уже сегрупировано (для привязки к ним):
            string dPersonKey_I, dPersonKey_IA, dPersonKey_II, dPersonKey_IIA;
            // Members of all earlier groups are indexed under every name key they produce, so a
            // later person can attach through either variant.
            foreach (MergeGroup dGr in fMergeGroups)
            {
                foreach (PfrPersonDictItem dPerson in dGr.Items.Select(x => x.LPerson))
                {
                    if (MergeUtils.HasEnoughFio(dPerson))
                    {
                        if (Stuff.NotNullOrEmpty(dPerson.BirthDate))
                        {
                            dPersonKey_I = MergeUtils.FioAndBirthDateKey(dPerson, true);
                            if (Stuff.NotNullOrEmpty(dPersonKey_I))
                            {
                                dGroupsByPerson_I.Enrich(dPersonKey_I, dGr);
                            }
                            dPersonKey_IA = MergeUtils.FioAndBirthDateKey(dPerson, false);
                            if (Stuff.NotNullOrEmpty(dPersonKey_IA))
                            {
                                dGroupsByPerson_IA.Enrich(dPersonKey_IA, dGr);
                            }
                        }

                        dPersonKey_II = MergeUtils.FioKey(dPerson, true);
                        if (Stuff.NotNullOrEmpty(dPersonKey_II))
                        {
                            dGroupsByPerson_II.Enrich(dPersonKey_II, dGr);
                        }
                        dPersonKey_IIA = MergeUtils.FioKey(dPerson, false);
                        if (Stuff.NotNullOrEmpty(dPersonKey_IIA))
                        {
                            dGroupsByPerson_IIA.Enrich(dPersonKey_IIA, dGr);
                        }
                    }
                }
            }

            //И заносим по ФИО + ДР + пол в группы то, что еще не попало в группы по снилсу ИНН и пасп.:
            foreach (PfrPersonDictItem dPerson in fAllPersons)
            {
                //Уже в группу попало - пропускаем:
                if (dGroupsByPersonID.ContainsKey(dPerson.ID))
                {
                    continue;
                }

                // Reset for each person, because dGroup still holds the group from the previous
                // iteration.
                dGroup = null;
                if (MergeUtils.HasEnoughFio(dPerson))
                {
                    // A person with a usable name but no birth date gets no group in this pass.
                    // Unless an earlier key matched them, they end up in no group.
                    if (Stuff.NotNullOrEmpty(dPerson.BirthDate))
                    {
                        dPersonKey_I = MergeUtils.FioAndBirthDateKey(dPerson, true);
                        if (Stuff.NotNullOrEmpty(dPersonKey_I))
                        {
                            dGroup = dGroupsByPerson_I.GetValueDef(dPersonKey_I);
                        }
                        if (dGroup == null)
                        {
                            dPersonKey_IA = MergeUtils.FioAndBirthDateKey(dPerson, false);
                            if (Stuff.NotNullOrEmpty(dPersonKey_IA))
                            {
                                dGroup = dGroupsByPerson_IA.GetValueDef(dPersonKey_IA);
                            }
                        }
                        // Neither key matched, so the person opens a new group registered under
                        // both keys. Later persons with the same name and birth date then join it.
                        if (dGroup == null)
                        {
                            dGroup = new MergeGroup(dPerson);
                            fMergeGroups.Add(dGroup);
                            dPersonKey_I = MergeUtils.FioAndBirthDateKey(dPerson, true);
                            if (Stuff.NotNullOrEmpty(dPersonKey_I))
                            {
                                dGroupsByPerson_I.Enrich(dPersonKey_I, dGroup);
                            }
                            dPersonKey_IA = MergeUtils.FioAndBirthDateKey(dPerson, false);
                            if (Stuff.NotNullOrEmpty(dPersonKey_IA))
                            {
                                dGroupsByPerson_IA.Enrich(dPersonKey_IA, dGroup);
                            }
                        }
                        else
                        {
                            dGroup.Enrich(dPerson);
                        }
                        dGroupsByPersonID.Enrich(dPerson.ID, dGroup);
                    }
                }
            }

            //Убираем из списков группы из одного элемента:
            fMergeGroups = fMergeGroups.Where(x => x.Items.Count > 1).ToList();
        }

        // LoadFullInfo(...) - загрузка полной информации для объединяемых записей:
        private void LoadFullInfo(IProgressBlock aProgress)
        {
            // The UserBreakException instance is handed to the iterator for Stop. It propagates
            // out of PrepareInfo to the catch in MergePersons, leaving records only partly loaded.
            foreach (var dGr in fMergeGroups.IterateWithProgress(aProgress, new UserBreakException()))
            {
                foreach (var dItem in dGr.Items)
                {
                    // HPerson holds the full record loaded by the list item's ID. Merging later
                    // sends HPerson.Id, not the list item's ID.
                    dItem.HPerson = TrPfrPerson.LoadRecord(dItem.LPerson.ID, true, true);
                }
            }
        }

        // PostPrepare(...) - завершающая подготовка:
        private void PostPrepare()
        {
            // Runs after loading, so every group has its full records when it computes its result
            // record and selected item.
            foreach (MergeGroup dGr in fMergeGroups)
            {
                dGr.CalcResultRecordAndSelectedItem();
            }
        }

        // MergeOneGroup(...) - объединение одной группы:
        internal bool MergeOneGroup(MergeGroup aGroup, bool aDeleteSuccessfull)
        {
            // Uses the batch path with a one-group batch, so the same validation applies.
            MergeGroup[] dBatch = new[] { aGroup };
            List<PfrMerge_Group> dData = PrepareMergingBatch(dBatch);

            //Нет данных для объединения:
            if (Stuff.IsNullOrEmpty(dData))
            {
                // Preparation rejected the group and has already written IsError and LastError
                // into it.
                return false;
            }

            var dMR = WcfPfrPersonQueries.MergePfrPersons(dData);

            if (Stuff.NotNullOrEmpty(dMR))
            {
                // Only one group was sent, so only the first result is read.
                aGroup.LoadMergeResult(dMR[0]);
                //Удаляем обработанную запись:
                if (!aGroup.IsError && aDeleteSuccessfull)
                {
                    // Removes by HashID rather than by reference, so any list entry with the same
                    // HashID is removed too.
                    fMergeGroups.RemoveAll(x => x.HashID == aGroup.HashID);
                }
                //Нужно обновить все выпадающие списки регистра:
                NeedRefresh = true;
            }

            // Reflects IsError as left by preparation and by LoadMergeResult.
            return !aGroup.IsError;            
        }

        // MergeGroupsList(...) - объединение выбранных записей:
        // Если функции дается указатель на существующий прогресс-блок, то она его просто использует:
        // Если указатель нулевой - сама показывает прогресс-блок.
        internal void MergeGroupsList(IEnumerable<MergeGroup> aGroups, IProgressBlock aProgress = null)
        {
            //Убеждаемся, что прогресс-бар есть:
            ProgressManager.EnsureProgressPresent(ref aProgress);

            //Инициализируем графику прогресс-бара:
            aProgress.SetAppearance(true, 1, 0);
            aProgress.StopEnabled = true;

            //Получаем указатели на группы для установки статусов в них:
            Dictionary<Guid, MergeGroup> dGroupsByHashID = new Dictionary<Guid,MergeGroup>();
            // Clears each group's old status first. Add throws if two groups share a HashID, and
            // this happens before anything is sent.
            foreach (MergeGroup dGroup in aGroups)
            {
                dGroup.IsError = false;
                dGroup.LastError = null;
                dGroupsByHashID.Add(dGroup.HashID, dGroup);
            }

            //Подготавливаем пакетные данные:
            List<PfrMerge_Group> dBatchData = PrepareMergingBatch(aGroups);

            //Список успешно обработанных записей:
            HashSet<Guid> dDoneHashIDs = new HashSet<Guid>();
            // After the loop, a group is removed only if it got a returned result and has no
            // error. Groups rejected in preparation or never sent stay listed with their status.
            try
            {
                // Sends at most 128 groups per server call, so 300 prepared groups go as batches
                // of 128, 128 and 44.
                var dBatchesList = dBatchData.SplitIntoChunksList(128);

                //Основной цикл по пакетам:
                foreach (List<PfrMerge_Group> dBatch in dBatchesList.IterateWithProgress(aProgress, new UserBreakException()))
                {
                    var dMR = WcfPfrPersonQueries.MergePfrPersons(dBatch);

                    if (dMR != null)
                    {
                        foreach (PfrMerge_Result dMergeRslt in dMR)
                        {
                            // Results are matched back by HashID. A result with an unknown ID is
                            // ignored and does not mark any group as done.
                            MergeGroup dGroup = dGroupsByHashID.GetValueDef(dMergeRslt.HashID);
                            if (dGroup != null)
                            {
                                dGroup.LoadMergeResult(dMergeRslt);
                                dDoneHashIDs.Add(dMergeRslt.HashID);
                            }
                        }
                    }
                }
            }
            catch (UserBreakException)
            {
                // A Stop ends the loop but keeps the results of batches already sent. Groups not
                // yet sent stay in the list.
                ;
            }

            //Нужно обновить все выпадающие списки регистра:
            NeedRefresh = true;

            //Удаляем успешно обработанные записи:
            fMergeGroups.RemoveAll(dGr => {MergeGroup dGro = dGroupsByHashID.GetValueDef(dGr.HashID); return dGro != null && dDoneHashIDs.Contains(dGr.HashID) && !dGro.IsError;});
        }

        // PrepareMergingBatch(...) - подготовка данных для отправки на сервер для объединения:
        private List<PfrMerge_Group> PrepareMergingBatch(IEnumerable<MergeGroup> aGroups)
        {
            // Groups that fail validation are left out of the batch, with their error recorded on
            // the group, so the batch can be shorter than the input.
            List<PfrMerge_Group> dBatchData = new List<PfrMerge_Group>();
            PfrMerge_Group dBatchItem;
            foreach (MergeGroup dGroup in aGroups)
            {
                dBatchItem = PrepareMergingBatchItem(dGroup);
                if (dBatchItem != null)
                {
                    dBatchData.Add(dBatchItem);
                }
            }

            return dBatchData;            
        }

        // PrepareMergingBatchItem(...) - подготовка данных для одной группы для отправки на сервер для объединения:
        private PfrMerge_Group PrepareMergingBatchItem(MergeGroup aGroup)
        {
            aGroup.IsError = false;
            aGroup.LastError = null;

            PfrMerge_Group dBatchItem = new PfrMerge_Group();
            dBatchItem.HashID = aGroup.HashID;

            //Выбранный для использования основой элемент:
            MergeItem dSelItem = aGroup.SelectedItem;
            // Three checks on the base record, each rejecting the group with its own message: no
            // item selected, full record not loaded, or an empty Id.
            if (dSelItem == null)
            {
                aGroup.IsError = true;
                aGroup.LastError = "Не указана основа для слияния.";
                return null;
            }
            if (dSelItem.HPerson == null)
            {
                aGroup.IsError = true;
                aGroup.LastError = "Не загружена основа для слияния.";
                return null;
            }
            if (Stuff.IsEmpty(dSelItem.HPerson.Id))
            {
                aGroup.IsError = true;
                aGroup.LastError = "Отсутствует основа для слияния.";
                return null;
            }
            dBatchItem.MainPersonID = dSelItem.HPerson.Id;

            //Идентификаторы объединяемых элементов (все отмеченные элементы, кроме выбранного в качестве основы):
            List<Guid> dMergIDsLst = new List<Guid>();
            foreach (MergeItem dItem in aGroup.Items)
            {
                // Example: items A (selected), B, and C marked ExcludeFromMerging give
                // MainPersonID = A.Id and MergingPersonIDs = [B.Id]. Items without a loaded record
                // or Id are skipped silently.
                if (!dItem.ExcludeFromMerging && !object.ReferenceEquals(dItem, dSelItem) && dItem.HPerson != null && Stuff.NotEmpty(dItem.HPerson.Id))
                {
                    dMergIDsLst.Add(dItem.HPerson.Id);
                }
            }
            // A group whose only eligible item is its base has nothing to merge and is rejected.
            if (dMergIDsLst.Count == 0)
            {
                aGroup.IsError = true;
                aGroup.LastError = "Отсутствуют записи для слияния.";
                return null;
            }
            dBatchItem.MergingPersonIDs = dMergIDsLst.ToArray();

            //Данные результирующей записи для сохранения:
            dBatchItem.Record = new TrPfrPerson(dSelItem.HPerson.Employer_TaxpayerId);
            // The record sent is a new TrPfrPerson for the base person's employer, filled from the
            // group's result fields rather than from the base record itself.
            aGroup.CopyResultFieldsTo(dBatchItem.Record);          

            return dBatchItem;
        }

        // ExcludeOneGroup(...) - исключение одной группы:
        internal void ExcludeOneGroup(MergeGroup aGroup)
        {
            // Exclusion only drops groups from the local list. Nothing is sent to the server, and
            // NeedRefresh is left as it was.
            fMergeGroups.RemoveAll(x => x.HashID == aGroup.HashID);
        }

        // ExcludeGroupsList(...) - исключение выбранных групп:
        internal void ExcludeGroupsList(IEnumerable<MergeGroup> aGroups)
        {
            // The HashIDs are collected into a set, so removal is a single pass over fMergeGroups
            // and duplicate input groups cause no error.
            HashSet<Guid> dDict = new HashSet<Guid>();
            foreach (MergeGroup dGroup in aGroups)
            {
                dDict.Add(dGroup.HashID);
            }

            fMergeGroups.RemoveAll(x => dDict.Contains(x.HashID));
        }
    }
}
