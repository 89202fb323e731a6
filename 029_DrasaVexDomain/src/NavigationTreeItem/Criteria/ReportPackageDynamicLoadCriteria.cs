/*
 * Bundles six values into one read-only CSLA criteria object: a report stream id, a taxpayer id,
 * three flags and an optional parent navigator type. The constructor stores each value once
 * through LoadProperty, and each property afterwards only reads it back through ReadProperty, so
 * an instance cannot change after it is created.
 */
using System;
using Csla;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.NavigationTreeItem.Criteria
{
    [Serializable]
    public class ReportPackageDynamicLoadCriteria : CriteriaBase<ReportPackageDynamicLoadCriteria>
    {
        #region Ctor

        /// <summary>
        /// LoadProperty writes the managed fields directly and skips the authorization and rule
        /// checks that SetProperty would run. The order of the six calls does not matter.
        /// </summary>
        public ReportPackageDynamicLoadCriteria(Guid reportStreamId, Guid taxPayerId, bool withoutMonthReport, bool last4Year, NavigatorItemType? parentType, bool isBranch)
        {
            LoadProperty(ReportStreamIdProperty, reportStreamId);
            LoadProperty(WithoutMonthReportProperty, withoutMonthReport);
            LoadProperty(Last4YearProperty, last4Year);
            LoadProperty(TaxPayerIdProperty, taxPayerId);
            LoadProperty(ParentTypeProperty, parentType);
            LoadProperty(IsBranchProperty, isBranch);
        }
        #endregion  

        #region PropertyInfo
        /// <summary>
        /// Each static registration ties a property to a CSLA managed field, and CSLA serializes
        /// those fields along with the criteria.
        /// </summary>
        public static readonly PropertyInfo<Guid> ReportStreamIdProperty = RegisterProperty<Guid>(c => c.ReportStreamId); 

        public Guid ReportStreamId
        {
            get => ReadProperty(ReportStreamIdProperty);
        }

        public static readonly PropertyInfo<bool> WithoutMonthReportProperty = RegisterProperty<bool>(c => c.WithoutMonthReport); 

        public bool WithoutMonthReport
        {
            get => ReadProperty(WithoutMonthReportProperty);
        }

        public static readonly PropertyInfo<bool> Last4YearProperty = RegisterProperty<bool>(c => c.Last4Year); 

        public bool Last4Year
        {
            get => ReadProperty(Last4YearProperty);
        }

        public static readonly PropertyInfo<Guid> TaxPayerIdProperty = RegisterProperty<Guid>(c => c.TaxPayerId); 

        public Guid TaxPayerId
        {
            get => ReadProperty(TaxPayerIdProperty);
        }

        /// <summary>
        /// Nullable, so a caller may pass null when there is no parent type, and readers must check
        /// HasValue.
        /// </summary>
        public static readonly PropertyInfo<NavigatorItemType?> ParentTypeProperty = RegisterProperty<NavigatorItemType?>(c => c.ParentType); 

        public NavigatorItemType? ParentType
        {
            get => ReadProperty(ParentTypeProperty);
        }

        public static readonly PropertyInfo<bool> IsBranchProperty = RegisterProperty<bool>(c => c.IsBranch); 

        public bool IsBranch
        {
            get => ReadProperty(IsBranchProperty);
        }
        #endregion   
    }

}
