/*
 * Loads a warrant and the parties it names through the CSLA data portal, fetching each item on
 * first read and keeping it in a backing field for later reads. Every party property reads W
 * first, so the warrant itself is always fetched before any party. When the warrant stores no
 * explicit representative id, the representatives are built from the origin subject's legal-person
 * or private-person records. Agents get a PersonType stamped on load, while principals and
 * witnesses are fetched only when their id is set. The Word exporters read these properties while
 * building their substitution tables, so the fetches happen at that point.
 */
using System;
using Csla;
using DrasaVex.Domain.Address.Edit;
using DrasaVex.Domain.Certificate.Edit;
using DrasaVex.Domain.Employee.Criteria;
using DrasaVex.Domain.Employee.Info;
using DrasaVex.Domain.LegalPerson.Criteria;
using DrasaVex.Domain.LegalPerson.Info;
using DrasaVex.Domain.PrivatePerson.Criteria;
using DrasaVex.Domain.PrivatePerson.Info;
using DrasaVex.Domain.Subject.Info;
using DrasaVex.Domain.Warrant.Edit;

namespace DrasaVex.Client.Main.Export.Word
{
    public class Warrant
    {
        public Warrant(Guid warrantID)
        {
            _warrantID = warrantID;
        }

        /// <summary>
        /// Key for the warrant fetch and the only state set by the constructor; every other field
        /// starts null and is filled lazily.
        /// </summary>
        private Guid _warrantID;
        private WarrantEdit _edit;
        private SubjectInfo _originSubjectInfo;
        private SubjectInfo _warrantSubjectInfo;
        private WarrantSubjectEdit _legalRepresent;
        private WarrantSubjectEdit _privateRepresent;
        private WarrantSubjectEdit _lagent;
        private WarrantSubjectEdit _nagent;
        private WarrantSubjectEdit _principalLegal;
        private WarrantSubjectEdit _principalPrivate;
        private WarrantSubjectEdit _lWitness;
        private WarrantSubjectEdit _nWitness;

        /// <summary>
        /// Fetched on the first read and reused afterwards. Every other property derives its ids
        /// from this object, so an exception from this fetch propagates from whichever property is
        /// read first.
        /// </summary>
        public WarrantEdit W
        {
            get { return _edit ?? (_edit = Csla.DataPortal.Fetch<WarrantEdit>(_warrantID)); }
        }

        /// <summary>
        /// Fetched by W.OriginSubjectId on first read; WordWarrantInfo tests its Type to choose
        /// between the legal-origin and private-origin fields.
        /// </summary>
        public SubjectInfo OriginSubjectInfo
        {
            get
            {
                if (null == _originSubjectInfo)
                    _originSubjectInfo = DataPortal.Fetch<SubjectInfo>(W.OriginSubjectId);

                return _originSubjectInfo;
            }
        }

        protected SubjectInfo WarrantSubjectInfo
        {
            get
            {
                if (null == _warrantSubjectInfo)
                    _warrantSubjectInfo = DataPortal.Fetch<SubjectInfo>(W.SubjectId);

                return _warrantSubjectInfo;
            }
        }

        /// <summary>
        /// A null fallback result is not stored, so while no representative can be built, every
        /// read repeats the data portal lookups.
        /// </summary>
        public WarrantSubjectEdit LegalRepresent
        {
            // When no explicit legal representative is stored, one is built from the origin
            // subject's legal-person record, or null when it has none.
            get { return _legalRepresent ?? (_legalRepresent = (W.RepresentLegalId != null) ? Csla.DataPortal.Fetch<WarrantSubjectEdit>(W.RepresentLegalId) : GetExistsLegalPerson(W.OriginSubjectId)); }
        }

        /// <summary>
        /// An explicit RepresentPrivateId always wins; otherwise the representative is built from
        /// the origin subject's private-person record, or is null when that record is absent.
        /// </summary>
        public WarrantSubjectEdit PrivateRepresent
        {
            get { return _privateRepresent ?? (_privateRepresent = (W.RepresentPrivateId != null) ? Csla.DataPortal.Fetch<WarrantSubjectEdit>(W.RepresentPrivateId) : GetExistsPrivatePerson(W.OriginSubjectId)); }
        }

