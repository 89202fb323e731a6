/*
 * Builds, loads and saves foreign organisation representative tax payers, each holding a legal
 * person that shares its subject id. Create builds new objects in memory with fresh identifiers.
 * Fetch reads one back through Entity Framework by tax payer id and marks it old. Update chooses
 * delete, insert or update from the object's state. Inserts and updates use one named SQL
 * transaction manager: the subject is written first, then the legal person is saved and the
 * foreign organisation row is written through a stored procedure, and Commit ends the sequence.
 */
using System;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.ForeignOrgRepTaxPayer.Edit;
using DrasaVex.Domain.LegalPerson.Edit;
using DrasaVex.Server.Factory.Main.SqlServer.Subject.Edit;

namespace DrasaVex.Server.Factory.Main.SqlServer.ForeignOrgRepTaxPayer.Edit
{
    public partial class ForeignOrgRepTaxPayerEditFactory : ObjectFactory
    {
        // CreateTaxPayer: a new tax payer with a new legal person sharing its subject id.
        [RunLocal]
        public ForeignOrgRepTaxPayerEdit Create()
        {
            // All three identifiers are fresh GUIDs, so the object has an identity before anything
            // is stored, and InsertObject later passes ForeignOrgRepId and SubjectId to the
            // procedures as they are.
            var tp = new ForeignOrgRepTaxPayerEdit();
            var lp = DataPortal.Create<DrasaVex.Domain.LegalPerson.Edit.LegalPersonEdit>();
            LoadProperty(tp, ForeignOrgRepTaxPayerEdit.IdProperty, Guid.NewGuid());
            LoadProperty(tp, ForeignOrgRepTaxPayerEdit.ForeignOrgRepIdProperty, Guid.NewGuid());
            LoadProperty(tp, ForeignOrgRepTaxPayerEdit.SubjectIdProperty, Guid.NewGuid());
            // This copy must come after SubjectIdProperty is loaded; reading tp.SubjectId earlier
            // would give the legal person an empty GUID instead of the shared subject id.
            lp.SubjectId = tp.SubjectId;
            LoadProperty(tp, ForeignOrgRepTaxPayerEdit.LegalPersonProperty, lp);
            return tp;
        }

        /// <summary>
        ///     Create method
        ///     Factory create method
        /// </summary>
        /// <param name="obj">Criteria object</param>
        /// <returns>ForeignOrgRepTaxPayerEdit</returns>
        [RunLocal]
        public ForeignOrgRepTaxPayerEdit Create(ForeignOrgRepTaxPayerEdit obj)
        {
            // Starts a new tax payer from an existing one. Only the legal person, passed to its
            // factory as criteria, and four foreign-organisation fields are carried over, and
            // every identifier is regenerated. The four fields go through the public setters
            // rather than LoadProperty.
            ForeignOrgRepTaxPayerEdit newTp = new ForeignOrgRepTaxPayerEdit();
            LegalPersonEdit newLp = DataPortal.Create<LegalPersonEdit>(obj.LegalPerson);

            LoadProperty(newTp, ForeignOrgRepTaxPayerEdit.IdProperty, Guid.NewGuid());
            LoadProperty(newTp, ForeignOrgRepTaxPayerEdit.ForeignOrgRepIdProperty, Guid.NewGuid());
            LoadProperty(newTp, ForeignOrgRepTaxPayerEdit.SubjectIdProperty, Guid.NewGuid());

            newLp.SubjectId = newTp.SubjectId;
            LoadProperty(newTp, ForeignOrgRepTaxPayerEdit.LegalPersonProperty, newLp);
            newTp.RegCountryId = obj.RegCountryId;
            newTp.LocCountryId = obj.LocCountryId;
            newTp.ForeignTpCode = obj.ForeignTpCode;
            newTp.RegCountryAddress = obj.RegCountryAddress;

            return newTp;
        }

        /// <summary>
        ///     Fetch method
        ///     Loading data from the database
        /// </summary>
        /// <param name="id">id of the elements to be loaded from the database</param>
        /// <returns>ForeignOrgRepTaxPayerEdit</returns>
        [RunLocal]
        public ForeignOrgRepTaxPayerEdit Fetch(Guid id)
        {
            B2NForeignOrgRep fOrg = null;

            ForeignOrgRepTaxPayerEdit tpForeign = null;

            // The Include calls bring the subject, tax payers, branch-office links, both addresses
            // and certificates into the same query, so they are loaded before the context manager
            // is disposed.
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                fOrg = ctx.DbContext.B2NForeignOrgRep
                    .Include(b => b.B2NLegalPerson.B2NSubject.B2NTaxPayer)
                    .Include(b => b.B2NLegalPerson.B2NSubject.B2NBranchOffice_ChildId)
                    .Include(b => b.B2NLegalPerson.B2NAddress_PostAddressId)
                    .Include(b => b.B2NLegalPerson.B2NAddress_RegAddressId)
                    .Include(b => b.B2NLegalPerson.B2NCertificate)
                    .FirstOrDefault(b => b.B2NLegalPerson.B2NSubject.B2NTaxPayer.Any(tp => tp.Id == id));
            }

