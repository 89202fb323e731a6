/*
 * Holds one person record keyed by Id and EmployerTpId, with name, tax and insurance numbers,
 * dismissal state, birth details, phones, foreign residence data and U-prefixed name fields.
 * Nullable ids tie the person to citizenship and foreign country records, a passport, and separate
 * registration and actual addresses. These two address links are the ones that B2NPfrAddress lists
 * back in its two person collections.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    using System;
    
    public class B2NPfrPersons
    {
        /// <summary>
        /// A new person starts as not dismissed, with BirthPlaceType and IsActualAddress at 0;
        /// every nullable field stays null until it is set.
        /// </summary>
        public B2NPfrPersons()
        {
            this.IsDismissed = false;
            this.BirthPlaceType = ((short)(0));
            this.IsActualAddress = ((short)(0));
        }

        public System.Guid Id { get; set; }
        public System.Guid EmployerTpId { get; set; }
        public string Surname { get; set; }
        public string Name { get; set; }
        public string Patronymic { get; set; }
        public string TabNumber { get; set; }
        public string Snils { get; set; }
        public string Inn { get; set; }
        public bool IsDismissed { get; set; }
        /// <summary>
        /// DismissDate is nullable and nothing here links it to IsDismissed, so callers must keep
        /// the two in step.
        /// </summary>
        public Nullable<System.DateTime> DismissDate { get; set; }
        public Nullable<System.DateTime> BirthDate { get; set; }
        public short BirthPlaceType { get; set; }
        public string BirthCountry { get; set; }
        public string BirthRegion { get; set; }
        public string BirthDistrict { get; set; }
        public string BirthCity { get; set; }
        public Nullable<short> Gender { get; set; }
        public Nullable<int> CitizenshipId { get; set; }
        public Nullable<System.Guid> RegAddressId { get; set; }
        /// <summary>
        /// IsActualAddress is a short rather than a bool, and ActualAddressId stays null unless it
        /// is set.
        /// </summary>
        public short IsActualAddress { get; set; }
        public Nullable<System.Guid> ActualAddressId { get; set; }
        public string HomePhone { get; set; }
        public string WorkPhone { get; set; }
        public Nullable<short> ResidentStatus { get; set; }
        public Nullable<int> ForeignCountryId { get; set; }
        public string ForeignAddress { get; set; }
        public string InnForeign { get; set; }
        public Nullable<System.Guid> PassportId { get; set; }
        public string USurname { get; set; }
        public string UName { get; set; }
        public string UPatronymic { get; set; }
        public string CustomId { get; set; }
    
        public virtual B2NCertificate B2NCertificate { get; set; }
        public virtual B2NNsiCountry Citizenship { get; set; }
        public virtual B2NNsiCountry ForeignCountry { get; set; }
        public virtual B2NPfrAddress ActualAddress { get; set; }
        public virtual B2NPfrAddress RegAddress { get; set; }
        public virtual B2NTaxPayer B2NTaxPayer { get; set; }
    }
}
