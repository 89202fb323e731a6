/*
 * Holds one editable row describing a report stream within a branch: whether it is selected, the
 * action to take, replacement KPP, receiver code, name and OKTMO, and the stream's own taxpayer
 * and branch data. Most properties go through GetProperty and SetProperty, so a change marks the
 * row dirty and runs CSLA rules and change notifications. EffectiveReceiverCode and
 * EffectiveBranchName are computed from other properties on every read rather than stored. The
 * Display values are loaded directly and stay outside change tracking.
 */
using System;
using Csla;
using DrasaVex.Domain.Enums;
namespace DrasaVex.Domain.ReportStreamInBranch.Edit
{
    /// <summary>
    /// Serializable so rows, and the list that holds them, can travel through the data portal.
    /// </summary>
    [Serializable]
    public class ReportStreamInBranchEdit : BusinessBase<ReportStreamInBranchEdit>
    {
        /// <summary>
        /// Checked goes through SetProperty like the other editable fields, so toggling it marks
        /// the row dirty.
        /// </summary>
        public static readonly PropertyInfo<bool> CheckedProperty = RegisterProperty(c => c.Checked);
        public bool Checked
        {
            get { return GetProperty(CheckedProperty); }
            set { SetProperty(CheckedProperty, value); }
        }

        public static readonly PropertyInfo<ScatterStreamAction> ActionProperty = RegisterProperty(c => c.Action);
        public ScatterStreamAction Action
        {
            get { return GetProperty(ActionProperty); }
            set { SetProperty(ActionProperty, value); }
        }

        public static readonly PropertyInfo<string> NewBranchKppProperty = RegisterProperty(c => c.NewBranchKpp);
        public string NewBranchKpp
        {
            get { return GetProperty(NewBranchKppProperty); }
            set { SetProperty(NewBranchKppProperty, value); }
        }

        public static readonly PropertyInfo<string> NewReceiverCodeProperty = RegisterProperty(c => c.NewReceiverCode);
        public string NewReceiverCode
        {
            get { return GetProperty(NewReceiverCodeProperty); }
            set { SetProperty(NewReceiverCodeProperty, value); }
        }

        /// <summary>
        /// The getter ignores the registered field and derives the code from NewReceiverCode and
        /// NewBranchKpp on every read.
        /// </summary>
        public static readonly PropertyInfo<string> EffectiveReceiverCodeProperty = RegisterProperty(c => c.EffectiveReceiverCode);
        public string EffectiveReceiverCode
        {
            get
            {
                // An explicit NewReceiverCode wins; otherwise the first four characters of
                // NewBranchKpp are used, e.g. an empty code with KPP "771001001" gives "7710". A
                // KPP shorter than four characters, such as "77", falls through to NewReceiverCode
                // and returns its null or empty value.
                return string.IsNullOrEmpty(NewReceiverCode) && !string.IsNullOrEmpty(NewBranchKpp) && NewBranchKpp.Length >= 4
                    ? NewBranchKpp.Substring(0, 4)
                    : NewReceiverCode;
            }
        }

        /// <summary>
        /// DisplayReceiverCode uses ReadProperty and LoadProperty, so assigning it neither marks
        /// the row dirty nor runs rules; it is independent of EffectiveReceiverCode.
        /// </summary>
        public static readonly PropertyInfo<string> DisplayReceiverCodeProperty = RegisterProperty(c => c.DisplayReceiverCode);
        public string DisplayReceiverCode
        {
            get { return ReadProperty(DisplayReceiverCodeProperty); }
            set { LoadProperty(DisplayReceiverCodeProperty, value); }
        }

        public static readonly PropertyInfo<string> NewBranchNameProperty = RegisterProperty(c => c.NewBranchName);
        public string NewBranchName
        {
            get { return GetProperty(NewBranchNameProperty); }
            set { SetProperty(NewBranchNameProperty, value); }
        }