            // When no row matches, tpForeign stays null and the caller receives null.
            if (fOrg != null)
            {
                tpForeign = new ForeignOrgRepTaxPayerEdit();

                // The taxpayer set is known to contain the requested id; that taxpayer is taken
                // even if the subject has several.
                LoadProperty(tpForeign, ForeignOrgRepTaxPayerEdit.IdProperty, fOrg.B2NLegalPerson.B2NSubject.B2NTaxPayer.First(tp => tp.Id == id).Id);
                LoadProperty(tpForeign, ForeignOrgRepTaxPayerEdit.SubjectIdProperty, fOrg.B2NLegalPerson.SubjectId);
                // The legal person is fetched by passing the already-loaded entity as the
                // criteria.
                LoadProperty(tpForeign, ForeignOrgRepTaxPayerEdit.LegalPersonProperty, DataPortal.Fetch<LegalPersonEdit>(fOrg.B2NLegalPerson));
                LoadProperty(tpForeign, ForeignOrgRepTaxPayerEdit.ForeignOrgRepIdProperty, fOrg.Id);
                LoadProperty(tpForeign, ForeignOrgRepTaxPayerEdit.ForeignOrgNameProperty, fOrg.OrgName);
                LoadProperty(tpForeign, ForeignOrgRepTaxPayerEdit.ForeignTpCodeProperty, fOrg.ForeignTpCode);
                LoadProperty(tpForeign, ForeignOrgRepTaxPayerEdit.LocCountryIdProperty, fOrg.LocationCountryId);
                LoadProperty(tpForeign, ForeignOrgRepTaxPayerEdit.RegCountryAddressProperty, fOrg.RegCountryAddress);
                LoadProperty(tpForeign, ForeignOrgRepTaxPayerEdit.RegCountryIdProperty, fOrg.RegCountryId);
                // This is true when the subject has at least one B2NBranchOffice_ChildId row: one
                // child link gives true, none gives false.
                LoadProperty(tpForeign, ForeignOrgRepTaxPayerEdit.IsBranchOfficeProperty, fOrg.B2NLegalPerson.B2NSubject.B2NBranchOffice_ChildId.Any());

                // MarkOld flags the object as existing, so Update later routes it to the delete or
                // dirty-update branch and never to insert.
                MarkOld(tpForeign);
            }

            return tpForeign;
        }

