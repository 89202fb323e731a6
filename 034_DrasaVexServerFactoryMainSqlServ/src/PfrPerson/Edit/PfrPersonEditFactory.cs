/*
 * Loads and saves person edit objects together with their registration address, actual address and
 * passport certificate. Fetch reads a person row with its three related rows eagerly loaded and
 * passes it to LoadFromDto. LoadFromDto copies the scalar columns and fetches each related row
 * that is present through the data portal. Update hands InsertObject and UpdateObject to
 * PerformStandardUpdate. Both methods save the children first, then write the person through a
 * stored procedure whose parameters FillProcedureParams builds from the current object, child ids
 * included, under one transaction manager.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using DrasaVex.CoreLib;
using DrasaVex.Domain.PfrPerson.Edit;
using DrasaVex.Server.Factory.Main.SqlServer.Util;

namespace DrasaVex.Server.Factory.Main.SqlServer.PfrPerson.Edit
{
    public class PfrPersonEditFactory : OiEditObjectFactory<PfrPersonEdit>
    {
        [RunLocal]
        public PfrPersonEdit Fetch(Guid aID)
        {
            B2NPfrPersons l_dto;
            var ctxManager = ServerUtils.GetDbManager();
            // The Include calls pull the related addresses and certificate in the same query,
            // because LoadFromDto reads those navigation properties after the context is disposed;
            // without them the children would be missing. FirstOrDefault returns null when no
            // person has this id, and LoadFromDto passes that null through.
            using (ctxManager)
                l_dto = ctxManager.DbContext.B2NPfrPersons
                    .Include(x => x.B2NPfrAddress_RegAddressId)
                    .Include(x => x.B2NPfrAddress_ActualAddressId)
                    .Include(x => x.B2NCertificate)
                    .Where(x => x.Id == aID)
                    .FirstOrDefault();

            return LoadFromDto(l_dto);
        }

        /// <summary>
        /// Builds the edit object from a row the caller already holds, skipping the query; the
        /// row's navigation properties must already be loaded for the children to appear.
        /// </summary>
        [RunLocal]
        public PfrPersonEdit Fetch(B2NPfrPersons aDto)
        {
            return LoadFromDto(aDto);
        }

        [RunLocal]
        public PfrPersonEdit Update(PfrPersonEdit aObj)
        {
            return PerformStandardUpdate(aObj, InsertObject, UpdateObject);
        }

        public PfrPersonEdit LoadFromDto(B2NPfrPersons aDto)
        {
            if (aDto == null)
                return null;

            var l_reg = new PfrPersonEdit();
            LoadProperty(l_reg, PfrPersonEdit.IdProperty, aDto.Id);
            LoadProperty(l_reg, PfrPersonEdit.Employer_TaxpayerIdProperty, aDto.EmployerTpId);
            LoadProperty(l_reg, PfrPersonEdit.SurnameProperty, aDto.Surname);
            LoadProperty(l_reg, PfrPersonEdit.NameProperty, aDto.Name);
            LoadProperty(l_reg, PfrPersonEdit.PatronymicProperty, aDto.Patronymic);
            LoadProperty(l_reg, PfrPersonEdit.TabNumberProperty, aDto.TabNumber);
            LoadProperty(l_reg, PfrPersonEdit.SnilsProperty, aDto.Snils);
            LoadProperty(l_reg, PfrPersonEdit.InnProperty, aDto.Inn);
            LoadProperty(l_reg, PfrPersonEdit.DismissDateProperty, aDto.DismissDate);
            LoadProperty(l_reg, PfrPersonEdit.BirthDateProperty, aDto.BirthDate);
            LoadProperty(l_reg, PfrPersonEdit.BirthPlaceTypeProperty, (DrasaVex.Domain.Enums.PfrBirthPlaceType)aDto.BirthPlaceType);
            LoadProperty(l_reg, PfrPersonEdit.BirthCountryProperty, aDto.BirthCountry);
            LoadProperty(l_reg, PfrPersonEdit.BirthRegionProperty, aDto.BirthRegion);
            LoadProperty(l_reg, PfrPersonEdit.BirthDistrictProperty, aDto.BirthDistrict);
            LoadProperty(l_reg, PfrPersonEdit.BirthCityProperty, aDto.BirthCity);
            LoadProperty(l_reg, PfrPersonEdit.GenderProperty, (DrasaVex.Domain.Enums.BioGender)aDto.Gender.Denull());
            LoadProperty(l_reg, PfrPersonEdit.CitizenshipCountryIdProperty, aDto.CitizenshipId);
            // Any nonzero stored value means true: 0 gives false, while 1 or 2 both give true.
            LoadProperty(l_reg, PfrPersonEdit.IsActualAddressProperty, !(aDto.IsActualAddress == 0));
            LoadProperty(l_reg, PfrPersonEdit.HomePhoneProperty, aDto.HomePhone);
            LoadProperty(l_reg, PfrPersonEdit.WorkPhoneProperty, aDto.WorkPhone);
            // The -1 given here matches the IntResidentStatus < 0 test that FillProcedureParams
            // applies when it writes the status back.
            LoadProperty(l_reg, PfrPersonEdit.ResidentStatusProperty, aDto.ResidentStatus.IntDenull(-1));
            LoadProperty(l_reg, PfrPersonEdit.ForeignCountryIdProperty, aDto.ForeignCountryId);
            LoadProperty(l_reg, PfrPersonEdit.ForeignAddressProperty, aDto.ForeignAddress);
            LoadProperty(l_reg, PfrPersonEdit.ForeignInnProperty, aDto.InnForeign);
            LoadProperty(l_reg, PfrPersonEdit.CustomIDProperty, aDto.CustomId);

            // Passing the related row to DataPortal.Fetch lets the address type's own factory
            // build the child; when the row is absent the property is left unset.
            if (aDto.B2NPfrAddress_RegAddressId != null)
            {
                var l_RegAddress = Csla.DataPortal.Fetch<DrasaVex.Domain.PfrAddress.Edit.PfrAddressEdit>(aDto.B2NPfrAddress_RegAddressId);
                LoadProperty(l_reg, PfrPersonEdit.RegAddressProperty, l_RegAddress);
            }

            if (aDto.B2NPfrAddress_ActualAddressId != null)
            {
                var l_ActualAddress = Csla.DataPortal.Fetch<DrasaVex.Domain.PfrAddress.Edit.PfrAddressEdit>(aDto.B2NPfrAddress_ActualAddressId);
                LoadProperty(l_reg, PfrPersonEdit.ActualAddressProperty, l_ActualAddress);
            }

            if (aDto.B2NCertificate != null)
            {
                var l_Passport = Csla.DataPortal.Fetch<DrasaVex.Domain.Certificate.Edit.CertificateEdit>(aDto.B2NCertificate);
                LoadProperty(l_reg, PfrPersonEdit.PassportProperty, l_Passport);
            }

            // MarkOld runs after the children are loaded, so CSLA treats the whole object as
            // existing and unchanged rather than new.
            MarkOld(l_reg);
            return l_reg;
        }

        /// <summary>
        /// Sets the stored-procedure parameters from the object's current values. CreatePfrPerson
        /// and UpdatePfrPerson both get this same set, so a new column needs adding here only once.
        /// </summary>
        private void FillProcedureParams(SqlCommand aCmd, PfrPersonEdit aObj)
        {
            ServerUtils.AddParam(aCmd, "@ID", aObj.Id);
            ServerUtils.AddParam(aCmd, "@EMPLOYER_TP_ID", aObj.Employer_TaxpayerId);
            ServerUtils.AddParam(aCmd, "@SURNAME", aObj.Surname);
            ServerUtils.AddParam(aCmd, "@NAME", aObj.Name);
            ServerUtils.AddParam(aCmd, "@PATRONYMIC", aObj.Patronymic);
            ServerUtils.AddParam(aCmd, "@TAB_NUMBER", aObj.TabNumber);
            ServerUtils.AddParam(aCmd, "@SNILS", aObj.Snils);
            ServerUtils.AddParam(aCmd, "@INN", aObj.Inn);
            // The dismissed flag is derived from the date: a date gives 1 and no date gives 0, so
            // the two values cannot disagree.
            ServerUtils.AddParam(aCmd, "@IS_DISMISSED", aObj.DismissDate.HasValue ? 1 : 0);
            ServerUtils.AddParam(aCmd, "@DISMISS_DATE", aObj.DismissDate);
            ServerUtils.AddParam(aCmd, "@BIRTH_DATE", aObj.BirthDate);
            ServerUtils.AddParam(aCmd, "@BIRTH_PLACE_TYPE", (int)aObj.BirthPlaceType);
            ServerUtils.AddParam(aCmd, "@BIRTH_COUNTRY", aObj.BirthCountry);
            ServerUtils.AddParam(aCmd, "@BIRTH_REGION", aObj.BirthRegion);
            ServerUtils.AddParam(aCmd, "@BIRTH_DISTRICT", aObj.BirthDistrict);
            ServerUtils.AddParam(aCmd, "@BIRTH_CITY", aObj.BirthCity);
            ServerUtils.AddParam(aCmd, "@GENDER", (int)aObj.Gender);
            ServerUtils.AddParam(aCmd, "@CITIZENSHIP_ID", aObj.CitizenshipCountryId, SqlCmdParamOptions.ConvertZeroToNull);

            // A missing child is sent as DBNull explicitly, so the @REG_ADDRESS_ID parameter is
            // added in both branches, even when there is no address.
            if (aObj.RegAddress != null)
                ServerUtils.AddParam(aCmd, "@REG_ADDRESS_ID", aObj.RegAddress.Id, SqlCmdParamOptions.ConvertZeroToNull);
            else
                ServerUtils.AddParam(aCmd, "@REG_ADDRESS_ID", DBNull.Value);

            ServerUtils.AddParam(aCmd, "@IS_ACTUAL_ADDRESS", aObj.IsActualAddress ? 1 : 0);

            if (aObj.ActualAddress != null)
                ServerUtils.AddParam(aCmd, "@ACTUAL_ADDRESS_ID", aObj.ActualAddress.Id, SqlCmdParamOptions.ConvertZeroToNull);
            else
                ServerUtils.AddParam(aCmd, "@ACTUAL_ADDRESS_ID", DBNull.Value);

            ServerUtils.AddParam(aCmd, "@HOME_PHONE", aObj.HomePhone);
            ServerUtils.AddParam(aCmd, "@WORK_PHONE", aObj.WorkPhone);
            ServerUtils.AddParam(aCmd, "@RESIDENT_STATUS", aObj.IntResidentStatus, aObj.IntResidentStatus < 0);
            ServerUtils.AddParam(aCmd, "@FOREIGN_COUNTRY_ID", aObj.ForeignCountryId, SqlCmdParamOptions.ConvertZeroToNull);
            ServerUtils.AddParam(aCmd, "@FOREIGN_ADDRESS", aObj.ForeignAddress);
            ServerUtils.AddParam(aCmd, "@INN_FOREIGN", aObj.ForeignInn);

            if (aObj.Passport != null)
                ServerUtils.AddParam(aCmd, "@PASSPORT_ID", aObj.Passport.Id, SqlCmdParamOptions.ConvertZeroToNull);
            else
                ServerUtils.AddParam(aCmd, "@PASSPORT_ID", DBNull.Value);

            ServerUtils.AddParam(aCmd, "@CUSTOM_ID", aObj.CustomID.XToLowerInvariant(), true);
        }

        private void UpdateObject(PfrPersonEdit aObj)
        {
            using (TransactionManager<SqlConnection, SqlTransaction> l_tran = ServerUtils.GetTranManager())
            {
                // Children are saved first, while the transaction manager is open, so their ids
                // are final before FillProcedureParams reads them. Save returns a new instance, so
                // the result is assigned back; keeping the old reference would leave a stale child
                // on the person.
                if (aObj.RegAddress != null)
                    aObj.RegAddress = aObj.RegAddress.Save();

                if (aObj.ActualAddress != null)
                    aObj.ActualAddress = aObj.ActualAddress.Save();
                
                if (aObj.Passport != null)
                    aObj.Passport = aObj.Passport.Save();

                using (SqlCommand l_cmd = ServerUtils.OpenStoredProcedure(l_tran, "UpdatePfrPerson"))
                {
                    FillProcedureParams(l_cmd, aObj);

                    l_cmd.ExecuteNonQuery();

                    // Commit follows the person write; if ExecuteNonQuery throws, Commit is
                    // skipped.
                    l_tran.Commit();
                }
            }
        }

        private void InsertObject(PfrPersonEdit aObj)
        {
            // The id is generated before anything is written, so the insert procedure and the
            // child saves see the final @ID whenever IsEmpty reports the current one as empty.
            if (aObj.Id.IsEmpty())
                aObj.Id = Guid.NewGuid();

            using (TransactionManager<SqlConnection, SqlTransaction> l_tran = ServerUtils.GetTranManager())
            {
                // Children are saved in the same order and for the same reason as in UpdateObject,
                // before CreatePfrPerson reads their ids.
                if (aObj.RegAddress != null)
                    aObj.RegAddress = aObj.RegAddress.Save();

                if (aObj.ActualAddress != null)
                    aObj.ActualAddress = aObj.ActualAddress.Save();

                if (aObj.Passport != null)
                    aObj.Passport = aObj.Passport.Save();

                using (SqlCommand l_cmd = ServerUtils.OpenStoredProcedure(l_tran, "CreatePfrPerson"))
                {
                    FillProcedureParams(l_cmd, aObj);

                    l_cmd.ExecuteNonQuery();

                    l_tran.Commit();
                }
            }
        }
    }
}
