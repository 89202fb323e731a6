/*
 * Builds the single-node list that heads a container in the main tree: one TreeContainerNodeEdit
 * whose label text depends on criteria.FormType. For every form type except the three registry
 * types tested below, the document form, report period (with its report level), report stream and
 * taxpayer (with its subject) are first read from B2PgDbContext by the ids in the criteria. When a
 * head document id is given and that document is found, its ids replace the ones in the criteria
 * before those reads. The list is filled with change events off and returned with them on again.
 */
using System;
using System.Linq;
using Csla;
using Csla.Server;
using DrasaVex.Domain;
using System.Security.Principal;
using DrasaVex.Domain.TreeContainer.Node.Criteria;
using Csla.Data.EF6;
using System.Data.Entity;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.TreeContainer.Node.Edit
{
    /// <summary>
    /// Фабрика для вычитывания списка контейнеров с узлами главного дерева
    /// </summary>
    public class TreeContainerNodeEditListFactory : ObjectFactory
    {
        /// <summary>
        /// Основной метод вычитывания данных
        /// </summary>
        public Domain.TreeContainer.Node.Edit.TreeContainerNodeEditList Fetch(BranchOfficeDocsCriteria criteria)
        {
            // The list carries exactly one node, and its change notifications stay off until that
            // node has been added.
            var r = new Domain.TreeContainer.Node.Edit.TreeContainerNodeEditList();
            r.RaiseListChangedEvents = false;

            B2NDocForm DocForm = null;
            B2NReportPeriod ReportPeriod = null;
            B2NReportStream ReportStream = null;
            B2NTaxPayer TaxSubject = null;
            B2NDocument doc = null;

            // These three registry form types get fixed labels that use no database data, so the
            // lookups are skipped for them and the four records stay null.
            if (criteria.FormType != Domain.Enums.TreeContainerNodeTypes.TreeContainerNodeTypeDocumentsRegistryMutualIndividual &&
                criteria.FormType != Domain.Enums.TreeContainerNodeTypes.TreeContainerNodeTypeDocumentsRegistryEnterpriseLegalEntity &&
                criteria.FormType != Domain.Enums.TreeContainerNodeTypes.TreeContainerNodeTypeDocumentsRegistryMchdEnterpriseLegalEntity
                )
            {


            //Получаем объекты относящиеся к кретерию
            using (var ctx = ContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // A head document, when given, decides the form, period, stream and taxpayer; if
                // no document has that id, the ids already in the criteria are used as they are.
                if (criteria.HeadDocId != null)
                {
                    doc = ctx.DbContext.B2NDocument.FirstOrDefault(d => d.Id == criteria.HeadDocId.Value);
                    if (doc != null)
                    {
                        // These assignments change the caller's criteria object, so the ids taken
                        // from the document remain on it after Fetch returns.
                        criteria.DocFormId = doc.DocFormId;
                        criteria.ReportPeriodId = doc.ReportPeriodId;
                        criteria.ReportStreamId = doc.ReportStreamId;
                        criteria.TaxPayerId = doc.TaxPayerId;
                    }
                }
                // Each lookup yields null when no row matches its id; Include loads the related
                // report level and subject in the same query because the labels read their names.
                DocForm = ctx.DbContext.B2NDocForm
                    .FirstOrDefault(s => s.Id == criteria.DocFormId);
                ReportPeriod = ctx.DbContext.B2NReportPeriod
                    .Include(x => x.B2NReportLevel)
                    .FirstOrDefault(s => s.Id == criteria.ReportPeriodId);
                ReportStream = ctx.DbContext.B2NReportStream
                    .FirstOrDefault(s => s.Id == criteria.ReportStreamId);
                TaxSubject = ctx.DbContext.B2NTaxPayer
                    .Include(x => x.B2NSubject)
                    .FirstOrDefault(s => s.Id == criteria.TaxPayerId);
            }
            }

            // The node gets a fresh Guid on every call, so two fetches with equal criteria return
            // nodes with different ids.
            var c = new Domain.TreeContainer.Node.Edit.TreeContainerNodeEdit();
            // BypassPropertyChecks lets the properties below be set without running the node's
            // business and authorization rules.
            using (BypassPropertyChecks(c))
            {
                c.Id = Guid.NewGuid();

                c.NodeType = criteria.FormType;

                c.Image = Domain.Enums.NavigatorItemType.NavigatorItemTypeBook;

                // The taxpayer part of a label is [INN], with /KPP added only when KPP is not
                // empty: INN 7701 with KPP 0101 gives [7701/0101], and an empty KPP gives [7701].
                // The name shown is the short name, or the full name when the short one is empty.
                if (criteria.FormType == Domain.Enums.TreeContainerNodeTypes.TreeContainerNodeTypeAllDocsByBranchOfficeFormTypeDecl)
                {
                    c.Label = string.Format("Декларации подразделений: {0}, {1} {2}, {3}, {4} {5}",
              DocForm.AltName,
              ReportPeriod.B2NReportLevel.Name,
              ReportPeriod.PeriodAlias,
              ReportStream.Name,
              "[" + TaxSubject.B2NSubject.Inn + (!string.IsNullOrEmpty(TaxSubject.B2NSubject.Kpp) ? "/" + TaxSubject.B2NSubject.Kpp : string.Empty) + "]",
                  !string.IsNullOrEmpty(TaxSubject.B2NSubject.ShortName) ? TaxSubject.B2NSubject.ShortName : TaxSubject.B2NSubject.FullName
              );
                }
                else if (criteria.FormType == Domain.Enums.TreeContainerNodeTypes.TreeContainerNodeTypeAllDocsByBranchOfficeFormTypeStatment)
                {

                    c.Label = string.Format("Группа деклараций комплектов отчётности налогоплательщика: {0}, {1} {2}, {3}, {4} {5}",
              DocForm.AltName,
              ReportPeriod.B2NReportLevel.Name,
              ReportPeriod.PeriodAlias,
              ReportStream.Name,
              "[" + TaxSubject.B2NSubject.Inn + (!string.IsNullOrEmpty(TaxSubject.B2NSubject.Kpp) ? "/" + TaxSubject.B2NSubject.Kpp : string.Empty) + "]",
                    !string.IsNullOrEmpty(TaxSubject.B2NSubject.ShortName) ? TaxSubject.B2NSubject.ShortName : TaxSubject.B2NSubject.FullName
              );
                }
                else if (criteria.FormType == Domain.Enums.TreeContainerNodeTypes.TreeContainerNodeTypeDocumentsRegistryDocuments)
                {
                    c.Label = string.Format("Список документов: {0}, {1} (с обособленными подразделениями)",
                        "[" + TaxSubject.B2NSubject.Inn + (!string.IsNullOrEmpty(TaxSubject.B2NSubject.Kpp) ? "/" + TaxSubject.B2NSubject.Kpp : string.Empty) + "]",
                        !string.IsNullOrEmpty(TaxSubject.B2NSubject.ShortName) ? TaxSubject.B2NSubject.ShortName : TaxSubject.B2NSubject.FullName
                        );
                }
                else if (criteria.FormType == Domain.Enums.TreeContainerNodeTypes.TreeContainerNodeTypeDocumentsRegistryMchdDocuments)
                {
                    c.Label = string.Format("Список доверенностей МЧД: {0}, {1}",
                        "[" + TaxSubject.B2NSubject.Inn + (!string.IsNullOrEmpty(TaxSubject.B2NSubject.Kpp) ? "/" + TaxSubject.B2NSubject.Kpp : string.Empty) + "]",
                        !string.IsNullOrEmpty(TaxSubject.B2NSubject.ShortName) ? TaxSubject.B2NSubject.ShortName : TaxSubject.B2NSubject.FullName
                        );
                }
                else if (criteria.FormType == Domain.Enums.TreeContainerNodeTypes.TreeContainerNodeTypeAllDocsByDocFlow)
                {
                    // Unlike the labels above, this one shows the taxpayer codes and the report
                    // stream name but not the taxpayer's name.
                    c.Label = string.Format("Список документов : {0}, комплект {1}",
                        "[" + TaxSubject.B2NSubject.Inn + (!string.IsNullOrEmpty(TaxSubject.B2NSubject.Kpp) ? "/" + TaxSubject.B2NSubject.Kpp : string.Empty) + "]",
                        ReportStream.Name
                        );
                }
                else if (criteria.FormType == Domain.Enums.TreeContainerNodeTypes.TreeContainerNodeTypeDocumentsRegistryMutualIndividual)
                {
                    // The format string has no placeholders, so the extra argument is ignored and
                    // the label is the literal text.
                    c.Label = string.Format("Список документов", string.Empty
                        );
                }
                else if (criteria.FormType == Domain.Enums.TreeContainerNodeTypes.TreeContainerNodeTypeDocumentsRegistryEnterpriseLegalEntity)
                {
                    c.Label = string.Format("Группа документов", string.Empty
                        );
                }
                else if (criteria.FormType == Domain.Enums.TreeContainerNodeTypes.TreeContainerNodeTypeDocumentsRegistryMchdEnterpriseLegalEntity)
                {
                    c.Label = string.Format("Группа документов - Реестр МЧД", string.Empty
                        );
                }
            }

            // MarkAsChild flags the node as a child of the list; a FormType that matched none of
            // the branches above reaches this point with no label set.
            MarkAsChild(c);

            r.Add(c);

            // Events are switched back on only after the node is added, so the Add itself raised
            // no ListChanged notification.
            r.RaiseListChangedEvents = true;

            return r;
        }
    }
}
