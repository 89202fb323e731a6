/*
 * Criteria that identifies a private person by a subject Guid, for use in data portal calls. The
 * value is set once, by the constructor, and read with ReadProperty, so reading it is not subject
 * to authorization rules.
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
    public class PrivatePersonBySubjectID : Csla.CriteriaBase<PrivatePersonBySubjectID>
    {
        public static readonly PropertyInfo<Guid> SubjectIDProperty = RegisterProperty<Guid>(c => c.SubjectID);
        public Guid SubjectID
        {
            get { return ReadProperty(SubjectIDProperty); }
        }

		#region Business Methods
		#endregion    


        /// <summary>
        /// Инициализация критерия по субъекту
        /// </summary>
        /// <param name="aSubjectID">Уникальный идентификатор субъекта</param>
        public PrivatePersonBySubjectID(Guid aSubjectID)
        {
            // LoadProperty stores the value without running business rules or raising change
            // notification; Guid.Empty is accepted without any check.
            LoadProperty(SubjectIDProperty, aSubjectID);
        }

        #region Parent Overrides
        #endregion    

        #region Transaction Overrides
        #endregion    


        #region Exists Overrides
        #endregion
    }// class end
}// namespace end
