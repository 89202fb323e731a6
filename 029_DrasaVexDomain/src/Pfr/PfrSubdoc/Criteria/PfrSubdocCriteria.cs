/*
 * Criteria for loading the sub-documents of one volume, carrying the integer volume id and the
 * database name. Both are set in the constructor and exposed through getters only.
 */
using System;

using Csla;
using Csla.Serialization;
using Csla.Serialization.Mobile;
using Csla.Rules;
using System.Security.Permissions;
using System.ComponentModel.DataAnnotations;
using Csla.Rules.CommonRules;
using DrasaVex.Domain.Pfr.PfrSubdoc.Info;

namespace DrasaVex.Domain.Pfr.PfrSubdoc.Criteria
{
    [Serializable()]
    public class PfrSubdocCriteria : CriteriaBase<PfrSubdocCriteria>
    {
        #region Декларация свойств и методов

        public static readonly PropertyInfo<string> BaseNameProperty = RegisterProperty<string>(c => c.BaseName);
        public string BaseName
        {
            get { return ReadProperty(BaseNameProperty); }
        }


        public static readonly PropertyInfo<int> VolumeIdProperty = RegisterProperty<int>(c => c.VolumeId);
        public int VolumeId
        {
            get { return ReadProperty(VolumeIdProperty); }
        }


        #endregion

        /// <summary>
        /// The volume id comes before the database name, the opposite of PfrCellCriteria, where the
        /// name comes first.
        /// </summary>
        public PfrSubdocCriteria(int volumeId, string baseName)
        {
            LoadProperty(BaseNameProperty, baseName);
            LoadProperty(VolumeIdProperty, volumeId);
        }
    }
}
