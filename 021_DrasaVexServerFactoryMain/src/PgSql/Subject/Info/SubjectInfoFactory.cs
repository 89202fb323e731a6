/*
 * Reads one subject row by id and maps it into a SubjectInfo, returning null when no row has that
 * id. Mapping happens after the context is released, because FirstOrDefault has already
 * materialized the entity.
 */
using System;
using System.Linq;
using DrasaVex.Domain.Subject.Info;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.Subject.Info
{
    /// <summary>SubjectInfo factory.</summary>
    internal class SubjectInfoFactory : ObjectFactory
    {
        #region Factory Methods
        [RunLocal]
        public SubjectInfo Fetch(Guid aID)
        {
            B2NSubject dto = null;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                dto = ctx.DbContext.B2NSubject.FirstOrDefault(a => a.Id == aID);
            }
            return LoadFromDto(dto);
        }
        #endregion
        #region Helper Methods
        private SubjectInfo LoadFromDto(B2NSubject aDto)
        {
            if (aDto == null) return null;
            var result = new SubjectInfo();
            LoadProperty(result, SubjectInfo.IdProperty, aDto.Id);
            // The stored short is cast straight back to SubjectType, the reverse of the (short)
            // cast used when saving.
            LoadProperty(result, SubjectInfo.TypeProperty, (Domain.Enums.SubjectType)aDto.Type);
            // Null or empty Inn and Kpp become empty strings. The short and full names are also
            // trimmed, which removes, for example, the trailing space SubjectEditFactory writes
            // into a private person's full name.
            LoadProperty(result, SubjectInfo.InnProperty, String.IsNullOrEmpty(aDto.Inn) ? "" : aDto.Inn);
            LoadProperty(result, SubjectInfo.KppProperty, String.IsNullOrEmpty(aDto.Kpp) ? "" : aDto.Kpp);
            LoadProperty(result, SubjectInfo.ShortNameProperty, String.IsNullOrEmpty(aDto.ShortName) ? "" : aDto.ShortName.Trim());
            LoadProperty(result, SubjectInfo.FullNameProperty, String.IsNullOrEmpty(aDto.FullName) ? "" : aDto.FullName.Trim());
            return result;
        }
        #endregion
    }
}
