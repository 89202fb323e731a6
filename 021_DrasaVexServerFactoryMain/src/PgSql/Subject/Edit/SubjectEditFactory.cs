/*
 * Writes a B2NSubject row from a legal-person or private-person edit object, either updating the
 * row with the given id or adding a new one, and stores the subject type as a short. Each method
 * joins the "B2PgDbContext" context through DbContextManager and calls SaveChanges only when its
 * reference count is 1. If an outer caller already holds the context, saving is left to that
 * caller. Legal persons have their names copied as they are, while private persons get a short
 * name and a full name built from name parts.
 */
using System;
using System.Linq;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Subject.Edit;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.Subject.Edit 
{
	/// <summary>SubjectEdit factory.</summary>
	public class SubjectEditFactory : ObjectFactory 
	{
        #region Factory Methods

        public static void UpdateSubject(Guid id, Domain.LegalPerson.Edit.LegalPersonEdit obj, SubjectType subjectType)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var dto = ctx.DbContext.B2NSubject.FirstOrDefault(f => f.Id == id);
                // If no row has this id, nothing is changed and no error is raised. SaveChanges
                // still runs when this call is the only holder of the context.
                if (dto != null)
                {
                    dto.Id = id;
                    dto.Inn = obj.Inn;
                    dto.Kpp = obj.Kpp;
                    dto.ShortName = obj.ShortName;
                    dto.FullName = obj.FullName;
                    dto.Type = (short)subjectType;
                }
                // RefCount is 1 only when this call opened the context. Inside an enclosing
                // manager, the pending change waits for that caller's SaveChanges.
                if (ctx.RefCount == 1)
                    ctx.DbContext.SaveChanges();
            }

        }

        public static void CreateSubject(Guid id, Domain.LegalPerson.Edit.LegalPersonEdit obj, SubjectType subjectType)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var dto = new B2NSubject()
                {
                    Id = id,
                    Inn = obj.Inn,
                    Kpp = obj.Kpp,
                    ShortName = obj.ShortName,
                    FullName = obj.FullName,
                    Type = (short)subjectType,
                };
                ctx.DbContext.B2NSubject.Add(dto);
                if (ctx.RefCount == 1)
                    ctx.DbContext.SaveChanges();
            }
        }

        public static void UpdateSubject(Guid id, Domain.PrivatePerson.Edit.PrivatePersonEdit obj, SubjectType subjectType)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var dto = ctx.DbContext.B2NSubject.FirstOrDefault(f => f.Id == id);
                if (dto != null)
                {
                    dto.Id = id;
                    dto.Inn = obj.Inn;
                    // The short name is the last name plus initials: last name Ab, first name Cd
                    // and patronymic Ef give "Ab C. E.". An empty first name or patronymic adds
                    // nothing. Both must be non-null, because Length is read on them.
                    dto.ShortName = string.Format("{0}{1}{2}",
                        obj.LastName,
                        obj.FirstName.Length > 0 ? " " + obj.FirstName.Substring(0, 1) + "." : obj.FirstName,
                        obj.PatrName.Length > 0 ? " " + obj.PatrName.Substring(0, 1) + "." : obj.PatrName);
                    // The full name keeps a trailing space, and an empty part leaves a double
                    // space; for example, "Ab  Ef " when there is no first name.
                    // SubjectInfoFactory trims this when reading.
                    dto.FullName = string.Format("{0} {1} {2} ", obj.LastName, obj.FirstName, obj.PatrName);
                    dto.Type = (short)subjectType;
                }
                if (ctx.RefCount == 1)
                    ctx.DbContext.SaveChanges();
            }

        }

        public static void CreateSubject(Guid id, Domain.PrivatePerson.Edit.PrivatePersonEdit obj, SubjectType subjectType)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Built the same way as in the update path. Kpp stays unset for private persons.
                var dto = new B2NSubject()
                {
                    Id = id,
                    Inn = obj.Inn,
                    ShortName = string.Format("{0}{1}{2}",
                        obj.LastName,
                        obj.FirstName.Length > 0 ? " " + obj.FirstName.Substring(0, 1) + "." : obj.FirstName,
                        obj.PatrName.Length > 0 ? " " + obj.PatrName.Substring(0, 1) + "." : obj.PatrName),
                    FullName = string.Format("{0} {1} {2} ", obj.LastName, obj.FirstName, obj.PatrName),
                    Type = (short)subjectType,
                };
                ctx.DbContext.B2NSubject.Add(dto);
                if (ctx.RefCount == 1)
                    ctx.DbContext.SaveChanges();
            }
        }

		#endregion

	}
}
