/*
 * Holds a fixed set of lookup values for use as a CSLA criteria object. The constructor loads
 * every value once, and the properties only read them back, so an instance cannot change after it
 * is built.
 */
using System;
using Csla;

namespace DrasaVex.Domain.B2WMasterImport.Criteria
{
    /// <summary>
    /// Serializable so CSLA can copy the criteria by serialization when it passes the object along.
    /// </summary>
    [Serializable]
    public class B2WUniversalCriteria : CriteriaBase<B2WUniversalCriteria>
    {
        #region Propriedades

        /// <summary>
        /// Each registration ties a static key to its property, and CSLA's field manager stores the
        /// value under that key rather than in a backing field.
        /// </summary>
        public static readonly PropertyInfo<Guid> IdB2NProperty =
            RegisterProperty<Guid>(c => c.IdB2N);
        public Guid IdB2N
        {
            // There are no setters, so the value seen here is whatever the constructor loaded.
            get { return ReadProperty(IdB2NProperty); }
        }

        public static readonly PropertyInfo<int> IdB2WProperty = 
            RegisterProperty<int>(c => c.IdB2W);
        public int IdB2W
        {
            get { return ReadProperty(IdB2WProperty); }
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
        /// Defaults mark "not supplied": -1 for IdB2W, an empty Guid, a null code, type 0 and
        /// no merge.
        /// </summary>
        public B2WUniversalCriteria(int idB2W = -1, Guid idB2N = default(Guid), String contoraCode = null, int contoraType = 0, bool isMerge = false)
        {
            // LoadProperty stores values without running business or authorization rules. For
            // example, new B2WUniversalCriteria(5) gives IdB2W 5, Guid.Empty, a null code, type 0
            // and no merge.
            LoadProperty(IdB2NProperty,idB2N);
            LoadProperty(IdB2WProperty, idB2W);
            LoadProperty(ContoraCodeProperty, contoraCode);
            LoadProperty(ContoraTypeProperty, contoraType);
            LoadProperty(IsMergeProperty, isMerge);
        }
    }
}