        /// <summary>
        /// Builds an unsaved WarrantSubjectEdit with a fresh Id from the subject's legal-person
        /// record, or returns null when there is none. The leader, looked up with
        /// SpecialEmployeeCriteria(subjectId, true, empty), supplies the Leader* fields and the
        /// certificate; without a leader those stay unset.
        /// </summary>
        private WarrantSubjectEdit GetExistsLegalPerson(Guid subjectId)
        {
            var legalPerson = DataPortal.Fetch<LegalPersonInfo>(new LegalPersonBySubjectID(subjectId));

            if (null == legalPerson)
            {
                return null;
            }

            var leader = Csla.DataPortal.Fetch<EmployeeInfo>(new SpecialEmployeeCriteria(subjectId, true, string.Empty));
            var legalRepresent = new WarrantSubjectEdit();
            legalRepresent.Id = Guid.NewGuid();
            // Prefers the registration address. When RegAddressId is null, PostAddressId must hold
            // a value, because .Value on an empty nullable throws InvalidOperationException.
            legalRepresent.Address = AddressEdit.Clone(legalPerson.RegAddressId ?? legalPerson.PostAddressId.Value);
            legalRepresent.AddressId = legalRepresent.Address.Id;
            // Falls back to ShortName when FullName is null, empty or whitespace only.
            legalRepresent.FullName = string.IsNullOrWhiteSpace(legalPerson.FullName) ? legalPerson.ShortName : legalPerson.FullName;
            legalRepresent.Inn = legalPerson.Inn;
            legalRepresent.Kpp = legalPerson.Kpp;
            legalRepresent.Ogrn = legalPerson.Ogrn;
            legalRepresent.ControlCaption = "Юридическое лицо";

            if (null != leader)
            {
                // The leader's certificate is fetched by id only when the leader's private person
                // has one.
                if (null != leader.PrivatePerson.Certificate)
                    legalRepresent.Certificate = DataPortal.Fetch<CertificateEdit>(leader.PrivatePerson.Certificate.Id);

                legalRepresent.LeaderInn = leader.PrivatePerson.Inn;
                legalRepresent.LeaderName = leader.PrivatePerson.FirstName;
                legalRepresent.LeaderPatronymic = leader.PrivatePerson.PatrName;
                legalRepresent.LeaderSurname = leader.PrivatePerson.LastName;
                legalRepresent.LeaderPost = leader.PositionName;
            }

            return legalRepresent;
        }

        /// <summary>
        /// Builds a WarrantSubjectEdit from the subject's private-person record plus its additional
        /// info, which supplies Ogrn, or returns null when there is no private person.
        /// </summary>
        private WarrantSubjectEdit GetExistsPrivatePerson(Guid subjectId)
        {
            WarrantSubjectEdit privateRepresent = null;
            var privatePerson = DataPortal.Fetch<PrivatePersonInfo>(new PrivatePersonBySubjectID(subjectId));

            if (null == privatePerson)
            {
                return privateRepresent;
            }

            var privatePersonAdd = DataPortal.Fetch<PrivatePersonAddInfo>(new PrivatePersonBySubjectID(subjectId));
            privateRepresent = new WarrantSubjectEdit();
            privateRepresent.Surname = privatePerson.LastName;
            privateRepresent.Name = privatePerson.FirstName;
            privateRepresent.Patronymic = privatePerson.PatrName;
            privateRepresent.Inn = privatePerson.Inn;
            privateRepresent.Ogrn = privatePersonAdd.Ogrnip;
            privateRepresent.ControlCaption = "Физическое лицо";
            privateRepresent.BirthDate = privatePerson.BirthDate;
            privateRepresent.CitizenshipId = privatePerson.CitizenshipId;

            // Address and certificate are cloned only when present, so either can stay unset on
            // the result.
            if (null != privatePerson.Address)
            {
                privateRepresent.Address = AddressEdit.Clone(privatePerson.Address.Id);
                privateRepresent.AddressId = privateRepresent.Address.Id;
            }

            if (null != privatePerson.Certificate)
            {
                privateRepresent.Certificate = CertificateEdit.Clone(privatePerson.Certificate.Id);
            }

            return privateRepresent;
        }

        public WarrantSubjectEdit LAgent
        {
            get
            {
                // Loads only when the warrant carries an agent id. PersonType 6 is written onto
                // the fetched object, and the cached object keeps that value for later reads.
                if (null == _lagent && W.LagentSubjectId != null)
                {
                    _lagent = Csla.DataPortal.Fetch<WarrantSubjectEdit>(W.LagentSubjectId);
                    _lagent.PersonType = 6;
                }

                return _lagent;
            }
        }

        public WarrantSubjectEdit PAgent
        {
            get
            {
                if (null == _nagent && W.NagentSubjectId != null)
                {
                    // PersonType 7 set here is the value WordWarrant checks before it fills any
                    // agent field.
                    _nagent = Csla.DataPortal.Fetch<WarrantSubjectEdit>(W.NagentSubjectId);
                    _nagent.PersonType = 7;
                }

                return _nagent;
            }
        }

        /// <summary>
        /// PrincipalLegal, PrincipalPrivate, LWitness and NWitness share one pattern: fetch by the
        /// nullable id's value when it is set, otherwise null. A null result is not cached.
        /// </summary>
        public WarrantSubjectEdit PrincipalLegal
        {
            get { return _principalLegal ?? (_principalLegal = ((null != (W.PrincipalLegalId)) ? Csla.DataPortal.Fetch<WarrantSubjectEdit>(W.PrincipalLegalId.Value) : null)); }
        }

        public WarrantSubjectEdit PrincipalPrivate
        {
            get { return _principalPrivate ?? (_principalPrivate = ((null != (W.PrincipalPrivateId)) ? Csla.DataPortal.Fetch<WarrantSubjectEdit>(W.PrincipalPrivateId.Value) : null)); }
        }

        public WarrantSubjectEdit LWitness
        {
            get { return _lWitness ?? (_lWitness = ((null != (W.LwitnessSubjetId)) ? Csla.DataPortal.Fetch<WarrantSubjectEdit>(W.LwitnessSubjetId.Value) : null)); }
        }

        public WarrantSubjectEdit NWitness
        {
            get { return _nWitness ?? (_nWitness = ((null != (W.NwitnessSubjectId)) ? Csla.DataPortal.Fetch<WarrantSubjectEdit>(W.NwitnessSubjectId.Value) : null)); }
        }
    }
}
