/*
 * Carries a document Guid and a base name as the criteria for a data portal fetch. Both values are
 * set once, by the constructor. RegisterProperty makes them part of the object's CSLA state, so
 * they travel with it to the server.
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

namespace DrasaVex.Domain.Pfr.PfrVolume.Criteria
{
	//class defintion
	[Serializable]
    public class PfrVolumeCriteria : Csla.CriteriaBase<PfrVolumeCriteria>
    {
        public static readonly PropertyInfo<string> BaseNameProperty = RegisterProperty<string>(c => c.BaseName);
        public string BaseName
        {
            // ReadProperty skips the authorization check that GetProperty would make, so the
            // server-side fetch can always read the criteria.
            get { return ReadProperty(BaseNameProperty); }
        }

        public static readonly PropertyInfo<Guid> DocumentIdProperty = RegisterProperty<Guid>(c => c.DocumentId);
        public Guid DocumentId
        {
            get { return ReadProperty(DocumentIdProperty); }
        }

        /// <summary>
        /// Neither argument is checked, so a null baseName or Guid.Empty is stored as is.
        /// </summary>
        public PfrVolumeCriteria(Guid documentId, string baseName)
        {
            LoadProperty(BaseNameProperty, baseName);
            LoadProperty(DocumentIdProperty, documentId);
        }

        #region Parent Overrides
        #endregion    

        #region Transaction Overrides
        #endregion    


        #region Exists Overrides
        #endregion
    }// class end
}// namespace end
