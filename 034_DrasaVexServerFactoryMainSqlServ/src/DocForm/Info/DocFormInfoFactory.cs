/*
 * Builds read-only DocFormInfo objects from B2NDocForm rows for a CSLA object factory, through
 * four Fetch overloads: by id, by form number, by report period, or from a row already in hand.
 * The database overloads each open the "B2SqlDbContext" EF context manager, run one query and pass
 * the row to LoadFromDto, which turns a missing row into null. The period overload first checks
 * whether the requested form itself is linked to the period and valid at the query time. If it is
 * not, it falls back to the highest-numbered form of the same document type used in that period.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Transactions;
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.DocForm.Criteria;
using DrasaVex.Domain.DocForm.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Server.Factory.Main.SqlServer.Util;

namespace DrasaVex.Server.Factory.Main.SqlServer.DocForm.Info
{
    public class DocFormInfoFactory : ObjectFactory
    {
        /// <summary>
        /// Returns null when no row has this id; the Include loads the document type so LoadFromDto
        /// can fill the type-derived fields.
        /// </summary>
        [RunLocal]
        public DocFormInfo Fetch(Guid aId)
        {
            B2NDocForm info;

            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                info = ctx.DbContext.B2NDocForm
                .Include(s => s.B2NDocType_DocTypeId)
                .FirstOrDefault(s => s.Id == aId);
            }
            return LoadFromDto(info);
        }

        public DocFormInfo Fetch(DocFormByFormNumCriteria aCriteria)
        {
            B2NDocForm res;

            // A null or empty form number returns null without touching the database.
            if (string.IsNullOrEmpty(aCriteria.FormNum))
            {
                return null;
            }
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // No ordering is applied, so if several forms share a number, which one
                // FirstOrDefault returns is not fixed by this query.
                res = ctx.DbContext.B2NDocForm
                .Include(s => s.B2NDocType_DocTypeId)
                .FirstOrDefault(s => s.DocFormNum == aCriteria.FormNum);
            }
            return LoadFromDto(res);
        }

        public DocFormInfo Fetch(DocFormByPeriodCriteria criteria)
        {
            DocFormInfo result = null;
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Selects profile detail rows that tie this form to this period, where the query
                // time lies inside the form's validity window and a null EndDate means the window
                // has no end.
                var countPerQ = ctx.DbContext.B2NReportProfDetails
                    .Include(pd => pd.B2NDocForm)
                    .Include(pd => pd.B2NReportProfile.B2NReportStreamType)
                    .Where(pd => pd.ReportPeriodId == criteria.PeriodId &&
                                pd.DocFormId == criteria.DocFormId &&
                                pd.B2NDocForm.BeginDate <= criteria.TimeOfQuery &&
                                (pd.B2NDocForm.EndDate == null || criteria.TimeOfQuery <= pd.B2NDocForm.EndDate));

                // The stream type filter is optional; the enum is cast to int into a local so the
                // comparison with Code can be translated into SQL.
                if (criteria.ReportStreamTypeValue != null)
                {
                    int repStreamCode = (int)criteria.ReportStreamTypeValue;
                    countPerQ = countPerQ.Where(pd => pd.B2NReportProfile.B2NReportStreamType.Code == repStreamCode);
                }

                int countPer = countPerQ.Count();
                B2NDocForm dto = null;
                // A positive count means the requested form itself applies; unlike the other
                // lookups, no Include of the document type is applied here.
                if(countPer > 0)
                {
                    dto = ctx.DbContext.B2NDocForm
                        .FirstOrDefault(df => df.Id == criteria.DocFormId);
                }
                else
                {
                    // Reads the requested form's DocTypeId; First throws InvalidOperationException
                    // if no form has criteria.DocFormId.
                    Guid docTypeId = ctx.DbContext.B2NDocForm.Where(df => df.Id == criteria.DocFormId).Select(df => df.DocTypeId).First();
                    // Fallback candidates are forms referenced by any profile of the same document
                    // type in this period, regardless of their date range.
                    var formQ = ctx.DbContext.B2NReportProfDetails
                        .Include(pd => pd.B2NReportProfile)
                        .Include(pd => pd.B2NDocForm)
                        .Where(pd => pd.ReportPeriodId == criteria.PeriodId &&
                                    pd.B2NReportProfile.DocTypeId == docTypeId);

                    if (criteria.ReportStreamTypeValue != null)
                    {
                        int repStreamCode = (int)criteria.ReportStreamTypeValue;
                        formQ = formQ.Where(pd => pd.B2NReportProfile.B2NReportStreamType.Code == repStreamCode);
                    }

                    // DocFormNum is stored as a string, so it is ordered by length and then by text
                    // to rank numbers correctly. If formQ is empty, no form is found.
                    dto = formQ
                        .Select(pd => pd.B2NDocForm)
                        .OrderByDescending(df => df.DocFormNum.Length)
                        .ThenByDescending(df => df.DocFormNum)
                        .FirstOrDefault();
                }

                // The result stays null when the fallback query finds no form.
                if(dto != null)
                {
                    result = LoadFromDto(dto);
                }
            }
            return result;

        }

        /// <summary>
        /// Returns null for a null row; otherwise the loads are wrapped between SetIsReadOnly(res,
        /// false) and SetIsReadOnly(res, true), so the object comes back read-only.
        /// </summary>
        private DocFormInfo LoadFromDto(B2NDocForm dto)
        {
            if (dto == null)
                return null;

            DocFormInfo res = new DocFormInfo();
            SetIsReadOnly(res, false);
            LoadProperty(res, DocFormInfo.IdProperty, (Guid?)dto.Id);
            LoadProperty(res, DocFormInfo.BeginDateProperty, (DateTime?)dto.BeginDate);
            LoadProperty(res, DocFormInfo.EndDateProperty, dto.EndDate);
            LoadProperty(res, DocFormInfo.DocTypeIdProperty, dto.DocTypeId);
            if (dto.B2NDocType_DocTypeId != null)
            {
                // ShortName and Description are both loaded from the document type's Description
                // column.
                LoadProperty(res, DocFormInfo.ShortNameProperty, dto.B2NDocType_DocTypeId.Description);
                LoadProperty(res, DocFormInfo.RegularNameProperty, dto.B2NDocType_DocTypeId.RegularName);
                LoadProperty(res, DocFormInfo.DescriptionProperty, dto.B2NDocType_DocTypeId.Description);
                LoadProperty(res, DocFormInfo.KndProperty, dto.B2NDocType_DocTypeId.Knd);
                LoadProperty(res, DocFormInfo.IsAccumulableProperty, ServerUtils.SrvDenull(dto.B2NDocType_DocTypeId.Isaccumulable));
                LoadProperty(res, DocFormInfo.ScaleIndexProperty, (int)ServerUtils.SrvDenull(dto.B2NDocType_DocTypeId.ScaleIndex));
                LoadProperty(res, DocFormInfo.DocTypeNameProperty, dto.B2NDocType_DocTypeId.TypeName);
            }
            int iforNum = 0;
            // FormNum is set only when DocFormNum parses as an int, e.g. "12" gives 12; a value
            // like "12a" leaves FormNum unloaded.
            if (int.TryParse(dto.DocFormNum, out iforNum))
            {
                LoadProperty(res, DocFormInfo.FormNumProperty, iforNum);
            }
            LoadProperty(res, DocFormInfo.CanCorrectProperty, dto.CanCorrect);
            LoadProperty(res, DocFormInfo.CanInstantiateProperty, dto.CanInstantiate);
            LoadProperty(res, DocFormInfo.AttachmentsSetProperty, (int)dto.AttachmentsSet);
            LoadProperty(res, DocFormInfo.AltNameProperty, dto.AltName);
            LoadProperty(res, DocFormInfo.ExportFormatTypeProperty, dto.ExportFormatType);
            LoadProperty(res, DocFormInfo.ScatterToDocTypeIdProperty, dto.ScatterToDocTypeId);
            LoadProperty(res, DocFormInfo.DisabledProperty, dto.Disabled);
            LoadProperty(res, DocFormInfo.CanSignExecutorProperty, dto.SignExec);
            LoadProperty(res, DocFormInfo.XmlFormatDateProperty, dto.XmlFormatDate);
            LoadProperty(res, DocFormInfo.XmlFormatSchemeProperty, dto.XmlFormatScheme);
            LoadProperty(res, DocFormInfo.XmlFormatVersionProperty, dto.XmlFormatVersion);
            LoadProperty(res, DocFormInfo.DocFormReceiverIdProperty, dto.DocFormReceiverId);
            SetIsReadOnly(res, true);
            return res;
        }

        /// <summary>
        /// Maps a row the caller already loaded, with no database access; its document type fields
        /// are filled only if B2NDocType_DocTypeId is set on it.
        /// </summary>
        [RunLocal]
        public DocFormInfo Fetch(B2NDocForm dto)
        {
            return this.LoadFromDto(dto);
        }

    }
}
