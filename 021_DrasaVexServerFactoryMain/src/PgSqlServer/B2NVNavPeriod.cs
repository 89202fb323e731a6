/*
 * Holds one navigation entry that pairs a period with a level and points to another entry through
 * NavParentId. Each property reads and writes its own field with no checks, so the class keeps no
 * shared state and no invariant between properties. Only Id is non-nullable, so a new instance has
 * a default Guid Id and null in every other property.
 */
using System;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NVNavPeriod
    {
        private System.Guid _Id;
        private System.Nullable<System.Guid> _PeriodId;
        private System.Nullable<System.Guid> _LevelId;
        private string _LevelType;
        private string _LevelName;
        private string _LevelAlias;
        /// <summary>
        /// Declared short?, like PeriodIndex in B2NVBranchReportSlot, so values copy between the
        /// two classes without a cast.
        /// </summary>
        private System.Nullable<short> _PeriodIndex;
        private string _PeriodAlias;
        /// <summary>
        /// Holds only a Guid value; the class neither resolves it to another entry nor compares it
        /// with Id.
        /// </summary>
        private System.Nullable<System.Guid> _NavParentId;
        private System.Nullable<System.Guid> _ReportStreamId;
        /// <summary>
        /// Nullable order key: with LINQ OrderBy, null entries sort before numbered ones, giving
        /// null, 2, 7.
        /// </summary>
        private System.Nullable<int> _NavOrderNum;
        private string _FolderName;
        private System.Nullable<System.Guid> _TaxPayerId;

        public System.Guid Id
        {
            get { return _Id; }
            set { _Id = value;}
        }
  
        public System.Nullable<System.Guid> PeriodId
        {
            get { return _PeriodId; }
            set { _PeriodId = value;}
        }
 
        public System.Nullable<System.Guid> LevelId
        {
            get { return _LevelId; }
            set { _LevelId = value;}
        }
   
        public string LevelType
        {
            get { return _LevelType; }
            set { _LevelType = value;}
        }
  
        public string LevelName
        {
            get { return _LevelName; }
            set { _LevelName = value;}
        }
 
        public string LevelAlias
        {
            get { return _LevelAlias; }
            set { _LevelAlias = value;}
        }
     
        public System.Nullable<short> PeriodIndex
        {
            get { return _PeriodIndex; }
            set { _PeriodIndex = value;}
        }

        public string PeriodAlias
        {
            get { return _PeriodAlias; }
            set { _PeriodAlias = value; }
        }

        public System.Nullable<System.Guid> NavParentId
        {
            get { return _NavParentId; }
            set { _NavParentId = value; }
        }

        public System.Nullable<System.Guid> ReportStreamId
        {
            get { return _ReportStreamId; }
            set { _ReportStreamId = value; }
        }

        public System.Nullable<int> NavOrderNum
        {
            get { return _NavOrderNum; }
            set { _NavOrderNum = value; }
        }

        public string FolderName
        {
            get { return _FolderName; }
            set { _FolderName = value; }
        }

        public System.Nullable<System.Guid> TaxPayerId
        {
            get { return _TaxPayerId; }
            set { _TaxPayerId = value; }
        }

        public B2NVNavPeriod()
        {
        }
    }
}
