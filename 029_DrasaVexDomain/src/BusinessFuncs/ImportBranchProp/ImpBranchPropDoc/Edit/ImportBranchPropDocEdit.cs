/*
 * Describes one document row of a branch property import as a CSLA editable object whose values
 * live in the framework's managed field store rather than in private fields. Each property pairs a
 * static PropertyInfo, registered once for the type, with accessors that go through GetProperty
 * and SetProperty. Reads therefore honour per-property authorization, and writes raise change
 * notification, mark the object dirty and run any rules attached to the property. The class
 * declares no rules and no data access of its own, and ImportBranchPropDocEditList holds these
 * objects as its items.
 */
using Csla;
using DrasaVex.Domain.Enums;
using System;

namespace DrasaVex.Domain.BusinessFuncs.ImportBranchProp.ImpBranchPropDoc.Edit
{
    /// <summary>
    /// Serializable lets the data portal serialize the object, with its managed field values, when
    /// it moves between client and server.
    /// </summary>
    [Serializable]
    public class ImportBranchPropDocEdit : BusinessBase<ImportBranchPropDocEdit>
    {
        /// <summary>
        /// RegisterProperty reads the property name from the expression without invoking it and
        /// records it in the type's metadata; the field is static so registration happens once per
        /// type, before any instance reads or writes.
        /// </summary>
        public static readonly PropertyInfo<bool> CheckedProperty = RegisterProperty<bool>(c => c.Checked);
        public bool Checked
        {
            // GetProperty returns the stored value, or the type default (false here) when nothing
            // has been set or when an authorization rule denies read access.
            get { return GetProperty(CheckedProperty); }
            // SetProperty compares the new value with the current one and only when they differ
            // stores it, marks the object dirty and raises PropertyChanged; denied write access
            // throws instead of storing.
            set { SetProperty(CheckedProperty, value); }
        }

        public static readonly PropertyInfo<string> ActionProperty = RegisterProperty<string>(c => c.Action);
        public string Action
        {
            get { return GetProperty(ActionProperty); }
            set { SetProperty(ActionProperty, value); }
        }

        public static readonly PropertyInfo<Guid> DocFormIdProperty = RegisterProperty<Guid>(c => c.DocFormId);
        public Guid DocFormId
        {
            get { return GetProperty(DocFormIdProperty); }
            set { SetProperty(DocFormIdProperty, value); }
        }

        public static readonly PropertyInfo<Guid> DocIdProperty = RegisterProperty<Guid>(c => c.DocId);
        public Guid DocId
        {
            get { return GetProperty(DocIdProperty); }
            set { SetProperty(DocIdProperty, value); }
        }

        public static readonly PropertyInfo<Guid> ReportStreamIdProperty = RegisterProperty<Guid>(c => c.ReportStreamId);
        public Guid ReportStreamId
        {
            get { return GetProperty(ReportStreamIdProperty); }
            set { SetProperty(ReportStreamIdProperty, value); }
        }

        public static readonly PropertyInfo<Guid> PeriodIdProperty = RegisterProperty<Guid>(c => c.PeriodId);
        public Guid PeriodId
        {
            get { return GetProperty(PeriodIdProperty); }
            set { SetProperty(PeriodIdProperty, value); }
        }

        public static readonly PropertyInfo<int> PeriodImageIdxProperty = RegisterProperty<int>(c => c.PeriodImageIdx);
        public int PeriodImageIdx
        {
            get { return GetProperty(PeriodImageIdxProperty); }
            set { SetProperty(PeriodImageIdxProperty, value); }
        }

        public static readonly PropertyInfo<string> YearProperty = RegisterProperty<string>(c => c.Year);
        public string Year
        {
            get { return GetProperty(YearProperty); }
            set { SetProperty(YearProperty, value); }
        }

        /// <summary>
        /// Enum-typed properties such as this one and DocKonStatus start at
        /// default(DocumentStatus), the numeric value 0, until assigned, and no rule here limits
        /// them to defined members.
        /// </summary>
        public static readonly PropertyInfo<DocumentStatus> DocStatusProperty = RegisterProperty<DocumentStatus>(c => c.DocStatus);
        public DocumentStatus DocStatus
        {
            get { return GetProperty(DocStatusProperty); }
            set { SetProperty(DocStatusProperty, value); }
        }

        public static readonly PropertyInfo<DocumentKonStatus> DocKonStatusProperty = RegisterProperty<DocumentKonStatus>(c => c.DocKonStatus);
        public DocumentKonStatus DocKonStatus
        {
            get { return GetProperty(DocKonStatusProperty); }
            set { SetProperty(DocKonStatusProperty, value); }
        }

