/*
 * Builds a read-only DocumentInfo for one document id from the SQL Server context. It loads the
 * document row with its form, document type, report period and level, copies those values into the
 * object, and adds big-data part information when a database or table number is set. When dynamic
 * loading is requested, it also loads sheet and row descriptors and cell values, each filtered by
 * the first two characters of their keys. The database is read in separate context-manager scopes,
 * and a missing document yields null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Server;
using DrasaVex.Domain.Document.Criteria;
using DrasaVex.Domain.Document.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Document.Info.Cell;
using DrasaVex.Domain.Document.Info.Dynamic;
using DrasaVex.CoreLib.Data;
using System.Data.Entity;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.SqlServer.Document.Info
{
    /// <inheritdoc />
    internal class DocumentInfoFactory : ObjectFactory
    {
        /// <summary>
        /// RunLocal makes the CSLA data portal run this fetch in the calling process.
        /// </summary>
        [RunLocal]
        public DocumentInfo Fetch(DocumentInfoCriteria docum)
        {
            var documInfo = new DocumentInfo();
            // The object stays writable while its properties are loaded and is locked at each
            // non-null return.
            SetIsReadOnly(documInfo, false);

            B2NDocument docInfo;
            var profDetails = new List<B2NReportProfDetails>();

            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // The includes bring in the form with its document type, and the period with its
                // level, because the type name, Knd, dates and B2WLevelId below read through these
                // navigations.
                docInfo = ctx.DbContext.B2NDocument.Include(d => d.B2NDocForm.B2NDocType_DocTypeId)
                    .Include(d => d.B2NReportPeriod.B2NReportLevel).FirstOrDefault(d => d.Id == docum.DocId);

                if (docInfo != null)
                {
                    // Profile details are read for the document's whole form and narrowed to the
                    // document's period further down, and only when the document exists.
                    profDetails = ctx.DbContext.B2NReportProfDetails.Where(p => p.B2NDocForm.Id == docInfo.DocFormId).ToList();
                }
            }

            // A missing id returns null rather than throwing, and the half-built documInfo is
            // discarded.
            if (docInfo == null)
            {
                return null;
            }

            LoadProperty(documInfo, DocumentInfo.IdProperty, docum.DocId);
            LoadProperty(documInfo, DocumentInfo.DocNumProperty, docInfo.DocNumber);
            LoadProperty(documInfo, DocumentInfo.CorrectionNumberProperty, docInfo.CorrectionNumber);
            LoadProperty(documInfo, DocumentInfo.InstanceNumberProperty, docInfo.InstanceNumber);
            LoadProperty(documInfo, DocumentInfo.IsNewDocumentProperty, false);
            LoadProperty(documInfo, DocumentInfo.DocFormNumProperty, docInfo.B2NDocForm.DocFormNum);
            LoadProperty(documInfo, DocumentInfo.StatusProperty, (int)docInfo.Status);
            LoadProperty(documInfo, DocumentInfo.TaxPayerIdProperty, docInfo.TaxPayerId);
            LoadProperty(documInfo, DocumentInfo.TypeIdProperty, docInfo.DocTypeId);
            LoadProperty(documInfo, DocumentInfo.TypeNameProperty, docInfo.B2NDocForm.B2NDocType_DocTypeId.RegularName);
            LoadProperty(documInfo, DocumentInfo.KndProperty, docInfo.B2NDocForm.B2NDocType_DocTypeId.Knd);
            LoadProperty(documInfo, DocumentInfo.DocVersionProperty, docInfo.DocVersion);
            LoadProperty(documInfo, DocumentInfo.ExportFormatTypeProperty, docInfo.B2NDocForm.ExportFormatType);
            LoadProperty(documInfo, DocumentInfo.UnitProperty, (DocumentUnit)docInfo.Unit);
            LoadProperty(documInfo, DocumentInfo.PossibleAttProperty, (int)docInfo.B2NDocForm.AttachmentsSet);
            LoadProperty(documInfo, DocumentInfo.BeginDateProperty, docInfo.B2NReportPeriod.BeginDate);
            LoadProperty(documInfo, DocumentInfo.EndDateProperty, docInfo.B2NReportPeriod.EndDate);                
            LoadProperty(documInfo, DocumentInfo.PeriodAliasProperty, docInfo.B2NReportPeriod.PeriodAlias);
            // A null level id stays null; any other value is passed on as int?.
            LoadProperty(documInfo, DocumentInfo.B2WLevelIdProperty, docInfo.B2NReportPeriod.B2NReportLevel.B2WLevelId == null ? null : (int?)docInfo.B2NReportPeriod.B2NReportLevel.B2WLevelId);
            LoadProperty(documInfo, DocumentInfo.PeriodIdProperty, docInfo.ReportPeriodId);
            LoadProperty(documInfo, DocumentInfo.ReportStreamIdProperty, docInfo.ReportStreamId);
            LoadProperty(documInfo, DocumentInfo.DocFormIdProperty, docInfo.DocFormId);
            LoadProperty(documInfo, DocumentInfo.NoteProperty, docInfo.DocNote);

            // The first detail for the document's period supplies DateOfReport; with no match the
            // property gets null.
            var profDetail = profDetails.FirstOrDefault(f => f.ReportPeriodId == docInfo.ReportPeriodId);
            LoadProperty(documInfo, DocumentInfo.DateOfReportProperty, profDetail == null ? null : profDetail.DateOfReport);

            // Part list, database name and table number are set together when either number is
            // non-blank; otherwise they keep their defaults.
            if (!string.IsNullOrWhiteSpace(docInfo.DbNo) || !string.IsNullOrWhiteSpace(docInfo.TableNo))
            {
                LoadProperty(documInfo, DocumentInfo.PartListProperty, BigData.Operation.PartOperationFactory.GetPartList(docum.DocId, docInfo.DbNo, docInfo.TableNo));
                LoadProperty(documInfo, DocumentInfo.DbNameProperty, docInfo.DbNo);
                LoadProperty(documInfo, DocumentInfo.TableNoProperty, docInfo.TableNo);
            }

            // Without IsLoadDynamic the object is returned with no sheets, rows or cells.
            if (!docum.IsLoadDynamic)
            {
                SetIsReadOnly(documInfo, true);
                return documInfo;
            }

            var dynamics = new OiDataList<Domain.Document.Info.Dynamic.Dynamic>();

            List<B2NDynamicSheet> sheets = null;
            
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // An empty Filter keeps every sheet; otherwise the first two key characters must
                // be in it. For example, Filter ["03"] keeps keys starting "03", ordered by key
                // and then OrderNum.
                sheets = ctx.DbContext.B2NDynamicSheet.Where
                    (p => p.DocId == docum.DocId && (docum.Filter.Count == 0 || docum.Filter.Contains(p.ReportPartKey.Substring(0, 2)))).OrderBy(o => o.ReportPartKey)
                    .ThenBy(t => t.OrderNum).ToList();
            }

            foreach (var s in sheets)
            {
                var d = new Domain.Document.Info.Dynamic.Dynamic();
                d.SheetKey = s.ReportPartKey;
                d.SheetNum = s.SheetNum;
                d.SheetOrderNum = s.OrderNum;
                // Type 1 marks sheet entries and Type 2 row entries; both go into one list, with
                // all sheets ahead of all rows.
                d.Type = 1;
                dynamics.Add(d);
            }

            {
                List<B2NDynamicRow> rows = null;
                using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
                {
                    rows = ctx.DbContext.B2NDynamicRow.Where
                        (p => p.DocId == docum.DocId && (docum.Filter.Count == 0 || docum.Filter.Contains(p.RowKey.Substring(0, 2)))).OrderBy(t => t.RowKey)
                        .ThenBy(o => o.SheetNum).ThenBy(tt => tt.OrderNum).ToList();
                }

                foreach (var r in rows)
                {
                    var d = new Domain.Document.Info.Dynamic.Dynamic();
                    // The row's sheet key is rebuilt from its first two characters padded with '0'
                    // to twelve, so RowKey "05AB" gives "050000000000". A RowKey shorter than two
                    // characters makes Substring throw.
                    d.SheetKey = r.RowKey.Substring(0, 2).PadRight(12, '0');
                    d.SheetNum = r.SheetNum;
                    d.RowKey = r.RowKey;
                    d.RowNum = r.RowNum;
                    d.RowOrderNum = r.OrderNum;
                    d.Type = 2;
                    dynamics.Add(d);
                }
            }

            {
                using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
                {
                    var cells = new OiDataList<CellInfo>();
                    // Each cell's value comes from the linked large-object row when present,
                    // otherwise from the inline Value. Isedited is turned into 1 or 0, and the
                    // projection runs inside the query.
                    cells.AddRange(ctx.DbContext.B2NDocKeyValue.Include(i => i.B2NSlobObject).Where
                        (p => p.DocId == docum.DocId && (docum.Filter.Count == 0 || docum.Filter.Contains(p.KeyCell.Substring(0, 2)))).Select
                        (dkv => new CellInfo()
                        {
                            Key = dkv.KeyCell,
                            Value = (dkv.B2NSlobObject == null) ? dkv.Value : dkv.B2NSlobObject.ObjValue,
                            IsEdited = (short)((dkv.Isedited) ? 1 : 0)
                        }));

                    LoadProperty(documInfo, DocumentInfo.CellsProperty, cells);
                }

                // The dynamics list is locked before it is attached, and the document itself is
                // locked last.
                SetIsReadOnly(dynamics, true);
                LoadProperty(documInfo, DocumentInfo.DynamicsProperty, dynamics);

                SetIsReadOnly(documInfo, true);
                return documInfo;
            }
        }
    }
}
