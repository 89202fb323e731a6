/*
 * Packs five optional search values into one serializable CSLA criteria object: taxpayer, period
 * and report stream ids, plus lists of document type ids and template numbers. The constructor is
 * the only place that gives them values, and registered managed properties read them back.
 */
using System;
using System.Collections.Generic;
using Csla;

namespace DrasaVex.Domain.DocumentLight.Criteria {
    /// <summary>
    /// CSLA needs the attribute to serialize criteria passed through its data portal.
    /// </summary>
    [Serializable]
    public class DocSearchCriteria : CriteriaBase<DocSearchCriteria>{
        /// <summary>
        /// The lambda supplies the property name to register, and the returned PropertyInfo is the
        /// key that ReadProperty and LoadProperty use for the stored value.
        /// </summary>
        public static readonly PropertyInfo<Guid?> TaxPayerIdProperty = RegisterProperty<Guid?>(c => c.TaxPayerId);
        public Guid? TaxPayerId {
            get { return ReadProperty(TaxPayerIdProperty); }
            private set { LoadProperty(TaxPayerIdProperty, value); }
        }

        public static readonly PropertyInfo<Guid?> PeriodIdProperty = RegisterProperty<Guid?>(c => c.PeriodId);
        public Guid? PeriodId {
            get { return ReadProperty(PeriodIdProperty); }
            private set { LoadProperty(PeriodIdProperty, value); }
        }
        
        /// <summary>
        /// A list holds several document type ids at once, and it stays null when the caller passes
        /// none.
        /// </summary>
        public static readonly PropertyInfo<List<Guid>> DocTypeIdProperty = RegisterProperty<List<Guid>>(c => c.DocTypeId);
        public List<Guid> DocTypeId {
            get { return ReadProperty(DocTypeIdProperty); }
            private set { LoadProperty(DocTypeIdProperty, value); }
        }

        public static readonly PropertyInfo<List<string>> TemplateNoProperty = RegisterProperty<List<string>>(c => c.TemplateNo);
        public List<string> TemplateNo {
            get { return ReadProperty(TemplateNoProperty); }
            private set { LoadProperty(TemplateNoProperty, value); }
        }

        public static readonly PropertyInfo<Guid?> ReportStreamIdProperty = RegisterProperty<Guid?>(c => c.ReportStreamId);
        public Guid? ReportStreamId {
            get { return ReadProperty(ReportStreamIdProperty); }
            private set { LoadProperty(ReportStreamIdProperty, value); }
        }

        /// <summary>
        /// The docTemplate argument fills TemplateNo. With only taxPayerId given, as in new
        /// DocSearchCriteria(taxPayerId: id), the other four values stay null.
        /// </summary>
        public DocSearchCriteria(Guid? taxPayerId = null, Guid? periodId = null, List<Guid> docTypeId = null, List<string> docTemplate = null, Guid? reportStreamId = null) {
            LoadProperty(TaxPayerIdProperty, taxPayerId);
            LoadProperty(PeriodIdProperty, periodId);
            LoadProperty(DocTypeIdProperty, docTypeId);
            LoadProperty(TemplateNoProperty, docTemplate);
            LoadProperty(ReportStreamIdProperty, reportStreamId);
        }



    }


}
