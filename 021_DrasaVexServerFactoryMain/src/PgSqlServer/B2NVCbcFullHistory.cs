/*
 * Carries one record of a code with short and full names, a validity window given by BeginDate and
 * EndDate, and two integer identifiers, each behind a plain getter and setter with no checks.
 * Nothing relates BeginDate to EndDate, so an end earlier than the begin, or either date left
 * null, is stored as given.
 */
using System;
using Csla.Data;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
      public class B2NVCbcFullHistory
	{
	    private System.Nullable<int> _IdB2W;
        private string _Code;
        private string _ShortName;
        private string _FullName;
        private System.Nullable<System.DateTime> _BeginDate;
        private System.Nullable<System.DateTime> _EndDate;
        /// <summary>
        /// A nullable int alongside IdB2W; the class does not link the two, so either may be null
        /// independently of the other.
        /// </summary>
        private System.Nullable<int> _IdCbcFirst;

        public System.Nullable<int> IdB2W
        {
            get
            {
                return _IdB2W;
            }
            set
            {
                _IdB2W = value;
            }
        }

        public string Code
        {
            get
            {
                return _Code;
            }
            set
            {
                _Code = value;
            }
        }
        
        public string ShortName
        {
            get
            {
                return _ShortName;
            }
            set
            {
                _ShortName = value;
            }
        }
        public string FullName
        {
            get
            {
                return _FullName;
            }
            set
            {
                _FullName = value;
            }
        }
        
        public System.Nullable<System.DateTime> BeginDate
        {
            get
            {
                return _BeginDate;
            }
            set
            {
                _BeginDate = value;
            }
        }
        
        public System.Nullable<System.DateTime> EndDate
        {
            get
            {
                return _EndDate;
            }
            set
            {
                _EndDate = value;
            }
        }
        
        public System.Nullable<int> IdCbcFirst
        {
            get
            {
                return _IdCbcFirst;
            }
            set
            {
                _IdCbcFirst = value;
            }
        }
        
        /// <summary>
        /// Leaves every field at its default, so all seven properties read null until a caller
        /// assigns them.
        /// </summary>
        public B2NVCbcFullHistory()
       {
        }
    }
}
