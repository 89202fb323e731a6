/*
 * Loads template types, templates and reporting periods once through SolverToServerPortal.Server
 * and serves them from a process-wide singleton through static lookups. Instance builds the object
 * and runs Populate, which reads types first, then templates with their folders, then links each
 * template to its type, and finally reads periods and derives a year/month index and the single
 * "other indicators" period. Lookups by ID return shared static placeholder objects marked IsEmpty
 * instead of null when a key is unknown. The dictionaries are replaced only during Populate, so a
 * loaded instance is read-only in practice and never refreshes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.CoreLib;

namespace DrasaVex.Server.Solver.Server
{
    // Кешируемый словарь шаблонов, справочников
    internal class CachedDbDicts
    {
        // Словарь справочников
        IReadOnlyDictionary<Guid, TemplType> fTemplTypes_ByID = null;

        // Словарь шаблонов
        IReadOnlyDictionary<Guid, Template> fTemplates_ByID = null;

        // Словарь отчетных периодов
        IReadOnlyDictionary<Guid, Period> fPeriods_ByID = null;
        /// <summary>
        /// Secondary period index keyed by (Year, (int)MonthID); Tuple compares by value, so a
        /// freshly built key finds the stored entry.
        /// </summary>
        IReadOnlyDictionary<Tuple<int, int>, Period> fPeriods_ByYearMonth = null;
        /// <summary>
        /// The period whose MonthID is OtherPokazateli; it stays null if no loaded period has that
        /// month.
        /// </summary>
        Period fGlobalOtherPeriod = null;


        // ------------------
        internal class TemplType
        {
            // Признак пустышки
            public bool IsEmpty = false;

            // -------
            public Guid ID;
            public string TypeName;
            public string Description;
            public string RegularName;
            public string Knd;
            public bool IsAccumulable;
            public int ScaleIndex;
            public int GroupNo;
            public int OrderNum;

            // -------
            public DrasaVex.Domain.Enums.DocFormFolder Folder;
        } // TemplType

        // ------------------
        internal class Template
        {
            // Признак пустышки
            public bool IsEmpty = false;

            // -------
            public Guid ID;
            /// <summary>
            /// Raw key of the owning type; the resolved object lands in TemplType once
            /// FillTemplTypesInTemplates runs.
            /// </summary>
            public Guid TemplTypeID;
            public DateTime BegDate;
            public DateTime EndDate;
            public int DocFormNum;
            public bool CanCorrect;
            public bool CanInstantiate;
            public string ExportFormatType;
            public string AltName;
            public Guid? ScatterToTemplTypeID;
            public int AttachmentsSet;
            public bool Disabled;
            public bool SignExec;
            /// <summary>
            /// Nullable, read with GetNuInt32, so a database NULL stays null rather than turning
            /// into 0.
            /// </summary>
            public int? ReceiverType;

            // -------
            public DrasaVex.Domain.Enums.DocFormFolder Folder;
            /// <summary>
            /// After Populate this is either the type found by TemplTypeID or the shared
            /// fEmptyTemplType, never null.
            /// </summary>
            public TemplType TemplType;

        } // Template


        // ------
        internal class Period
        {
            // Признак пустышки
            public bool IsEmpty = false;

            // -------
            public Guid ID;
            public int Year;
            public DrasaVex.Domain.Enums.B2WMonth MonthID;
            /// <summary>
            /// Unlike Template dates, period bounds keep NULL as null instead of being replaced by
            /// sentinel dates.
            /// </summary>
            public DateTime? BegDate;
            public DateTime? EndDate;
            public Guid LevelID;
        } // Period

        // -----
        static Template fEmptyTemplate = new Template { IsEmpty = true };
        /// <summary>
        /// The placeholders are single shared mutable instances, so code that receives one must not
        /// write to it; FillTemplTypesInTemplates explicitly skips fEmptyTemplType for that reason.
        /// </summary>
        static TemplType fEmptyTemplType = new TemplType { IsEmpty = true };
        static Period fEmptyPeriod = new Period { IsEmpty = true };

        // ------------------
        private CachedDbDicts() { }


        // ----------------
        void Populate()
        {
            // Создание словарей справочников
            fTemplTypes_ByID = ReadTemplTypesFromDb();

            // Создание словарей шаблонов
            fTemplates_ByID = ReadTemplatesFromDb();

            // Заполняем свойства TemplType в загруженнных шаблонах
            FillTemplTypesInTemplates(fTemplates_ByID.Values, fTemplTypes_ByID);

            // Создание словарей с отчетными периодами
            fPeriods_ByID = ReadPeriodsFromDb();
            // Must follow ReadPeriodsFromDb because both the index and the global period are
            // derived from fPeriods_ByID.Values.
            fPeriods_ByYearMonth = IndexPeriodsMyYearAndMonth(fPeriods_ByID.Values);

            // Главный период "прочие показатели"
            fGlobalOtherPeriod = FindGlobalOtherPeriod(fPeriods_ByID.Values);

        } // Populate

        // ----------------------------------
        // Доступ к единственному экземпляру
        // ----------------------------------
        static volatile CachedDbDicts fInstance = null;
        static object fLock = new object();
        public static CachedDbDicts Instance
        {
            get
            {
                if (fInstance == null)
                {
                    // Building and populating happen outside the lock, so several threads arriving
                    // together may each query the database; only the first one to be assigned
                    // under the lock is kept and the others are discarded.
                    var vInstance = new CachedDbDicts();
                    vInstance.Populate();
                    // Re-checked inside the lock so that an instance published by another thread
                    // in the meantime is not overwritten.
                    if (fInstance == null)
                        lock (fLock)
                            if (fInstance == null)
                                fInstance = vInstance;
                }
                return fInstance;
            } // get-Instance
        } // Instance


        // Получить тип шаблона по ID
        public static TemplType GetTemplType(Guid aID)
        {
            // Passes the shared empty type as the fallback, so an unknown ID yields an object with
            // IsEmpty set rather than null.
            return Instance.fTemplTypes_ByID.GetValueDef(aID, fEmptyTemplType);
        } // GetTemplType

        // Получить шаблон по ID
        public static Template GetTemplate(Guid aID)
        {
            return Instance.fTemplates_ByID.GetValueDef(aID, fEmptyTemplate);
        } // GetTemplate

        // Получить шаблоны с заданной папкой
        public static List<Template> GetTemplatesWithFolder(DrasaVex.Domain.Enums.DocFormFolder aFolder)
        {
            // Scans every template on each call and returns a new list; templates with no folder
            // row keep Folder at its default value 0.
            return Instance.fTemplates_ByID.Values.Where(x => x.Folder == aFolder).ToList();
        } // GetTemplatesWithFolder

        // Получить типы шаблонов шаблоны с заданной папкой
        public static List<TemplType> GetTemplTypesWithFolder(DrasaVex.Domain.Enums.DocFormFolder aFolder)
        {
            // A type's Folder is set only by FillTemplTypesInTemplates from its templates, so
            // types with no foldered template stay at the default value.
            return Instance.fTemplTypes_ByID.Values.Where(x => x.Folder == aFolder).ToList();
        } // GetTemplTypesWithFolder

        // Получить отчетный период по его ID
        public static Period GetPeriod(Guid aID)
        {
            // Unknown IDs return the shared fEmptyPeriod.
            return Instance.fPeriods_ByID.GetValueDef(aID, fEmptyPeriod);
        } // GetPeriod

        // Получить отчетный период по году и месяцу
        public static Period GetPeriod(int aYear, DrasaVex.Domain.Enums.B2WMonth aMonthID)
        {
            // OtherPokazateli periods are left out of the year/month index, so they are served
            // from the single global period regardless of aYear; this returns null, not
            // fEmptyPeriod, if no such period was loaded.
            if (aMonthID == DrasaVex.Domain.Enums.B2WMonth.OtherPokazateli)
                return Instance.fGlobalOtherPeriod;
            else
                return Instance.fPeriods_ByYearMonth.GetValueDef(new Tuple<int, int>(aYear, (int)aMonthID), fEmptyPeriod);
        } // GetPeriod

        public static Period GlobalOtherPeriod { get { return Instance.fGlobalOtherPeriod; } }
        /// <summary>
        /// Dereferences fGlobalOtherPeriod, so it relies on an OtherPokazateli period having been
        /// loaded.
        /// </summary>
        public static bool IsGlobalOtherPeriodID(Guid aID) { return aID == Instance.fGlobalOtherPeriod.ID; }

        public static TemplType EmptyTemplType { get { return fEmptyTemplType; } }
        public static Template EmptyTemplate { get { return fEmptyTemplate; } }
        public static Period EmptyPeriod { get { return fEmptyPeriod; } }

        // ------------------------------------
        // Получить периоды из БД
        // ------------------------------------
        Dictionary<Guid, Period> ReadPeriodsFromDb()
        {
            // Словарь, выход
            var vR = new Dictionary<Guid, Period>();

            //  Запрос к БД
            DrasaVex.CoreLib.Data.OiDataTable vTbl = SolverToServerPortal.Server.GetAllPeriodsList();
            // Columns are resolved once before the loop so that each row is read by column object
            // rather than by name.
            DrasaVex.CoreLib.Data.OiDataColumn
                col_ID = vTbl.FindColumn("ID"),
                col_Year = vTbl.FindColumn("Year"),
                col_MonthID = vTbl.FindColumn("MonthID"),
                col_BegDate = vTbl.FindColumn("BegDate"),
                col_EndDate = vTbl.FindColumn("EndDate"),
                col_LevelID = vTbl.FindColumn("LevelID")
            ;

            // Заполняем словарь
            foreach (var vRow in vTbl.Rows)
            {
                // Создаем и заполняем объект
                var vOne = new Period();
                vOne.ID = vRow.GetGuid(col_ID);
                vOne.Year = vRow.GetInt32(col_Year);
                vOne.MonthID = vRow.GetEnum32<DrasaVex.Domain.Enums.B2WMonth>(col_MonthID);
                vOne.BegDate = vRow.GetNuDateTime(col_BegDate);
                vOne.EndDate = vRow.GetNuDateTime(col_EndDate);
                vOne.LevelID = vRow.GetGuid(col_LevelID);

                // добавляем в словарь
                vR.Enrich(vOne.ID, vOne);
            } // foreach vRow

            // Выходной словарь
            return vR;
        } // ReadPeriodsFromDb

        // -------------------------
        // Индекс по году и месяцу
        // -------------------------
        Dictionary<Tuple<int, int>, Period> IndexPeriodsMyYearAndMonth(IEnumerable<Period> aPeriods)
        {
            Dictionary<Tuple<int, int>, Period> vR = new Dictionary<Tuple<int, int>, Period>();
            // Periods with Year 0 or month OtherPokazateli are skipped; for example a period with
            // Year 2021 is stored under (2021, its month as int).
            foreach (var x in aPeriods)
                if (x.MonthID != DrasaVex.Domain.Enums.B2WMonth.OtherPokazateli && x.Year != 0)
                    vR.Enrich(new Tuple<int, int>(x.Year, (int)x.MonthID), x);
            return vR;
        } // IndexPeriodsMyYearAndMonth


        // ----------------------------------------------
        // Найти глобальный период "Прочие показатели" 
        // ----------------------------------------------
        Period FindGlobalOtherPeriod(IEnumerable<Period> aPeriods)
        {
            // Returns the first match in dictionary enumeration order, or null when there is none.
            return aPeriods.FirstOrDefault(x => x.MonthID == DrasaVex.Domain.Enums.B2WMonth.OtherPokazateli);
        } // FindGlobalOtherPeriod


        // ------------------------------------
        // Получить шаблоны из БД
        // ------------------------------------
        Dictionary<Guid, Template> ReadTemplatesFromDb()
        {
            // Словарь, выход
            var vR = new Dictionary<Guid, Template>();

            #region Добавление шаблонов
            {
                // Запрос к БД
                DrasaVex.CoreLib.Data.OiDataTable vTbl = SolverToServerPortal.Server.GetTemplatesList();
                DrasaVex.CoreLib.Data.OiDataColumn
                    col_ID = vTbl.FindColumn("ID"),
                    col_TemplTypeID = vTbl.FindColumn("TemplTypeID"),
                    col_BegDate = vTbl.FindColumn("BegDate"),
                    col_EndDate = vTbl.FindColumn("EndDate"),
                    col_DocFormNum = vTbl.FindColumn("DocFormNum"),
                    col_CanCorrect = vTbl.FindColumn("CanCorrect"),
                    col_CanInstantiate = vTbl.FindColumn("CanInstantiate"),
                    col_ExportFormatType = vTbl.FindColumn("ExportFormatType"),
                    col_AltName = vTbl.FindColumn("AltName"),
                    col_ScatterToTemplTypeID = vTbl.FindColumn("ScatterToTemplTypeID"),
                    col_AttachmentsSet = vTbl.FindColumn("AttachmentsSet"),
                    col_Disabled = vTbl.FindColumn("Disabled"),
                    col_SignExec = vTbl.FindColumn("SignExec"),
                    col_ReceiverType = vTbl.FindColumn("ReceiverType");

                // Заполняем словарь
                foreach (var vRow in vTbl.Rows)
                {
                    var vOne = new Template();
                    vOne.ID = vRow.GetGuid(col_ID);
                    vOne.TemplTypeID = vRow.GetGuid(col_TemplTypeID);
                    // A NULL start date becomes AncientDate and a NULL end date becomes
                    // ForeverDate, so a template with no bounds is treated as open on both sides.
                    vOne.BegDate = vRow.GetNuDateTime(col_BegDate).Denull(DrasaVex.CoreLib.Stuff.AncientDate);
                    vOne.EndDate = vRow.GetNuDateTime(col_EndDate).Denull(DrasaVex.CoreLib.Stuff.ForeverDate);
                    vOne.DocFormNum = vRow.GetInt32(col_DocFormNum);
                    vOne.CanCorrect = vRow.GetBool(col_CanCorrect);
                    vOne.CanInstantiate = vRow.GetBool(col_CanInstantiate);
                    vOne.ExportFormatType = vRow.GetString(col_ExportFormatType);
                    vOne.AltName = vRow.GetString(col_AltName);
                    vOne.ScatterToTemplTypeID = vRow.GetNuGuid(col_ScatterToTemplTypeID);
                    vOne.AttachmentsSet = vRow.GetInt32(col_AttachmentsSet);
                    vOne.Disabled = vRow.GetBool(col_Disabled);
                    vOne.SignExec = vRow.GetBool(col_SignExec);
                    // ReceiverType is nullable and is filled through GetNuInt32.
                    vOne.ReceiverType = vRow.GetNuInt32(col_ReceiverType);

                    // Entries are keyed by template ID; Folder is still unset here and is filled
                    // by ReadTemplateFoldersFromDB below.
                    vR.Enrich(vOne.ID, vOne);
                } // foreach vRow
            }
            #endregion

            // Добавляем в список папки шаблонов
            ReadTemplateFoldersFromDB(vR);

            // Все -------------
            return vR;
        } // ReadTemplatesFromDb

        // ----------------------------------------
        // Добавляем в список папки шаблонов
        // ----------------------------------------
        void ReadTemplateFoldersFromDB(Dictionary<Guid, Template> aTemplates)
        {
            // Заполняем свойство папки для шаблонов (просто по его ID)
            DrasaVex.CoreLib.Data.OiDataTable vTbl = SolverToServerPortal.Server.GetTemplatesFoldersList();
            DrasaVex.CoreLib.Data.OiDataColumn
                col_TemplID = vTbl.FindColumn("TemplateID"),
                col_FolderID = vTbl.FindColumn("FolderID");

            foreach (var vRow in vTbl.Rows)
            {
                var vTemplID = vRow.GetGuid(col_TemplID);
                // FolderID is cast to DocFormFolder as a plain int, so any number read is accepted
                // as an enum value.
                var vFolder = (DrasaVex.Domain.Enums.DocFormFolder)vRow.GetInt32(col_FolderID);
                // Folder rows for template IDs that were not loaded are ignored; if a template has
                // several rows, the last row read sets its Folder.
                var vTempl = aTemplates.GetValueDef(vTemplID);
                if (vTempl != null)
                    vTempl.Folder = vFolder;
            } // foreach vRow
        } // ReadTemplateFoldersFromDB

        // ------------------------------------
        // Заполняет свойства TemplType в шаблонах
        // ------------------------------------
        void FillTemplTypesInTemplates(IEnumerable<Template> aTemplates, IReadOnlyDictionary<Guid, TemplType> aTemplTypes)
        {
            // Заполняем свойства, ссылающиеся на вспомогательные справочники
            foreach (var x in aTemplates)
            {
                // Only a non-empty TemplTypeID is looked up in the types dictionary.
                if (DrasaVex.CoreLib.Stuff.NotEmpty(x.TemplTypeID))
                    x.TemplType = aTemplTypes.GetValueDef(x.TemplTypeID);
                // Covers both an empty TemplTypeID and an ID missing from the types dictionary, so
                // every template ends up with a non-null TemplType.
                if (x.TemplType == null)
                    x.TemplType = fEmptyTemplType;
            } // TemplType

            // И заполняем его свойство папки, если у конкретного шаблона есть папка
            foreach (var vTempl in aTemplates)
            {
                // Skips templates without a real type and with Folder 0, which also keeps the
                // shared empty placeholder from being modified.
                if (DrasaVex.CoreLib.Stuff.NotEmpty(vTempl.TemplTypeID) && vTempl.TemplType != null
                && !ReferenceEquals(vTempl.TemplType, fEmptyTemplType) && vTempl.Folder != (DrasaVex.Domain.Enums.DocFormFolder)0)
                {
                    // A TemplType object is shared by all its templates, so when several of them
                    // carry different folders the last one enumerated decides the type's Folder.
                    vTempl.TemplType.Folder = vTempl.Folder;
                }
            } // foreach Templates

        } // FillTemplTypesInTemplates

        // ------------------------------------
        // Получить справочники из БД
        // ------------------------------------
        Dictionary<Guid, TemplType> ReadTemplTypesFromDb()
        {
            // Словарь, выход
            var vR = new Dictionary<Guid, TemplType>();

            #region Добавление справочников
            {
                // Запрос к БД
                DrasaVex.CoreLib.Data.OiDataTable vTbl = SolverToServerPortal.Server.GetTemplTypesList();
                DrasaVex.CoreLib.Data.OiDataColumn
                    col_ID = vTbl.FindColumn("ID"),
                    col_TypeName = vTbl.FindColumn("TypeName"),
                    col_Description = vTbl.FindColumn("Description"),
                    col_RegularName = vTbl.FindColumn("RegularName"),
                    col_Knd = vTbl.FindColumn("KND"),
                    col_IsAccumulable = vTbl.FindColumn("IsAccumulable"),
                    col_ScaleIndex = vTbl.FindColumn("ScaleIndex"),
                    col_GroupNo = vTbl.FindColumn("GroupNo"),
                    col_OrderNum = vTbl.FindColumn("OrderNum");

                // Заполняем словарь
                foreach (var vRow in vTbl.Rows)
                {
                    var vOne = new TemplType();
                    vOne.ID = vRow.GetGuid(col_ID);
                    vOne.TypeName = vRow.GetString(col_TypeName);
                    vOne.Description = vRow.GetString(col_Description);
                    vOne.RegularName = vRow.GetString(col_RegularName);
                    vOne.Knd = vRow.GetString(col_Knd);
                    vOne.IsAccumulable = vRow.GetBool(col_IsAccumulable);
                    vOne.ScaleIndex = vRow.GetInt32(col_ScaleIndex);
                    vOne.GroupNo = vRow.GetInt32(col_GroupNo);
                    vOne.OrderNum = vRow.GetInt32(col_OrderNum);

                    // The dictionary is keyed by type ID, which FillTemplTypesInTemplates later
                    // uses to resolve Template.TemplTypeID.
                    vR.Enrich(vOne.ID, vOne);

                } // foreach vRow

            }
            #endregion

            // Все --------
            return vR;
        } // ReadTemplTypesFromDb

    } // class CashedDbDicts

} // namespace
