/*
 * Builds a read-only summary of who signs one document. It reads the document row, and for each of
 * the head, chief accountant and executor signer ids that is set it loads that employee to produce
 * a display name and position short name. It then copies the envoy id, the sign flags and the
 * signing date, and fetches full EmployeeInfo and EnvoyInfo objects through the data portal for
 * every signer id that has a value. All of this runs inside one context-manager scope. The object
 * is writable only while it is being filled.
 */
using System;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using System.Linq;
using System.Data.Entity;
using System.Linq.Expressions;

using DrasaVex.Domain.Envoy.Criteria;
using DrasaVex.Domain.Document.Info;
using DrasaVex.Domain.Employee.Info;
using DrasaVex.Domain.Employee.Criteria;
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.Document.Criteria;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.Document.Info
{
    public class DocumentSignerInfoFactory : ObjectFactory
    {
        /// <summary>
        /// Создает экземпляр объекта с данными, полученными из хранилища данных.
        /// </summary>
        [RunLocal]
        public DocumentSignerInfo Fetch(Guid docId)
        {
            var docSignerInfo = new DocumentSignerInfo();
            // The object stays writable while the properties are loaded and is made read-only
            // again just before it is returned.
            SetIsReadOnly(docSignerInfo, false);
            B2NDocument docum = null;
            B2NEmployee headFounded = null;
            B2NEnvoy envoyFounded = null;
            B2NEmployee accFounded = null;
            B2NEmployee executFounded = null;

            // The data portal fetches further down run inside this using block, so they finish
            // before the context manager is released.
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager(B2ContextString.B2PgDbContext))
            {
                // The document is looked up by primary key, so at most one row matches.
                docum = ctx.DbContext.B2NDocument.FirstOrDefault(s => s.Id == docId);
                // Only the head signer query includes B2NPrivatePerson along with the position;
                // the name built later reads both navigation properties from this entity.
                if (docum.HeadSignId.HasValue)
                    headFounded =
                        ctx.DbContext.B2NEmployee.Include(s => s.B2NEmployeePosition)
                            .Include(s => s.B2NPrivatePerson)
                            .FirstOrDefault(f => f.Id == docum.HeadSignId);

                // The chief accountant and executor queries include only the position. Their names
                // are still read from B2NPrivatePerson when the fields are filled.
                if (docum.AccGeneralSignId.HasValue)
                    accFounded =
                        ctx.DbContext.B2NEmployee.Include(s => s.B2NEmployeePosition)
                            .FirstOrDefault(f => f.Id == docum.AccGeneralSignId);

                if (docum.ExecutorSignId.HasValue)
                    executFounded =
                        ctx.DbContext.B2NEmployee.Include(s => s.B2NEmployeePosition)
                            .FirstOrDefault(f => f.Id == docum.ExecutorSignId);

                // The signer ids are copied even when they are null. Name and position are set
                // only when the employee row was found, so an id with no matching row leaves both
                // unset.
                LoadProperty(docSignerInfo, DocumentSignerInfo.AccGeneralSignIdProperty,
                    docum.AccGeneralSignId);
                if (accFounded != null)
                {
                    // The name is last name, first name and patronymic joined by single spaces.
                    // For example, LastName "A", FirstName "B" and PatrName "C" give "A B C".
                    LoadProperty(docSignerInfo, DocumentSignerInfo.AccGeneralSignNameProperty,
                        accFounded.B2NPrivatePerson.LastName + " " +
                        (accFounded.B2NPrivatePerson.FirstName != string.Empty
                            ? accFounded.B2NPrivatePerson.FirstName
                            : string.Empty) + " " +
                        (accFounded.B2NPrivatePerson.PatrName != string.Empty
                            ? accFounded.B2NPrivatePerson.PatrName
                            : string.Empty));
                    LoadProperty(docSignerInfo, DocumentSignerInfo.AccGeneralSignPositionProperty,
                        accFounded.B2NEmployeePosition.ShortName);
                }
                // The envoy gets only its id here. Its details come from the EnvoyInfo fetch at
                // the end.
                LoadProperty(docSignerInfo, DocumentSignerInfo.EnvoySignIdProperty,
                    docum.EnvoySignId);
                LoadProperty(docSignerInfo, DocumentSignerInfo.ExecutorSignIdProperty,
                    docum.ExecutorSignId);

                if (executFounded != null)
                {
                    LoadProperty(docSignerInfo, DocumentSignerInfo.ExecutorSignNameProperty,
                        executFounded.B2NPrivatePerson.LastName + " " +
                               (executFounded.B2NPrivatePerson.FirstName != string.Empty
                                   ? executFounded.B2NPrivatePerson.FirstName
                                   : string.Empty) + " " +
                               (executFounded.B2NPrivatePerson.PatrName != string.Empty
                                   ? executFounded.B2NPrivatePerson.PatrName
                                   : string.Empty));
                    LoadProperty(docSignerInfo, DocumentSignerInfo.ExecutorSignPositionProperty,
                        executFounded.B2NEmployeePosition.ShortName);
                }
                LoadProperty(docSignerInfo, DocumentSignerInfo.HeadSignIdProperty, docum.HeadSignId);

                if (headFounded != null)
                {
                    LoadProperty(docSignerInfo, DocumentSignerInfo.HeadSignNameProperty,
                        headFounded.B2NPrivatePerson.LastName + " " +
                               (headFounded.B2NPrivatePerson.FirstName != string.Empty
                                   ? headFounded.B2NPrivatePerson.FirstName
                                   : string.Empty) + " " +
                               (headFounded.B2NPrivatePerson.PatrName != string.Empty
                                   ? headFounded.B2NPrivatePerson.PatrName
                                   : string.Empty));
                    LoadProperty(docSignerInfo, DocumentSignerInfo.HeadSignPositionProperty,
                        headFounded.B2NEmployeePosition.ShortName);
                }
                // The sign flags and the signing date are copied exactly as stored on the
                // document.
                LoadProperty(docSignerInfo, DocumentSignerInfo.IsAccGeneralSignProperty,
                    docum.IsAccGeneralSign);
                LoadProperty(docSignerInfo, DocumentSignerInfo.IsEnvoySignProperty, docum.IsEnvoySign);
                LoadProperty(docSignerInfo, DocumentSignerInfo.IsExecutorSignProperty,
                    docum.IsExecutorSign);
                LoadProperty(docSignerInfo, DocumentSignerInfo.IsHeadSignProperty, docum.IsHeadSign);
                LoadProperty(docSignerInfo, DocumentSignerInfo.SigningDateProperty, docum.SigningDate);
                // Each full info object is a separate data portal fetch by id. When an id is null
                // the fetch is skipped and that property keeps its default.
                if (docum.AccGeneralSignId.HasValue)
                    LoadProperty(docSignerInfo, DocumentSignerInfo.ChiefAccProperty,
                        DataPortal.Fetch<EmployeeInfo>(docum.AccGeneralSignId));
                if (docum.HeadSignId.HasValue)
                    LoadProperty(docSignerInfo, DocumentSignerInfo.HeadProperty,
                        DataPortal.Fetch<EmployeeInfo>(docum.HeadSignId));
                if (docum.ExecutorSignId.HasValue)
                    LoadProperty(docSignerInfo, DocumentSignerInfo.ExecutorProperty,
                        DataPortal.Fetch<EmployeeInfo>(docum.ExecutorSignId));
                // The envoy fetch takes a criteria object built from the id's value rather than
                // the nullable id itself.
                if (docum.EnvoySignId.HasValue)
                    LoadProperty(docSignerInfo, DocumentSignerInfo.EnvoyProperty,
                            DataPortal.Fetch<Domain.Envoy.Info.EnvoyInfo>(new EnvoyByIdCriteria(docum.EnvoySignId.Value)));
            }
            SetIsReadOnly(docSignerInfo, true);
            return docSignerInfo;
        }
    }
}
