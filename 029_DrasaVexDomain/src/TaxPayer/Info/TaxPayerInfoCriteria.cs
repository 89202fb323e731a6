/*
 * Holds one subject Guid as CSLA criteria for finding payers: the value is loaded once in the
 * constructor, read back through a read-only property, and the class is serializable so it can
 * cross the data portal.
 */
using System;
using Csla;

namespace DrasaVex.Domain.TaxPayer.Info
{
    /// <summary>
    /// Критерии поиска плательщиков
    /// </summary>
    [Serializable]
    public class TaxPayerInfoCriteria : CriteriaBase<TaxPayerInfoCriteria>
    {
        /// <summary>
        /// Идентификатор субъекта 
        /// </summary>
        public static readonly PropertyInfo<Guid> SubjectIDProperty = 
            RegisterProperty<Guid>(c => c.SubjectID);
        public Guid SubjectID
        {
            get { return this.ReadProperty(SubjectIDProperty); }
        }

        #region Constructors

        public TaxPayerInfoCriteria(Guid SubjectID)
        {
            this.LoadProperty(SubjectIDProperty, SubjectID);
        }

        #endregion
    }
}
