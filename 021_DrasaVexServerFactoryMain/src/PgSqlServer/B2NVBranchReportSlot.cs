/*
 * Holds one flat row of values about a report slot: identifiers, level and period data, document
 * numbers, statuses, dates, flags and taxpayer fields. Each value sits in a private field and is
 * exposed by a public property with a plain getter and setter. No method here reads or computes
 * anything; the class only carries values that other code fills in and reads back. No property
 * validates, trims, converts or range-checks, so any value a caller sets, including null or an
 * empty string, comes back unchanged. Properties are independent: setting one never changes
 * another, so they may be assigned in any order.
 */
using System;
using Csla.Data;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
	/// <summary>
	/// Has a public parameterless constructor and settable properties, so an instance can be
	/// created empty and then filled property by property, which object initializers and
	/// reflection-based mappers need.
	/// </summary>
	public class B2NVBranchReportSlot
	{
		/// <summary>
		/// Unlike the nullable Guid fields below, this one cannot hold null; an instance whose Id
		/// was never assigned carries default(Guid) rather than a missing marker.
		/// </summary>
		private System.Guid _Id;
        /// <summary>
        /// HasValue stays false until this is set; reading .Value while it is null throws
        /// InvalidOperationException, while GetValueOrDefault returns default(Guid) instead.
        /// </summary>
        private System.Nullable<System.Guid> _ReportStreamId;
        private System.Nullable<System.Guid> _LevelId;
        /// <summary>
        /// The level, period, slot and other text fields are plain strings that start as null, not
        /// empty, so code that compares them has to handle null and empty as separate cases.
        /// </summary>
        private string _LevelType;
        private string _LevelName;
        /// <summary>
        /// Stored as short, so values range from -32768 to 32767; assigning an int such as 40000
        /// needs an explicit cast, which wraps it to -25536 unless checked arithmetic is on.
        /// </summary>
        private System.Nullable<short> _PeriodIndex;
        private string _PeriodAlias;
        private System.Nullable<System.Guid> _TaxPayerId;
        private System.Nullable<System.Guid> _ReportPeriodId;
        private string _SlotName;
        /// <summary>
        /// InstanceNumber and CorrectionNumber are separate nullable ints; nothing here ties one to
        /// the other, so null in one says nothing about the other.
        /// </summary>
        private System.Nullable<int> _InstanceNumber;
        private System.Nullable<int> _CorrectionNumber;
        /// <summary>
        /// The three status fields are nullable shorts, so a status of 0 and an unset status are
        /// distinct values; a comparison such as DocStatus == 0 is false when the field is null.
        /// </summary>
        private System.Nullable<short> _DocStatus;
        /// <summary>
        /// Unlike the Guid-typed fields, this one is a string: no parsing or format check happens
        /// here, so any text is stored unchanged, and matching it against a Guid property means
        /// converting one side first.
        /// </summary>
        private string _KondcGuid;
        private System.Nullable<short> _KonStatus;
        private System.Nullable<short> _FssStatus;
        /// <summary>
        /// DocNumber and DocNumberB2W are independent nullable ints; setting one never fills the
        /// other.
        /// </summary>
        private System.Nullable<int> _DocNumber;
        /// <summary>
        /// Dates are stored exactly as assigned, with whatever DateTime.Kind they carry; this class
        /// does no time-zone conversion and does not cut values down to their date part.
        /// </summary>
        private System.Nullable<System.DateTime> _SigningDate;
        private System.Nullable<System.Guid> _DocId;
        private System.Nullable<System.Guid> _DocFormId;
        private System.Nullable<System.DateTime> _DateOfReport;
        private System.Nullable<System.DateTime> _DateOfReportFl;
        private System.Nullable<int> _ReportStreamTypeCode;
        /// <summary>
        /// Flags are nullable bools with three states; a test such as CanCorrect == true treats
        /// null as false, while CanCorrect.Value throws InvalidOperationException when the field is
        /// null.
        /// </summary>
        private System.Nullable<bool> _CanCorrect;
        private System.Nullable<bool> _CanInstantiate;
        private string _ExportFormatType;
        private System.Nullable<System.Guid> _ScatterToDocTypeId;
        /// <summary>
        /// IsHeadSign and IsAccGeneralSign follow the same three-state rule: null, false and true
        /// are all distinct, and applying ! to a null value yields null, not true.
        /// </summary>
        private System.Nullable<bool> _IsHeadSign;
        private System.Nullable<bool> _IsAccGeneralSign;
        private string _DocFormNum;
        private System.Nullable<System.Guid> _DocTypeId;
        private string _DocTypeName;
        private string _Knd;
        private string _FolderName;
        private System.Nullable<System.DateTime> _PeriodEndDate;
        /// <summary>
        /// DeliveryKpp and TpKpp are two separate strings; nothing here keeps them equal or derives
        /// one from the other.
        /// </summary>
        private string _DeliveryKpp;
        private string _ReceiverCode;
        private System.Nullable<System.Guid> _TpSubjectId;
        private string _TpShortName;
        private string _TpKpp;
        private string _ReportStreamName;
        /// <summary>
        /// Holds only a Guid value; the class keeps no reference to a parent object and does no
        /// lookup, so any linking of slots by this value happens outside it.
        /// </summary>
        private System.Nullable<System.Guid> _BranchParentId;
        private string _DocNote;
        /// <summary>
        /// RsArchived and TpArchived are nullable bools; a filter written as RsArchived != true
        /// keeps both false and null rows, while RsArchived == false keeps only false.
        /// </summary>
        private System.Nullable<bool> _RsArchived;
        private System.Nullable<bool> _TpArchived;
        /// <summary>
        /// Nullable sort key: ordering by OrderNum with LINQ OrderBy uses the default comparer for
        /// int?, which places null before any number, so values sort as null, 1, 5.
        /// </summary>
        private System.Nullable<int> _OrderNum;
        /// <summary>
        /// Typed short? here but int? in B2NVlic.TaxPayerType; copying from this class into that
        /// one converts implicitly, but the reverse needs an explicit cast.
        /// </summary>
        private System.Nullable<short> _TaxPayerType;
        private System.Nullable<int> _DocNumberB2W;

        /// <summary>
        /// Like every property in the class, the getter returns the backing field and the setter
        /// stores the value as given, with no validation and no change notification.
        /// </summary>
        public System.Guid Id
        {
            get
            {
                return _Id;
            }
            set
            {
                _Id = value;
            }
        }
        
        public System.Nullable<System.Guid> ReportStreamId
        {
            get
            {
                return _ReportStreamId;
            }
            set
            {
                _ReportStreamId = value;
            }
        }

        public System.Nullable<System.Guid> LevelId
        {
            get
            {
                return _LevelId;
            }
            set
            {
                _LevelId = value;
            }
        }

        public string LevelType
        {
            get
            {
                return _LevelType;
            }
            set
            {
                _LevelType = value;
            }
        }

        public string LevelName
        {
            get
            {
                return _LevelName;
            }
            set
            {
                _LevelName = value;
            }
        }

        public System.Nullable<short> PeriodIndex
        {
            get
            {
                return _PeriodIndex;
            }
            set
            {
                _PeriodIndex = value;
            }
        }

        public string PeriodAlias
        {
            get
            {
                return _PeriodAlias;
            }
            set
            {
                _PeriodAlias = value;
            }
        }

        public System.Nullable<System.Guid> TaxPayerId
        {
            get
            {
                return _TaxPayerId;
            }
            set
            {
                _TaxPayerId = value;
            }
        }

        public System.Nullable<System.Guid> ReportPeriodId
        {
            get
            {
                return _ReportPeriodId;
            }
            set
            {
                _ReportPeriodId = value;
            }
        }

        public string SlotName
        {
            get
            {
                return _SlotName;
            }
            set
            {
                _SlotName = value;
            }
        }

        public System.Nullable<int> InstanceNumber
        {
            get
            {
                return _InstanceNumber;
            }
            set
            {
                _InstanceNumber = value;
            }
        }

        public System.Nullable<int> CorrectionNumber
        {
            get
            {
                return _CorrectionNumber;
            }
            set
            {
                _CorrectionNumber = value;
            }
        }

        public System.Nullable<short> DocStatus
        {
            get
            {
                return _DocStatus;
            }
            set
            {
                _DocStatus = value;
            }
        }

        public string KondcGuid
        {
            get
            {
                return _KondcGuid;
            }
            set
            {
                _KondcGuid = value;
            }
        }

        public System.Nullable<short> KonStatus
        {
            get
            {
                return _KonStatus;
            }
            set
            {
                _KonStatus = value;
            }
        }

        public System.Nullable<short> FssStatus
        {
            get
            {
                return _FssStatus;
            }
            set
            {
                _FssStatus = value;
            }
        }

        public System.Nullable<int> DocNumber
        {
            get
            {
                return _DocNumber;
            }
            set
            {
                _DocNumber = value;
            }
        }

        public System.Nullable<System.DateTime> SigningDate
        {
            get
            {
                return _SigningDate;
            }
            set
            {
                _SigningDate = value;
            }
        }

        public System.Nullable<System.Guid> DocId
        {
            get
            {
                return _DocId;
            }
            set
            {
                _DocId = value;
            }
        }

        public System.Nullable<System.Guid> DocFormId
        {
            get
            {
                return _DocFormId;
            }
            set
            {
                _DocFormId = value;
            }
        }

        public System.Nullable<System.DateTime> DateOfReport
        {
            get
            {
                return _DateOfReport;
            }
            set
            {
                _DateOfReport = value;
            }
        }

        public System.Nullable<System.DateTime> DateOfReportFl
        {
            get
            {
                return _DateOfReportFl;
            }
            set
            {
                _DateOfReportFl = value;
            }
        }

        public System.Nullable<int> ReportStreamTypeCode
        {
            get
            {
                return _ReportStreamTypeCode;
            }
            set
            {
                _ReportStreamTypeCode = value;
            }
        }

        public System.Nullable<bool> CanCorrect
        {
            get
            {
                return _CanCorrect;
            }
            set
            {
                _CanCorrect = value;
            }
        }

        public System.Nullable<bool> CanInstantiate
        {
            get
            {
                return _CanInstantiate;
            }
            set
            {
                _CanInstantiate = value;
            }
        }

        public string ExportFormatType
        {
            get
            {
                return _ExportFormatType;
            }
            set
            {
                _ExportFormatType = value;
            }
        }

        public System.Nullable<System.Guid> ScatterToDocTypeId
        {
            get
            {
                return _ScatterToDocTypeId;
            }
            set
            {
                _ScatterToDocTypeId = value;
            }
        }

        public System.Nullable<bool> IsHeadSign
        {
            get
            {
                return _IsHeadSign;
            }
            set
            {
                _IsHeadSign = value;
            }
        }

        public System.Nullable<bool> IsAccGeneralSign
        {
            get
            {
                return _IsAccGeneralSign;
            }
            set
            {
                _IsAccGeneralSign = value;
            }
        }

        public string DocFormNum
        {
            get
            {
                return _DocFormNum;
            }
            set
            {
                _DocFormNum = value;
            }
        }

        public System.Nullable<System.Guid> DocTypeId
        {
            get
            {
                return _DocTypeId;
            }
            set
            {
                _DocTypeId = value;
            }
        }

        public string DocTypeName
        {
            get
            {
                return _DocTypeName;
            }
            set
            {
                _DocTypeName = value;
            }
        }

        public string Knd
        {
            get
            {
                return _Knd;
            }
            set
            {
                _Knd = value;
            }
        }

        public string FolderName
        {
            get
            {
                return _FolderName;
            }
            set
            {
                _FolderName = value;
            }
        }

        public System.Nullable<System.DateTime> PeriodEndDate
        {
            get
            {
                return _PeriodEndDate;
            }
            set
            {
                _PeriodEndDate = value;
            }
        }

        public string DeliveryKpp
        {
            get
            {
                return _DeliveryKpp;
            }
            set
            {
                _DeliveryKpp = value;
            }
        }

        public string ReceiverCode
        {
            get
            {
                return _ReceiverCode;
            }
            set
            {
                _ReceiverCode = value;
            }
        }

        public System.Nullable<System.Guid> TpSubjectId
        {
            get
            {
                return _TpSubjectId;
            }
            set
            {
                _TpSubjectId = value;
            }
        }

        public string TpShortName
        {
            get
            {
                return _TpShortName;
            }
            set
            {
                _TpShortName = value;
            }
        }

        public string TpKpp
        {
            get
            {
                return _TpKpp;
            }
            set
            {
                _TpKpp = value;
            }
        }

        public string ReportStreamName
        {
            get
            {
                return _ReportStreamName;
            }
            set
            {
                _ReportStreamName = value;
            }
        }

        public System.Nullable<System.Guid> BranchParentId
        {
            get
            {
                return _BranchParentId;
            }
            set
            {
                _BranchParentId = value;
            }
        }

        public string DocNote
        {
            get
            {
                return _DocNote;
            }
            set
            {
                _DocNote = value;
            }
        }

        public System.Nullable<bool> RsArchived
        {
            get
            {
                return _RsArchived;
            }
            set
            {
                _RsArchived = value;
            }
        }

        public System.Nullable<bool> TpArchived
        {
            get
            {
                return _TpArchived;
            }
            set
            {
                _TpArchived = value;
            }
        }

        public System.Nullable<int> OrderNum
        {
            get
            {
                return _OrderNum;
            }
            set
            {
                _OrderNum = value;
            }
        }

        public System.Nullable<short> TaxPayerType
        {
            get
            {
                return _TaxPayerType;
            }
            set
            {
                _TaxPayerType = value;
            }
        }

        public System.Nullable<int> DocNumberB2W
        {
            get
            {
                return _DocNumberB2W;
            }
            set
            {
                _DocNumberB2W = value;
            }
        }

		/// <summary>
		/// Empty constructor: every field keeps its language default, so Id is default(Guid) and
		/// every other property reads null until assigned.
		/// </summary>
		public B2NVBranchReportSlot()
		{
		}
	}
}
