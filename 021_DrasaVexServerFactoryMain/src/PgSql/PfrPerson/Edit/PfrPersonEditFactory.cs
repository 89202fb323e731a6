/*
 * Maps PFR person rows to PfrPersonEdit business objects and back. Fetch by id loads the row
 * together with both address relations and the certificate, and LoadFromDto copies the columns
 * into a new object. It also fetches child edit objects through DataPortal for each relation that
 * is present. Update hands InsertObject and UpdateObject to PerformStandardUpdate. Both methods
 * save the address and passport children before the person row, so the ids of the saved children
 * exist when FillDtoFields copies them into the person's foreign-key columns. Each method then
 * writes the row with SaveChanges.
 */
using System;
using System.Linq;
using System.Data.Entity;
using Csla;
using DrasaVex.CoreLib;
using DrasaVex.Server.Factory.Main.PgSql.Util;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.PfrAddress.Edit;
using DrasaVex.Domain.Certificate.Edit;
using DrasaVex.Domain.PfrPerson.Edit;
using DTO = DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.PfrPerson.Edit {
    public class PfrPersonEditFactory : OiEditObjectFactory<PfrPersonEdit> {

        #region Data Access

        [RunLocal]
        public new PfrPersonEdit Fetch(Guid aID) {
            DTO.B2NPfrPersons vItem;
            // The Include calls load the related rows in the same query, so LoadFromDto can read
            // the navigation properties after vDb is disposed. A missing id yields null, because
            // LoadFromDto passes null through.
            using (var vDb = ServerUtils.GetDbManager()) {
                vItem = vDb.DbContext.B2NPfrPersons
                          .Include(x => x.RegAddress)
                          .Include(x => x.ActualAddress)
                          .Include(x => x.B2NCertificate)
                          .FirstOrDefault(x => x.Id == aID);
            }
            return LoadFromDto(vItem);
        }

        /// <summary>
        /// Skips the query and maps a row the caller already holds; children are only loaded if its
        /// navigation properties are already filled.
        /// </summary>
        [RunLocal]
        public PfrPersonEdit Fetch(DTO.B2NPfrPersons aDto) {
            return LoadFromDto(aDto);
        }
        
        [RunLocal]
        public override PfrPersonEdit Update(PfrPersonEdit aObj) {
            // Passes both write methods to PerformStandardUpdate, which decides which of them
            // runs.
            return PerformStandardUpdate(aObj, InsertObject, UpdateObject);
        }

        #endregion

        #region InternalUtils

        public PfrPersonEdit LoadFromDto(DTO.B2NPfrPersons aDto) {
            if (aDto == null) return null;

            var vRes = new PfrPersonEdit();
            LoadProperty(vRes, PfrPersonEdit.IdProperty, aDto.Id);
            LoadProperty(vRes, PfrPersonEdit.Employer_TaxpayerIdProperty, aDto.EmployerTpId);
            LoadProperty(vRes, PfrPersonEdit.SurnameProperty, aDto.Surname);
            LoadProperty(vRes, PfrPersonEdit.NameProperty, aDto.Name);
            LoadProperty(vRes, PfrPersonEdit.PatronymicProperty, aDto.Patronymic);
            LoadProperty(vRes, PfrPersonEdit.TabNumberProperty, aDto.TabNumber);
            LoadProperty(vRes, PfrPersonEdit.SnilsProperty, aDto.Snils);
            LoadProperty(vRes, PfrPersonEdit.InnProperty, aDto.Inn);
            LoadProperty(vRes, PfrPersonEdit.DismissDateProperty, aDto.DismissDate);
            LoadProperty(vRes, PfrPersonEdit.BirthDateProperty, aDto.BirthDate);
            // The stored number is cast straight to the enum with no range check, so an unknown
            // value becomes an unnamed enum value.
            LoadProperty(vRes, PfrPersonEdit.BirthPlaceTypeProperty, (PfrBirthPlaceType)aDto.BirthPlaceType);
            LoadProperty(vRes, PfrPersonEdit.BirthCountryProperty, aDto.BirthCountry);
            LoadProperty(vRes, PfrPersonEdit.BirthRegionProperty, aDto.BirthRegion);
            LoadProperty(vRes, PfrPersonEdit.BirthDistrictProperty, aDto.BirthDistrict);
            LoadProperty(vRes, PfrPersonEdit.BirthCityProperty, aDto.BirthCity);
            LoadProperty(vRes, PfrPersonEdit.GenderProperty, (BioGender)aDto.Gender.Denull());
            LoadProperty(vRes, PfrPersonEdit.CitizenshipCountryIdProperty, aDto.CitizenshipId);
            // Any nonzero stored value reads as true, for example 2 gives true and 0 gives false;
            // FillDtoFields writes back only 0 or 1.
            LoadProperty(vRes, PfrPersonEdit.IsActualAddressProperty, (aDto.IsActualAddress != 0));
            LoadProperty(vRes, PfrPersonEdit.HomePhoneProperty, aDto.HomePhone);
            LoadProperty(vRes, PfrPersonEdit.WorkPhoneProperty, aDto.WorkPhone);
            // FillDtoFields stores null in this column when the status is PfrResidentStatus.None.
            LoadProperty(vRes, PfrPersonEdit.ResidentStatusProperty, ((byte?)aDto.ResidentStatus).IntDenull(-1));
            LoadProperty(vRes, PfrPersonEdit.ForeignCountryIdProperty, aDto.ForeignCountryId);
            LoadProperty(vRes, PfrPersonEdit.ForeignAddressProperty, aDto.ForeignAddress);
            LoadProperty(vRes, PfrPersonEdit.ForeignInnProperty, aDto.InnForeign);
            LoadProperty(vRes, PfrPersonEdit.CustomIDProperty, aDto.CustomId);
            // A relation that is null or not loaded leaves the matching child property at its
            // default, so it is not set to an empty object.
            if (aDto.RegAddress != null) {
                var vAddress = DataPortal.Fetch<PfrAddressEdit>(aDto.RegAddress);
                LoadProperty(vRes, PfrPersonEdit.RegAddressProperty, vAddress);
            }
            if (aDto.ActualAddress != null) {
                var vAddress = DataPortal.Fetch<PfrAddressEdit>(aDto.ActualAddress);
                LoadProperty(vRes, PfrPersonEdit.ActualAddressProperty, vAddress);
            }
            if (aDto.B2NCertificate != null) {
                var vCert = DataPortal.Fetch<CertificateEdit>(aDto.B2NCertificate);
                LoadProperty(vRes, PfrPersonEdit.PassportProperty, vCert);
            }

            // MarkOld flags the object as existing and unchanged, so a later Save goes through
            // UpdateObject, not InsertObject.
            MarkOld(vRes);
            return vRes;
        }

        /// <summary>
        /// Writes every mapped column and is shared by insert and update. The child ids it reads
        /// are only final after the children have been saved.
        /// </summary>
        static void FillDtoFields(DTO.B2NPfrPersons aDto, PfrPersonEdit aRecord) {
            aDto.Id = aRecord.Id;
            aDto.EmployerTpId = aRecord.Employer_TaxpayerId;
            aDto.Surname = aRecord.Surname;
            aDto.Name = aRecord.Name;
            aDto.Patronymic = aRecord.Patronymic;
            aDto.TabNumber = aRecord.TabNumber;
            aDto.Snils = aRecord.Snils;
            aDto.Inn = aRecord.Inn;
            // IsDismissed is not kept on the business object; it is derived here, so a null
            // DismissDate always stores false.
            aDto.IsDismissed = (aRecord.DismissDate != null);
      aDto.DismissDate = aRecord.DismissDate;
            aDto.BirthDate = aRecord.BirthDate;
            aDto.BirthPlaceType = (short)aRecord.BirthPlaceType;
            aDto.BirthCountry = aRecord.BirthCountry;
            aDto.BirthRegion = aRecord.BirthRegion;
            aDto.BirthDistrict = aRecord.BirthDistrict;
            aDto.BirthCity = aRecord.BirthCity;
            aDto.Gender = (short)aRecord.Gender;
            aDto.CitizenshipId = aRecord.CitizenshipCountryId.ZeroToNull();
            // The registration, actual address and passport ids are taken from the child objects;
            // a missing child clears the column.
            if (aRecord.RegAddress != null)
              aDto.RegAddressId = aRecord.RegAddress.Id.ZeroToNull();
            else
              aDto.RegAddressId = null;
            aDto.IsActualAddress = (short)(aRecord.IsActualAddress ? 1 : 0);
            if (aRecord.ActualAddress != null)
              aDto.ActualAddressId = aRecord.ActualAddress.Id.ZeroToNull();
            else
              aDto.ActualAddressId = null;
            aDto.HomePhone = aRecord.HomePhone;
            aDto.WorkPhone = aRecord.WorkPhone;
            aDto.ResidentStatus = (aRecord.ResidentStatus != PfrResidentStatus.None) ? (short)aRecord.ResidentStatus : (short?)null;
            aDto.ForeignCountryId = aRecord.ForeignCountryId.ZeroToNull();
            aDto.ForeignAddress = aRecord.ForeignAddress;
            aDto.InnForeign = aRecord.ForeignInn;
            if (aRecord.Passport != null)
              aDto.PassportId = aRecord.Passport.Id.ZeroToNull();
            else
              aDto.PassportId = null;
            aDto.CustomId = aRecord.CustomID.XToLowerInvariant().ZeroToNull();
        }
    
        /// <summary>
        /// In CSLA, Save returns the saved instance, so assigning it back keeps the copy that
        /// carries the stored id. If no row matches aObj.Id, the children are still saved but the
        /// person row is left unwritten.
        /// </summary>
        void UpdateObject(PfrPersonEdit aObj) {
            using (var vDb = ServerUtils.GetDbManager()) {
                if (aObj.RegAddress != null)
                    aObj.RegAddress = aObj.RegAddress.Save();
                if (aObj.ActualAddress != null)
                    aObj.ActualAddress = aObj.ActualAddress.Save();
                if (aObj.Passport != null)
                    aObj.Passport = aObj.Passport.Save();
                var vItem = vDb.DbContext.B2NPfrPersons.FirstOrDefault(x => x.Id == aObj.Id);
                if (vItem != null) {
                    FillDtoFields(vItem, aObj);
                    vDb.DbContext.SaveChanges();
                }
            }
        }

        void InsertObject(PfrPersonEdit aObj) {
            // The id is assigned before the children are saved and before FillDtoFields, so the
            // new row never gets an empty key.
            if (aObj.Id.IsEmpty()) aObj.Id = Guid.NewGuid();
            using (var vDb = ServerUtils.GetDbManager()) {
                if (aObj.RegAddress != null)
                    aObj.RegAddress = aObj.RegAddress.Save();
                if (aObj.ActualAddress != null)
                    aObj.ActualAddress = aObj.ActualAddress.Save();
                if (aObj.Passport != null)
                    aObj.Passport = aObj.Passport.Save();
                var vItem = new DTO.B2NPfrPersons();
                FillDtoFields(vItem, aObj);
                // Add only queues the new row; SaveChanges performs the insert.
                vDb.DbContext.B2NPfrPersons.Add(vItem);
                vDb.DbContext.SaveChanges();
            }
        }
        #endregion
    }
}