        public static readonly PropertyInfo<string> EffectiveBranchNameProperty = RegisterProperty(c => c.EffectiveBranchName);
        public string EffectiveBranchName
        {
            // Uses NewBranchName when it is non-empty, otherwise SurrogateName; e.g. NewBranchName
            // "" with SurrogateName "North" gives "North". The result is still empty if
            // SurrogateName is.
            get { return !string.IsNullOrEmpty(NewBranchName) ? NewBranchName : SurrogateName; }
        }

        /// <summary>
        /// Like DisplayReceiverCode, this is loaded directly and kept out of dirty tracking and
        /// rules.
        /// </summary>
        public static readonly PropertyInfo<string> DisplayBranchNameProperty = RegisterProperty(c => c.DisplayBranchName);
        public string DisplayBranchName
        {
            get { return ReadProperty(DisplayBranchNameProperty); }
            set { LoadProperty(DisplayBranchNameProperty, value); }
        }

        public static readonly PropertyInfo<string> ReportStreamNameProperty = RegisterProperty(c => c.ReportStreamName);
        public string ReportStreamName
        {
            get { return GetProperty(ReportStreamNameProperty); }
            set { SetProperty(ReportStreamNameProperty, value); }
        }

        public static readonly PropertyInfo<string> NewOktmoProperty = RegisterProperty(c => c.NewOktmo);
        public string NewOktmo
        {
            get { return GetProperty(NewOktmoProperty); }
            set { SetProperty(NewOktmoProperty, value); }
        }

        public static readonly PropertyInfo<string> OktmoStreamProperty = RegisterProperty(c => c.OktmoStream);
        public string OktmoStream
        {
            get { return GetProperty(OktmoStreamProperty); }
            set { SetProperty(OktmoStreamProperty, value); }
        }

        public static readonly PropertyInfo<Guid> ReportStreamIdProperty = RegisterProperty(c => c.ReportStreamId);
        public Guid ReportStreamId
        {
            get { return GetProperty(ReportStreamIdProperty); }
            set { SetProperty(ReportStreamIdProperty, value); }
        }

        public static readonly PropertyInfo<string> SurrogateNameProperty = RegisterProperty(c => c.SurrogateName);
        public string SurrogateName
        {
            get { return GetProperty(SurrogateNameProperty); }
            set { SetProperty(SurrogateNameProperty, value); }
        }

        public static readonly PropertyInfo<string> ShortBranchNameStreamProperty = RegisterProperty(c => c.ShortBranchNameStream);
        public string ShortBranchNameStream
        {
            get { return GetProperty(ShortBranchNameStreamProperty); }
            set { SetProperty(ShortBranchNameStreamProperty, value); }
        }

        /// <summary>
        /// Nullable, so a row can carry no taxpayer type for the stream; null is distinct from
        /// every enum value.
        /// </summary>
        public static readonly PropertyInfo<TaxPayerTypeEnum?> TaxPayerTypeStreamProperty = RegisterProperty(c => c.TaxPayerTypeStream);
        public TaxPayerTypeEnum? TaxPayerTypeStream
        {
            get { return GetProperty(TaxPayerTypeStreamProperty); }
            set { SetProperty(TaxPayerTypeStreamProperty, value); }
        }

        public static readonly PropertyInfo<Guid> TaxPayerIdStreamProperty = RegisterProperty(c => c.TaxPayerIdStream);
        public Guid TaxPayerIdStream
        {
            get { return GetProperty(TaxPayerIdStreamProperty); }
            set { SetProperty(TaxPayerIdStreamProperty, value); }
        }

        /// <summary>
        /// BranchKpp is separate from NewBranchKpp; only NewBranchKpp feeds EffectiveReceiverCode.
        /// </summary>
        public static readonly PropertyInfo<string> BranchKppProperty = RegisterProperty(c => c.BranchKpp);
        public string BranchKpp
        {
            get { return GetProperty(BranchKppProperty); }
            set { SetProperty(BranchKppProperty, value); }
        }
    }
}
