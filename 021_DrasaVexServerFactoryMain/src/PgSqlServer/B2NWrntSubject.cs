using System;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    /// <summary>
    /// The wrnt subject model.
    /// </summary>
    public class B2NWrntSubject
    {
        /// <summary>
        /// Primary key of the subject; nothing in this class assigns it, so a caller must set it
        /// before the row is saved.
        /// </summary>
        private System.Guid id;
        /// <summary>
        /// Nullable, so a stored subject may carry no person type; the class itself does not tie
        /// which name or leader fields are filled to this value.
        /// </summary>
        private Nullable<int> persontype;
        private string fullname;
        private string inn;
        private string kpp;
        private string ogrn;
        /// <summary>
        /// Foreign key value that sits beside the B2NAddress navigation; when both are set for one
        /// subject they should name the same address.
        /// </summary>
        private Nullable<System.Guid> addressid;
        private string leadersurname;
        private string leadername;
        private string leaderpatronymic;
        private string leaderinn;
        private string leaderpost;
        private string surname;
        private string name;
        private string patronymic;
        /// <summary>
        /// Nullable int key that sits beside the B2NNsiCountry navigation; a null value means no
        /// citizenship is recorded.
        /// </summary>
        private Nullable<int> citizenshipid;
        private Nullable<System.DateTime> birthdate;
        /// <summary>
        /// Nullable Guid key for a passport; this class has no navigation property that matches it.
        /// </summary>
        private Nullable<System.Guid> passportid;
        /// <summary>
        /// Each warrant collection below lists the warrants that name this subject in one role, so
        /// one subject may show up in several of them at once.
        /// </summary>
        private ICollection<B2NWarrant> warrantsLagentSubjectid;
        private ICollection<B2NWarrant> warrantsLwitnessSubjectid;
        private ICollection<B2NWarrant> warrantsNagentSubjectid;
        private ICollection<B2NWarrant> warrantsNwitnessSubjectid;
        private ICollection<B2NWarrant> warrantsPrincipalLegalId;
        private ICollection<B2NWarrant> warrantsPrincipalPrivateId;
        private ICollection<B2NWarrant> warrantsRepresentLegalId;
        private ICollection<B2NWarrant> warrantsRepresentPrivateId;
        /// <summary>
        /// Navigation properties are virtual so Entity Framework can put in lazy-loading proxies;
        /// making them non-virtual turns lazy loading off for them.
        /// </summary>
        private B2NAddress address;
        private B2NCertificate certificate;
        private B2NNsiCountry nsiCountry;

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        public System.Guid Id
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }

        /// <summary>
        /// Gets or sets the persontype.
        /// </summary>
        public Nullable<int> Persontype
        {
            get
            {
                return persontype;
            }

            set
            {
                persontype = value;
            }
        }


        /// <summary>
        /// Gets or sets the fullname.
        /// </summary>
        public string Fullname
        {
            get
            {
                return fullname;
            }

            set
            {
                fullname = value;
            }
        }


        /// <summary>
        /// Gets or sets the inn.
        /// </summary>
        public string Inn
        {
            get
            {
                return inn;
            }

            set
            {
                inn = value;
            }
        }


        /// <summary>
        /// Gets or sets the kpp.
        /// </summary>
        public string Kpp
        {
            get
            {
                return kpp;
            }

            set
            {
                kpp = value;
            }
        }


        /// <summary>
        /// Gets or sets the ogrn.
        /// </summary>
        public string Ogrn
        {
            get
            {
                return ogrn;
            }

            set
            {
                ogrn = value;
            }
        }


        /// <summary>
        /// Gets or sets the addressid.
        /// </summary>
        public Nullable<System.Guid> Addressid
        {
            get
            {
                return addressid;
            }

            set
            {
                addressid = value;
            }
        }


        /// <summary>
        /// Gets or sets the leadersurname.
        /// </summary>
        public string Leadersurname
        {
            get
            {
                return leadersurname;
            }

            set
            {
                leadersurname = value;
            }
        }


        /// <summary>
        /// Gets or sets the leadername.
        /// </summary>
        public string Leadername
        {
            get
            {
                return leadername;
            }

            set
            {
                leadername = value;
            }
        }


        /// <summary>
        /// Gets or sets the leaderpatronymic.
        /// </summary>
        public string Leaderpatronymic
        {
            get
            {
                return leaderpatronymic;
            }

            set
            {
                leaderpatronymic = value;
            }
        }


        /// <summary>
        /// Gets or sets the leaderinn.
        /// </summary>
        public string Leaderinn
        {
            get
            {
                return leaderinn;
            }

            set
            {
                leaderinn = value;
            }
        }


        /// <summary>
        /// Gets or sets the leaderpost.
        /// </summary>
        public string Leaderpost
        {
            get
            {
                return leaderpost;
            }

            set
            {
                leaderpost = value;
            }
        }


        /// <summary>
        /// Gets or sets the surname.
        /// </summary>
        public string Surname
        {
            get
            {
                return surname;
            }

            set
            {
                surname = value;
            }
        }


        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }


        /// <summary>
        /// Gets or sets the patronymic.
        /// </summary>
        public string Patronymic
        {
            get
            {
                return patronymic;
            }

            set
            {
                patronymic = value;
            }
        }


        /// <summary>
        /// Gets or sets the citizenshipid.
        /// </summary>
        public Nullable<int> Citizenshipid
        {
            get
            {
                return citizenshipid;
            }

            set
            {
                citizenshipid = value;
            }
        }


        /// <summary>
        /// Gets or sets the birthdate.
        /// </summary>
        public Nullable<System.DateTime> Birthdate
        {
            get
            {
                return birthdate;
            }

            set
            {
                birthdate = value;
            }
        }


        /// <summary>
        /// Gets or sets the passportid.
        /// </summary>
        public Nullable<System.Guid> Passportid
        {
            get
            {
                return passportid;
            }

            set
            {
                passportid = value;
            }
        }

        /// <summary>
        /// Gets or sets the B2NWarrant_LagentSubjectid.
        /// </summary>
        public virtual ICollection<B2NWarrant> B2NWarrant_LagentSubjectid
        {
            get
            {
                return warrantsLagentSubjectid;
            }

            set
            {
                warrantsLagentSubjectid = value;
            }
        }

        /// <summary>
        /// Gets or sets the B2NWarrant_LwitnessSubjectid.
        /// </summary>
        public virtual ICollection<B2NWarrant> B2NWarrant_LwitnessSubjectid
        {
            get
            {
                return warrantsLwitnessSubjectid;
            }

            set
            {
                warrantsLwitnessSubjectid = value;
            }
        }

        /// <summary>
        /// Gets or sets the B2NWarrant_NagentSubjectid.
        /// </summary>
        public virtual ICollection<B2NWarrant> B2NWarrant_NagentSubjectid
        {
            get
            {
                return warrantsNagentSubjectid;
            }

            set
            {
                warrantsNagentSubjectid = value;
            }
        }

        /// <summary>
        /// Gets or sets the B2NWarrant_NwitnessSubjectid.
        /// </summary>
        public virtual ICollection<B2NWarrant> B2NWarrant_NwitnessSubjectid
        {
            get
            {
                return warrantsNwitnessSubjectid;
            }

            set
            {
                warrantsNwitnessSubjectid = value;
            }
        }

        /// <summary>
        /// Gets or sets the B2NWarrant_PrincipalLegalId.
        /// </summary>
        public virtual ICollection<B2NWarrant> B2NWarrant_PrincipalLegalId
        {
            get
            {
                return warrantsPrincipalLegalId;
            }

            set
            {
                warrantsPrincipalLegalId = value;
            }
        }

        /// <summary>
        /// Gets or sets the B2NWarrant_PrincipalPrivateId.
        /// </summary>
        public virtual ICollection<B2NWarrant> B2NWarrant_PrincipalPrivateId
        {
            get
            {
                return warrantsPrincipalPrivateId;
            }

            set
            {
                warrantsPrincipalPrivateId = value;
            }
        }

        /// <summary>
        /// Gets or sets the B2NWarrant_RepresentLegalId.
        /// </summary>
        public virtual ICollection<B2NWarrant> B2NWarrant_RepresentLegalId
        {
            get
            {
                return warrantsRepresentLegalId;
            }

            set
            {
                warrantsRepresentLegalId = value;
            }
        }

        /// <summary>
        /// Gets or sets the B2NWarrant_RepresentPrivateId.
        /// </summary>
        public virtual ICollection<B2NWarrant> B2NWarrant_RepresentPrivateId
        {
            get
            {
                return warrantsRepresentPrivateId;
            }

            set
            {
                warrantsRepresentPrivateId = value;
            }
        }

        /// <summary>
        /// Gets or sets the B2NAddress.
        /// </summary>
        public virtual B2NAddress B2NAddress
        {
            get
            {
                return address;
            }

            set
            {
                address = value;
            }
        }

        /// <summary>
        /// Gets or sets the B2NCertificate.
        /// </summary>
        public virtual B2NCertificate B2NCertificate
        {
            get
            {
                return certificate;
            }

            set
            {
                certificate = value;
            }
        }

        /// <summary>
        /// Gets or sets the B2NNsiCountry.
        /// </summary>
        public virtual B2NNsiCountry B2NNsiCountry
        {
            get
            {
                return nsiCountry;
            }

            set
            {
                nsiCountry = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="B2NWrntSubject"/> class.
        /// </summary>
        public B2NWrntSubject()
        {
            // The eight role collections start empty, not null, so code can add warrants to a new
            // subject or loop over it before it is saved without null checks.
            this.B2NWarrant_LagentSubjectid = new List<B2NWarrant>();
            this.B2NWarrant_LwitnessSubjectid = new List<B2NWarrant>();
            this.B2NWarrant_NagentSubjectid = new List<B2NWarrant>();
            this.B2NWarrant_NwitnessSubjectid = new List<B2NWarrant>();
            this.B2NWarrant_PrincipalLegalId = new List<B2NWarrant>();
            this.B2NWarrant_PrincipalPrivateId = new List<B2NWarrant>();
            this.B2NWarrant_RepresentLegalId = new List<B2NWarrant>();
            this.B2NWarrant_RepresentPrivateId = new List<B2NWarrant>();
        }
    }
}
