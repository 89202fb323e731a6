/*
 * Loads one subject row by id through the EF6 context manager and maps it into a SubjectInfo,
 * cleaning up its text fields on the way.
 */
using System;
using System.Linq;
using Csla;
using Csla.Core;
using Csla.Server;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Subject.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.Subject.Info
{
    internal class SubjectInfoFactory : ObjectFactory
    {
        [RunLocal]
        public SubjectInfo Fetch(Guid aID)
        {
            B2NSubject dto = null;

            using (var ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
                dto = ctx.DbContext.B2NSubject.FirstOrDefault(d => d.Id == aID);

            return LoadFromDto(dto);
        }

        private SubjectInfo LoadFromDto(B2NSubject aDto)
        {
            // If no row matches the id, Fetch returns null instead of an empty object.
            if (aDto == null)
                return null;

            var obj = new SubjectInfo();

            LoadProperty(obj, SubjectInfo.IdProperty, aDto.Id);
            // The stored numeric Type is cast straight to SubjectType.
            LoadProperty(obj, SubjectInfo.TypeProperty, (SubjectType) aDto.Type);

            LoadProperty(obj, SubjectInfo.InnProperty, aDto.Inn ?? "");
            LoadProperty(obj, SubjectInfo.KppProperty, aDto.Kpp ?? "");

            // Null or empty names become "" and others are trimmed, so "  Acme " loads as "Acme".
            // INN and KPP only get null replaced by "" and are not trimmed.
            LoadProperty(obj, SubjectInfo.ShortNameProperty,
                string.IsNullOrEmpty(aDto.ShortName) ? "" : aDto.ShortName.Trim());
            LoadProperty(obj, SubjectInfo.FullNameProperty,
                string.IsNullOrEmpty(aDto.FullName) ? "" : aDto.FullName.Trim());

            return obj;
        }
    }
}
