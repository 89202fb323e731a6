/*
 * Lists the import or export documents of the external interface tables that match a document's
 * template, INN, KPP, period and correction number, with a count of their cells. The criteria's
 * Template must parse as an integer; otherwise no query runs and an empty read-only list comes
 * back. Both table kinds are projected into the private Row shape so that one loop can build the
 * info items. List-changed events stay off while the list is filled.
 */
using System;
using System.Linq;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.UniInterfaceTable.Criteria;
using DrasaVex.Domain.UniInterfaceTable.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.UniInterfaceTable.Info
{
    /// <summary>
    /// The documents of the universal interface tables that match a document: its form number as the external template, its tax
    /// payer's INN/KPP, period and correction number; the load tables (B2N_EXTERNAL_LOAD_*) for an import, the unload tables for an
    /// export.
    /// </summary>
    public class UniInterfaceTableInfoListFactory : ObjectFactory
    {
        /// <summary>
        /// Common projection for the load and unload queries, so both branches of the conditional
        /// have the same IQueryable&lt;Row&gt; type; the database computes CellCount with a Count
        /// over the related cells.
        /// </summary>
        private class Row
        {
            public int Id;
            public byte? Status;
            public byte? PeriodType;
            public byte? PeriodNo;
            public short? PeriodYear;
            public string Inn;
            public string Kpp;
            public string DocComment;
            public int CellCount;
        }

        public UniInterfaceTableInfoList Fetch(UniInterfaceTableCriteria criteria)
        {
            var list = new UniInterfaceTableInfoList { RaiseListChangedEvents = false };
            SetIsReadOnly(list, false);
            int template;
            if (int.TryParse(criteria.Template, out template))
            {
                // A null KPP in the criteria becomes "", and the queries compare (d.Kpp ?? "")
                // with it, so a null KPP and an empty KPP match each other.
                string inn = criteria.Inn, kpp = criteria.Kpp ?? "";
                byte pType = (byte)criteria.PeriodType, pNo = (byte)criteria.PeriodNo;
                short pYear = (short)criteria.PeriodYear, corrNo = criteria.CorrectionNo;
                using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
                {
                    var db = ctx.DbContext;
                    // Only the query is chosen here; nothing is read until ToList below, which
                    // returns the rows ordered by Id ascending.
                    var rows = criteria.IsImport
                        ? db.B2NExternalLoadDoc.Where(d => d.ExtTemplateId == template && d.Inn == inn && (d.Kpp ?? "") == kpp && d.PeriodType == pType
                                && d.PeriodNo == pNo && d.PeriodYear == pYear && d.CorrectionNumber == corrNo)
                            .Select(d => new Row { Id = d.Id, Status = d.Status, PeriodType = d.PeriodType, PeriodNo = d.PeriodNo, PeriodYear = d.PeriodYear,
                                Inn = d.Inn, Kpp = d.Kpp, DocComment = d.DocComment, CellCount = d.B2NExternalLoadCell.Count() })
                        : db.B2NExternalUnloadDoc.Where(d => d.ExtTemplateId == template && d.Inn == inn && (d.Kpp ?? "") == kpp && d.PeriodType == pType
                                && d.PeriodNo == pNo && d.PeriodYear == pYear && d.CorrectionNumber == corrNo)
                            .Select(d => new Row { Id = d.Id, Status = d.Status, PeriodType = d.PeriodType, PeriodNo = d.PeriodNo, PeriodYear = d.PeriodYear,
                                Inn = d.Inn, Kpp = d.Kpp, DocComment = d.DocComment, CellCount = d.B2NExternalUnloadCell.Count() });
                    foreach (var r in rows.OrderBy(r => r.Id).ToList())
                    {
                        var item = new UniInterfaceTableInfo();
                        LoadProperty(item, UniInterfaceTableInfo.IdProperty, r.Id);
                        // A null status shows as 0, both as the code and in the text.
                        LoadProperty(item, UniInterfaceTableInfo.StatusProperty, r.Status ?? 0);
                        LoadProperty(item, UniInterfaceTableInfo.StatusTextProperty, StatusText(r.Status ?? 0));
                        // PeriodType 1 gives the month prefix and any other value, null included,
                        // gives the period prefix. A null number or year adds nothing to the text,
                        // which leaves two spaces together.
                        LoadProperty(item, UniInterfaceTableInfo.PeriodProperty,
                            (r.PeriodType == 1 ? "месяц " : "период ") + r.PeriodNo + " " + r.PeriodYear);
                        LoadProperty(item, UniInterfaceTableInfo.InnProperty, r.Inn);
                        LoadProperty(item, UniInterfaceTableInfo.KppProperty, r.Kpp);
                        LoadProperty(item, UniInterfaceTableInfo.DocCommentProperty, r.DocComment);
                        LoadProperty(item, UniInterfaceTableInfo.CellCountProperty, r.CellCount);
                        list.Add(item);
                    }
                }
            }
            SetIsReadOnly(list, true);
            list.RaiseListChangedEvents = true;
            return list;
        }

        /// <summary>The status codes the interface-table commands write: 0 unloaded, 1 taken into a document, 2 ready to load, 3 passed on.</summary>
        private static string StatusText(short status)
        {
            // Unknown codes fall through to their number as text, so code 7 is shown as "7".
            switch (status)
            {
                case 0: return "Выгружен";
                case 1: return "Загружен в документ";
                case 2: return "Готов к загрузке";
                case 3: return "Передан";
                default: return status.ToString();
            }
        }
    }
}
