/*
 * Editable CSLA list of PermDocTypeEdit items with no members of its own. Its ObjectFactory
 * attribute sends data portal calls to the named SQL Server factory class.
 */
namespace DrasaVex.Domain.Security.PermDocType.Edit
{
  using System;
  using System.Security.Principal;

  using Csla;
  using Csla.Security;
  using Csla.Serialization;
  using Csla.Server;
  using Csla.Core;



  using DrasaVex.Domain.Security.PermMultiBlock.Edit;

  [Serializable]
  [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Security.PermDocType.Edit.PermDocTypeEditListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
  public class PermDocTypeEditList : BusinessListBase<PermDocTypeEditList, PermDocTypeEdit>
  {

  }
}
