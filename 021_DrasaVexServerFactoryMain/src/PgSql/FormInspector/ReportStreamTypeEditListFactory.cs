/*
 * Builds lists of report stream types in two ways. Fetch(bool) reads every stream type row from
 * the database and maps it with toEdit. Fetch() makes a fixed list of four entries in code,
 * without touching the database. In both lists the children are marked old and child, so they
 * count as existing, clean items owned by their list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.FormInspector;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.FormInspector
{
    using ReportStreamType = DrasaVex.Domain.Enums.ReportStreamType;

    [Serializable]
    public class ReportStreamTypeEditListFactory : Csla.Server.ObjectFactory
    {
        /// <summary>
        /// Copies id, type name and code into a new edit object through LoadProperty, which skips
        /// its property rules, then marks it old and child.
        /// </summary>
        private ReportStreamTypeEdit toEdit(B2NReportStreamType src)
        {
            var lt = new ReportStreamTypeEdit();
            this.LoadProperty(lt, ReportStreamTypeEdit.IdProperty, src.Id);
            this.LoadProperty(lt, ReportStreamTypeEdit.NameProperty, src.TypeName);
            this.LoadProperty(lt, ReportStreamTypeEdit.TypeEnumProperty, src.Code);

            this.MarkOld(lt);
            this.MarkAsChild(lt);

            return lt;
        }

        /// <summary>
        /// The rows come back in whatever order the database returns, because there is no OrderBy.
        /// </summary>
        public ReportStreamTypeEditList Fetch(bool b)
        {
            var lst = new ReportStreamTypeEditList();
            using (var cntr = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                IList<B2NReportStreamType> a = cntr.DbContext.B2NReportStreamType.ToList();
                foreach (var o in a)
                    lst.Add(toEdit(o));
            }
            return lst;
        }

        /// <summary>
        /// The four entries come in the order Fns, RosStat, Fss, FinMarket; each is set through
        /// SetObject with an enum value and two display strings.
        /// </summary>
        public ReportStreamTypeEditList Fetch()
        {
            var lst = new ReportStreamTypeEditList();
            var typeEdit = new ReportStreamTypeEdit();
            typeEdit.SetObject(ReportStreamType.Fns, "Отчетность в ФНС", "ИФНС");
            // Each object is marked old and child right after SetObject, so the values it just set
            // do not leave it dirty or new.
            MarkOld(typeEdit);
            MarkAsChild(typeEdit);
            lst.Add(typeEdit);
            typeEdit = new ReportStreamTypeEdit();
            typeEdit.SetObject(ReportStreamType.RosStat, "Отчетность в Росстат", "Росстат");
            MarkOld(typeEdit);
            MarkAsChild(typeEdit);
            lst.Add(typeEdit);

            typeEdit = new ReportStreamTypeEdit();
            typeEdit.SetObject(ReportStreamType.Fss, "Страховые взносы в ФСС", "ФСС");
            MarkOld(typeEdit);
            MarkAsChild(typeEdit);
            lst.Add(typeEdit);
            typeEdit = new ReportStreamTypeEdit();
            typeEdit.SetObject(ReportStreamType.FinMarket, "Отчетность организаций финансового рынка (ОФР)",
                "ОФР, ИФНС");
            MarkOld(typeEdit);
            MarkAsChild(typeEdit);
            lst.Add(typeEdit);
            return lst;
        }
    }
}
