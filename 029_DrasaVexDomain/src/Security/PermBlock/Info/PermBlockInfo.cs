/*
 * Read-only CSLA view of one permission block, loaded through the data portal by the SQL Server
 * factory named in its attribute. Its registered properties hold ids, block and area types, an
 * order number, five M/V integer pairs and a list of multi-blocks. GetValue and GetMask pick one
 * member of a pair by PermissionItemType. GetValueForDoc searches the multi-blocks for a document
 * type, and GetKey builds a short prefixed string from a block type. GetBasePermBlock fetches one
 * block with a base criteria object.
 */
namespace DrasaVex.Domain.Security.PermBlock.Info
{
  using System;
  using System.Linq;
  using System.Security.Principal;

  using Csla;
  using Csla.Security;
  using Csla.Serialization;
  using Csla.Server;
  using Csla.Core;



  using DrasaVex.Domain.Security.Enum;
  using DrasaVex.Domain.Security.PermMultiBlock.Info;
  using DrasaVex.Domain.Security.PermBlock.Criteria;

  [Serializable]
  [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Security.PermBlock.Info.PermBlockInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
  public class PermBlockInfo : ReadOnlyBase<PermBlockInfo>
  {
    #region PropertyInfos
    /// <summary>
    /// Each PropertyInfo registers a managed field with CSLA. The getters below read through
    /// GetProperty, and the class has no setters, so values are set while the object is loaded, not
    /// by callers.
    /// </summary>
    public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
    public static readonly PropertyInfo<Guid> RoleIdProperty = RegisterProperty<Guid>(c => c.RoleId);
    public static readonly PropertyInfo<PermissionBlockType> BlockTypeProperty = RegisterProperty<PermissionBlockType>(c => c.BlockType);
    public static readonly PropertyInfo<PermissionBlockAreaType> AreaTypeProperty = RegisterProperty<PermissionBlockAreaType>(c => c.AreaType);
    public static readonly PropertyInfo<int> OrderNumProperty = RegisterProperty<int>(c => c.OrderNum);
    public static readonly PropertyInfo<int> M1Property = RegisterProperty<int>(c => c.M1);
    public static readonly PropertyInfo<int> V1Property = RegisterProperty<int>(c => c.V1);
    public static readonly PropertyInfo<int> M2Property = RegisterProperty<int>(c => c.M2);
    public static readonly PropertyInfo<int> V2Property = RegisterProperty<int>(c => c.V2);
    public static readonly PropertyInfo<int> M3Property = RegisterProperty<int>(c => c.M3);
    public static readonly PropertyInfo<int> V3Property = RegisterProperty<int>(c => c.V3);
    public static readonly PropertyInfo<int> M4Property = RegisterProperty<int>(c => c.M4);
    public static readonly PropertyInfo<int> V4Property = RegisterProperty<int>(c => c.V4);
    public static readonly PropertyInfo<int> M5Property = RegisterProperty<int>(c => c.M5);
    public static readonly PropertyInfo<int> V5Property = RegisterProperty<int>(c => c.V5);
    /// <summary>
    /// MultiBlocks can be null; GetValueForDoc checks for that before it searches.
    /// </summary>
    public static readonly PropertyInfo<PermMultiBlockInfoList> MultiBlocksProperty = RegisterProperty<PermMultiBlockInfoList>(c => c.MultiBlocks);
    #endregion
    
    #region Properties
    public Guid Id
    {
        get { return GetProperty(IdProperty); }
    }
    public Guid RoleId
    {
        get { return GetProperty(RoleIdProperty); }
    }
    public PermissionBlockType BlockType
    {
        get { return GetProperty(BlockTypeProperty); }
    }
    public PermissionBlockAreaType AreaType
    {
        get { return GetProperty(AreaTypeProperty); }
    }
    public int OrderNum
    {
        get { return GetProperty(OrderNumProperty); }
    }
    public int M1
    {
        get { return GetProperty(M1Property); }
    }
    public int V1
    {
        get { return GetProperty(V1Property); }
    }
    public int M2
    {
        get { return GetProperty(M2Property); }
    }
    public int V2
    {
        get { return GetProperty(V2Property); }
    }
    public int M3
    {
        get { return GetProperty(M3Property); }
    }
    public int V3
    {
        get { return GetProperty(V3Property); }
    }
    public int M4
    {
        get { return GetProperty(M4Property); }
    }
    public int V4
    {
        get { return GetProperty(V4Property); }
    }
    public int M5
    {
        get { return GetProperty(M5Property); }
    }
    public int V5
    {
        get { return GetProperty(V5Property); }
    }
    public PermMultiBlockInfoList MultiBlocks
    {
        get { return GetProperty(MultiBlocksProperty); }
    }
    #endregion
    
    #region HardCoded
    /// <summary>
    /// GlobalRoot gives "g". UserRoot gives "u" plus the current user's UserId. TaxPayerBlock,
    /// BranchBlock and ReportStreamBlock give "t", "b" or "s" followed by permObjId in its default
    /// string form.
    /// </summary>
    public static string GetKey(PermissionBlockType blockType , Guid permObjId)
    {
      switch (blockType)
      {
        case PermissionBlockType.GlobalRoot:
          return "g";
        case PermissionBlockType.UserRoot:
          // permObjId is ignored in this case. The cast throws InvalidCastException if the current
          // principal's identity is not a B2NIdentity.
          return "u" + ((B2NIdentity)ApplicationContext.User.Identity).UserId;
        case PermissionBlockType.TaxPayerBlock:
          return "t" + permObjId;
        case PermissionBlockType.BranchBlock:
          return "b" + permObjId;
        case PermissionBlockType.ReportStreamBlock:
          return "s" + permObjId;
      }
      // Reached by any block type that has no case above, so those types share one empty key.
      return string.Empty;
    }

    public static PermBlockInfo GetBasePermBlock()
    {
      // FetchBaseCriteria is built with no arguments here, so the factory decides which block it
      // returns.
      return DataPortal.Fetch<PermBlockInfo>(new FetchBaseCriteria());
    }
    /// <summary>
    /// Global, TaxPayer, Branch, ReportStream and Docs map to V1 through V5 in that order, so for
    /// example Branch returns V3. Any other value throws ArgumentOutOfRangeException.
    /// </summary>
    public int GetValue(PermissionItemType pit)
    {
      switch (pit)
      {
        case PermissionItemType.Global:
          return V1;
        case PermissionItemType.TaxPayer:
          return V2;
        case PermissionItemType.Branch:
          return V3;
        case PermissionItemType.ReportStream:
          return V4;
        case PermissionItemType.Docs:
          return V5;
        default:
          throw new ArgumentOutOfRangeException("pit", pit, null);
      }
    }
    /// <summary>
    /// Uses the same order as GetValue over M1 through M5, so both methods return the two halves of
    /// one pair for a given item type. A change to either mapping has to be mirrored in the other.
    /// </summary>
    public  int GetMask(PermissionItemType pit)
    {
      switch (pit)
      {
        case PermissionItemType.Global:
          return M1;
        case PermissionItemType.TaxPayer:
          return M2;
        case PermissionItemType.Branch:
          return M3;
        case PermissionItemType.ReportStream:
          return M4;
        case PermissionItemType.Docs:
          return M5;
        default:
          throw new ArgumentOutOfRangeException("pit", pit, null);
      }
    }
    /// <summary>
    /// Returns 0 when the list is null or empty, or when no multi-block matches; otherwise it
    /// returns the V of a matching multi-block.
    /// </summary>
    public int GetValueForDoc(Guid docTypeId)
    {
      if (MultiBlocks == null || !MultiBlocks.Any())
      {
        return 0;
      }
      // LastOrDefault makes the latest match in list order win. With matches at positions 1 and 3,
      // the V at position 3 is returned.
      var permMultiBlock = MultiBlocks.LastOrDefault(mb => mb.IsDocMatch(docTypeId));
      if (permMultiBlock == null)
      {
        return 0;
      }
      return permMultiBlock.V;
    }
    #endregion
    
  }
}
