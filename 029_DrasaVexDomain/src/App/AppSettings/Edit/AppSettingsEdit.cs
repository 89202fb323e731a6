/*
 * Holds the application's settings for security mode, connection mode, logging and table names.
 * The settings are kept as one cached instance in a static field. Obj fetches that instance
 * through the data portal on first use and caches it. SaveObj writes the cached instance back and
 * keeps what Save returns, and Refresh reloads it and throws away any unsaved edits. The
 * properties use GetProperty and SetProperty, so authorization and business rules apply to each
 * read and write.
 */
namespace DrasaVex.Domain.App.AppSettings.Edit
{
    using System;
    using Csla;
    using Csla.Server;
    using Security.Enum;

    /// <summary>
    /// The factory type is resolved by name at run time when DataPortal.Fetch or Save runs.
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.App.AppSettings.Edit.AppSettingsEditFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class AppSettingsEdit : BusinessBase<AppSettingsEdit>
    {
        #region Свойства, Поля

        #region Параметры безопасности
        /* Параметры безопасности */
        public static readonly PropertyInfo<SecurityMode> SecurityModeProperty =
            RegisterProperty(c => c.SecurityMode, "SecurityMode");
        /// <summary>
        /// GetProperty and SetProperty check authorization, and a change runs business rules and
        /// marks the object dirty, unlike the ReadProperty and LoadProperty pair used in the
        /// command classes.
        /// </summary>
        public SecurityMode SecurityMode
        {
            get { return GetProperty(SecurityModeProperty); }
            set { SetProperty(SecurityModeProperty, value); }
        }
        
        public static readonly PropertyInfo<PermConnectMode> PermConnectModeProperty =
            RegisterProperty(c => c.PermConnectMode, "PermConnectMode");
        public PermConnectMode PermConnectMode
        {
            get { return GetProperty(PermConnectModeProperty); }
            set { SetProperty(PermConnectModeProperty, value); }
        }
        #endregion

        #region Параметры лога
        /* Параметры лога */

        public static readonly PropertyInfo<bool> NeedLogProperty =
            RegisterProperty(c => c.NeedLog, "NeedLogEvent");
        /// <summary>
        /// This property's registration gives it the friendly name NeedLogEvent rather than its own
        /// name, and several properties below also carry friendly names that differ from their
        /// property names.
        /// </summary>
        public bool NeedLog
        {
            get { return GetProperty(NeedLogProperty); }
            set { SetProperty(NeedLogProperty, value); }
        }

        public static readonly PropertyInfo<int> ClearEventLogProperty =
            RegisterProperty(c => c.ClearEventLog, "ClearPeriodLog");
        public int ClearEventLog
        {
            get { return GetProperty(ClearEventLogProperty); }
            set { SetProperty(ClearEventLogProperty, value); }
        }
        #endregion

        #region Параметры симовола ссылки внешних таблиц БД
        /* Параметры симовола ссылки внешних таблиц БД */
        public static readonly PropertyInfo<string> DbLinkNameProperty =
            RegisterProperty(c => c.DbLinkName, "DbLinkExternalLink");
        public string DbLinkName
        {
            get { return GetProperty(DbLinkNameProperty); }
            set { SetProperty(DbLinkNameProperty, value); }
        }

        public static readonly PropertyInfo<string> ImportHeaderTableProperty =
            RegisterProperty(c => c.ImportHeaderTable, "DbLinkExternalDataHeaderImp");
        public string ImportHeaderTable
        {
            get { return GetProperty(ImportHeaderTableProperty); }
            set { SetProperty(ImportHeaderTableProperty, value); }
        }

        public static readonly PropertyInfo<string> ImportCellsTableProperty =
            RegisterProperty(c => c.ImportCellsTable, "DbLinkExternalDataCellsImp");
        public string ImportCellsTable
        {
            get { return GetProperty(ImportCellsTableProperty); }
            set { SetProperty(ImportCellsTableProperty, value); }
        }
        
        public static readonly PropertyInfo<string> ExportHeaderTableProperty =
            RegisterProperty(c => c.ExportHeaderTable, "DbLinkExternalDataHeaderExp");

        public string ExportHeaderTable
        {
            get { return GetProperty(ExportHeaderTableProperty); }
            set { SetProperty(ExportHeaderTableProperty, value); }
        }

        public static readonly PropertyInfo<string> ExportCellsTableProperty =
            RegisterProperty(c => c.ExportCellsTable, "DbLinkExternalDataCellsExp");
        public string ExportCellsTable
        {
            get { return GetProperty(ExportCellsTableProperty); }
            set { SetProperty(ExportCellsTableProperty, value); }
        }

        public static readonly PropertyInfo<string> RefTemplateTableProperty =
            RegisterProperty(c => c.RefTemplateTable, "DbLinkRefTemplate");
        public string RefTemplateTable
        {
            get { return GetProperty(RefTemplateTableProperty); }
            set { SetProperty(RefTemplateTableProperty, value); }
        }

        public static readonly PropertyInfo<string> RefCellTableProperty =
            RegisterProperty(c => c.RefCellTable, "DbLinkRefCell");
        public string RefCellTable
        {
            get { return GetProperty(RefCellTableProperty); }
            set { SetProperty(RefCellTableProperty, value); }
        }

        #endregion
        
        /// <summary>
        /// The static field is shared by every caller in the process, so an edit through Obj is
        /// seen everywhere until Refresh or SaveObj replaces it.
        /// </summary>
        private static AppSettingsEdit _instance;
        public static AppSettingsEdit Obj
        {
            // The first access fetches the settings and later accesses return the same object.
            // Nothing here locks the field, so two threads arriving together can each run a fetch.
            get { return _instance ?? (_instance = DataPortal.Fetch<AppSettingsEdit>()); }
        }
        #endregion

        #region Конструкторы и деструкторы

        /// <summary>
        /// Any instance built through this constructor starts from these values. They are assigned
        /// through SetProperty, so the same rules apply as for a normal edit.
        /// </summary>
        public AppSettingsEdit()
        {
            SecurityMode = SecurityMode.SecurityOff;
            PermConnectMode = PermConnectMode.Off; ;

            NeedLog = true;
            // The default is 120; this class does not say what unit it is in.
            ClearEventLog = 120;

            // The table and link names start as empty strings rather than null, so code that reads
            // them gets a string and does not need a null check.
            DbLinkName = "";

            ImportCellsTable = "";
            ImportHeaderTable = "";

            ExportCellsTable = "";
            ExportHeaderTable = "";

            RefCellTable = "";
            RefTemplateTable = "";
        }

        #endregion

        #region Методы

        
        /// <summary>
        /// Needs _instance to be set by Obj or Refresh first. If it is still null, calling Save on
        /// it throws NullReferenceException.
        /// </summary>
        public static void SaveObj()
        {
            // Save returns the saved object, which can be a different instance, so the cache is
            // pointed at the result rather than left on the old object.
            _instance = _instance.Save();
        }

        public static AppSettingsEdit Refresh()
        {
            // Replaces the cached instance with a fresh fetch and returns it, so any unsaved
            // changes on the previous object are lost.
            return _instance = DataPortal.Fetch<AppSettingsEdit>();
        }

        #endregion

    }
}
