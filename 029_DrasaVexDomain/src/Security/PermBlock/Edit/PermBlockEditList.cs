/*
 * Static entry points for loading or deleting all editable permission blocks of one role id; both
 * pass that Guid to the CSLA data portal, which the ObjectFactory attribute routes to the named
 * SQL Server factory class.
 */
namespace DrasaVex.Domain.Security.PermBlock.Edit
{
  using System;
  using System.Security.Principal;

  using Csla;
  using Csla.Security;
  using Csla.Serialization;
  using Csla.Server;
  using Csla.Core;



  using DrasaVex.Domain.Security.Enum;
  using DrasaVex.Domain.Security.PermMultiBlock.Edit;

  [Serializable]
  [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Security.PermBlock.Edit.PermBlockEditListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
  public class PermBlockEditList : BusinessListBase<PermBlockEditList, PermBlockEdit>
  {
    public static void DeleteAll(Guid roleId)
    {
      // Deletion is a static portal call, so no list instance has to be fetched first.
      DataPortal.Delete<PermBlockEditList>(roleId);
    }


    public static PermBlockEditList Get(Guid roleId)
    {
      return DataPortal.Fetch<PermBlockEditList>(roleId);
    }
    
  }
}
