/*
 * Links persons read from an imported PFR document to the employer's directory of existing persons
 * by SNILS and INN, then sends the chosen links to a service in chunks. LinkPersonsAfterImport is
 * the entry point. It stores the document, field set and file persons in fields, then runs a fixed
 * pipeline: group file persons, merge groups that share a SNILS or INN, mark bad or ambiguous
 * groups, find directory candidates, and turn groups decided as Link into requests. The stages
 * share fLinkItems and each person's ParentItem and rewrite both, so they must run in the order
 * PrepareInfoFromVolume calls them. Service results are written back onto the file persons.
 * NeedReload, IsUserBreak and LastError report the outcome to the caller.
 */
using Csla;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.PfrPersons.Linking;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Containers;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain;
using DrasaVex.Domain.Queries;
using DrasaVex.Domain.QueryRecords;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Main.Pfr.PfrPersons
{
    /// <summary>
    /// Holds one linking run in its fields. Each LinkPersonsAfterImport call resets the inputs,
    /// flags and LastError and rebuilds the indexes and groups, so one instance must not serve two
    /// runs at once.
    /// </summary>
    internal class ImportLinker
    {
        /// <summary>
        /// Which file field CombineFilePersons groups persons by first. Persons without it are
        /// attached in a later pass or left ungrouped.
        /// </summary>
        protected enum EnLinkPrimaryKey
        {
            None,
            Snils,
            Inn
        }

        /// <summary>
        /// Base for exceptions that end processing early. Only its UserBreakException subclass is
        /// raised and caught here.
        /// </summary>
        public class TerminateException : Exception
        {
        }
        /// <summary>
        /// Given to ProgressManager.IterateWithProgress in ExecuteLinkBatch. Catching it there
        /// turns a stopped run into IsUserBreak = true instead of an error.
        /// </summary>
        public class UserBreakException : TerminateException
        {
        }

        internal Guid EmployerID { get { return fEmployerID; } }
        internal SDCore.PfrDocContext DocContext { get { return fDocContext; } }
        internal DocSlot Doc { get { return fDoc; } }

        /// <summary>
        /// Set to true when at least one service result matched a file person, and returned by
        /// LinkPersonsAfterImport. It is reset only after the SNILS/INN check, so an early failure
        /// leaves the previous value in the field.
        /// </summary>
        public bool NeedReload = false;

        /// <summary>
        /// Set when ExecuteLinkBatch catches UserBreakException. It is not reset at the start of a
        /// run.
        /// </summary>
        public bool IsUserBreak = false;

        protected DocSlot fDoc;
        protected SDCore.PfrDocContext fDocContext;
        protected Guid fEmployerID;
        protected List<ImpFilePerson> fFilePersons;
        protected PersonLinkFieldSet fFieldSet;
        /// <summary>
        /// The fHas* flags mirror bits of fFieldSet, that is, which columns the imported file
        /// carries. Indexing, grouping and candidate lookup consult them to decide whether a field
        /// takes part at all.
        /// </summary>
        protected bool fHasSnils;
        protected bool fHasInn;
        protected bool fHasBirthDate;
        protected bool fHasResidentStatus;
        protected bool fHasCitizenship;
        protected bool fHasGender;
        protected bool fHasPassport;
        protected bool fIsSeparatedPassport;
        /// <summary>
        /// Directory of the employer's existing persons, loaded once per run in
        /// PrepareInfoFromVolume and searched by SNILS and INN.
        /// </summary>
        protected Linking.ExistingPersonsList fExistingPersons;
        /// <summary>
        /// Groups of file persons believed to be one person. Every pipeline stage reads or rewrites
        /// this list, and MakeLinkBatch turns it into requests.
        /// </summary>
        protected List<Linking.ImpLinkItem> fLinkItems;

        /// <summary>
        /// Maps a normalized SNILS key (LinkUtils.SnilsKey) to every file person carrying it. It is
        /// filled only when the field set includes SNILS, and duplicates are kept.
        /// </summary>
        protected MultiMap<string, ImpFilePerson> fFileItems_BySnils;
        /// <summary>
        /// Same index keyed by LinkUtils.InnKey. CombineFilePersons and
        /// CheckAndConvertSnilsInnUniquity look up all file persons sharing an INN through it.
        /// </summary>
        protected MultiMap<string, ImpFilePerson> fFileItems_ByInn;

        /// <summary>
        /// Import unit whose CommonErrors receives messages from AddError and AddSubdocError. When
        /// it is null those methods do nothing.
        /// </summary>
        protected Main.Export.Import.ImportedUnit fImUnit;

        /// <summary>
        /// Message for the caller when the run cannot start. It is set only when the field set has
        /// neither SNILS nor INN.
        /// </summary>
        public string LastError;

        /// <summary>
        /// Returns true only when the service reported at least one linked file person. It returns
        /// false when no key field exists (with LastError set), when aItems is null or empty, or
        /// when nothing was linked. aDocContext may be null and is then resolved from aDoc.
        /// </summary>
        public bool LinkPersonsAfterImport(
            DocSlot aDoc,
            PfrDocContext aDocContext,
            List<ImpFilePerson> aItems,
            PersonLinkFieldSet aFieldSet,
            Main.Export.Import.ImportedUnit aImUnit,
            IProgressBlock aProgress)
        {
            // Ensures aProgress is usable, so the projected sub-blocks below can be created even
            // when the caller passed none.
            ProgressManager.EnsureProgressPresent(ref aProgress);

            LastError = null;

            fDoc = aDoc;
            fDocContext = aDocContext;
            fFilePersons = aItems;
            fImUnit = aImUnit;
            fFieldSet = aFieldSet;

            // Each flag is true when the matching bit is set in the field set. For example,
            // HasSnils | HasInn gives fHasSnils = fHasInn = true and every other flag false.
            fHasInn = !((fFieldSet & PersonLinkFieldSet.HasInn) == 0);
            fHasSnils = !((fFieldSet & PersonLinkFieldSet.HasSnils) == 0);
            fHasBirthDate = !((fFieldSet & PersonLinkFieldSet.HasBirthDate) == 0);
            fHasResidentStatus = !((fFieldSet & PersonLinkFieldSet.HasResidentStatus) == 0);
            fHasCitizenship = !((fFieldSet & PersonLinkFieldSet.HasCitizenship) == 0);
            fHasGender = !((fFieldSet & PersonLinkFieldSet.HasGender) == 0);
            // A passport counts as present in either layout, separate series and number or
            // combined. fIsSeparatedPassport then tells which layout it is.
            fHasPassport = !((fFieldSet & (PersonLinkFieldSet.PassportSeparateSerAndNum | PersonLinkFieldSet.PassportCombinedSerAndNum)) == 0);
            fIsSeparatedPassport = !((fFieldSet & PersonLinkFieldSet.PassportSeparateSerAndNum) == 0);

            // Linking needs at least one key field, so the run stops before touching the document
            // context or the service.
            if (!fHasSnils && !fHasInn)
            {
                LastError = "Отсутствуют ИНН или СНИЛС, по которым возможно связывание.";
                return false;
            }

            NeedReload = false;

            // The context's cache is invalidated even when the caller supplied it, so this run
            // sees current data.
            if (fDocContext == null)
            {
                fDocContext = PfrDocContextProvider.GetDocContext(fDoc);
            }
            fDocContext.InvalidateCache();
            // The employer is the document sender's taxpayer. This ID scopes both the directory
            // load and every service call.
            fEmployerID = fDoc.Stream.Sender.TaxpayerID;

            // This check comes after the context setup, so an empty list still resolves and
            // invalidates the context, then returns false.
            if (aItems.IsNullOrEmpty())
            {
                return false;
            }

            // Preparation takes the first half of the caller's progress range (0.0 to 0.5), and
            // saving takes 0.5 to 0.9.
            using (var progress = ProgressManager.CreateProjected(aProgress, 0.0, 0.5, ProjectedCaption.CaptionToCaption_SubCaptionToSubCaption))
            {
                progress.SubCaption = "Загрузка справочника сотрудников...";

                PrepareInfoFromVolume(aItems, progress);
            }

            {
                // The batch is built from the groups after every pipeline stage has set Decision
                // and DictPersons.
                var batch = MakeLinkBatch(fLinkItems);

                using (var progress = ProgressManager.CreateProjected(aProgress, 0.5, 0.9, ProjectedCaption.CaptionToCaption_SubCaptionToSubCaption))
                {
                    progress.SubCaption = "Сохранение связанных сотрудников...";

                    ExecuteLinkBatch(batch, progress);
                }

                // Reports whether any file person was linked, so the caller knows to reload. The
                // result is false after a user break with no chunk linked.
                return NeedReload;
            }
        }

        /// <summary>
        /// Runs the pipeline in a required order. The index must exist before grouping, because the
        /// INN pass reads it. Merging can empty groups, which RemoveEmptyLinkItems then drops. Bad
        /// groups are marked DontLink before lookup, so they get no candidates. The method returns
        /// true in every path shown.
        /// </summary>
        bool PrepareInfoFromVolume(List<ImpFilePerson> aItems, IProgressBlock aProgress)
        {
            aProgress.SetAppearance(true, 1, 1);

            aProgress.SubCaption = "Загрузка справочника сотрудников...";
            // Only the directory load is projected, onto 0.75 to 0.9 of this block.
            using (var progress = ProgressManager.CreateProjected(aProgress, 0.75, 0.9))
            {
                fExistingPersons = new Linking.ExistingPersonsList();
                fExistingPersons.LoadFromEmployer(fEmployerID);
            }

            aProgress.SubCaption = "Предварительное связывание...";

            BuildFileItemsIndex();
            CombineFilePersons();
            // Merging across both keys is only meaningful when the file carries both SNILS and
            // INN.
            if (fHasSnils && fHasInn)
            {
                CheckAndConvertSnilsInnUniquity();
            }
            RemoveEmptyLinkItems();
            MarkBadLinkItemsBeforeLinking();

            LinkCombinedItemsToExistingPersons();

            return true;
        }

        /// <summary>
        /// Builds both multimaps from scratch on each run. A person with an empty value for a
        /// field, or whose field set lacks that field, is absent from that index.
        /// </summary>
        void BuildFileItemsIndex()
        {
            fFileItems_BySnils = new MultiMap<string, ImpFilePerson>();
            fFileItems_ByInn = new MultiMap<string, ImpFilePerson>();

            string key;

            // A person can appear in both indexes. Several persons sharing a key all stay under
            // that key.
            foreach (var fi in fFilePersons)
            {
                if (fHasSnils && fi.Snils.NotNullOrEmpty())
                {
                    key = LinkUtils.SnilsKey(fi.Snils);
                    fFileItems_BySnils.Add(key, fi);
                }
                if (fHasInn && fi.Inn.NotNullOrEmpty())
                {
                    key = LinkUtils.InnKey(fi.Inn);
                    fFileItems_ByInn.Add(key, fi);
                }
            }
        }

        /// <summary>
        /// Puts every file person into exactly one group in three passes. First, persons are
        /// grouped by the primary key. Second, ungrouped persons with an INN join a group that
        /// already holds that INN, or form a new group. Third, persons still ungrouped become
        /// single-person DontLink groups. For example, A(s1,i1), B(-,i1), C(-,i2), D(-,i2) and
        /// E(-,-) give {A,B}, {C,D} and {E: NoKeyForLink}.
        /// </summary>
        void CombineFilePersons()
        {
            fLinkItems = new List<ImpLinkItem>();

            bool needInnLinking;
            // Maps a primary key to its group, so equal keys share one group. The groups enter
            // fLinkItems in the order their keys first appear.
            var dict = new Dictionary<string, ImpLinkItem>();

            // SNILS is preferred whenever the file has it. INN is the primary key only when SNILS
            // is absent.
            EnLinkPrimaryKey primaryKey = EnLinkPrimaryKey.None;
            if (fHasSnils)
            {
                primaryKey = EnLinkPrimaryKey.Snils;
            }
            else if (fHasInn)
            {
                primaryKey = EnLinkPrimaryKey.Inn;
            }
            else
            {
                primaryKey = EnLinkPrimaryKey.Snils;
            }

            string key;
            ImpLinkItem li;

            foreach (var fi in fFilePersons)
            {
                key = null;

                if (primaryKey == EnLinkPrimaryKey.Snils)
                {
                    if (fi.Snils.NotNullOrEmpty())
                    {
                        key = LinkUtils.SnilsKey(fi.Snils);
                    }
                }
                else if (primaryKey == EnLinkPrimaryKey.Inn)
                {
                    if (fi.Inn.NotNullOrEmpty())
                    {
                        key = LinkUtils.InnKey(fi.Inn);
                    }
                }

                // A person whose primary key is empty stays ungrouped here. ParentItem == null is
                // how the later passes recognise it.
                if (key != null)
                {
                    li = dict.GetValueDef(key);
                    if (li == null)
                    {
                        li = new ImpLinkItem();
                        dict.Add(key, li);
                        fLinkItems.Add(li);
                    }
                    li.AddFilePerson(fi);
                }
            }

            // The extra passes run only if some person is still without a group.
            needInnLinking = fFilePersons.Any(x => x.ParentItem == null);

            // INN grouping is a second pass only when SNILS was the primary key. With INN as
            // primary, every person with an INN is already grouped.
            if (needInnLinking && primaryKey == EnLinkPrimaryKey.Snils && fHasInn)
            {
                string innKey;
                IMultiMapItem<ImpFilePerson> fiFs;
                ImpFilePerson fiF;
                ImpLinkItem li2;

                foreach (var fi in fFilePersons)
                {
                    // Persons without an INN are left for the final pass.
                    if (fi.ParentItem == null && fi.Inn.NotNullOrEmpty())
                    {
                        innKey = LinkUtils.InnKey(fi.Inn);
                        fiFs = fFileItems_ByInn.GetValues(innKey);
                        // Any person with the same INN that already has a group pulls this person
                        // into that group, for example B(-,i1) joins the group of A(s1,i1).
                        fiF = fiFs.FirstOrDefault(x => x.ParentItem != null);
                        if (fiF != null)
                        {
                            fiF.ParentItem.AddFilePerson(fi);
                        }
                        else
                        {
                            // No one with this INN is grouped yet, so all its persons form one new
                            // group, this one included. Later persons with the same INN then find
                            // that group and join it.
                            li2 = new ImpLinkItem();
                            foreach (var fiPe in fiFs)
                            {
                                li2.AddFilePerson(fiPe);
                            }
                            fLinkItems.Add(li2);
                        }
                    }
                }

                // Recomputed because the INN pass may have placed every remaining person.
                needInnLinking = fFilePersons.Any(x => x.ParentItem == null);
            }

            // The persons left here lack the needed key values, so they are kept as visible groups
            // with a reason instead of being dropped.
            if (needInnLinking)
            {
                foreach (var fi in fFilePersons)
                {
                    if (fi.ParentItem == null)
                    {
                        li = new ImpLinkItem();
                        li.AddFilePerson(fi);
                        li.Decision = EnLinkDecision.DontLink;
                        li.BadReason = EnLinkBadReason.NoKeyForLink;
                        li.Message = "Запись не содержит достаточного количества данных для связывания.";
                        fLinkItems.Add(li);
                    }
                }
            }
        }

        /// <summary>
        /// Merges groups that share an INN or a SNILS. For each group still to be decided, every
        /// person in another group who carries one of this group's INN keys, and then SNILS keys,
        /// is moved into it. For example, G1{A: s1,i1} and G2{B: s2,i1} become G1{A,B}, and G2 is
        /// left empty. A moved person can bring keys that tie the group to a group already visited,
        /// so passes repeat until nothing moves, at most 10 times.
        /// </summary>
        void CheckAndConvertSnilsInnUniquity()
        {
            int loopCount = 0;
            bool needLoop = false;
            // Reused per group to look up each distinct key only once. It is cleared before each
            // group.
            HashSet<string> distinctDict = new HashSet<string>();
            List<ImpFilePerson> badItems = new List<ImpFilePerson>();

            while (loopCount < 10)
            {
                loopCount++;
                needLoop = false;

                string innKey;
                IMultiMapItem<ImpFilePerson> fiFs;

                foreach (var li in fLinkItems)
                {
                    // DontLink groups here are the NoKeyForLink singles, which are never merge
                    // targets.
                    if (li.Decision != EnLinkDecision.DontLink)
                    {
                        distinctDict.Clear();
                        badItems.Clear();

                        // Moves are collected first and applied after this loop, because moving a
                        // person changes FilePersons of this group while it is being enumerated.
                        foreach (var fi in li.FilePersons)
                        {
                            if (fi.Inn.NotNullOrEmpty())
                            {
                                innKey = LinkUtils.InnKey(fi.Inn);
                                if (!distinctDict.Contains(innKey))
                                {
                                    distinctDict.Add(innKey);
                                    fiFs = fFileItems_ByInn.GetValues(innKey);
                                    foreach (var fif in fiFs)
                                    {
                                        // Members of this group and persons with no group are
                                        // skipped. Only persons in other groups are pulled in.
                                        if (fif.ParentItem != null && !object.ReferenceEquals(fif.ParentItem, li))
                                        {
                                            badItems.Add(fif);
                                        }
                                    }
                                }
                            }
                        }

                        // DeleteFilePerson on the old parent runs before AddFilePerson, so the
                        // person leaves its old group before joining this one.
                        foreach (var bi in badItems)
                        {
                            bi.ParentItem.DeleteFilePerson(bi);
                            li.AddFilePerson(bi);
                            needLoop = true;
                        }
                    }
                }

                // The SNILS pass runs in the same iteration after the INN pass, so a group merged
                // by INN is also checked for SNILS ties.
                string snilsKey;
                IMultiMapItem<ImpFilePerson> fiSs;

                foreach (var li in fLinkItems)
                {
                    if (li.Decision != EnLinkDecision.DontLink)
                    {
                        distinctDict.Clear();
                        badItems.Clear();

                        foreach (var fi in li.FilePersons)
                        {
                            if (fi.Snils.NotNullOrEmpty())
                            {
                                snilsKey = LinkUtils.SnilsKey(fi.Snils);
                                if (!distinctDict.Contains(snilsKey))
                                {
                                    distinctDict.Add(snilsKey);
                                    fiSs = fFileItems_BySnils.GetValues(snilsKey);
                                    foreach (var fis in fiSs)
                                    {
                                        if (fis.ParentItem != null && !object.ReferenceEquals(fis.ParentItem, li))
                                        {
                                            badItems.Add(fis);
                                        }
                                    }
                                }
                            }
                        }

                        foreach (var bi in badItems)
                        {
                            bi.ParentItem.DeleteFilePerson(bi);
                            li.AddFilePerson(bi);
                            needLoop = true;
                        }
                    }
                }

                // The iteration stops early when no person moved in either pass. Otherwise it
                // stops after the tenth iteration.
                if (!needLoop)
                {
                    break;
                }
            }
        }

        void RemoveEmptyLinkItems()
        {
            // Drops groups that CheckAndConvertSnilsInnUniquity emptied, so later stages and
            // MakeLinkBatch see only groups with persons. A null FilePersons list is also removed.
            fLinkItems.RemoveAll((x) => { return x.FilePersons.IsNullOrEmpty(); });
        }

        /// <summary>
        /// Rejects groups before lookup. A badly formatted or check-digit-failing SNILS or INN
        /// gives BadSnilsInn. Otherwise an ambiguity flag gives AmbiguityOnSnilsInn. Multi means
        /// several distinct values in the group, and OneOrNulls means one value that some records
        /// lack. The message names the offending combination. Groups passing both checks keep their
        /// current Decision.
        /// </summary>
        void MarkBadLinkItemsBeforeLinking()
        {
            EnMultiFlag snilsFlag;
            EnMultiFlag innFlag;

            bool hasBadSnils;
            bool hasBadInn;

            foreach (var item in fLinkItems)
            {
                if (item.Decision != EnLinkDecision.DontLink)
                {
                    // The flags are read before the format check but are used only when formats
                    // are good, because a bad format takes precedence.
                    snilsFlag = item.GetMultiFlag_FileSnils();
                    innFlag = item.GetMultiFlag_FileInn();

                    hasBadSnils = item.HasBadFileSnils();
                    hasBadInn = item.HasBadFileInn();

                    // Format errors are reported instead of ambiguity, with a message naming
                    // SNILS, INN or both.
                    if (hasBadSnils || hasBadInn)
                    {
                        item.Decision = EnLinkDecision.DontLink;
                        item.BadReason = EnLinkBadReason.BadSnilsInn;
                        if (hasBadSnils && hasBadInn)
                        {
                            item.Message = "Ошибочный формат или контрольное число в СНИЛС и ИНН.";
                        }
                        else if (hasBadSnils)
                        {
                            item.Message = "Ошибочный формат или контрольное число в СНИЛС.";
                        }
                        else if (hasBadInn)
                        {
                            item.Message = "Ошибочный формат или контрольное число в ИНН.";
                        }
                    }
                    else if (snilsFlag == EnMultiFlag.Multi || snilsFlag == EnMultiFlag.OneOrNulls ||
                        innFlag == EnMultiFlag.Multi || innFlag == EnMultiFlag.OneOrNulls)
                    {
                        // Either key being Multi or partly missing makes the group unsafe to link.
                        // The nested branches below only choose the message text.
                        item.Decision = EnLinkDecision.DontLink;
                        item.BadReason = EnLinkBadReason.AmbiguityOnSnilsInn;

                        if (snilsFlag == EnMultiFlag.Multi)
                        {
                            if (innFlag == EnMultiFlag.Multi)
                            {
                                item.Message = "Несоблюдение однозначности СНИЛС и ИНН. Имеется несколько СНИЛС, с которыми пересекаются несколько ИНН.";
                            }
                            else if (innFlag == EnMultiFlag.One || innFlag == EnMultiFlag.OneOrNulls)
                            {
                                item.Message = "Несоблюдение однозначности СНИЛС и ИНН. Имеется несколько СНИЛС, соответствующие одному ИНН.";
                            }
                            else
                            {
                                item.Message = "Несоблюдение однозначности СНИЛС и ИНН.";
                            }
                        }
                        else if (snilsFlag == EnMultiFlag.OneOrNulls)
                        {
                            if (innFlag == EnMultiFlag.Multi)
                            {
                                item.Message = "Несоблюдение однозначности СНИЛС и ИНН. Имеется несколько ИНН, соответствующие одному СНИЛС.";
                            }
                            else if (innFlag == EnMultiFlag.One || innFlag == EnMultiFlag.OneOrNulls)
                            {
                                item.Message = "Неоднозначное указание СНИЛС и ИНН. У части записей указаны СНИЛС и/или ИНН, у части - нет.";
                            }
                            else
                            {
                                item.Message = "Несоблюдение однозначности СНИЛС и ИНН. У части записей указан СНИЛС, у части - нет.";
                            }
                        }
                        else if (snilsFlag == EnMultiFlag.One)
                        {
                            if (innFlag == EnMultiFlag.Multi)
                            {
                                item.Message = "Несоблюдение однозначности СНИЛС и ИНН. Имеется несколько ИНН, соответствующие одному СНИЛС.";
                            }
                            else if (innFlag == EnMultiFlag.OneOrNulls)
                            {
                                item.Message = "Неоднозначное указание СНИЛС и ИНН. У части записей указаны СНИЛС и/или ИНН, у части - нет.";
                            }
                            else if (innFlag == EnMultiFlag.One)
                            {
                                item.Decision = EnLinkDecision.None;
                                item.BadReason = EnLinkBadReason.None;
                            }
                            else
                            {
                                item.Decision = EnLinkDecision.None;
                                item.BadReason = EnLinkBadReason.None;
                            }
                        }
                        else if (snilsFlag == EnMultiFlag.None)
                        {
                            if (innFlag == EnMultiFlag.Multi)
                            {
                                item.Message = "Несоблюдение однозначности ИНН.";
                            }
                            else if (innFlag == EnMultiFlag.OneOrNulls)
                            {
                                item.Message = "Неоднозначное указание ИНН. У части записей указан ИНН, у части - нет.";
                            }
                            else
                            {
                                item.Decision = EnLinkDecision.None;
                                item.BadReason = EnLinkBadReason.None;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks up each distinct valid SNILS and INN of the group in the directory. Even when no
        /// candidate is found, the decision stays Link; several candidates give DontLink. The outcome is
        /// recorded in BadReason and Message.
        /// </summary>
        void LinkCombinedItemsToExistingPersons()
        {
            bool hasValidSnils;
            bool hasValidInn;

            // Groups already DontLink keep their reason and get no candidates.
            foreach (var item in fLinkItems)
            {
                if (item.Decision != EnLinkDecision.DontLink)
                {
                    hasValidSnils = false;
                    hasValidInn = false;

                    if (fHasSnils)
                    {
                        // Each distinct valid SNILS in the group is looked up once, so two records
                        // with the same SNILS trigger one lookup. hasValidSnils records whether
                        // any valid value was looked up, which picks the message when no candidate
                        // is found.
                        foreach (var fi in GetDistinctPersonsBy(item.FilePersons, (x) => { return LinkUtils.SnilsKey(x.Snils); }, (x) => { return LinkUtils.HasGoodSnils(x.Snils); }))
                        {
                            item.DictPersons.Add(fExistingPersons.FindBySnils(fi.Snils), EnLinkMatch.Snils);
                            hasValidSnils = true;
                        }
                    }
                    if (fHasInn)
                    {
                        // INN candidates are added to the same DictPersons as SNILS candidates. A
                        // group matching one directory person by SNILS and another by INN can end
                        // with more than one entry and be refused.
                        foreach (var fi in GetDistinctPersonsBy(item.FilePersons, (x) => { return LinkUtils.InnKey(x.Inn); }, (x) => { return LinkUtils.HasGoodInn(x.Inn); }))
                        {
                            item.DictPersons.Add(fExistingPersons.FindByInn(fi.Inn), EnLinkMatch.Inn);
                            hasValidInn = true;
                        }
                    }

                    // Zero candidates still give Link, but with NoCandidate set, and several
                    // candidates give DontLink. MakeLinkBatch sends nothing when DictPersons is empty.
                    if (item.DictPersons.Count == 1)
                    {
                        // Exactly one candidate: the group is linked to it in MakeLinkBatch.
                        item.Decision = EnLinkDecision.Link;
                    }
                    else if (item.DictPersons.Count == 0)
                    {
                        item.Decision = EnLinkDecision.Link;
                        item.BadReason = EnLinkBadReason.NoCandidate;

                        if (hasValidSnils && hasValidInn)
                        {
                            item.Message = "В справочнике сотрудников не нашлось подходящих записей ни с указанным СНИЛС, ни с указанным ИНН.";
                        }
                        else if (hasValidSnils)
                        {
                            item.Message = "В справочнике сотрудников не нашлось подходящих записей с указанным СНИЛС.";
                        }
                        else if (hasValidInn)
                        {
                            item.Message = "В справочнике сотрудников не нашлось подходящих записей с указанным ИНН.";
                        }
                        else
                        {
                            item.Message = "Нет возможности связать со справочником сотрудников (отсутствуют пригодные ИНН или СНИЛС).";
                        }
                    }
                    else
                    {
                        item.Decision = EnLinkDecision.DontLink;
                        item.BadReason = EnLinkBadReason.NoCandidate;

                        if (hasValidSnils && hasValidInn)
                        {
                            item.Message = "В справочнике сотрудников нашлось более одной записи с указанными СНИЛС и/или ИНН.";
                        }
                        else if (hasValidSnils)
                        {
                            item.Message = "В справочнике сотрудников нашлось более одной записи с указанным(и) СНИЛС.";
                        }
                        else if (hasValidInn)
                        {
                            item.Message = "В справочнике сотрудников нашлось более одной записи с указанным(и) ИНН.";
                        }
                        else
                        {
                            item.Message = "Нет возможности связать со справочником сотрудников (нашлось более одной подходящей записи).";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lazily yields the first non-null person for each distinct non-empty key that passes
        /// aFilter. For example, keys k1, k1, "", k2 yield the first and fourth persons.
        /// fDistinctDict is cleared when enumeration starts, not at the call.
        /// </summary>
        protected IEnumerable<ImpFilePerson> GetDistinctPersonsBy(List<ImpFilePerson> aList, Func<ImpFilePerson, string> aKeyFunctor, Predicate<ImpFilePerson> aFilter = null)
        {
            fDistinctDict.Clear();

            ImpFilePerson fPer;
            string key;

            for (int i = 0; i < aList.Count; i++)
            {
                fPer = aList[i];
                // Null entries and persons rejected by the filter are skipped before the key is
                // computed. Here that keeps invalid values out of the key functions.
                if (fPer == null || (aFilter != null && !aFilter(fPer)))
                {
                    continue;
                }

                key = aKeyFunctor(fPer);
                // HashSet.Add returns false for a key already seen, which is what drops
                // duplicates.
                if (key.IsNullOrEmpty() || !fDistinctDict.Add(key))
                {
                    continue;
                }

                yield return fPer;
            }
        }

        /// <summary>
        /// Shared by every GetDistinctPersonsBy enumeration, so only one enumeration may be in
        /// progress at a time. The SNILS and INN loops above run one after the other.
        /// </summary>
        protected readonly HashSet<string> fDistinctDict = new HashSet<string>();

        /// <summary>
        /// Service requests plus a map back to file persons. ExecuteLinkBatch needs this map to
        /// mark which file persons a result refers to.
        /// </summary>
        internal class LinkBatch
        {
            public List<PfrLinker_Link> Batch;
            /// <summary>
            /// Keyed by SubDocID, the ID the service echoes back in each result.
            /// </summary>
            public Dictionary<long, ImpFilePerson> FileItemsByID;
        }

        /// <summary>
        /// Builds one request per group that has persons, Decision Link and at least one candidate.
        /// The request is tied to the first candidate in DictPersons. Other groups add nothing to
        /// the batch or the ID map.
        /// </summary>
        internal LinkBatch MakeLinkBatch(IEnumerable<ImpLinkItem> aItems)
        {
            List<PfrLinker_Link> resBatch = new List<PfrLinker_Link>();
            Dictionary<long, ImpFilePerson> fileItemsById = new Dictionary<long, ImpFilePerson>();

            PfrLinker_Link pfrLi;
            DictPerson dictPer;
            ExistingPerson exPer;
            string fiSnils;
            string fiInn;

            foreach (var item in aItems)
            {
                pfrLi = new PfrLinker_Link();

                // An empty group is skipped before any request field is set. The request object
                // made just above is simply discarded.
                if (item.FilePersons.Count == 0)
                {
                    continue;
                }
                else if (item.FilePersons.Count == 1)
                {
                    // One person is sent as a single SubDocID. Several persons are sent as a
                    // SubDocIDs array, so all records of the group link to the same directory
                    // person.
                    pfrLi.SubDocID = item.FilePersons[0].SubDocID;
                    pfrLi.SubDocIDs = null;
                }
                else
                {
                    pfrLi.SubDocIDs = item.FilePersons.Select(x => x.SubDocID).ToArray();
                }

                switch (item.Decision)
                {
                    case EnLinkDecision.Link:
                        pfrLi.Action = EnPfrLink_Action.LinkToExisting;

                        dictPer = item.DictPersons.FirstOrDefault();
                        if (dictPer != null)
                        {
                            exPer = dictPer.ExistingPerson;

                            // The flags start at None and grow only through the checks below, so
                            // the directory is changed only where it lacks a value.
                            pfrLi.DictFields = EnPfrLink_Fields.None;

                            // Takes the group's first SNILS and INN. Earlier stages left only
                            // groups with at most one distinct value per key at this point.
                            fiSnils = item.GetFirst_FileSnils();
                            fiInn = item.GetFirst_FileInn();

                            pfrLi.PfrPersonID = exPer.ID;

                            // The SNILS is copied into the directory only when the file carries
                            // SNILS, the directory record has none, and the file value passes the
                            // stricter HasVeryGoodSnils check.
                            if (LinkUtils.OiHasFlag(fFieldSet, PersonLinkFieldSet.HasSnils) && exPer.Snils.IsNullOrEmpty() &&
                                LinkUtils.HasVeryGoodSnils(fiSnils))
                            {
                                pfrLi.AddFieldFlag(EnPfrLink_Fields.Snils);
                                pfrLi.Snils = fiSnils;
                            }

                            // Same rule for INN: fill only an empty directory INN with a value
                            // passing HasVeryGoodInn.
                            if (LinkUtils.OiHasFlag(fFieldSet, PersonLinkFieldSet.HasInn) && exPer.Inn.IsNullOrEmpty() &&
                                LinkUtils.HasVeryGoodInn(fiInn))
                            {
                                pfrLi.AddFieldFlag(EnPfrLink_Fields.Inn);
                                pfrLi.Inn = fiInn;
                            }

                            resBatch.Add(pfrLi);

                            foreach (var fi in item.FilePersons)
                            {
                                // Every SubDocID of the group is mapped to its file person, so
                                // each result the service returns for any of them can be matched.
                                fileItemsById.Enrich(fi.SubDocID, fi);
                            }
                        }

                        break;
                }
            }

            return new LinkBatch() { Batch = resBatch, FileItemsByID = fileItemsById };
        }

        /// <summary>
        /// Sends the batch to the service chunk by chunk and marks the reported file persons as
        /// linked. A user stop ends the loop without an error.
        /// </summary>
        protected void ExecuteLinkBatch(LinkBatch aBatch, IProgressBlock aProgress = null)
        {
            ProgressManager.EnsureProgressPresent(ref aProgress);

            // Lets the user press stop while the chunks are being sent.
            aProgress.StopEnabled = true;

            try
            {
                // Each service call carries at most 512 requests. For example, 1300 requests go
                // out as chunks of 512, 512 and 276.
                var splitted = aBatch.Batch.SplitIntoChunksList(512);
                // When this iteration raises the given UserBreakException, control jumps to the
                // catch below. Chunks sent before that are not undone by this method.
                foreach (var batch in ProgressManager.IterateWithProgress(splitted, aProgress, new UserBreakException()))
                {
                    // Each chunk is linked for this employer in the database named by the document
                    // context.
                    var subDocResults = WcfPfrPersonQueries.LinkPfrPersons_Solo(fEmployerID, fDocContext.DbName, batch);
                    if (subDocResults != null)
                    {
                        ImpFilePerson fileItem;
                        foreach (var res in subDocResults)
                        {
                            // Results whose SubDocID is not in the batch map are ignored.
                            fileItem = aBatch.FileItemsByID.GetValueDef(res.SubDocID);
                            if (fileItem != null)
                            {
                                fileItem.IsLinked = true;
                                // A result with an empty person ID still marks the file person as
                                // linked but keeps the file person's current PfrPersonID.
                                if (res.PfrPersonID.NotEmpty())
                                {
                                    fileItem.PfrPersonID = res.PfrPersonID;
                                }
                                // Any matched result means data changed, so the caller is told to
                                // reload.
                                NeedReload = true;
                            }
                        }
                    }
                }
            }
            catch (UserBreakException e)
            {
                // The stop is reported through IsUserBreak, and LinkPersonsAfterImport still
                // returns NeedReload for the chunks already sent.
                IsUserBreak = true;
            }
        }

        /// <summary>
        /// Adds a general error to the import unit, with an empty third argument. Nothing is
        /// recorded when there is no import unit.
        /// </summary>
        void AddError(Enums.ErrorLevel aLevel, string aMessage, Main.Export.ErrorFlags aFlags = Main.Export.ErrorFlags.None)
        {
            if (fImUnit != null)
            {
                fImUnit.CommonErrors.Add(aLevel, aMessage, "", aFlags);
            }
        }

        /// <summary>
        /// Like AddError, but ties the error to one PFR subdocument. A SubDocID of 0 is treated as
        /// no subdocument and adds a general error.
        /// </summary>
        void AddSubdocError(Enums.ErrorLevel aLevel, string aMessage, long aSubDocID, Main.Export.ErrorFlags aFlags = Main.Export.ErrorFlags.None)
        {
            if (fImUnit != null)
            {
                if (aSubDocID != 0)
                {
                    fImUnit.CommonErrors.Add(aLevel, aMessage, "", aFlags, Main.Export.AffectedArea.NewOnePfrSubDoc(aSubDocID));
                }
                else
                {
                    fImUnit.CommonErrors.Add(aLevel, aMessage, "", aFlags);
                }
            }
        }
    }
}
