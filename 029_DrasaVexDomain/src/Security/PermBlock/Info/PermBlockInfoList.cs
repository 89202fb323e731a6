/*
 * Read-only CSLA list of PermBlockInfo items that adds no members and declares no ObjectFactory
 * attribute.
 */
namespace DrasaVex.Domain.Security.PermBlock.Info
{
  using System;
  using System.Security.Principal;

  using Csla;
  using Csla.Security;
  using Csla.Serialization;
  using Csla.Core;



  using DrasaVex.Domain.Security.Enum;

  [Serializable]
  public class PermBlockInfoList : ReadOnlyListBase<PermBlockInfoList, PermBlockInfo>
  {

  }
}
