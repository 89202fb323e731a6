/*
 * Assembles a single printing model for a document by issuing separate data-portal fetches for the
 * document, the state agency office, the taxpayer, the report stream and the document signer. The
 * taxpayer's subject type then decides which person data is added: a legal person brings its
 * registration address, its extra details and its head organisation, a private person brings its
 * own extra details. Later fetches use ids taken from objects loaded earlier, so the order of the
 * calls matters. For any other subject type no person or address data is loaded.
 */
#region

using Csla;
using Csla.Server;
using DrasaVex.Domain.Address.Info;
using DrasaVex.Domain.BranchOffice.Info;
using DrasaVex.Domain.Document.Criteria;
using DrasaVex.Domain.Document.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.LegalPerson.Criteria;
using DrasaVex.Domain.LegalPerson.Info;
using DrasaVex.Domain.PrivatePerson.Criteria;
using DrasaVex.Domain.PrivatePerson.Info;
using DrasaVex.Domain.ReportStream.Info;
using DrasaVex.Domain.StateAgencyOffice.Info;
using DrasaVex.Domain.TaxPayer.Info;
using DrasaVex.Domain.DocumentPrinting.Info;
using DrasaVex.Domain.DocumentPrinting.Criteria;

#endregion

namespace DrasaVex.Server.Factory.Main.PgSql.DocumentPrinting.Info
{
    public class DocumentPrintingInfoFactory : ObjectFactory
    {
        [RunLocal]
        public DocumentPrintingInfo Fetch(DocumentPrintingCriteria printingCriteria)
        {
            var info = new DocumentPrintingInfo();
            SetIsReadOnly(info, false);
            // The document is fetched with DocumentInfoCriteria built from DocId, true and null.
            var criteria = new DocumentInfoCriteria(printingCriteria.DocId, true, null);
            LoadProperty(info, DocumentPrintingInfo.DocumentProperty, DataPortal.Fetch<DocumentInfo>(criteria));
            LoadProperty(info, DocumentPrintingInfo.StateAgencyProperty,
                DataPortal.Fetch<StateAgencyOfficeInfo>(printingCriteria.StateAgencyId));
            LoadProperty(info, DocumentPrintingInfo.TaxPayerProperty,
                DataPortal.Fetch<TaxPayerInfo>(printingCriteria.TaxPayerId));
            LoadProperty(info, DocumentPrintingInfo.StreamProperty,
                DataPortal.Fetch<ReportStreamInfo>(printingCriteria.StreamId));

            // TaxPayer must be loaded before this check, since its SubjectType and SubjectId drive
            // every fetch in both branches.
            if (info.TaxPayer.SubjectType == SubjectType.LegalPerson)
            {
                LoadProperty(info, DocumentPrintingInfo.LegalPersonProperty,
                    DataPortal.Fetch<LegalPersonInfo>(
                        new LegalPersonBySubjectID(info.TaxPayer.SubjectId)));

                // LegalPerson has to be loaded first, because both the address and the extra
                // details are looked up by its RegAddressId and Id.
                LoadProperty(info, DocumentPrintingInfo.AddressProperty,
                    DataPortal.Fetch<AddressInfo>(info.LegalPerson.RegAddressId));

                LoadProperty(info, DocumentPrintingInfo.LegalPersonAddProperty,
                    DataPortal.Fetch<LegalPersonAddInfo>(info.LegalPerson.Id));

                // The head organisation is taken from the branch office record; when no branch is
                // found, HeadLp is loaded as null.
                var branch = DataPortal.Fetch<BranchOfficeInfo>(info.TaxPayer.SubjectId);
                LoadProperty(info, DocumentPrintingInfo.HeadLpProperty,
                    branch != null ? branch.HeadLp : null);
            }
            else if (info.TaxPayer.SubjectType == SubjectType.PrivatePerson)
            {
                LoadProperty(info, DocumentPrintingInfo.PrivatePersonProperty,
                    DataPortal.Fetch<PrivatePersonInfo>(
                        new PrivatePersonBySubjectID(info.TaxPayer.SubjectId)));

                // PrivatePerson is loaded just above, because its Id keys this lookup.
                LoadProperty(info, DocumentPrintingInfo.PrivatePersonAddProperty,
                    DataPortal.Fetch<PrivatePersonAddInfo>(info.PrivatePerson.Id));
            }

            // The signer is looked up by the document id, not by any of the person records.
            LoadProperty(info, DocumentPrintingInfo.DocumentSignerProperty,
                DataPortal.Fetch<DocumentSignerInfo>(printingCriteria.DocId));

            SetIsReadOnly(info, false);
            return info;
        }
    }
}
