/*
 * Represents one reporting stream row for selection lists: a read-only CSLA object whose
 * identifiers, state agency codes and sender details are all supplied at once through the
 * constructor. A separate mutable Dummy flag marks whether the row is chosen. Changing that flag
 * notifies one subscriber through onChangeDummy and passes the row itself, so a list or form can
 * track selections without the row knowing about it. SortingName exposes the sender's short name
 * as the text to order rows by.
 */
using System;
using Csla;

namespace DrasaVex.Domain.ReportForms.Info
{
    [Serializable]
	[Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportForms.Info.ReportSlotInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class SelectingStreamsInfo : ReadOnlyBase<SelectingStreamsInfo>, IDummable
    {
        /// <summary>
        /// Selection state lives in a plain field rather than a registered property, so it can
        /// change after construction even though the base class is read-only.
        /// </summary>
        bool _dummy;
        /// <summary>
        /// A public delegate field, not an event: each assignment replaces the previous handler,
        /// and it is invoked only from the Dummy setter.
        /// </summary>
        public onChangeField onChangeDummy;

        #region Registered Properties

   		public static readonly PropertyInfo<Guid> pID = RegisterProperty<Guid>(p => p.Id, "ID комплекта отчетности");
        public Guid Id
        {
            get { return GetProperty<Guid>(pID); }
        }

        public static readonly PropertyInfo<Guid> pReportStreamTypeId = RegisterProperty<Guid>(p => p.ReportStreamTypeId, "ID типа комплекта отчетности");
        public Guid ReportStreamTypeId
        {
            get { return GetProperty<Guid>(pReportStreamTypeId); }
        }

        public static readonly PropertyInfo<Guid> pStateAgencyID = RegisterProperty<Guid>(p => p.StateAgencyID, "ID гос. органа");
        public Guid StateAgencyID
        {
            get { return GetProperty<Guid>(pStateAgencyID); }
        }

        public static readonly PropertyInfo<int> pStateAgencyType = RegisterProperty<int>(p => p.StateAgencyType, "Тип гос. органа");
        public int StateAgencyType
        {
            get { return GetProperty<int>(pStateAgencyType); }
        }

        public static readonly PropertyInfo<string> pStateAgencyCode = RegisterProperty<string>(p => p.StateAgencyCode, "Код гос. органа");
        public string StateAgencyCode
        {
            get { return GetProperty<string>(pStateAgencyCode); }
        }

        public static readonly PropertyInfo<int> pStateAgencyType2 = RegisterProperty<int>(p => p.StateAgencyType2, "Тип гос. органа - 2");
        public int StateAgencyType2
        {
            get { return GetProperty<int>(pStateAgencyType2); }
        }

        public static readonly PropertyInfo<string> pStateAgencyCode2 = RegisterProperty<string>(p => p.StateAgencyCode2, "Код гос. органа - 2");
        public string StateAgencyCode2
        {
            get { return GetProperty<string>(pStateAgencyCode2); }
        }

        public static readonly PropertyInfo<string> pReportStreamName = RegisterProperty<string>(p => p.ReportStreamName, "Наименование комплекта отчетности");
        public string ReportStreamName
        {
            get { return GetProperty<string>(pReportStreamName); }
        }

        public static readonly PropertyInfo<string> pReportStreamSenderINN = RegisterProperty<string>(p => p.ReportStreamSenderINN, "ИНН Отправителя");
        public string ReportStreamSenderINN
        {
            get { return GetProperty<string>(pReportStreamSenderINN); }
        }

        public static readonly PropertyInfo<string> pReportStreamSenderKPP = RegisterProperty<string>(p => p.ReportStreamSenderKPP, "КПП Отправителя");
        public string ReportStreamSenderKPP
        {
            get { return GetProperty<string>(pReportStreamSenderKPP); }
        }

        public static readonly PropertyInfo<string> pReportStreamSenderShortName = RegisterProperty<string>(p => p.ReportStreamSenderShortName, "Наименование отправителя");
        public string ReportStreamSenderShortName
        {
            get { return GetProperty<string>(pReportStreamSenderShortName); }
        }

		public static readonly PropertyInfo<Guid> pTaxPayerID = RegisterProperty<Guid>(p => p.taxPayerID, "ID налогоплатильщика ");
        public Guid taxPayerID
        {
            get { return GetProperty<Guid>(pTaxPayerID); }
        }
        #endregion

        /// <summary>
        /// Argument order differs from storage order: the taxpayer ID is the fourth argument but is
        /// loaded last, so callers must follow this signature rather than the order of the property
        /// list.
        /// </summary>
        public SelectingStreamsInfo(Guid aReportStreamID, Guid aReportStreamTypeId, Guid aStateAgencyID, Guid aTaxPayerID,
                                                            int aStateAgencyType, string aStateAgencyCode, int aStateAgencyType2, string aStateAgencyCode2,
                                                            string aReportStreamName, string aReportStreamSenderINN, string aReportStreamSenderKPP, string aReportStreamSenderShortName)
		{
			// LoadProperty writes each value straight into the field manager without authorization
			// or rule checks, which is how a read-only object receives its data.
			LoadProperty(pID, aReportStreamID);
			LoadProperty(pReportStreamTypeId, aReportStreamTypeId);
			LoadProperty(pStateAgencyID, aStateAgencyID);
            LoadProperty(pStateAgencyType, aStateAgencyType);
            LoadProperty(pStateAgencyCode, aStateAgencyCode);
            LoadProperty(pStateAgencyType2, aStateAgencyType2);
            LoadProperty(pStateAgencyCode2, aStateAgencyCode2);
			LoadProperty(pReportStreamName, aReportStreamName);
			LoadProperty(pReportStreamSenderINN, aReportStreamSenderINN);
			LoadProperty(pReportStreamSenderKPP, aReportStreamSenderKPP);
			LoadProperty(pReportStreamSenderShortName, aReportStreamSenderShortName);
			LoadProperty(pTaxPayerID, aTaxPayerID);
        }

        public bool Dummy
        {
            get { return _dummy; }
            set
            {
                // A value is stored and reported only when it actually changes, so setting the
                // same value twice fires the handler once; the handler receives this row so that
                // one delegate can serve many rows.
                if (_dummy != value)
                {
                    _dummy = value;
                    // The null check lets rows work when no subscriber is attached.
                    if (onChangeDummy != null)
                        onChangeDummy(this);
                }
            }
        }

        /// <summary>
        /// Rows are ordered by the sender's short name, just as StateAgencyStreamInfo orders its
        /// rows by the agency's short name.
        /// </summary>
        public string SortingName
        {
            get { return ReportStreamSenderShortName; }
        }
    }
}
