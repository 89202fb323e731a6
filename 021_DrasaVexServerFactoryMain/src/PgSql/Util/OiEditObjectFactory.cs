/*
 * Serves as the base for editable-object factories, where saving is refused by default. Subclasses
 * that override Update reuse PerformStandardUpdate to reach their insert or update delegate.
 */
namespace DrasaVex.Server.Factory.Main.PgSql.Util
{
    using Csla;
    using Csla.Server;
    using Csla.Data.EF6;
    using System.ComponentModel.DataAnnotations;

    using DrasaVex.Server.Factory.Main.PgSqlServer;

    public partial class OiEditObjectFactory<TRecord> : ObjectFactory
         where TRecord : BusinessBase<TRecord>
    {
        public virtual TRecord Update(TRecord aObj)
        {
            // The message names the concrete factory that was asked to save.
            throw new System.NotSupportedException(GetType().Name + " не сохраняет объекты.");
        }

        /// <summary>Inserts a new object, updates a changed one, and marks it saved.</summary>
        protected TRecord PerformStandardUpdate(TRecord aObj, System.Action<TRecord> aInsert, System.Action<TRecord> aUpdate)
        {
            // A new object is inserted even when unchanged, and an old, clean object triggers
            // neither delegate.
            if (aObj.IsNew)
                aInsert(aObj);
            else if (aObj.IsDirty)
                aUpdate(aObj);
            MarkOld(aObj);
            return aObj;
        }
    }
}
