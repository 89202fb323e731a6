/*
 * Prepares report files for a mass import and provides shared helpers for it. Recognized files are
 * grouped by Inn, Kpp, Imns code, Oktmo, year and month, and good groups are then linked to report
 * streams loaded from the server, keeping only streams the current user may import into.
 * DraftlyLinkFilesToAccStreams reads the maps that LoadAndIndexAccStreams builds, so loading must
 * come first. CollateFilesWithSameAccStreams merges groups that ended on the same stream and
 * period and clears fFileGroupsByKey, so all registration must happen before it. Virtual members
 * let a subclass supply the form name and form type, and the remaining helpers create, delete or
 * reset documents, open XML files, move imported files and report failures on the current fImUnit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.Document.Edit;
using DrasaVex.Client.Main.Common.Records.Core;
using DrasaVex.Client.Main.Controller;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Containers;
using DrasaVex.CoreLib.Data;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Client.UserInterface;
using DrasaVex.Enums;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using DrasaVex.Domain.Security;
using DrasaVex.Client.Main.Common;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using DrasaVex.Domain.Events;

namespace DrasaVex.Client.Main.Pfr.Import.Ndfl.MassImport
{
    internal class MassImport_Base
    {
        // входные и некоторые выходные параметры

        public List<string> FileNames; // входной параметр 

        #region " входные параметры " // задаются для каждого импорта

        /// <summary>
        /// When true, import appends to existing data. It is a per-import input and is not read
        /// within this class.
        /// </summary>
        public bool IsAppendingImport = false;

        /// <summary>
        /// The restriction flags pair with the values below them. The values are only meaningful
        /// when their flag is set, and none of them is read within this class.
        /// </summary>
        public bool UseInnRestriction = false;
        public string RestrictInn;

        public bool UsePeriodRestriction = false;
        public int RestrictYear;
        public B2WMonth RestrictPeriod;

        /// <summary>
        /// When true, DraftlyLinkFilesToAccStreams marks well-linked groups that have more than one
        /// stream with matching Inn/Kpp as needing a manual choice.
        /// </summary>
        public bool ManualMultiLinking = false;

        #endregion " входные параметры "

        protected ImMassMultiMode fMultiMode = ImMassMultiMode.LinkToDocs; // внутренний параметр
        // режим связывания; вычисляется по отдельным файлам и перетирается во время
        // обработки одной комбинации "ИНН" + "КПП" + "ИМНС" вплоть до поинтервальной группировки

        #region " результаты " // создаются или перетираются во время импорта

        public ImportResult ImResult; // результат импорта; создается до начала импорта

        /// <summary>
        /// Set by document creation and loading. CreateNewDocument returns its slot through an out
        /// parameter instead of writing this field.
        /// </summary>
        protected DocSlot fDoc; // последний из загруженных документов; null до тех пор пока не был загружен документ
        /// <summary>
        /// Must be set before CreateNewDocument or MakeupAsNonImportable is called, because both
        /// write their messages into it.
        /// </summary>
        protected ImportedUnit fImUnit; // "единица" импорта
        protected ImportedFile fImFile; // импортируемый файл
        protected bool fNeedRefreshOfDoc; // для справки: признак необходимости обновления реквизитов обрабатываемого документа

        #endregion " результаты "

        /// <summary>
        /// Used by the one-document registration path instead of the grouped lists below.
        /// </summary>
        protected List<RecognizedInfo> fOneDocMatchedFiles = new List<RecognizedInfo>();
        protected List<RecognizedInfo> fOneDocNonMatchedFiles = new List<RecognizedInfo>();

        /// <summary>
        /// Keeps groups in registration order. fFileGroupsByKey indexes only the good-file groups,
        /// and bad files appear only in this list.
        /// </summary>
        protected List<TFileGroup> fAllFileGroups = new List<TFileGroup>();
        protected Dictionary<string, TFileGroup> fFileGroupsByKey = new Dictionary<string, TFileGroup>();
        /// <summary>
        /// Filled by LoadAndIndexAccStreams with only the streams passing HasPermissionInAccStream.
        /// It is also replaced by the linking dialog's result.
        /// </summary>
        protected List<TAccStreamInfo> fAllAccStreams;

        /// <summary>
        /// Three indexes over fAllAccStreams with increasingly specific keys. A stream sits in a
        /// narrower map only if it also qualifies for the broader ones.
        /// </summary>
        protected MultiMap<string, TAccStreamInfo> fAccStreamsByInnKpp;
        protected MultiMap<string, TAccStreamInfo> fAccStreamsByInnKppImns;
        protected MultiMap<string, TAccStreamInfo> fAccStreamsByInnKppImnsOktmo;

        /// <summary>
        /// Set from the linking dialog. They tell whether, and where, successfully imported files
        /// are moved afterwards.
        /// </summary>
        protected bool fMoveImportedFiles;
        protected string fMoveImportedFolder;

        /// <summary>
        /// Subclasses override this to give the form name quoted in format-mismatch messages. The
        /// base value is empty.
        /// </summary>
        protected virtual string cFormName { get { return ""; } }
        protected virtual PmiFormType GetFormType() { return PmiFormType.None; }

        protected RecognizedInfo fRecognInfo; // информация о разбираемом файле отчетности
        /// <summary>
        /// Counts calls to SendTotalRefreshEvent since the last published refresh. It is reset to
        /// zero whenever a refresh is published.
        /// </summary>
        protected int fFilesWithoutRefreshingCount; // кол-во импортированных файлов после последнего вызова RefreshAllEvent

        /// <summary>
        /// When it has a value, HasPermissionInAccStream also requires the right to create
        /// documents of this type in the stream.
        /// </summary>
        protected Guid? fDocTypeID = null; // вид документа отчетности (либо null, если форма отчетности не имеет отдельного вида)

        public static string GetFileGroupKey(string aInn, string aKpp, string aImnsCode, int aYear, B2WMonth aMonth)
        {
            // Joins the fields with "|" and writes the month as its integer value. For example,
            // Inn "A", Kpp "B", Imns "C" give "A|B|C|<year>|<month number>". The separator keeps a
            // field's end from running into the next field.
            return aInn + "|"
                + aKpp + "|"
                + aImnsCode + "|"
                + aYear.StableToString() + "|"
                + ((int)aMonth).StableToString();
        }

        public static string GetFileGroupKey(string aInn, string aKpp, string aImnsCode, string aOktmo, int aYear, B2WMonth aMonth)
        {
            // Same as the overload above but with Oktmo between the Imns code and the year. This
            // is the key RegisterRecognizedFile uses for grouping.
            return aInn + "|"
                + aKpp + "|"
                + aImnsCode + "|"
                + aOktmo + "|"
                + aYear.StableToString() + "|"
                + ((int)aMonth).StableToString();
        }

        protected void RegisterRecognizedFile(RecognizedInfo aInfo) // по распознанному файлу - создание новой группы файлов с добавлением этого файла или добавление файла в существующую группу
        {
            // Only good files are grouped by key. A bad file always gets its own group outside the
            // dictionary, so two bad files are never merged.
            if (aInfo.IsGood)
            {
                string key = GetFileGroupKey(aInfo.Inn, aInfo.Kpp, aInfo.ImnsCode, aInfo.Oktmo, aInfo.Year, aInfo.Month);
                // GetValueDef returns null when the key is absent, which makes the first file with
                // a given key start a new group.
                TFileGroup group = fFileGroupsByKey.GetValueDef(key);
                if (group != null)
                {
                    group.Files.Add(aInfo);
                }
                else
                {
                    group = new TFileGroup(aInfo);
                    // Added to both the dictionary and the ordered list, so later files with the
                    // same key find this group and the group keeps its first-seen position.
                    fFileGroupsByKey.Add(key, group);
                    fAllFileGroups.Add(group);
                }
            }
            else
            {
                fAllFileGroups.Add(new TFileGroup(aInfo));
            }
        }

        /// <summary>
        /// Alternative to RegisterRecognizedFile for imports into a single document. Files are only
        /// sorted by IsGood here, with no grouping.
        /// </summary>
        protected void RegisterRecognizedFile_OneDoc(RecognizedInfo aInfo) // просто добавление файла в списки confirmedFiles или nonconfirmedFiles
        {
            if (aInfo.IsGood)
            {
                fOneDocMatchedFiles.Add(aInfo);
            }
            else
            {
                fOneDocNonMatchedFiles.Add(aInfo);
            }
        }

        /// <summary>
        /// Builds a message from the given text, trimmed and passed through EndWith("."), followed
        /// by a sentence naming cFormName.
        /// </summary>
        protected string PossiblyFormatMismatchMessage(string aBeginOfMessage)
        {
            string formatMismatchMessage = "Вероятно, файл не является файлом со сведениями формы '" + cFormName + "'.";
            return aBeginOfMessage.XTrim().EndWith(".") + " " + formatMismatchMessage;
        }

        /// <summary>
        /// Returns the attribute value, or null when it is missing or empty. In that case
        /// fRecognInfo is marked bad, so fRecognInfo must already point to the file being parsed,
        /// and callers must check for null.
        /// </summary>
        protected string GetNonEmptyAtribute(XElement aNode, string aName)
        {
            string result = aNode.StringAttribute(aName, "");

            if (result.IsNullOrEmpty())
            {
                fRecognInfo.MarkBad(PossiblyFormatMismatchMessage("Отсутствует или не найден атрибут \"" + aName + "\"."));
                return null;
            }

            return result;
        }

        /// <summary>
        /// Shows an indeterminate progress step, then loads and indexes streams before draft
        /// linking, which depends on those indexes. It returns true in every case shown.
        /// </summary>
        protected bool LinkFilesToAccStreams(IProgressBlock aProgress)
        {
            aProgress.SetAppearance(false, 1, 0);
            aProgress.Caption = "Загрузка списка комплектов отчетности ...";
            LoadAndIndexAccStreams();

            DraftlyLinkFilesToAccStreams();

            return true;
        }

        protected void LoadAndIndexAccStreams()
        {
            List<TAccStreamInfo> loadedAccStreams = LoadAccStreams();
            // Streams without import rights are dropped before indexing, so they can never be
            // offered or picked during linking.
            List<TAccStreamInfo> accStreams = loadedAccStreams.Where(x => HasPermissionInAccStream(x.Id)).ToList();
            fAllAccStreams = accStreams;
            IndexAccStreams();
        }

        /// <summary>
        /// Reads source report streams from the server table into TAccStreamInfo records. Columns
        /// are looked up by name once, outside the row loop.
        /// </summary>
        protected List<TAccStreamInfo> LoadAccStreams()
        {
            List<TAccStreamInfo> result = new List<TAccStreamInfo>();

            OiDataTable table = WcfReportStreamQueries.GetReportStreamsWithType_Solo(ReportStreamType.Source, false);

            OiDataColumn csId = table.FindColumn("ID");
            OiDataColumn csAccStreamType = table.FindColumn("AccStreamType");
            OiDataColumn csAccStreamName = table.FindColumn("AccStreamName");
            OiDataColumn csAccStreamFullName = table.FindColumn("AccStreamFullName");
            OiDataColumn csAccStreamKpp = table.FindColumn("AccStreamKpp");
            OiDataColumn csIsArchived = table.FindColumn("IsArchived");

            OiDataColumn csReceiverId = table.FindColumn("ReceiverId");
            OiDataColumn csReceiverType = table.FindColumn("ReceiverType");
            OiDataColumn csReceiverCode = table.FindColumn("ReceiverCode");

            OiDataColumn csReceiver2Id = table.FindColumn("Receiver2Id");
            OiDataColumn csReceiver2Type = table.FindColumn("Receiver2Type");
            OiDataColumn csReceiver2Code = table.FindColumn("Receiver2Code");
            
            OiDataColumn csOktmo = table.FindColumn("Oktmo");
            OiDataColumn csOkato = table.FindColumn("Okato");
            
            OiDataColumn csTaxPayerId = table.FindColumn("TpId");
            OiDataColumn csTaxPayerType = table.FindColumn("TpType");
            OiDataColumn csTaxPayerInn = table.FindColumn("TpInn");
            OiDataColumn csTaxPayerKpp = table.FindColumn("TpKpp");
            OiDataColumn csTaxPayerName = table.FindColumn("TpName");

            OiDataColumn csParentSubjectId = table.FindColumn("ParentSubjectId");
            OiDataColumn csParentInn = table.FindColumn("ParentInn");
            OiDataColumn csParentKpp = table.FindColumn("ParentKpp");
            OiDataColumn csParentName = table.FindColumn("ParentName");

            TAccStreamInfo accStreamInfo;
            foreach (OiDataRow row in table.Rows)
            {
                accStreamInfo = new TAccStreamInfo();

                accStreamInfo.Id = row.GetGuid(csId);
                accStreamInfo.AccStreamType = (ReportStreamType)row.GetInt32(csAccStreamType);
                accStreamInfo.AccStreamName = row.GetString(csAccStreamName);
                accStreamInfo.AccStreamFullName = row.GetString(csAccStreamFullName);
                accStreamInfo.AccStreamKpp = row.GetString(csAccStreamKpp);
                accStreamInfo.IsArchived = row.GetBool(csIsArchived);
                
                // The receiver, tax payer and parent ids and types use nullable getters, so rows
                // without these values give null instead of failing.
                accStreamInfo.ReceiverId = row.GetNuGuid(csReceiverId);
                accStreamInfo.ReceiverType = row.GetNuEnum32<StateAgencyType>(csReceiverType);
                accStreamInfo.ReceiverCode = row.GetString(csReceiverCode);

                accStreamInfo.Receiver2Id = row.GetNuGuid(csReceiver2Id);
                accStreamInfo.Receiver2Type = row.GetNuEnum32<StateAgencyType>(csReceiver2Type);
                accStreamInfo.Receiver2Code = row.GetString(csReceiver2Code);

                accStreamInfo.Oktmo = row.GetString(csOktmo);
                accStreamInfo.Okato = row.GetString(csOkato);

                accStreamInfo.TpId = row.GetNuGuid(csTaxPayerId);
                // The tax payer type code is mapped through SubjectTypeToPersonNature.
                // IndexAccStreams relies on this to decide which Inn/Kpp a stream is indexed by.
                accStreamInfo.TpNature = SubjectTypeToPersonNature(row.GetNuInt32(csTaxPayerType)).Denull();
                accStreamInfo.TpInn = row.GetString(csTaxPayerInn);
                accStreamInfo.TpKpp = row.GetString(csTaxPayerKpp);
                accStreamInfo.TpName = row.GetString(csTaxPayerName);

                accStreamInfo.ParentSubjectId = row.GetNuGuid(csParentSubjectId);
                accStreamInfo.ParentInn = row.GetString(csParentInn);
                accStreamInfo.ParentKpp = row.GetString(csParentKpp);
                accStreamInfo.ParentName = row.GetString(csParentName);

                result.Add(accStreamInfo);
            }
            return result;
        }

        /// <summary>
        /// Both conditions must hold: the user needs the import right on the stream and, when
        /// fDocTypeID is set, the create-document right for that type in the same stream.
        /// </summary>
        protected bool HasPermissionInAccStream(Guid aAccStreamID)
        {
            if (!Domain.Security.Context.User.SC.Obj.IsGrantForReportStream(Domain.Security.Enum.ReportStreamPermissions.ImportReports, aAccStreamID))
            {
                return false;
            }
            if (fDocTypeID.HasValue)
            {
                if (!Domain.Security.Context.User.SC.Obj.IsGrantForDocType(Domain.Security.Enum.DocPermissions.CreateDocumentInstance, fDocTypeID.Value, aAccStreamID))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Maps code 0 to PrivatePerson and 1 to LegalPerson. Any other code, or null, gives None,
        /// and streams with None are never indexed in IndexAccStreams.
        /// </summary>
        private static PersonNature? SubjectTypeToPersonNature(int? aValue)
        {
            if (aValue.HasValue)
            {
                switch (aValue.Value)
                {
                    case 0:
                        return PersonNature.PrivatePerson;
                    case 1:
                        return PersonNature.LegalPerson;
                    default:
                        return PersonNature.None;
                }
            }
            else
            {
                return PersonNature.None;
            }
        }

        /// <summary>
        /// Rebuilds all three maps from fAllAccStreams, so it must run after that list is set.
        /// Streams with nature None get no entries in any map.
        /// </summary>
        protected void IndexAccStreams()
        {
            fAccStreamsByInnKpp = new MultiMap<string, TAccStreamInfo>();
            fAccStreamsByInnKppImns = new MultiMap<string, TAccStreamInfo>();
            fAccStreamsByInnKppImnsOktmo = new MultiMap<string, TAccStreamInfo>();

            // inn and kpp are declared outside the loop, but they are only used when withInnKpp is
            // set for the current stream, which requires them to be assigned in that iteration.
            string inn = ""; string kpp = ""; string imns = null; string oktmo = null;
            bool withInnKpp, withImns, withOktmo;

            foreach (TAccStreamInfo accStream in fAllAccStreams)
            {
                withInnKpp = false; withImns = false; withOktmo = false;

                imns = accStream.ImnsCode; oktmo = accStream.Oktmo;
                if (accStream.TpNature == PersonNature.LegalPerson) // ИНН и КПП есть только у юр.лица
                {
                    inn = accStream.TpInn; kpp = accStream.AccStreamKpp;
                    withInnKpp = inn.NotNullOrEmpty() && kpp.NotNullOrEmpty();
                }
                else if (accStream.TpNature == PersonNature.PrivatePerson)
                {
                    // A private person is indexed with an empty Kpp, giving a key such as "Inn|".
                    // The file group's Kpp must also be empty for DraftlyLinkFilesToAccStreams to
                    // find it.
                    inn = accStream.TpInn; kpp = "";
                    withInnKpp = inn.NotNullOrEmpty();
                }
                
                withImns = imns.NotNullOrEmpty();
                withOktmo = oktmo.NotNullOrEmpty();
                
                // The conditions are nested, so each stream in the Oktmo map is also in the Imns
                // and Inn/Kpp maps. A stream missing Imns code or Oktmo still appears in the
                // broader maps.
                if (withInnKpp) { fAccStreamsByInnKpp.Add(GetAccStreamKey(inn, kpp), accStream); }
                if (withInnKpp) { if (withImns) { fAccStreamsByInnKppImns.Add(GetAccStreamKey(inn, kpp, imns), accStream); } }
                if (withInnKpp) { if (withImns) { if (withOktmo) { fAccStreamsByInnKppImnsOktmo.Add(GetAccStreamKey(inn, kpp, imns, oktmo), accStream); } } }
            }
        }

        /// <summary>
        /// These key builders must format exactly as the lookups in DraftlyLinkFilesToAccStreams
        /// do, or streams will never match.
        /// </summary>
        private static string GetAccStreamKey(string aInn, string aKpp)
        {
            return aInn + "|"
                + aKpp;
        }

        private static string GetAccStreamKey(string aInn, string aKpp, string aImns)
        {
            return aInn + "|"
                + aKpp + "|"
                + aImns;
        }

        private static string GetAccStreamKey(string aInn, string aKpp, string aImns, string aOktmo)
        {
            return aInn + "|"
                + aKpp + "|"
                + aImns + "|"
                + aOktmo;
        }

        /// <summary>
        /// Links each good file group to a stream. Bad-file groups are skipped and their linking
        /// fields are left unchanged.
        /// </summary>
        protected void DraftlyLinkFilesToAccStreams()
        {
            foreach (TFileGroup group in fAllFileGroups)
            {
                if (group.IsGoodFile)
                {
                    string key = GetAccStreamKey(group.Inn, group.Kpp);
                    // Every stream with the group's Inn/Kpp is kept in MatchingAccStreams. The
                    // linking dialog and the manual-linking check below use this list.
                    List<TAccStreamInfo> matchingAccStreams = fAccStreamsByInnKpp.GetValues(key).ToList();
                    group.MatchingAccStreams = matchingAccStreams;
                    group.LinkingBadMessage = null;

                    // The previous stream choice is cleared first, so a group that fails here
                    // never keeps a stale stream.
                    group.AccStream = null;
                    if (matchingAccStreams == null || matchingAccStreams.Count == 0)
                    {
                        group.IsGoodLinking = false;
                        group.LinkingBadMessage = "Отсутствует комплект отчетности с указанным ИНН/КПП.";
                    }
                    else
                    {
                        // Without an Oktmo in the file, the group is refused even when Inn/Kpp
                        // streams exist.
                        if (group.Oktmo.IsNullOrEmpty())
                        {
                            group.IsGoodLinking = false;
                            group.LinkingBadMessage = "В файле отсутствует ОКТМО. Автоматическое связывание с комплектом отчетности невозможно.";
                        }
                        else
                        {
                            key = GetAccStreamKey(group.Inn, group.Kpp, group.ImnsCode, group.Oktmo);
                            List<TAccStreamInfo> oneAccStreamList = fAccStreamsByInnKppImnsOktmo.GetValues(key).ToList();
                            // An exact match on all four fields wins. When several streams share
                            // that key, the first one indexed is taken.
                            if (oneAccStreamList != null && oneAccStreamList.Count >= 1)
                            {
                                group.IsGoodLinking = true;
                                group.AccStream = oneAccStreamList.First();
                                continue;
                            }

                            // Fallback scan over the Inn/Kpp matches. The two flags record partial
                            // matches only for choosing the failure message below.
                            bool someImnscodeMatched = false;
                            bool someOktmoMatched = false;
                            bool isLinked = false;
                            foreach (TAccStreamInfo accStream in matchingAccStreams)
                            {
                                if (accStream.ImnsCode.NotNullOrEmpty() && accStream.Oktmo.NotNullOrEmpty())
                                {
                                    if (accStream.ImnsCode == group.ImnsCode.Denull() && accStream.Oktmo == group.Oktmo.Denull())
                                    {
                                        group.IsGoodLinking = true;
                                        group.AccStream = accStream;
                                        isLinked = true;
                                        break;
                                    }
                                    // Because of the else, someOktmoMatched is set only by a
                                    // stream whose Imns code differs. A stream matching both
                                    // fields links the group and breaks out of the loop before
                                    // reaching this line.
                                    if (accStream.ImnsCode == group.ImnsCode.Denull()) { someImnscodeMatched = true; }
                                    else if (accStream.Oktmo == group.Oktmo.Denull()) { someOktmoMatched = true; }
                                }
                            }

                            if (isLinked) { continue; }

                            group.IsGoodLinking = false;

                            // Imns-only partial matches give the missing-Oktmo message, and
                            // Oktmo-only matches give the missing-Imns message. Both kinds of
                            // match, or neither, give the message naming both.
                            if (someImnscodeMatched && !someOktmoMatched)
                            {
                                group.LinkingBadMessage = "Отсутствует комплект отчетности с указанным ОКТМО (комплект с нужным ИНН/КПП/ИФНС имеется).";
                            }
                            else if (!someImnscodeMatched && someOktmoMatched == true)
                            {
                                group.LinkingBadMessage = "Отсутствует комплект отчетности с указанной ИФНС (комплект с нужным ИНН/КПП/ОКТМО имеется).";
                            }
                            else
                            {
                                group.LinkingBadMessage = "Отсутствует комплект отчетности с указанным ОКТМО и ИФНС (комплект с нужным ИНН/КПП имеется).";
                            }
                        }
                    }
                }
            }

            if (ManualMultiLinking)
            {
                // Runs for every group and resets the flag first. Only groups already linked
                // automatically, with more than one Inn/Kpp candidate, are flagged for the user to
                // choose.
                foreach (TFileGroup group in fAllFileGroups)
                {
                    group.IsManualLinkingRequired = false;
                    if (group.IsGoodFile && group.IsGoodLinking && group.MatchingAccStreams != null && group.MatchingAccStreams.Count > 1)
                    {
                        group.IsManualLinkingRequired = true;
                    }
                }
            }
        }

        /// <summary>
        /// Passes the current streams and groups to the linking form. On cancel it returns false
        /// and leaves every field untouched. On confirm it takes back the form's lists and the
        /// move-files settings.
        /// </summary>
        protected virtual bool AskAboutLinking()
        {
            NdflMassImportFilesLinkingForm.TData data = new NdflMassImportFilesLinkingForm.TData();
            data.FormType = GetFormType();
            data.AllAccStreams = fAllAccStreams;
            data.Groups = fAllFileGroups;
            if (!NdflMassImportFilesLinkingForm.Execute(data)) { return false; }
            fAllAccStreams = data.AllAccStreams;
            fAllFileGroups = data.Groups;

            fMoveImportedFiles = data.MoveImportedFiles;
            fMoveImportedFolder = data.MoveImportedFolder;

            return true;
        }

        protected void CollateFilesWithSameAccStreams()
        {
            // объединение групп файлов, для которых определился выбор одного и того же комплекта отчетности

            List<TFileGroup> newGroups = new List<TFileGroup>();
            Dictionary<string, TFileGroup> tmpGroupsByKey = new Dictionary<string, TFileGroup>();

            string groupKey;
            TFileGroup newFileGroup;

            foreach (TFileGroup fileGroup in fAllFileGroups)
            {
                // Only groups that are good and linked to a stream are merged. Every other group
                // is kept as it is, in its original position.
                if (fileGroup.AccStream != null && fileGroup.IsGoodFile && fileGroup.IsGoodLinking)
                {
                    // The merge key is stream id, year and month. For example, two groups with
                    // different Oktmo that were both linked to stream S for the same year and
                    // month share one key.
                    groupKey = fileGroup.AccStream.Id.ToString()
                        + "|" + fileGroup.Year.ToString()
                        + "|" + fileGroup.Month.ToString();

                    newFileGroup = tmpGroupsByKey.GetValueDef(groupKey);
                    if (newFileGroup != null)
                    {
                        // The later group's files are appended to the first group's own Files
                        // list. The merged group therefore keeps the first group's other fields,
                        // and the later group is dropped.
                        foreach (RecognizedInfo recFile in fileGroup.Files)
                        {
                            newFileGroup.Files.Add(recFile);
                        }
                    }
                    else
                    {
                        newGroups.Add(fileGroup);
                        tmpGroupsByKey.Add(groupKey, fileGroup);
                    }
                }
                else
                {
                    newGroups.Add(fileGroup);
                    continue;
                }
            }

            fAllFileGroups = newGroups;
            // The key index no longer describes the merged groups, so it is cleared. Any
            // RegisterRecognizedFile call after this point would fail on the null dictionary.
            fFileGroupsByKey = null;
        }

        /// <summary>
        /// Every call, forced or not, increments the counter. The refresh is published when forced
        /// or on the tenth unforced call in a row, after which the counter returns to zero.
        /// </summary>
        protected void SendTotalRefreshEvent(bool aForce)
        {
            fFilesWithoutRefreshingCount++;
            if (aForce || fFilesWithoutRefreshingCount >= 10)
            {
                // The event is published on the main thread, so the import can call this from a
                // worker thread.
                ProgressManager.InvokeInMainThread(() =>
                {
                    RefreshAllEvent.PublishMe();
                });
                fFilesWithoutRefreshingCount = 0;
            }
        }

        /// <summary>
        /// Does nothing for an empty folder, a unit that was not imported, or a unit without files.
        /// A folder creation failure is logged on the unit and no file is moved.
        /// </summary>
        protected void MoveImportedFilesToFolder(ImportedUnit aImUnit, string aFolder)
        {
            if (aFolder.IsNullOrEmpty()) { return; }
            if (!aImUnit.IsImported) { return; }
            if (aImUnit.Files.Count == 0) { return; }

            string errorMessage;
            if (!EnsureFolderExists(aFolder, out errorMessage))
            {
                aImUnit.CommonErrors.Add(ErrorLevel.Error, "Ошибка создания папки для переноса успешно загруженных файлов: " + errorMessage + ".", null, ErrorFlags.FileOperation);
                return;
            }

            foreach (ImportedFile imFile in aImUnit.Files)
            {
                if (imFile.FileName.NotNullOrEmpty())
                {
                    // Each file is moved independently. A failure is logged on that file and the
                    // loop goes on with the rest.
                    if (!MoveImportedFileToFolder(imFile.FileName, aFolder, out errorMessage))
                    {
                        imFile.Errors.Add(ErrorLevel.Error, "Ошибка переноса успешно загруженного файла: " + errorMessage + ".", null, ErrorFlags.FileOperation);
                    }
                }
            }
        }

        /// <summary>
        /// An existing folder counts as success. Otherwise creation is attempted and any
        /// exception's message is returned instead of being thrown.
        /// </summary>
        private bool EnsureFolderExists(string aFolder, out string rErrorMessage)
        {
            rErrorMessage = null;

            if (System.IO.Directory.Exists(aFolder)) { return true; }

            try
            {
                System.IO.Directory.CreateDirectory(aFolder);
            }
            catch (Exception x)
            {
                rErrorMessage = x.Message;
                return false;
            }

            return true;
        }

        private bool MoveImportedFileToFolder(string aFileName, string aFolder, out string rErrorMessage)
        {
            rErrorMessage = null;

            // The destination keeps the source's name and extension inside aFolder.
            string dDestFileName = System.IO.Path.Combine(aFolder, aFileName.SplitFileName(EnSplitFilePart.NameAndExt));

            if (!System.IO.File.Exists(aFileName))
            {
                rErrorMessage = "Файл " + aFileName + " не найден.";
                return false;
            }
            // If the destination is the source itself, the delete-then-move branch below would
            // delete the only copy, so this case is refused.
            if (aFileName.AreSameFiles(dDestFileName))
            {
                rErrorMessage = "Папка для переноса успешно загруженного файла (" + aFolder + ") совпадает с папкой, откуда производилась загрузка (" + aFileName + ").";
                return false;
            }

            if (!System.IO.File.Exists(dDestFileName))
            {
                return Stuff.SafeIO(() =>
                {
                    System.IO.File.Move(aFileName, dDestFileName);
                }, out rErrorMessage);
            }
            else
            {
                // An existing file with the same name in the target folder is deleted and then
                // replaced by the imported file.
                return Stuff.SafeIO(() =>
                {
                    System.IO.File.Delete(dDestFileName);
                    System.IO.File.Move(aFileName, dDestFileName);
                }, out rErrorMessage);
            }
        }

        /// <summary>
        /// Создаёт новый документ и возвращает его в rDocSlot.
        /// В случае неудачи возвращает false.
        /// </summary>
        protected bool CreateNewDocument(TFileGroup aGroup, Guid aAccStreamID, Guid aPeriodID, Guid aDocFormID,
            int aInstanceNum, int aCorrectionNum, int aUnit, DocumentStatus aStatus,
            out DocSlot rDocSlot)
        {
            // On return, rDocSlot is null whenever the result is false.
            DocumentEdit docEdit = null;
            rDocSlot = null;

            docEdit = new DocumentEdit();
            docEdit.IsNewDocument = true;
            docEdit.StreamId = aAccStreamID;
            docEdit.PeriodId = aPeriodID;
            docEdit.DocFormId = aDocFormID;
            docEdit.Status = aStatus;

            // Clamps the numbers: an instance number of 0 becomes 1, and a correction number of -1
            // becomes 0.
            docEdit.InstanceNumber = Math.Max(1, aInstanceNum);
            docEdit.CorrectionNumber = Math.Max(0, aCorrectionNum);
            docEdit.Unit = (DocumentUnit)aUnit;

            Guid docID = CreateDocumentForImportCommand.Execute(docEdit);
            // An empty id means the server created no document. The group's files are then
            // recorded as not importable on fImUnit.
            if (docID.IsEmpty())
            {
                MakeupAsNonImportable(aGroup, "Не удалось создать документ в базе данных.");
                return false;
            }

            rDocSlot = DocSlot.LoadRecord(docID);

            // Logged with the DebugOnly flag.
            fImUnit.CommonErrors.Add(ErrorLevel.Info, "Создан документ в базе данных, ID = {" + docID + "}.", "", ErrorFlags.DebugOnly);

            return true;
        }

        /// <summary>
        /// Deletes by the id's string form and returns true in all cases. aGroup is not used.
        /// </summary>
        protected bool DeleteDocument(TFileGroup aGroup, Guid aDocID)
        {
            DeleteDocumentCommand.Execute(aDocID.ToString());
            return true;
        }

        /// <summary>
        /// Adds every file of the group to fImUnit as a sub-file and marks the whole unit as not
        /// imported. A fatal error and the conclusion both carry the message.
        /// </summary>
        protected void MakeupAsNonImportable(TFileGroup aGroup, string aMessage)
        {
            foreach (RecognizedInfo recInfo in aGroup.Files)
            {
                // fImFile: просто добавляем файл
                fImUnit.AddFile(recInfo.FileName, EnImportedFileType.SubFile);
            }

            if (aMessage.IsNullOrEmpty())
            {
                // With no message given, a default is built whose wording is singular when the
                // group has exactly one file and plural otherwise.
                aMessage = "Файл" + (aGroup.Files.Count == 1 ? " не может быть импортирован." : "ы не могут быть импортированы.");
            }

            fImUnit.CommonErrors.Add(ErrorLevel.Fatal, aMessage);
            fImUnit.Conclusion = aMessage;
            fImUnit.IsImported = false;
        }

        protected XDocument OpenXDocumentForImport(string aFileName, ImportedFile aImFile)
        {
            string errorMessage = null;

            try
            {
                XDocument dXDoc = null;
                System.Xml.XmlReaderSettings readerSettings = new System.Xml.XmlReaderSettings();
                readerSettings.DtdProcessing = System.Xml.DtdProcessing.Parse;
                readerSettings.XmlResolver = null;
                // If SafeIO reports a failure, its message is thrown as OiFatalErrorException,
                // which the catch below does not handle.
                if (!Stuff.SafeIO(() =>
                {
                    using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(aFileName, readerSettings))
                    {
                        dXDoc = XDocument.Load(reader);
                    }
                }, out errorMessage))
                {
                    throw new OiFatalErrorException(errorMessage);
                }
                else { return dXDoc; }
            }
            catch (System.Xml.XmlException x)
            {
                aImFile.Errors.Add(ErrorLevel.Error, "Ошибка XML: " + x.Message);
                return null;
            }
        }

        /// <summary>
        /// Sets all three check statuses of the document to No through a single server command.
        /// </summary>
        protected static void ResetDocumentCheckingFlags(Guid aDocID)
        {
            DrasaVex.Domain.Document.Command.SetCheckStatusCommand.Execute(aDocID,
                DocCheckStatus.No, DocCheckStatus.No, DocCheckStatus.No);
        }
    }
}
