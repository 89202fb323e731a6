/*
 * Loads and saves the profile grid for a document form. Fetch first builds a blank grid of every
 * report stream type crossed with every non-None taxpayer type. It then overlays the stored
 * profile rows of the form, marking each matching cell as selected. Update sends each dirty cell
 * that has a form id to a stored procedure, then refetches the grid using the form id of the first
 * selected cell. Tupler is a scratch carrier that is reused while the blank cells are built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.FormInspector;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Npgsql;
using NpgsqlTypes;

namespace DrasaVex.Server.Factory.Main.PgSql.FormInspector
{
    public class DocFormProfileEditListFactory : Csla.Server.ObjectFactory
    {
        /// <summary>
        /// A single instance is reused across iterations, which is safe because
        /// Tupler2DocFormProfile copies its values into a new object.
        /// </summary>
        private class Tupler
        {
            public int TaxPayerType { get; set; }
            public bool AllowedHead { get; set; }
            public bool AllowedBranch { get; set; }
            public int ReportStreamType { get; set; }
            public string ReportStreamTypeName { get; set; }
            public Guid? DocFormId { get; set; }
        }

        /// <summary>
        /// The grid size is the number of types times the non-None taxpayer values. For example, 3
        /// types and an enum of None plus 2 values give 6 cells.
        /// </summary>
        private DocFormProfileEditList DfpReportStreamType()
        {
            DocFormProfileEditList ret = null;

            using (var dbCtx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                List<B2NReportStreamType> rstLst = dbCtx.DbContext.B2NReportStreamType.ToList<B2NReportStreamType>();
                Tupler tmp = new Tupler();
                if (rstLst.Any())
                {
                    ret = new DocFormProfileEditList();
                }
                foreach (var rst in rstLst)
                {
                    foreach (TaxPayerTypeEnum tp in Enum.GetValues(typeof(TaxPayerTypeEnum)))
                    {
                        if (tp == TaxPayerTypeEnum.None)
                            continue;
                        tmp.ReportStreamTypeName = rst.TypeName;
                        tmp.AllowedBranch = false;
                        tmp.AllowedHead = false;
                        tmp.ReportStreamType = rst.Code;
                        tmp.TaxPayerType = (int) tp;
                        // Blank cells have no form id, so Update skips them unless Fetch has
                        // loaded a stored row into them.
                        tmp.DocFormId = null;
                        ret?.Add(Tupler2DocFormProfile(tmp));
                    }
                }
            }

            return ret;
        }

        [RunLocal]
        public DocFormProfileEditList Fetch(Guid idForm)
        {
            var ret = DfpReportStreamType();

            using (var dbCtx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var tmp = dbCtx.DbContext.B2NDocFormProfile.Where(w => w.DocFormId == idForm);
                var tmpList = tmp.ToList();
                if (tmpList.Any())
                {
                    foreach (var d in tmpList)
                    {
                        DocFormProfileEdit edt = null;
                        // Cells are matched by stream type and taxpayer type, so a stored row with
                        // no matching cell is dropped.
                        edt =
                            ret.FirstOrDefault<DocFormProfileEdit>(
                                s => s.ReportStreamType == d.StateAgencyType && s.TaxPayerType == d.TaxPayerType);
                        if (edt != null)
                        {
                            // LoadProperty sets the values without business rules, and MarkOld
                            // below clears any dirty state caused by setting Selected.
                            LoadProperty(edt, DocFormProfileEdit.propDocFormId, d.DocFormId);
                            LoadProperty(edt, DocFormProfileEdit.propAllowedHead, d.AllowedHead);
                            LoadProperty(edt, DocFormProfileEdit.propAllowedBranch, d.AllowedBranch);
                            edt.Selected = true;
                            
                            MarkOld(edt);
                        }
                    }
                }
            }

            MarkOld(ret);

            return ret;
        }

        [RunLocal]
        public DocFormProfileEditList Update(DocFormProfileEditList lst)
        {
            Guid oldId = Guid.Empty;

            // Suppresses list change notifications while the rows are written.
            lst.RaiseListChangedEvents = false;
            foreach (var edt in lst)
            {
                if (edt.DocFormId != null && Guid.Empty != edt.DocFormId)
                {
                    // The first selected cell supplies the form id for the refetch. If no cell is
                    // selected, the refetch uses Guid.Empty and returns a blank grid.
                    if ((edt.Selected) && (oldId == Guid.Empty))
                        oldId = edt.DocFormId.Value;
                    if (edt.IsDirty)
                        ExecUpdate(edt);
                }
            }
            lst.RaiseListChangedEvents = true;

            // A fresh list is returned in place of the passed one, so the caller should replace
            // its reference.
            return Fetch(oldId);
        }

        private void ExecUpdate(DocFormProfileEdit edt)
        {
            if (edt.DocFormId != null && Guid.Empty != edt.DocFormId)
            {
                using (var tm = TransactionManager<NpgsqlConnection, NpgsqlTransaction>.GetManager("B2PgDbContext"))
                {
                    using (var cmd = new NpgsqlCommand("call upd_DOC_FORM_PROFILE(@DOC_FORM_ID, @TAX_PAYER_TYPE, @STATE_AGENCY_TYPE, @ALLOWED_HEAD, @ALLOWED_BRANCH, @DELETE_THIS);",
                        tm.Connection))
                    {
                        cmd.CommandType = CommandType.Text;
                        // A value of 0 removes the command timeout.
                        cmd.CommandTimeout = 0;
                        cmd.Transaction = tm.Transaction;

                        cmd.Parameters.Add("@DOC_FORM_ID", NpgsqlDbType.Uuid).Value = edt.DocFormId;
                        cmd.Parameters.Add("@TAX_PAYER_TYPE", NpgsqlDbType.Integer).Value = edt.TaxPayerType;
                        cmd.Parameters.Add("@STATE_AGENCY_TYPE", NpgsqlDbType.Integer).Value = edt.ReportStreamType;
                        cmd.Parameters.Add("@ALLOWED_HEAD", NpgsqlDbType.Boolean).Value = edt.AllowedHead;
                        cmd.Parameters.Add("@ALLOWED_BRANCH", NpgsqlDbType.Boolean).Value = edt.AllowedBranch;
                        // A cell that is no longer selected is sent with the delete flag set to
                        // true.
                        cmd.Parameters.Add("@DELETE_THIS", NpgsqlDbType.Boolean).Value = !edt.Selected;

                        cmd.ExecuteNonQuery();

                        // Commits after each cell, so every cell is written in its own
                        // transaction.
                        tm.Commit();
                    }
                }
                // Clears the dirty state so the cell is not sent again.
                MarkOld(edt);
            }
        }

        /// <summary>
        /// Преобразует кортеж во вьюшку ,не записанную в бд
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        private DocFormProfileEdit Tupler2DocFormProfile(Tupler t)
        {
            DocFormProfileEdit edt = new DocFormProfileEdit();
            // Blank cells stay editable so that the user can select them.
            SetIsReadOnly(edt, false);
            edt.Selected = false;
            edt.DocFormId = t.DocFormId;
            edt.AllowedHead = t.AllowedHead;
            edt.AllowedBranch = t.AllowedBranch;
            edt.TaxPayerType = t.TaxPayerType;
            edt.ReportStreamType = t.ReportStreamType;
            // Blank cells are marked as old rather than new, and when saved they go through the
            // same procedure call as loaded cells.
            MarkOld(edt);
            MarkAsChild(edt);
            return edt;
        }
    }
}
