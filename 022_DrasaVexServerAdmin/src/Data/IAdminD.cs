/*
 * Defines the numbered event kinds used for logging and the internal contract for admin settings
 * storage: permitted connections and their mode, logging switch and clear period, an external data
 * source, the admin password and database names. Callers pass an EventType with free text to
 * RegEventLog.
 */
namespace DrasaVex.Server.Admin.Data
{
    using System;
    using System.Collections.Generic;

    using DrasaVex.Server.Admin.Security;

    /// <summary>
    /// Every member has an explicit number, so adding or reordering members leaves existing codes
    /// unchanged.
    /// </summary>
    public enum EventType
    {
        LogNone = 0,
        LogLogin = 1,
        LogLoginFailed = 2,
        LogApplicationStarted = 3,
        LogApplicationEnded = 4,

        LogOpenDocForViewing = 5,
        LogOpenDocForEditing = 6,
        LogSaveDoc = 7,
        LogStartDocChanging = 8,
        LogCloseModifiedDoc = 9,
        LogDeleteDoc = 10,

        LogNewUser = 11,
        LogChangeUser = 12,

        LogAdminControlPasswordChange = 13,
        LogAdminControlConnectOnff = 14,
        LogAdminControlConnectUserAdd = 15,
        LogAdminControlConnectUserEdit = 16,
        LogAdminControlConnectUserDelete = 17,
        LogAdminControlPeriodChange = 18,
        LogAdminControlLogin = 19,

        LogUserDbName = 20
    }

    internal interface IAdminD
    {
        List<PermConnectInfo> GetPermConnects();
        string GetPermConnectMode();
        void Insert(PermConnectInfo obj);
        void Update(PermConnectInfo obj);
        void Delete(PermConnectInfo obj);
        void UpdatePermConnectMode(bool value);
        bool GetNeedLogEvent();
        short GetClearPeriodLog();
        void UpdateNeedLogEvent(bool value);
        void UpdateClearPeriodLog(short value);
        /// <summary>
        /// Getter and updater share one seven-string tuple shape, so a value read can be changed
        /// and passed straight back.
        /// </summary>
        Tuple<string, string, string, string, string, string, string> GetExternalDataSource();
        void UpdateExternalDataSource(Tuple<string, string, string, string, string, string, string> value);
        string GetAdminPassword();
        void SetAdminPassword(string password);
        void RegEventLog(EventType et, string info);
        void SetDbName(string dbName);
        string GetUserDbName();
        string GetVersion();
    }
}
