/*
 * Builds an Entity Framework query over documents from the criteria in a search command, then
 * turns the results into read-only grid rows. The base query picks documents by the IsLast flag
 * and by either a document type or a type group. Each further criterion is added only when it
 * carries a value, so unset fields do not narrow the result. Organisation name and address filters
 * go through the tax payer for declarations and through the installation otherwise. When IsLast is
 * false, the rows are reduced to one per document type by one of two correction-number rules.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.Document.Info;
using DrasaVex.Domain.EmployeePosition.Info;
using DrasaVex.Domain.Envoy.Info;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Server.Factory.Main.SqlServer.Document.Command
{
    public class SearchDocumentCommandFactory : ObjectFactory
    {
        public IList Execute(SearchDocumentCommand cmd)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var result = ctx.DbContext.B2NDocument.AsQueryable();

                // With IsDocTypeGroup set, DocTypeId is treated as a group Id and matched against
                // the type's group links instead of the document's own type.
                if (cmd.IsDocTypeGroup)
                {
                    result = (from d in ctx.DbContext.B2NDocument where d.IsLast == cmd.IsLast && d.B2NDocType.B2NDocTypeGroupDocType.Any(f => f.DocTypeGroupId == cmd.DocTypeId) select d);
                }
                else
                {
                    result = (from d in ctx.DbContext.B2NDocument where d.IsLast == cmd.IsLast && d.DocTypeId == cmd.DocTypeId select d);
                }

                if (cmd.TemplateId!=null && cmd.TemplateId!=String.Empty)
                {
                    result = result.Where(d => d.B2NDocForm.DocFormNum == cmd.TemplateId);
                }

                if (cmd.DocId != null && cmd.DocId != Guid.Empty)
                {
                    result = result.Where(d => d.Id == cmd.DocId);
                }
                
                // Whitespace-only names are ignored. Contains becomes a substring match in the
                // query and is tested against both the full and the short organisation name.
                if (!string.IsNullOrWhiteSpace(cmd.OrgName))
                {
                    if (cmd.DocGroup == DocumentGroup.Declaration)
                    {
                        result =
                            result.Where(
                                d =>
                                d.B2NTaxPayer.B2NOrganization.FullName.Contains(cmd.OrgName) ||
                                d.B2NTaxPayer.B2NOrganization.ShortName.Contains(cmd.OrgName));
                    }
                    else
                    {
                        result =
                            result.Where(
                                d =>
                                d.B2NInstallation.B2NOrganization.FullName.Contains(cmd.OrgName) ||
                                d.B2NInstallation.B2NOrganization.ShortName.Contains(cmd.OrgName));
                    }
                }

                if (!string.IsNullOrWhiteSpace(cmd.OrgAddress))
                {
                    if (cmd.DocGroup == DocumentGroup.Declaration)
                    {
                        result = result.Where(d => d.B2NTaxPayer.Address.ShortAddress.Contains(cmd.OrgAddress));
                    }
                    else
                    {
                        result = result.Where(d => d.B2NInstallation.Address.ShortAddress.Contains(cmd.OrgAddress));
                    }
                }

                // An instance number of zero means no filter.
                if (cmd.InstanceNo != 0)
                {
                    result = result.Where(d => d.InstanceNo == cmd.InstanceNo);
                }

                if (cmd.ItogDate != null)
                {
                    result = result.Where(d => d.DocDate == cmd.ItogDate);
                }

                if (cmd.StreamId != null && cmd.StreamId != Guid.Empty)
                {
                    result = result.Where(d => d.StreamsId == cmd.StreamId);
                }

                if (cmd.TaxPayerId != null && cmd.TaxPayerId != Guid.Empty)
                {
                    result = result.Where(d => d.TaxPayerId == cmd.TaxPayerId);
                }
                if (cmd.aType != null && cmd.aType != Guid.Empty)
                {
                    result = result.Where(d => d.DocTypeId == cmd.aType);
                }

                if (cmd.TemplateId != null && cmd.TemplateId != string.Empty)
                {
                    result = result.Where(d => d.B2NDocForm.DocFormNum == cmd.TemplateId);
                }

                // -1 means any correction; any other value, including 0, must match exactly.
                if (cmd.CorrectionNumber != -1)
                {
                    result = result.Where(d => d.CorrectionNumber == cmd.CorrectionNumber);
                }

                if (result == null)
                {
                    return new ReadOnlyCollection<DocumentGridInfo>(new List<DocumentGridInfo>());
                }

                // For non-last searches the rows are collapsed per document type, and Correction
                // chooses how.
                if (cmd.IsLast == false)
                {
                    // With Correction at -1, every row whose correction number equals the largest
                    // in its type group is kept, so ties survive: a type with corrections 0, 1, 1
                    // yields both rows numbered 1. The grouping runs in memory after ToList.
                    if (cmd.Correction == -1)
                    {
                        var res = result.ToList();

                        res = res.GroupBy(d => d.DocTypeId)
                                    .SelectMany(d => d.Where(f => f.CorrectionNumber == d.Max(m => m.CorrectionNumber)))
                                    .ToList();

                        return new ReadOnlyCollection<DocumentGridInfo>(MapHelpers.MapDocumentGridInfo(res, cmd.AllRelatedDocs));
                    }
                    else
                    {
                        // Otherwise the rows are mapped first and merged into a dictionary keyed
                        // by type, keeping one row per type. The string CorrectionNumber of each
                        // mapped row is parsed as an integer for the comparison.
                        var infoRes = MapHelpers.MapDocumentGridInfo(result.ToList(), cmd.AllRelatedDocs);
                        Dictionary<Guid, DocumentGridInfo> mresult = new Dictionary<Guid, DocumentGridInfo>();

                        foreach (DocumentGridInfo d in infoRes)
                        {
                            // The first row seen for a type is stored unchanged.
                            if (!mresult.ContainsKey(d.DocTypeId))
                            {
                                mresult.Add(d.DocTypeId, d);
                            }
                            else
                            {
                                DocumentGridInfo dc = mresult[d.DocTypeId];
                                // If the stored number is not "0" and the new row's number is
                                // larger, the new row replaces the stored one but takes the older
                                // number padded to two digits: stored "3" and new "5" give the new
                                // row labelled "03". Otherwise the stored row stays and its own
                                // number is padded, so "3" becomes "03".
                                if (dc.CorrectionNumber != "0")
                                {
                                    int dcn = Int32.Parse(dc.CorrectionNumber.ToString());
                                    int dn = Int32.Parse(d.CorrectionNumber.ToString());
                                    if (dn > dcn)
                                    {
                                        string tmpCorNumber = dc.CorrectionNumber.ToString();
                                        mresult[d.DocTypeId] = d;
                                        mresult[d.DocTypeId].CorrectionNumber =
                                            tmpCorNumber.PadLeft(2, Char.Parse("0"));
                                    }
                                    else
                                    {

                                        mresult[d.DocTypeId].CorrectionNumber =
                                            dc.CorrectionNumber.ToString().PadLeft(2, Char.Parse("0"));
                                    }
                                }
                                else
                                {
                                    // When the stored row shows "0", the later row replaces it and
                                    // is also labelled "0", so once a type holds "0" it keeps "0".
                                    d.CorrectionNumber = "0";
                                    mresult[d.DocTypeId] = d;
                                }
                            }
                        }
                        List<DocumentGridInfo> total = new List<DocumentGridInfo>();
                        foreach (KeyValuePair<Guid, DocumentGridInfo> l in mresult)
                        {
                            total.Add(l.Value);

                        }
                        return new ReadOnlyCollection<DocumentGridInfo>(total);
                    }
                }

                else
                {
                    // When IsLast is true, every matching row is returned, mapped with the
                    // AllRelatedDocs flag.
                    return new ReadOnlyCollection<DocumentGridInfo>(MapHelpers.MapDocumentGridInfo(result.ToList(), cmd.AllRelatedDocs));
                }
            }
        }
    }
}
