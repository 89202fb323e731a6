/*
 * Holds one event log entry: an optional time, user id and name, host text, a nullable numeric
 * event type, four numbered slots each pairing an object id with an object name, free text, and a
 * user reference. There is no constructor, so every string and reference starts null and every
 * nullable value starts unset.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    using System;
    
    public class B2NEventLog
    {
        private System.Guid _id;
        public System.Guid Id { get => _id; set => _id = value; }
        private System.Nullable<System.DateTime> _eventTime;
        /// <summary>
        /// EventTime is nullable, so an entry can exist without a time; nothing here fills it in on
        /// creation.
        /// </summary>
        public System.Nullable<System.DateTime> EventTime { get => _eventTime; set => _eventTime = value; }
        private System.Nullable<System.Guid> _userId;
        public System.Nullable<System.Guid> UserId { get => _userId; set => _userId = value; }
        /// <summary>
        /// UserName is stored apart from UserId and the B2NUser reference, so setting either one
        /// does not fill the others.
        /// </summary>
        private string _userName;
        public string UserName { get => _userName; set => _userName = value; }
        private string _hostInfo;
        public string HostInfo { get => _hostInfo; set => _hostInfo = value; }
        /// <summary>
        /// EventType is a nullable short with no range check, so any value from -32768 to 32767, or
        /// no value, can be stored.
        /// </summary>
        private System.Nullable<short> _eventType;
        public System.Nullable<short> EventType { get => _eventType; set => _eventType = value; }
        /// <summary>
        /// The object slots are numbered 1 to 4 but declared in the order 1, 4, 2, 3; the
        /// declaration order has no effect on how they are read or set.
        /// </summary>
        private System.Nullable<System.Guid> _objectId1;
        public System.Nullable<System.Guid> ObjectId1 { get => _objectId1; set => _objectId1 = value; }
        private System.Nullable<System.Guid> _objectId4;
        public System.Nullable<System.Guid> ObjectId4 { get => _objectId4; set => _objectId4 = value; }
        private System.Nullable<System.Guid> _objectId2;
        public System.Nullable<System.Guid> ObjectId2 { get => _objectId2; set => _objectId2 = value; }
        private System.Nullable<System.Guid> _objectId3;
        public System.Nullable<System.Guid> ObjectId3 { get => _objectId3; set => _objectId3 = value; }
        private string _objectName4;
        public string ObjectName4 { get => _objectName4; set => _objectName4 = value; }
        private string _objectName3;
        public string ObjectName3 { get => _objectName3; set => _objectName3 = value; }
        private string _objectName1;
        public string ObjectName1 { get => _objectName1; set => _objectName1 = value; }
        private string _objectName2;
        public string ObjectName2 { get => _objectName2; set => _objectName2 = value; }
        private string _othersInfo;
        public string OthersInfo { get => _othersInfo; set => _othersInfo = value; }
        /// <summary>
        /// B2NUser starts null and is independent of UserId; a consumer reading the user should not
        /// assume the reference has been loaded.
        /// </summary>
        private B2NUser _user;
        public virtual B2NUser B2NUser { get => _user; set => _user = value; }
    }
}
