/*
 * Assembles everything needed to print a document into one DocumentPrintingInfo by calling other
 * CSLA fetches through DataPortal. It loads the document, state agency office, taxpayer, report
 * stream and signer, plus person details chosen by the taxpayer's subject type. The order matters:
 * the taxpayer must be loaded before the SubjectType branch, and each person record before the
 * address or add-info fetches that read its ids. Subject types other than legal or private person
 * load no person, address or head data.
 */
using DrasaVex.Domain.DocumentPrinting.Info;
using Csla.Server;
using Csla.Data.EF6;
using Csla;
using DrasaVex.Domain.Address.Info;
using DrasaVex.Domain.BranchOffice.Info;
using DrasaVex.Domain.Document.Criteria;
using DrasaVex.Domain.Document.Info;
using DrasaVex.Domain.DocumentPrinting.Criteria;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.LegalPerson.Criteria;
using DrasaVex.Domain.LegalPerson.Info;
using DrasaVex.Domain.PrivatePerson.Criteria;
using DrasaVex.Domain.PrivatePerson.Info;
using DrasaVex.Domain.ReportStream.Info;
using DrasaVex.Domain.StateAgencyOffice.Info;
using DrasaVex.Domain.TaxPayer.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.DocumentPrinting.Info
{
    /// <summary>
    /// Фабрика по инфо о печате документов (DocumentPrintingInfoFactory)
    /// </summary>
    public class DocumentPrintingInfoFactory : ObjectFactory
    {
        #region Пуб.методы

        /// <summary>
        /// Получение инфо объекта по ID
        /// </summary>
        [RunLocal]
        public DocumentPrintingInfo Fetch(DocumentPrintingCriteria printingCriteria)
        {
            var result = new DocumentPrintingInfo();
            SetIsReadOnly(result, false);

            // Получение информации о документе:
            var docCriteria = new DocumentInfoCriteria(printingCriteria.DocId, true);
            // Each DataPortal.Fetch call runs a separate fetch for its type; this method itself
            // opens no database context.
            LoadProperty(result, DocumentPrintingInfo.DocumentProperty, DataPortal.Fetch<DocumentInfo>(docCriteria));

            // Получение информации о ДУЦ
            LoadProperty(result, DocumentPrintingInfo.StateAgencyProperty, DataPortal.Fetch<StateAgencyOfficeInfo>(printingCriteria.StateAgencyId));

            // Получение информации о плательщике
            LoadProperty(result, DocumentPrintingInfo.TaxPayerProperty, DataPortal.Fetch<TaxPayerInfo>(printingCriteria.TaxPayerId));

            // Получение информации о потоке
            LoadProperty(result, DocumentPrintingInfo.StreamProperty, DataPortal.Fetch<ReportStreamInfo>(printingCriteria.StreamId));

            // Получение информации по юр. лицу
            if (result.TaxPayer.SubjectType == SubjectType.LegalPerson)
            {
                // LegalPerson is loaded first because the address fetch reads its RegAddressId and
                // the add-info fetch reads its Id.
                LoadProperty(result, DocumentPrintingInfo.LegalPersonProperty,
                    DataPortal.Fetch<LegalPersonInfo>(new LegalPersonBySubjectID(result.TaxPayer.SubjectId)));

                LoadProperty(result, DocumentPrintingInfo.AddressProperty,
                    DataPortal.Fetch<AddressInfo>(result.LegalPerson.RegAddressId));

                LoadProperty(result, DocumentPrintingInfo.LegalPersonAddProperty,
                    DataPortal.Fetch<LegalPersonAddInfo>(result.LegalPerson.Id));

                // The branch office is fetched by subject id; when none is returned, the ?.
                // operator sets HeadLp to null.
                var branch = DataPortal.Fetch<BranchOfficeInfo>(result.TaxPayer.SubjectId);
                LoadProperty(result, DocumentPrintingInfo.HeadLpProperty, branch?.HeadLp);
            }
            else if (result.TaxPayer.SubjectType == SubjectType.PrivatePerson)
            {
                // PrivatePerson must be loaded before the add-info fetch, which reads its Id.
                LoadProperty(result, DocumentPrintingInfo.PrivatePersonProperty,
                    DataPortal.Fetch<PrivatePersonInfo>(new PrivatePersonBySubjectID(result.TaxPayer.SubjectId)));

                LoadProperty(result, DocumentPrintingInfo.PrivatePersonAddProperty,
                    DataPortal.Fetch<PrivatePersonAddInfo>(result.PrivatePerson.Id));
            }

            // Получение информации о подписанте
            LoadProperty(result, DocumentPrintingInfo.DocumentSignerProperty, DataPortal.Fetch<DocumentSignerInfo>(printingCriteria.DocId));

            SetIsReadOnly(result, false);
            return result;
        }

        #endregion
    }
}
