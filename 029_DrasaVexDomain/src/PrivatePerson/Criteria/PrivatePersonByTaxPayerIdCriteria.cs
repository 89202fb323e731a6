/*
 * Criteria that selects a private person by taxpayer Guid. Unlike the subject criteria, its value
 * can be replaced after construction through the public setter.
 */
using System;
using System.Data.SqlClient;

using System.Runtime.ExceptionServices;
using System.Windows;

using Csla;
using Csla.Serialization;
using Csla.Serialization.Mobile;
using Csla.Data;
using Csla.Rules;
using Csla.Rules.CommonRules;
using Csla.Validation;
using DrasaVex.Core;
using DrasaVex.Core.Properties;

namespace DrasaVex.Domain.PrivatePerson.Criteria
{
	//class defintion
	[Serializable]
    public class PrivatePersonByTaxPayerIdCriteria : Csla.CriteriaBase<PrivatePersonByTaxPayerIdCriteria>
    {

        public static readonly PropertyInfo<Guid> TaxPayerIdProperty = RegisterProperty<Guid>(c => c.TaxPayerId);
        public Guid TaxPayerId
        {
            get { return ReadProperty(TaxPayerIdProperty); }
            // The setter uses LoadProperty, so a new value skips rules and change notification; a
            // criteria object can be reused by setting a different Guid before each call.
            set { LoadProperty(TaxPayerIdProperty, value); }
        }

        /// <summary>
        /// Инициализация критерия
        /// </summary>
        /// <param name="taxPayerId">Уникальный идентификатор налогоплательщика</param>
        public PrivatePersonByTaxPayerIdCriteria(Guid taxPayerId)
        {
            LoadProperty(TaxPayerIdProperty, taxPayerId);
        }
    }// class end
}// namespace end
