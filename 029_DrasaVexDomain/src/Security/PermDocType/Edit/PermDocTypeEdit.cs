/*
 * Editable CSLA object linking one document type id to a permission multi-block id by its own Guid
 * Id. It declares no rules and no factory of its own.
 */
namespace DrasaVex.Domain.Security.PermDocType.Edit
{
  using System;
  using System.Security.Principal;

  using Csla;
  using Csla.Security;
  using Csla.Serialization;
  using Csla.Core;



  using DrasaVex.Domain.Security.PermMultiBlock.Edit;

  [Serializable]
  public class PermDocTypeEdit : BusinessBase<PermDocTypeEdit>
  {
    #region PropertyInfos
    public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
    public static readonly PropertyInfo<Guid> PermMultiBlockIdProperty = RegisterProperty<Guid>(c => c.PermMultiBlockId);
    public static readonly PropertyInfo<Guid> DocTypeIdProperty = RegisterProperty<Guid>(c => c.DocTypeId);
    #endregion
    
    #region Properties
    public Guid Id
    {
        get { return GetProperty(IdProperty); }
        // SetProperty routes each assignment through CSLA, which marks the object dirty when the
        // value actually changes, so a later save sees the edit.
        set { SetProperty(IdProperty, value); }
    }
    public Guid PermMultiBlockId
    {
        get { return GetProperty(PermMultiBlockIdProperty); }
        set { SetProperty(PermMultiBlockIdProperty, value); }
    }
    public Guid DocTypeId
    {
        get { return GetProperty(DocTypeIdProperty); }
        set { SetProperty(DocTypeIdProperty, value); }
    }
    #endregion
    
  }
}