        /// <summary>
        ///     Update method
        ///     Changes, data to be saved to the database
        /// </summary>
        /// <param name="obj">Object to be saved</param>
        /// <returns>ForeignOrgRepTaxPayerEdit</returns>
        [RunLocal]
        public ForeignOrgRepTaxPayerEdit Update(ForeignOrgRepTaxPayerEdit obj)
        {
            // A deleted object that was never stored is returned unchanged. An object that is
            // neither deleted, new nor dirty also skips the database.
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    // BypassPropertyChecks lets persistence code use properties without
                    // authorization and rule checks. After the delete, MarkNew records that the
                    // object no longer exists in storage.
                    using (BypassPropertyChecks(obj))
                        Delete(obj.Id);
                    MarkNew(obj);
                }
            }
            else if (obj.IsNew)
            {
                using (BypassPropertyChecks(obj))
                    InsertObject(obj);
                MarkOld(obj);
            }
            else if (obj.IsDirty)
            {
                using (BypassPropertyChecks(obj))
                    UpdateObject(obj);
                MarkOld(obj);
            }
            return obj;
        }

        #region Transaction

        /// <summary>
        ///     UpdateObject object.
        /// </summary>
        /// <param name="obj">ForeignOrgRepTaxPayerEdit object to update</param>
        private void UpdateObject(ForeignOrgRepTaxPayerEdit obj)
        {
            using (var mgr = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                // The subject update, the legal person save and the foreign organisation update
                // share this manager. Commit runs only if none of these steps threw.
                SubjectEditFactory.UpdateSubject(obj.SubjectId, obj.LegalPerson, SubjectType.LegalPerson, mgr);
                LoadProperty(obj.LegalPerson, LegalPersonEdit.CategoryProperty, LegalPersonCategory.ForeignOrgRep);

                // The object returned by Save is loaded back into LegalPersonProperty, and the
                // category is forced to ForeignOrgRep beforehand whatever the client set.
                var object2 = (obj.LegalPerson).Save();
                LoadProperty(obj, ForeignOrgRepTaxPayerEdit.LegalPersonProperty, object2);

                using (SqlCommand cmdFOrg = new SqlCommand("UpdateForeignOrgRep", mgr.Connection))
                {
                    cmdFOrg.CommandType = CommandType.StoredProcedure;
                    cmdFOrg.Transaction = mgr.Transaction;
                    // The row is located by ForeignOrgRepId. A null string is sent as an empty
                    // string, while a null country id is sent as DBNull.
                    cmdFOrg.Parameters.Add("@ID", SqlDbType.UniqueIdentifier).Value = obj.ForeignOrgRepId;
                    cmdFOrg.Parameters.Add("@ORG_NAME", SqlDbType.VarChar, 500).Value = obj.ForeignOrgName ?? "";
                    cmdFOrg.Parameters.Add("@FOREIGN_TP_CODE", SqlDbType.VarChar, 100).Value = obj.ForeignTpCode ?? "";
                    cmdFOrg.Parameters.Add("@REG_COUNTRY_ID", SqlDbType.Int).Value = ((object)obj.RegCountryId) ?? DBNull.Value;
                    cmdFOrg.Parameters.Add("@REG_COUNTRY_ADDRESS", SqlDbType.VarChar, 500).Value = obj.RegCountryAddress ?? "";
                    cmdFOrg.Parameters.Add("@LOCATION_COUNTRY_ID", SqlDbType.Int).Value = ((object)obj.LocCountryId) ?? DBNull.Value;
                    cmdFOrg.ExecuteNonQuery();
                }

                mgr.Commit();
            }
        }

        /// <summary>
        ///     InsertObject object.
        /// </summary>
        /// <param name="obj">ForeignOrgRepTaxPayer object to insert</param>
        private void InsertObject(ForeignOrgRepTaxPayerEdit obj)
        {
            using (var mgr = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                // The subject is created first and CreateTaxPayer then receives its SubjectId.
                // CreateForeignOrgRep receives the legal person's id only after that person has
                // been saved.
                SubjectEditFactory.CreateSubject(obj.SubjectId, obj.LegalPerson, SubjectType.LegalPerson, mgr);

                using (var cmdTP = new SqlCommand("CreateTaxPayer", mgr.Connection))
                {
                    cmdTP.CommandType = CommandType.StoredProcedure;
                    cmdTP.Transaction = mgr.Transaction;
                    // Objects built by Create already have an Id. This guard gives an id to any
                    // new object that arrives with an empty GUID, and the generated value stays on
                    // obj.
                    if (obj.Id == Guid.Empty)
                        obj.Id = Guid.NewGuid();
                    cmdTP.Parameters.Add("@ID", SqlDbType.UniqueIdentifier).Value = obj.Id;
                    cmdTP.Parameters.Add("@SUBJECT_ID", SqlDbType.UniqueIdentifier).Value = obj.SubjectId;
                    cmdTP.Parameters.Add("@TAX_PAYER_TYPE", SqlDbType.SmallInt).Value = ((int)TaxPayerTypeEnum.ForeignOrgRep);
                    cmdTP.ExecuteNonQuery();
                }

                LoadProperty(obj.LegalPerson, LegalPersonEdit.CategoryProperty, LegalPersonCategory.ForeignOrgRep);
                var object2 = (obj.LegalPerson).Save();
                LoadProperty(obj, ForeignOrgRepTaxPayerEdit.LegalPersonProperty, object2);

                using (SqlCommand cmdFO = new SqlCommand("CreateForeignOrgRep", mgr.Connection))
                {
                    cmdFO.CommandType = CommandType.StoredProcedure;
                    cmdFO.Transaction = mgr.Transaction;
                    cmdFO.Parameters.Add("@ID", SqlDbType.UniqueIdentifier).Value = obj.ForeignOrgRepId;
                    cmdFO.Parameters.Add("@LEGAL_PERSON_ID", SqlDbType.UniqueIdentifier).Value = obj.LegalPerson.Id;
                    cmdFO.Parameters.Add("@ORG_NAME", SqlDbType.VarChar, 500).Value = obj.ForeignOrgName ?? "";
                    cmdFO.Parameters.Add("@FOREIGN_TP_CODE", SqlDbType.VarChar, 100).Value = obj.ForeignTpCode ?? "";
                    cmdFO.Parameters.Add("@REG_COUNTRY_ID", SqlDbType.Int).Value = ((object)obj.RegCountryId) ?? DBNull.Value;
                    cmdFO.Parameters.Add("@REG_COUNTRY_ADDRESS", SqlDbType.VarChar, 500).Value = obj.RegCountryAddress ?? "";
                    cmdFO.Parameters.Add("@LOCATION_COUNTRY_ID", SqlDbType.Int).Value = ((object)obj.LocCountryId) ?? DBNull.Value;
                    cmdFO.ExecuteNonQuery();
                }

                mgr.Commit();
            }
        }

        #endregion        
    }
}
