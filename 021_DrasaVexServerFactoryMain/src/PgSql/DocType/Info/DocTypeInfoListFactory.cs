/*
 * Loads document-type records from the PostgreSQL context into a read-only DocTypeInfoList. Fetch
 * picks either one row by id or every row, and LoadFromDto copies each row's fields onto a new
 * DocTypeInfo through LoadProperty.
 */
using System;
using System.Linq;
using DrasaVex.Domain.DocType.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Data.EF6;
using Csla.Server;

namespace DrasaVex.Server.Factory.Main.PgSql.DocType.Info
{
    internal class DocTypeInfoListFactory : ObjectFactory
    {
        public DocTypeInfoList Fetch(Guid? aID)
        {
            var result = new DocTypeInfoList();
            SetIsReadOnly(result, false);

            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // A null id and Guid.Empty both fall through to loading every row.
                if (aID.HasValue && Guid.Empty != aID.Value)
                {
                    var dto = ctx.DbContext.B2NDocType.FirstOrDefault(s => s.Id == aID);
                    // An id with no matching row yields an empty list, not an error.
                    if (null != dto)
                        result.Add(LoadFromDto(dto));
                }
                else
                {
                    var qr = ctx.DbContext.B2NDocType.ToList();
                    foreach (var dto in qr)
                        result.Add(LoadFromDto(dto));
                }
            }
            SetIsReadOnly(result, true);
            return result;
        }

        private DocTypeInfo LoadFromDto(B2NDocType aDto)
        {
            var result = new DocTypeInfo();
            LoadProperty(result, DocTypeInfo.propId, aDto.Id);
            LoadProperty(result, DocTypeInfo.propTypeName, aDto.TypeName);
            LoadProperty(result, DocTypeInfo.propDescription, aDto.Description);
            LoadProperty(result, DocTypeInfo.propRegularName, aDto.RegularName);
            LoadProperty(result, DocTypeInfo.propKND, aDto.Knd);
            LoadProperty(result, DocTypeInfo.propIsAccumulable, aDto.Isaccumulable);
            // A null ScaleIndex becomes value 3; for example, ScaleIndex 5 is cast straight to
            // (DocumentUnit)5.
            LoadProperty(result, DocTypeInfo.propUnitDefault, (DocumentUnit)(aDto.ScaleIndex.HasValue ? aDto.ScaleIndex.Value : 3));
            LoadProperty(result, DocTypeInfo.DocTypeGroupNoProperty, (DocTypeGroupNoEnum)aDto.GroupNo);
            LoadProperty(result, DocTypeInfo.OrderNumProperty, aDto.OrderNum);
            return result;
        }
        
    }
}
