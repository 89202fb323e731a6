/*
 * Looks up XML data by INN, either synchronously with a B2Error out parameter or asynchronously
 * with a timeout.
 */
using DrasaVex.Core;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace DrasaVex.Client.ExternalComm.Module.Interface
{
    public interface IFocusApi
    {
        XDocument GetByInn(string inn, out B2Error err);
        Task<XDocument> GetByInnRusProfileAsync(string inn, int timeOut); 
    }
}
