using System;
using Csla;

namespace DrasaVex.Domain.WarrantPerson.Criteria
{
    /// <summary>
    /// Критерий получения лица
    /// </summary>
    [Serializable]
    public class WarrantPersonCriteria : CriteriaBase<WarrantPersonCriteria>
    {
        /// <summary>
        /// Идентификатор представляемого
        /// </summary>
        public static readonly PropertyInfo<Guid> RepresentIdProperty = RegisterProperty<Guid>(p => p.RepresentId);
        /// <summary>
        /// Идентификатор представляемого
        /// </summary>
        public Guid RepresentId
        {
            // ReadProperty and LoadProperty skip authorization checks and rule runs, so this
            // criteria object carries plain values across the data portal.
            get { return ReadProperty(RepresentIdProperty); }
            set { LoadProperty(RepresentIdProperty, value); }
        }
        /// <summary>
        /// Форма получения документов доверенности
        /// </summary>
        public static readonly PropertyInfo<int> DocFormReceiverProperty = RegisterProperty<int>(p => p.DocFormReceiver);
        /// <summary>
        /// Форма получения документов доверенности
        /// </summary>
        public int DocFormReceiver
        {
            get { return ReadProperty(DocFormReceiverProperty); }
            set { LoadProperty(DocFormReceiverProperty, value); }
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="representId">Идентификатор представляемого</param>
        /// <param name="docFormReceiver">Форма получения документов доверенности</param>
        public WarrantPersonCriteria(Guid representId, int docFormReceiver)
        {
            // Both values are stored as given; an empty Guid or any int is passed through to the
            // server without checks.
            RepresentId = representId;
            DocFormReceiver = docFormReceiver;
        }
    }
}
