/*
 * A CSLA criteria object pairing the kind of extended legal person data wanted with the legal
 * person's Guid. The handler that receives it can use both values to choose what to load. Both
 * values are fixed by the constructor, since neither property has a setter.
 */
using Csla;
using System;
using DrasaVex.Domain.LegalPerson.Info;

namespace DrasaVex.Domain.LegalPerson.Criteria
{
    /// <summary>
    /// Критерий получения расширенной информации о юр. лице
    /// </summary>
    [Serializable()]
    public class LegalPersonExCriteria : CriteriaBase<LegalPersonExCriteria>
    {
        public static readonly PropertyInfo<LegalPersonExType> ExTypeProperty =
            RegisterProperty<LegalPersonExType>(c => c.ExType);
        public LegalPersonExType ExType
        {
            get { return ReadProperty(ExTypeProperty); }
        }


        public static readonly PropertyInfo<Guid> LegalPersonIDProperty =
            RegisterProperty<Guid>(c => c.LegalPersonID);
        public Guid LegalPersonID
        {
            get { return ReadProperty(LegalPersonIDProperty); }
        }




        public LegalPersonExCriteria (LegalPersonExType aType, Guid aLegalPersonID)
        {
            // The two loads are independent, so their order does not matter. LoadProperty writes
            // the values directly, with no rules run.
            LoadProperty(ExTypeProperty, aType);
            LoadProperty(LegalPersonIDProperty, aLegalPersonID);
        }
    }
}
