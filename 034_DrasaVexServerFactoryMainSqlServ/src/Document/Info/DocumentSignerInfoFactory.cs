/*
 * Builds a signer summary for one document. It loads the document, then up to three employee
 * records (head, chief accountant and executor) by the signer Ids the document holds. It copies
 * the Ids, formatted names, position short names, sign flags and signing date into the result. For
 * each signer Id that is set, it also fetches a full EmployeeInfo through the data portal, or an
 * EnvoyInfo for the envoy.
 */
using System;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Document.Info;
using DrasaVex.Domain.Employee.Info;
using DrasaVex.Domain.Envoy.Criteria;
using System.Linq;
using System.Data.Entity;

namespace DrasaVex.Server.Factory.Main.SqlServer.Document.Info
{
    public class DocumentSignerInfoFactory : ObjectFactory
    {
        /// <summary>
        /// RunLocal makes the data portal run this fetch on the calling side instead of sending it
        /// to a server.
        /// </summary>
        [RunLocal]
        public DocumentSignerInfo Fetch(System.Guid docId)
        {
            var res = new DocumentSignerInfo();
            // LoadProperty is called on this read-only type below, so its read-only state is
            // lifted here and restored just before returning.
            SetIsReadOnly(res, false);
            B2NDocument document = null;
            B2NEmployee head = null, execitive = null, accGeneral = null;

            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // The Id must match a document, since the later steps read its fields without a
                // null check.
                document = (from s in ctx.DbContext.B2NDocument where s.Id == docId select s).FirstOrDefault();

                if (document.HeadSignId.HasValue)
                {
                    // Only the head query eagerly includes the private person; the other two
                    // queries include only the position.
                    head = ctx.DbContext.B2NEmployee.Include(s => s.B2NEmployeePosition).Include(s => s.B2NPrivatePerson).FirstOrDefault(f => f.Id == document.HeadSignId);
                }

                if (document.AccGeneralSignId.HasValue)
                {
                    accGeneral = ctx.DbContext.B2NEmployee.Include(s => s.B2NEmployeePosition).FirstOrDefault(f => f.Id == document.AccGeneralSignId);
                }          

                if (document.ExecutorSignId.HasValue)
                {
                    execitive = ctx.DbContext.B2NEmployee.Include(s => s.B2NEmployeePosition).FirstOrDefault(f => f.Id == document.ExecutorSignId);
                }            

                // Signer Ids are copied even when no employee was found, so an Id can be set while
                // its name and position stay unset.
                LoadProperty(res, DocumentSignerInfo.AccGeneralSignIdProperty, document.AccGeneralSignId);
                if (accGeneral != null)
                {
                    // The name is last name, first name and patronymic joined by single spaces. An
                    // empty part still keeps its space, so "Lee", "Ann" and "" give "Lee Ann ".
                    LoadProperty(res, DocumentSignerInfo.AccGeneralSignNameProperty, accGeneral.B2NPrivatePerson.LastName + " " + (accGeneral.B2NPrivatePerson.FirstName != String.Empty ? accGeneral.B2NPrivatePerson.FirstName : String.Empty) + " " + (accGeneral.B2NPrivatePerson.PatrName != String.Empty ? accGeneral.B2NPrivatePerson.PatrName : String.Empty));
                    LoadProperty(res, DocumentSignerInfo.AccGeneralSignPositionProperty, accGeneral.B2NEmployeePosition.ShortName);
                }
                LoadProperty(res, DocumentSignerInfo.EnvoySignIdProperty, document.EnvoySignId);
                LoadProperty(res, DocumentSignerInfo.ExecutorSignIdProperty, document.ExecutorSignId);
                if (execitive != null)
                {
                    LoadProperty(res, DocumentSignerInfo.ExecutorSignNameProperty, execitive.B2NPrivatePerson.LastName + " " + (execitive.B2NPrivatePerson.FirstName != String.Empty ? execitive.B2NPrivatePerson.FirstName : String.Empty) + " " + (execitive.B2NPrivatePerson.PatrName != String.Empty ? execitive.B2NPrivatePerson.PatrName : String.Empty));
                    LoadProperty(res, DocumentSignerInfo.ExecutorSignPositionProperty, execitive.B2NEmployeePosition.ShortName);
                }
                LoadProperty(res, DocumentSignerInfo.HeadSignIdProperty, document.HeadSignId);
                if (head != null)
                {
                    LoadProperty(res, DocumentSignerInfo.HeadSignNameProperty,
                        head.B2NPrivatePerson.LastName
                            + " "
                            + (head.B2NPrivatePerson.FirstName != String.Empty
                                   ? head.B2NPrivatePerson.FirstName
                                   : String.Empty)
                            + " "
                            + (head.B2NPrivatePerson.PatrName != String.Empty
                                   ? head.B2NPrivatePerson.PatrName
                                   : String.Empty));
                    LoadProperty(res, DocumentSignerInfo.HeadSignPositionProperty, head.B2NEmployeePosition.ShortName);
                }
                LoadProperty(res, DocumentSignerInfo.IsAccGeneralSignProperty, document.IsAccGeneralSign);
                LoadProperty(res, DocumentSignerInfo.IsEnvoySignProperty, document.IsEnvoySign);
                LoadProperty(res, DocumentSignerInfo.IsExecutorSignProperty, document.IsExecutorSign);
                LoadProperty(res, DocumentSignerInfo.IsHeadSignProperty, document.IsHeadSign);
                LoadProperty(res, DocumentSignerInfo.SigningDateProperty, document.SigningDate);


                // These nested fetches go through the data portal while the context manager is
                // still open.
                if (document.AccGeneralSignId != null)
                {
                    LoadProperty(res, DocumentSignerInfo.ChiefAccProperty, DataPortal.Fetch<EmployeeInfo>(document.AccGeneralSignId));
                }

                if (document.HeadSignId != null)
                {
                    LoadProperty(res, DocumentSignerInfo.HeadProperty, DataPortal.Fetch<EmployeeInfo>(document.HeadSignId));
                }

                if (document.ExecutorSignId != null)
                {
                    LoadProperty(res, DocumentSignerInfo.ExecutorProperty, DataPortal.Fetch<EmployeeInfo>(document.ExecutorSignId));
                }

                if (document.EnvoySignId != null)
                {
                    // The envoy is looked up with a criteria object instead of a raw Id, and no
                    // name is composed for it here.
                    LoadProperty(res, DocumentSignerInfo.EnvoyProperty, DataPortal.Fetch<Domain.Envoy.Info.EnvoyInfo>(new EnvoyByIdCriteria(document.EnvoySignId.Value)));
                }

            }

            SetIsReadOnly(res, true);

            return res;
        }
    }
}
