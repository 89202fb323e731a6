/*
 * Bundles a form id, a period id, an optional report stream type and the current date into
 * read-only search criteria for forms. Each value is fixed when the object is built, because the
 * setters are private and the constructor fills the values directly with LoadProperty.
 */
using System;
using Csla;
using DrasaVex.Domain.DocType;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.DocForm.Criteria
{
    using ReportStreamType = DrasaVex.Domain.Enums.ReportStreamType;
    /// <summary>
    /// Данные для поиска форм 
    /// </summary>
    [Serializable]
    public class DocFormByPeriodCriteria : CriteriaBase<DocFormByPeriodCriteria>
    {
        /// <summary>
        /// Код вида отчетов
        /// </summary>
        public static readonly PropertyInfo<Guid> DocFormIdProperty = RegisterProperty<Guid>(c => c.DocFormId);
        public Guid DocFormId
        {
            get { return ReadProperty(DocFormIdProperty); }
            private set { LoadProperty(DocFormIdProperty, value); }
        }
        
        /// <summary>
        /// Код периода 
        /// </summary>
        public static readonly PropertyInfo<Guid> PeriodIdProperty = RegisterProperty<Guid>(c => c.PeriodId);
        public Guid PeriodId
        {
            get { return ReadProperty(PeriodIdProperty); }
            private set { LoadProperty(PeriodIdProperty, value); }
        }
       
        /// <summary>
        /// Тип потока отчета
        /// </summary>
        public static readonly PropertyInfo<ReportStreamType?> ReportStreamTypeValueProperty = RegisterProperty<ReportStreamType?>(c => c.ReportStreamTypeValue);
        /// <summary>
        /// ReportStreamType resolves through the alias declared inside this namespace to the Enums
        /// type, and that alias takes precedence over any type with the same name that the outer
        /// using directives import. The value is null when the caller leaves out the constructor
        /// argument.
        /// </summary>
        public ReportStreamType? ReportStreamTypeValue
        {
            get { return ReadProperty(ReportStreamTypeValueProperty); }
            private set { LoadProperty(ReportStreamTypeValueProperty, value); }
        }
       
        /// <summary>
        /// Дата на которую нужно получить список действующих
        /// </summary>
        public static readonly PropertyInfo<DateTime> TimeOfQueryProperty = RegisterProperty<DateTime>(c => c.TimeOfQuery);
        public DateTime TimeOfQuery
        {
            get { return ReadProperty(TimeOfQueryProperty); }
            private set { LoadProperty(TimeOfQueryProperty, value); }
        }



        public DocFormByPeriodCriteria(Guid docFormId, Guid periodId, ReportStreamType? reportStreamType = null){
            LoadProperty(DocFormIdProperty, docFormId);
            LoadProperty(PeriodIdProperty, periodId);
            LoadProperty(ReportStreamTypeValueProperty, reportStreamType);
            // Set to the local date at midnight when the object is built, not when the query runs:
            // criteria created at 23:59 and fetched at 00:01 still carry the earlier day.
            LoadProperty(TimeOfQueryProperty, DateTime.Now.Date);
        }
    }
}
