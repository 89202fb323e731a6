/*
 * Gives two ways to fill the report stream type edit list. The overload that takes a bool copies
 * every B2N_REPORT_STREAM_TYPE row. The parameterless overload builds six fixed entries from
 * ReportStreamType enum values and hard-coded display texts, without touching the database. Either
 * way each entry is marked old and as a child, so the list treats it as existing data that belongs
 * to it.
 */
using System;
using System.Linq;
using Csla.Server;
using DrasaVex.Domain.FormInspector;

namespace DrasaVex.Server.Factory.Main.SqlServer.FormInspector
{
    [System.Serializable]
    public class ReportStreamTypeEditListFactory : ObjectFactory
    {
        /// <summary>
        /// Maps a table row to an edit object: Id to IdProperty, TypeName to NameProperty and Code
        /// to TypeEnumProperty. LoadProperty sets these values without running business rules or
        /// making the object dirty.
        /// </summary>
        ReportStreamTypeEdit toEdit(B2NReportStreamType src)
        {
            var dest = new ReportStreamTypeEdit();

            LoadProperty(dest, ReportStreamTypeEdit.IdProperty, src.Id);
            LoadProperty(dest, ReportStreamTypeEdit.NameProperty, src.TypeName);
            LoadProperty(dest, ReportStreamTypeEdit.TypeEnumProperty, src.Code);

            MarkOld(dest);
            MarkAsChild(dest);
            return dest;
        }
        public ReportStreamTypeEditList Fetch(bool b)
        {
            var lst = new ReportStreamTypeEditList();
            using (var ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // The whole table is read into memory before the context is disposed. The list
                // keeps whatever order the query returns, since no sorting is applied.
                var L = ctx.DbContext.B2NReportStreamType.ToList();
                foreach (var item in L)
                {
                    lst.Add(toEdit(item));
                }
            }

            return lst;
        }

        /// <summary>
        /// The six entries are added in the order written here, and each one gets an enum value and
        /// two display texts through SetObject.
        /// </summary>
        public ReportStreamTypeEditList Fetch()
        {
            var lst = new ReportStreamTypeEditList();
            var item = new ReportStreamTypeEdit();
            item.SetObject(Domain.Enums.ReportStreamType.Fns, "Отчетность в ФНС", "ФНС");
            MarkOld(item);
            MarkAsChild(item);
            lst.Add(item);

            item = new ReportStreamTypeEdit();
            item.SetObject(Domain.Enums.ReportStreamType.RosStat, "Отчетность в Росстат", "Росстат");
            MarkOld(item);
            MarkAsChild(item);
            lst.Add(item);

            item = new ReportStreamTypeEdit();
            item.SetObject(Domain.Enums.ReportStreamType.Fss, "Страховые взносы в ФСС", "ФСС");
            MarkOld(item);
            MarkAsChild(item);
            lst.Add(item);

            item = new ReportStreamTypeEdit();
            item.SetObject(Domain.Enums.ReportStreamType.FinMarket, "Отчетность организаций финансового рынка (ОФР)", "ОФР, ИФНС");
            MarkOld(item);
            MarkAsChild(item);
            lst.Add(item);

            // These last two items are marked old and child, like the four above.
            item = new ReportStreamTypeEdit();
            item.SetObject(Domain.Enums.ReportStreamType.B2B, "Документы ЭДО B2B (между контрагентами)", "Документы ЭДО B2B");
            MarkOld(item);
            MarkAsChild(item);
            lst.Add(item);

            item = new ReportStreamTypeEdit();
            item.SetObject(Domain.Enums.ReportStreamType.TrustMcd, "Доверенности (МЧД)", "Доверенности");
            MarkOld(item);
            MarkAsChild(item);
            lst.Add(item);

            return lst;
        }
    }
}
