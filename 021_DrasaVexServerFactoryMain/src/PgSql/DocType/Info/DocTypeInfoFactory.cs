/*
 * Reads one document type by id and turns the row into a DocTypeInfo. It reverses the storage
 * mappings used by DocTypeUpdFactory: a null ScaleIndex becomes DocumentUnit.All, and the stored
 * group number becomes DocTypeGroupNoEnum.
 */
using System;
using System.Linq;
 
using Csla;
using Csla.Data.EF6;
using Csla.Server;

using DrasaVex.Domain.DocType.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.DocType.Info
{
    class DocTypeInfoFactory : ObjectFactory
    {
        /// <summary>
        /// RunLocal keeps this fetch on the calling side of the data portal.
        /// </summary>
        [RunLocal]
        public DocTypeInfo Fetch(Guid aID) {
            B2NDocType rec;

            using (var mgr = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The row is read inside the context scope; the mapping afterwards touches only
                // scalar columns.
                rec = mgr.DbContext.B2NDocType.FirstOrDefault(s => s.Id == aID);
            }
            return LoadFromDto(rec);
        }
        private DocTypeInfo LoadFromDto(B2NDocType aDto)
        {
            // No matching row yields null, which Fetch passes on to its caller.
            if (aDto == null) return null;
            var rez = new DocTypeInfo();
            LoadProperty(rez, DocTypeInfo.propId, (Guid?)aDto.Id);
            LoadProperty(rez, DocTypeInfo.propTypeName, aDto.TypeName);
            LoadProperty(rez, DocTypeInfo.propDescription, aDto.Description);
            LoadProperty(rez, DocTypeInfo.propRegularName, aDto.RegularName);
            LoadProperty(rez, DocTypeInfo.propKND, aDto.Knd);
            LoadProperty(rez, DocTypeInfo.propIsAccumulable, aDto.Isaccumulable);
            // For example, a stored ScaleIndex of 3 becomes (DocumentUnit)3, and a null one
            // becomes All.
            LoadProperty(rez, DocTypeInfo.propUnitDefault, aDto.ScaleIndex==null ? DocumentUnit.All : (DocumentUnit)aDto.ScaleIndex);
            LoadProperty(rez, DocTypeInfo.DocTypeGroupNoProperty, (DocTypeGroupNoEnum)aDto.GroupNo);
            LoadProperty(rez, DocTypeInfo.OrderNumProperty, aDto.OrderNum);
            
            return rez;
        }
    }
}
