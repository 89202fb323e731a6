/*
 * Editable row describing one document for an export: a Checked flag plus document, period, report
 * stream and receiver details. Every property goes through SetProperty, so on each change CSLA
 * runs its rules, raises change notification and marks the object dirty. The class defines no
 * create or fetch methods and no factory attribute, so rows come from code outside this class.
 */
using System;
using Csla;
using DrasaVex.Domain.Document.Info;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.BusinessFuncs.ExportBranchProp.Edit
{
    [Serializable]
    public class ExpBranchPropDocEdit : BusinessBase<ExpBranchPropDocEdit>
    {
        /// <summary>
        /// Toggling Checked marks the row dirty like any other edit, which also makes a containing
        /// editable list report changes.
        /// </summary>
        public static readonly PropertyInfo<bool> CheckedProperty = RegisterProperty<bool>(c => c.Checked);
        public bool Checked
        {
            get { return GetProperty(CheckedProperty); }
            set { SetProperty(CheckedProperty, value); }
        }

        public static readonly PropertyInfo<string> ActionProperty = RegisterProperty<string>(c => c.Action);
        public string Action
        {
            get { return GetProperty(ActionProperty); }
            set { SetProperty(ActionProperty, value); }
        }

        public static readonly PropertyInfo<Guid> DocIdProperty = RegisterProperty<Guid>(c => c.DocId);
        public Guid DocId
        {
            get { return GetProperty(DocIdProperty); }
            set { SetProperty(DocIdProperty, value); }
        }


        public static readonly PropertyInfo<string> ReportStreamNameProperty = RegisterProperty<string>(c => c.ReportStreamName);
        public string ReportStreamName
        {
            get { return GetProperty(ReportStreamNameProperty); }
            set { SetProperty(ReportStreamNameProperty, value); }
        }

        /// <summary>
        /// ReceiverCode and Kpp are free strings with no format rules registered in this class, so
        /// any check belongs to the code that fills or reads them.
        /// </summary>
        public static readonly PropertyInfo<string> ReceiverCodeProperty = RegisterProperty<string>(c => c.ReceiverCode);
        public string ReceiverCode
        {
            get { return GetProperty(ReceiverCodeProperty); }
            set { SetProperty(ReceiverCodeProperty, value); }
        }

        public static readonly PropertyInfo<string> KppProperty = RegisterProperty<string>(c => c.Kpp);
        public string Kpp
        {
            get { return GetProperty(KppProperty); }
            set { SetProperty(KppProperty, value); }
        }

        public static readonly PropertyInfo<Guid> PeriodIdProperty = RegisterProperty<Guid>(c => c.PeriodId);
        public Guid PeriodId
        {
            get { return GetProperty(PeriodIdProperty); }
            set { SetProperty(PeriodIdProperty, value); }
        }

        public static readonly PropertyInfo<DocumentStatus> DocStatusProperty = RegisterProperty<DocumentStatus>(c => c.DocStatus);
        public DocumentStatus DocStatus
        {
            get { return GetProperty(DocStatusProperty); }
            set { SetProperty(DocStatusProperty, value); }
        }

        /// <summary>
        /// Plain integers that the class neither checks nor computes, so any range they need is set
        /// by the code that fills them.
        /// </summary>
        public static readonly PropertyInfo<int> PeriodImageIdxProperty = RegisterProperty<int>(c => c.PeriodImageIdx);
        public int PeriodImageIdx
        {
            get { return GetProperty(PeriodImageIdxProperty); }
            set { SetProperty(PeriodImageIdxProperty, value); }
        }

        public static readonly PropertyInfo<int> StatusImageIdxProperty = RegisterProperty<int>(c => c.StatusImageIdx);
        public int StatusImageIdx
        {
            get { return GetProperty(StatusImageIdxProperty); }
            set { SetProperty(StatusImageIdxProperty, value); }
        }

        /// <summary>
        /// Kept alongside ReportStreamName, but nothing here keeps the id and the name in step, so
        /// code that changes one must also set the other.
        /// </summary>
        public static readonly PropertyInfo<Guid> ReportStreamIdProperty = RegisterProperty<Guid>(c => c.ReportStreamId);
        public Guid ReportStreamId
        {
            get
            {
                return GetProperty(ReportStreamIdProperty);
            }
            set
            {
                SetProperty(ReportStreamIdProperty, value);
            }
        }
    }
}
