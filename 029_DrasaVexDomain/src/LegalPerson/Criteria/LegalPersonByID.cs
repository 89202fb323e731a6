/*
 * A CSLA criteria object that carries one legal person Guid to the data portal, set once in the
 * constructor.
 */
using Csla;
using System;
using DrasaVex.Domain.LegalPerson.Info;

namespace DrasaVex.Domain.LegalPerson.Criteria
{
    /// <summary>
    /// Информация о юр. лице по Id
    /// </summary>
    [Serializable()]
    public class LegalPersonByID : CriteriaBase<LegalPersonByID>
    {
        /// <summary>
        /// Registered as a managed property, so the value is serialized with the criteria.
        /// </summary>
        public static readonly PropertyInfo<Guid> IDProperty = RegisterProperty<Guid>(c => c.ID);
        public Guid ID
        {
            // Read-only, because no setter exists.
            get { return ReadProperty(IDProperty); }
        }

        public LegalPersonByID(Guid aLegalPersonID)
        {
            LoadProperty(IDProperty, aLegalPersonID);
        }
    }
}
