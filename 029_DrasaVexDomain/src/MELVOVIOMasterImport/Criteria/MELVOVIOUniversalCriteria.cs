using System;
using Csla;

namespace DrasaVex.Domain.MELVOVIOMasterImport.Criteria
{
    /// <summary>
    /// Serializable and CriteriaBase let CSLA carry this criteria to the data portal; with getters
    /// only, values are set once in the constructor.
    /// </summary>
    [Serializable]
    public class MELVOVIOUniversalCriteria : CriteriaBase<MELVOVIOUniversalCriteria>
    {
        #region Propriedades

        public static readonly PropertyInfo<Guid> IdB2NProperty =
            RegisterProperty<Guid>(c => c.IdB2N);
        public Guid IdB2N
        {
            // ReadProperty skips authorization checks, so these getters read the stored field
            // directly.
            get { return ReadProperty(IdB2NProperty); }
        }

        public static readonly PropertyInfo<int> IdMELVOVIOProperty = 
            RegisterProperty<int>(c => c.IdMELVOVIO);
        public int IdMELVOVIO
        {
            get { return ReadProperty(IdMELVOVIOProperty); }
        }

        public static readonly PropertyInfo<String> ContoraCodeProperty = 
            RegisterProperty<String>(c => c.ContoraCode);
        public String ContoraCode
        {
            get { return ReadProperty(ContoraCodeProperty); }
        }

        public static readonly PropertyInfo<int> ContoraTypeProperty = 
            RegisterProperty<int>(c => c.ContoraType);
        public int ContoraType
        {
            get { return ReadProperty(ContoraTypeProperty); }
        }

        public static readonly PropertyInfo<bool> IsMergeProperty = 
            RegisterProperty<bool>(c => c.IsMerge);
        public bool IsMerge
        {
            get { return ReadProperty(IsMergeProperty); }
        }
        #endregion

        /// <summary>
        /// Defaults mark "not supplied": -1 for IdMELVOVIO, an empty Guid, a null code, type 0 and
        /// no merge.
        /// </summary>
        public MELVOVIOUniversalCriteria(int idMELVOVIO = -1, Guid idB2N = default(Guid), String contoraCode = null, int contoraType = 0, bool isMerge = false)
        {
            // LoadProperty stores values without rules or change tracking, which suits a read-only
            // object.
            LoadProperty(IdB2NProperty,idB2N);
            LoadProperty(IdMELVOVIOProperty, idMELVOVIO);
            LoadProperty(ContoraCodeProperty, contoraCode);
            LoadProperty(ContoraTypeProperty, contoraType);
            LoadProperty(IsMergeProperty, isMerge);
        }
    }
}
