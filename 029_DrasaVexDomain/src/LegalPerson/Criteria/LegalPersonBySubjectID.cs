/*
 * A CSLA criteria object that selects a legal person by subject Guid rather than by its own Id.
 * The value is set only in the constructor.
 */
using Csla;
using System;
using DrasaVex.Domain.LegalPerson.Info;

namespace DrasaVex.Domain.LegalPerson.Criteria
{
    /// <summary>
    /// Информация о юр. лице по Id субъекта
    /// </summary>
    [Serializable()]
    public class LegalPersonBySubjectID : CriteriaBase<LegalPersonBySubjectID>
    {
        /// <summary>
        /// Registered as a managed property, so it is serialized with the criteria when the
        /// criteria crosses the data portal.
        /// </summary>
        public static readonly PropertyInfo<Guid> SubjectIDProperty = RegisterProperty<Guid>(c => c.SubjectID);
        public Guid SubjectID
        {
            get { return ReadProperty(SubjectIDProperty); }
        }


        public LegalPersonBySubjectID(Guid aSubjectID)
        {
            LoadProperty(SubjectIDProperty, aSubjectID);
        }
    }
}
