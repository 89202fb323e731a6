/*
 * Reads document-type rows from the SQL Server context and turns them into read-only DocTypeInfo
 * objects for CSLA. The list factory returns either every row or just the one matching an id, and
 * the single factory returns one object. Each factory maps rows through its own LoadFromDto, and
 * the two mappings are field-for-field identical.
 */
using System;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.DocType.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Server.Solver;

namespace DrasaVex.Server.Factory.Main.SqlServer.DocType.Info
{
  internal class DocTypeInfoListFactory : ObjectFactory
  {
    /// <summary>
    /// A null or Guid.Empty id selects every row. Any other id yields a list with zero or one item.
    /// </summary>
    public DocTypeInfoList Fetch(Guid? aID)
    {
      DocTypeInfoList result = new DocTypeInfoList();
      // The list must be writable while items are added, then it is locked again before it is
      // returned.
      SetIsReadOnly(result, false);
      using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
      {
        if (aID.HasValue && aID.Value != Guid.Empty)
        {
          // If no row matches the id, the list is returned empty rather than failing.
          B2NDocType aDTO = ctx.DbContext.B2NDocType.FirstOrDefault(s => s.Id == aID);
          if (aDTO != null)
            result.Add(LoadFromDto(aDTO));
        }
        else
        {
          // ToList reads all rows while the context is still open, before any mapping happens.
          var aDTOList = ctx.DbContext.B2NDocType.ToList();
          foreach (var aDTO in aDTOList)
            result.Add(LoadFromDto(aDTO));
        }
      }

      SetIsReadOnly(result, true);

      return result;
    }

    private DocTypeInfo LoadFromDto(B2NDocType aDto)
    {
      DocTypeInfo result = new DocTypeInfo();

      LoadProperty(result, DocTypeInfo.propId, aDto.Id);
      LoadProperty(result, DocTypeInfo.propTypeName, aDto.TypeName);
      LoadProperty(result, DocTypeInfo.propDescription, aDto.Description);
      LoadProperty(result, DocTypeInfo.propRegularName, aDto.RegularName);
      LoadProperty(result, DocTypeInfo.propKND, aDto.Knd);
      LoadProperty(result, DocTypeInfo.propIsAccumulable, aDto.Isaccumulable);
      // A null ScaleIndex falls back to 3, which is cast to DocumentUnit.
      LoadProperty(result, DocTypeInfo.propUnitDefault, (DocumentUnit)(aDto.ScaleIndex ?? 3));
      LoadProperty(result, DocTypeInfo.DocTypeGroupNoProperty, (DocTypeGroupNoEnum)aDto.GroupNo);
      LoadProperty(result, DocTypeInfo.OrderNumProperty, aDto.OrderNum);

      return result;
    }
  }


  internal class DocTypeInfoFactory : ObjectFactory
  {
    /// <summary>
    /// RunLocal makes the CSLA data portal run this fetch in the caller's process.
    /// </summary>
    [RunLocal]
    public DocTypeInfo Fetch(System.Guid aID)
    {
      B2NDocType aDTO;
      using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
        aDTO = ctx.DbContext.B2NDocType.FirstOrDefault(s => s.Id == aID);

      // A missing row gives null, because LoadFromDto returns null for a null row.
      return LoadFromDto(aDTO);
    }

    private DocTypeInfo LoadFromDto(B2NDocType aDto)
    {
      if (aDto == null)
        return null;
      DocTypeInfo result = new DocTypeInfo();

      LoadProperty(result, DocTypeInfo.propId, aDto.Id);
      LoadProperty(result, DocTypeInfo.propTypeName, aDto.TypeName);
      LoadProperty(result, DocTypeInfo.propDescription, aDto.Description);
      LoadProperty(result, DocTypeInfo.propRegularName, aDto.RegularName);
      LoadProperty(result, DocTypeInfo.propKND, aDto.Knd);
      LoadProperty(result, DocTypeInfo.propIsAccumulable, aDto.Isaccumulable);
      LoadProperty(result, DocTypeInfo.propUnitDefault, (DocumentUnit)(aDto.ScaleIndex ?? 3));
      LoadProperty(result, DocTypeInfo.DocTypeGroupNoProperty, (DocTypeGroupNoEnum)aDto.GroupNo);
      LoadProperty(result, DocTypeInfo.OrderNumProperty, aDto.OrderNum);

      return result;
    }
  }
}
