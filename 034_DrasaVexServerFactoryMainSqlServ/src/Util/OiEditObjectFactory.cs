using Csla;
using Csla.Server;

namespace DrasaVex.Server.Factory.Main.SqlServer.Util
{
  /// <summary>
  /// This generic base has no members of its own. It ties each factory to a CSLA BusinessBase
  /// record type.
  /// </summary>
  public class OiEditObjectFactory<TRecord> : ObjectFactory where TRecord : BusinessBase<TRecord>
  {
    /// <summary>Deletes a deleted object (when a delete is given), inserts a new one, updates a changed one, and marks it saved.</summary>
    protected TRecord PerformStandardUpdate(TRecord aObj, System.Action<TRecord> aInsert, System.Action<TRecord> aUpdate, System.Action<TRecord> aDelete = null)
    {
      if (aObj.IsDeleted && aDelete != null)
      {
        if (!aObj.IsNew) aDelete(aObj);
        MarkNew(aObj);
        return aObj;
      }
      if (aObj.IsNew)
        aInsert(aObj);
      else if (aObj.IsDirty)
        aUpdate(aObj);
      MarkOld(aObj);
      return aObj;
    }
  }
}
