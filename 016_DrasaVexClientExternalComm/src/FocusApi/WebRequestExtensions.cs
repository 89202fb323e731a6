namespace DrasaVex.Core.Extensions
{
    using System.Net;

    internal static class WebRequestExtensions
    {
        /// <summary>The response, also when the server answers with an error status.</summary>
        public static WebResponse GetResponseWithoutException(this WebRequest request)
        {
            try { return request.GetResponse(); }
            catch (WebException ex) when (ex.Response != null) { return ex.Response; }
        }
    }
}
