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
  }
}
