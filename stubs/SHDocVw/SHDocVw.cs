// Stand-in for the SHDocVw interop (Microsoft Internet Controls): the pieces 031's own embedded source lacks.
using System.Runtime.InteropServices;

namespace SHDocVw
{
    [ComImport, Guid("EAB22AC1-30C1-11CF-A7EB-0000C05BAE0B")]
    public interface IWebBrowser { }

    [ComImport, Guid("0002DF05-0000-0000-C000-000000000046")]
    public interface IWebBrowserApp : IWebBrowser { }

    // Values are the native OLECMDID numbers, passed to ExecWB as they are.
    public enum OLECMDID
    {
        OLECMDID_ZOOM = 19,
        OLECMDID_OPTICAL_ZOOM = 63,
    }
}
