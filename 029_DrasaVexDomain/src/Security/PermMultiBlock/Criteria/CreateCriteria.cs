/*
 * Serializable criteria carrying an area type, order number, block id and block type for a data
 * portal call. The auto-properties do no checking, and any value left unset keeps its default.
 */
namespace DrasaVex.Domain.Security.PermMultiBlock.Criteria
{
  using System;
  using System.Security.Principal;

  using Csla;
  using Csla.Security;
  using Csla.Serialization;
  using Csla.Core;

  using DrasaVex.Domain.Security.PermBlock.Info;
  using DrasaVex.Domain.Security.Enum;

  [Serializable]
  public class CreateCriteria : CriteriaBase<CreateCriteria>
  {
      #region Properties
      public PermissionDocAreaType AreaType { get; set; }
      public int OrderNum { get; set; }
      public Guid PermBlockId { get; set; }
      public PermissionBlockType BlockType { get; set; }
      #endregion

  }
}