        public static readonly PropertyInfo<string> BranchKppProperty = RegisterProperty<string>(c => c.BranchKpp);
        public string BranchKpp
        {
            get { return GetProperty(BranchKppProperty); }
            set { SetProperty(BranchKppProperty, value); }
        }

        public static readonly PropertyInfo<string> ReceiverCodeProperty = RegisterProperty<string>(c => c.ReceiverCode);
        public string ReceiverCode
        {
            get { return GetProperty(ReceiverCodeProperty); }
            set { SetProperty(ReceiverCodeProperty, value); }
        }

        public static readonly PropertyInfo<string> ReceiverByLocationCodeProperty = RegisterProperty<string>(c => c.ReceiverByLocationCode);
        public string ReceiverByLocationCode
        {
            get { return GetProperty(ReceiverByLocationCodeProperty); }
            set { SetProperty(ReceiverByLocationCodeProperty, value); }
        }

        public static readonly PropertyInfo<string> BranchNameProperty = RegisterProperty<string>(c => c.BranchName);
        public string BranchName
        {
            get { return GetProperty(BranchNameProperty); }
            set { SetProperty(BranchNameProperty, value); }
        }

        public static readonly PropertyInfo<string> ReportStreamNameProperty = RegisterProperty<string>(c => c.ReportStreamName);
        public string ReportStreamName
        {
            get { return GetProperty(ReportStreamNameProperty); }
            set { SetProperty(ReportStreamNameProperty, value); }
        }

        public static readonly PropertyInfo<int> StatusImageIdxProperty = RegisterProperty<int>(c => c.StatusImageIdx);
        public int StatusImageIdx
        {
            get { return GetProperty(StatusImageIdxProperty); }
            set { SetProperty(StatusImageIdxProperty, value); }
        }

        public static readonly PropertyInfo<int> PageNumProperty = RegisterProperty<int>(c => c.PageNum);
        public int PageNum
        {
            get { return GetProperty(PageNumProperty); }
            set { SetProperty(PageNumProperty, value); }
        }

        public static readonly PropertyInfo<ScatterAction> ScatterActionValueProperty = RegisterProperty<ScatterAction>(c => c.ScatterActionValue);
        public ScatterAction ScatterActionValue
        {
            get { return GetProperty(ScatterActionValueProperty); }
            set { SetProperty(ScatterActionValueProperty, value); }
        }

        public static readonly PropertyInfo<Guid> DocTypeIdProperty = RegisterProperty<Guid>(c => c.DocTypeId);
        public Guid DocTypeId
        {
            get { return GetProperty(DocTypeIdProperty); }
            set { SetProperty(DocTypeIdProperty, value); }
        }

        public static readonly PropertyInfo<string> DocFormNumProperty = RegisterProperty<string>(c => c.DocFormNum);
        public string DocFormNum
        {
            get { return GetProperty(DocFormNumProperty); }
            set { SetProperty(DocFormNumProperty, value); }
        }

        public static readonly PropertyInfo<Guid> TaxPayerIdProperty = RegisterProperty<Guid>(c => c.TaxPayerId);
        public Guid TaxPayerId
        {
            get { return GetProperty(TaxPayerIdProperty); }
            set { SetProperty(TaxPayerIdProperty, value); }
        }

        public static readonly PropertyInfo<int> PageCountProperty = RegisterProperty<int>(c => c.PageCount);
        public int PageCount
        {
            get { return GetProperty(PageCountProperty); }
            set { SetProperty(PageCountProperty, value); }
        }

        /// <summary>
        /// For a reference type like List&lt;int&gt; the registered default is null, so PageNumbers
        /// reads as null until a list is assigned.
        /// </summary>
        public static readonly PropertyInfo<System.Collections.Generic.List<int>> PageNumbersProperty = RegisterProperty<System.Collections.Generic.List<int>>(c => c.PageNumbers);

        public System.Collections.Generic.List<int> PageNumbers
        {
            // The getter hands back the stored list itself, so Add or Remove on it change state
            // without going through SetProperty, raising no PropertyChanged and leaving IsDirty
            // unchanged; assigning the same edited list back is also seen as no change because it
            // equals itself, so only assigning a new list is tracked.
            get { return GetProperty(PageNumbersProperty); }
            set { SetProperty(PageNumbersProperty, value); }
        }
    }
}
