/*
 * Creates a list holding one new tree-container node whose type comes from the criteria and whose
 * label describes it. For most node types it first reads the document form, the report period with
 * its level, the report stream and the taxpayer with its subject. Their ids come from the criteria
 * or from a head document. Batch and relation types skip the database and get a fixed label. The
 * node gets a fresh Guid, its fields are set without property checks, and it is marked as a child
 * before being added.
 */
using System;
using System.Linq;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.TreeContainer.Node.Edit;
using DrasaVex.Domain.TreeContainer.Node.Criteria;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using System.Data.Entity;


namespace DrasaVex.Server.Factory.Main.SqlServer.TreeContainer.Node.Edit
{
    public class TreeContainerNodeEditListFactory : ObjectFactory
    {
        public TreeContainerNodeEditList Fetch(BranchOfficeDocsCriteria criteria)
        {

            // Notifications stay off while the list is built and are switched on just before
            // return.
            var tnelist = new TreeContainerNodeEditList
            {
                RaiseListChangedEvents = false
            };


            B2NDocForm docFormDto = null;
            B2NReportPeriod reportPeriodDto = null;
            B2NReportStream reportStreamDto = null;
            B2NTaxPayer taxPayerDto = null;
            B2NDocument headDocDto = null;

            // The three batch and relation types never read the dtos, so no context is opened for
            // them and the dtos stay null.
            if (criteria.FormType != TreeContainerNodeTypes.BranchOfficeDocBatch
                && criteria.FormType != TreeContainerNodeTypes.BranchOfficeDocRelation
                && criteria.FormType != TreeContainerNodeTypes.PowerOfAttorneyRelation
            )
            {
                using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
                {
                    // A head document's form, period, stream and taxpayer ids replace those in the
                    // criteria. The criteria object passed in is changed, so the caller sees the
                    // new ids.
                    if (criteria.HeadDocId != null)
                    {
                        headDocDto = ctx.DbContext.B2NDocument.FirstOrDefault(d => d.Id == criteria.HeadDocId.Value);
                        criteria.DocFormId = headDocDto.DocFormId;
                        criteria.ReportPeriodId = headDocDto.ReportPeriodId;
                        criteria.ReportStreamId = headDocDto.ReportStreamId;
                        criteria.TaxPayerId = headDocDto.TaxPayerId;
                    }

                    docFormDto = ctx.DbContext.B2NDocForm.FirstOrDefault(s => s.Id == criteria.DocFormId);
                    // The period is loaded with its report level because the labels print the
                    // level name before the period alias.
                    reportPeriodDto = ctx.DbContext.B2NReportPeriod.Include(r => r.B2NReportLevel).FirstOrDefault(s => s.Id == criteria.ReportPeriodId);
                    reportStreamDto = ctx.DbContext.B2NReportStream.FirstOrDefault(s => s.Id == criteria.ReportStreamId);
                    taxPayerDto = ctx.DbContext.B2NTaxPayer.Include(r => r.B2NSubject).FirstOrDefault(s => s.Id == criteria.TaxPayerId);
                }
            }

            // Every call makes a new Id, so two fetches with the same criteria give nodes with
            // different ids.
            var tne = new TreeContainerNodeEdit();
            // BypassPropertyChecks lets the setters assign values without running authorization
            // and business-rule checks.
            using (BypassPropertyChecks(tne))
            {
                tne.Id = Guid.NewGuid();
                tne.NodeType = criteria.FormType;
                tne.Image = NavigatorItemType.NonLeaf;

                if (criteria.FormType == TreeContainerNodeTypes.BranchOfficeDocs)
                {
                    // The taxpayer part prints the INN, then "/KPP" only if KPP is non-empty, in
                    // brackets: Inn 1234567890 with Kpp 123456789 gives "[1234567890/123456789]",
                    // and an empty Kpp gives "[1234567890]". The name uses ShortName, falling back
                    // to FullName when it is empty.
                    tne.Label = string.Format("Декларации подразделений: {0}, {1} {2}, {3}, {4} {5}",
                        docFormDto.AltName,
                        reportPeriodDto.B2NReportLevel.Name, reportPeriodDto.PeriodAlias,
                        reportStreamDto.Name,
                        "[" + taxPayerDto.B2NSubject.Inn + (!string.IsNullOrEmpty(taxPayerDto.B2NSubject.Kpp) ? "/" + taxPayerDto.B2NSubject.Kpp : string.Empty) + "]",
                        (!string.IsNullOrEmpty(taxPayerDto.B2NSubject.ShortName) ? taxPayerDto.B2NSubject.ShortName : taxPayerDto.B2NSubject.FullName)
                    );
                }
                else if (criteria.FormType == TreeContainerNodeTypes.BranchOfficeDocsGroup)
                {
                    // Same fields in the same order as the branch-office label, differing only in
                    // the leading text.
                    tne.Label = string.Format("Группа деклараций комплектов отчётности налогоплательщика: {0}, {1} {2}, {3}, {4} {5}",
                       docFormDto.AltName,
                       reportPeriodDto.B2NReportLevel.Name, reportPeriodDto.PeriodAlias,
                       reportStreamDto.Name,
                       "[" + taxPayerDto.B2NSubject.Inn + (!string.IsNullOrEmpty(taxPayerDto.B2NSubject.Kpp) ? "/" + taxPayerDto.B2NSubject.Kpp : string.Empty) + "]",
                       (!string.IsNullOrEmpty(taxPayerDto.B2NSubject.ShortName) ? taxPayerDto.B2NSubject.ShortName : taxPayerDto.B2NSubject.FullName)
                   );
                }
                else if (criteria.FormType == TreeContainerNodeTypes.TaxPayerDocs)
                {
                    // Only the taxpayer is used, shown in the same bracket-and-name form as above.
                    tne.Label = string.Format("Список документов: {0}, {1} (с обособленными подразделениями)",
                        "[" + taxPayerDto.B2NSubject.Inn + (!string.IsNullOrEmpty(taxPayerDto.B2NSubject.Kpp) ? "/" + taxPayerDto.B2NSubject.Kpp : string.Empty) + "]",
                        (!string.IsNullOrEmpty(taxPayerDto.B2NSubject.ShortName) ? taxPayerDto.B2NSubject.ShortName : taxPayerDto.B2NSubject.FullName)
                    );
                }
                else if (criteria.FormType == TreeContainerNodeTypes.PowerOfAttorneyList)
                {
                    tne.Label = string.Format("Список доверенностей МЧД: {0}, {1}",
                        "[" + taxPayerDto.B2NSubject.Inn + (!string.IsNullOrEmpty(taxPayerDto.B2NSubject.Kpp) ? "/" + taxPayerDto.B2NSubject.Kpp : string.Empty) + "]",
                        (!string.IsNullOrEmpty(taxPayerDto.B2NSubject.ShortName) ? taxPayerDto.B2NSubject.ShortName : taxPayerDto.B2NSubject.FullName)
                    );
                }
                else if (criteria.FormType == TreeContainerNodeTypes.TaxPayerDocRelation)
                {
                    // Shows the bracketed INN/KPP and the report stream name, without the taxpayer
                    // name.
                    tne.Label = string.Format("Список документов : {0}, комплект {1}",
                        "[" + taxPayerDto.B2NSubject.Inn + (!string.IsNullOrEmpty(taxPayerDto.B2NSubject.Kpp) ? "/" + taxPayerDto.B2NSubject.Kpp : string.Empty) + "]",
                        reportStreamDto.Name
                    );
                }
                else if (criteria.FormType == TreeContainerNodeTypes.BranchOfficeDocRelation)
                {
                    // With no arguments string.Format returns the text unchanged. A form type not
                    // named in these branches leaves Label unset.
                    tne.Label = string.Format("Список документов");
                }
                else if (criteria.FormType == TreeContainerNodeTypes.BranchOfficeDocBatch)
                {
                    tne.Label = string.Format("Группа документов");
                }
                else if (criteria.FormType == TreeContainerNodeTypes.PowerOfAttorneyRelation)
                {
                    tne.Label = string.Format("Группа документов - Реестр МЧД");
                }
            }
            // MarkAsChild makes the node behave as a child object of the list it is added to.
            MarkAsChild(tne);
            tnelist.Add(tne);

            tnelist.RaiseListChangedEvents = true;
            return tnelist;
        }
    }
}
