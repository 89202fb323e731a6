// Stand-in for Diadoc.Api (the e-document operator's client): the service is not reachable here, so every
// call reports that it is not available.
using System;
using Diadoc.Api.Cryptography;
using Diadoc.Api.Proto;

namespace Diadoc.Api.Cryptography
{
    public interface ICrypt { }

    public class WinApiCrypt : ICrypt { }
}

namespace Diadoc.Api.Proto
{
    public enum DocumentType { UnknownDocumentType, Invoice }

    public class PrintFormContent
    {
        public void SaveToFile(string path) { throw DiadocApi.NotAvailable(); }
    }

    public class PrintFormResult
    {
        public bool HasContent { get; set; }
        public PrintFormContent Content { get; set; }
        public int RetryAfter { get; set; }
    }
}

namespace Diadoc.Api
{
    public class DiadocApi
    {
        /// <summary>
        /// The client id, URL and crypt arguments are ignored in this stub, while the real client
        /// uses them for every request it sends.
        /// </summary>
        public DiadocApi(string apiClientId, string url, ICrypt crypt) { }

        internal static Exception NotAvailable()
        {
            return new InvalidOperationException("The Diadoc service is not available.");
        }

        public string Authenticate(string login, string password, string key = null, string id = null) { throw NotAvailable(); }

        public string GeneratePrintFormFromAttachment(string authToken, DocumentType documentType, byte[] content, string fromBoxId) { throw NotAvailable(); }

        public PrintFormResult GetGeneratedPrintForm(string authToken, string printFormId) { throw NotAvailable(); }
    }
}
