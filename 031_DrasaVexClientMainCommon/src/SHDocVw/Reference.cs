/*
 * Declares COM interop types for the browser automation interface. IWebBrowser2 adds ExecWB on top
 * of its base interfaces, and OLECMDEXECOPT supplies that call's execution option. The
 * TypeIdentifier attributes make both types match the COM types by identity rather than by
 * declaring assembly.
 */
namespace SHDocVw
{

    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("D30C1661-CDAF-11D0-8A3E-00C04FC9E26E")]
    [global::System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [global::System.Reflection.DefaultMemberAttribute("Name")]
    
    public interface IWebBrowser2 : IWebBrowserApp, IWebBrowser {
        
        /// <summary>
        /// Late-bound callers reach ExecWB through dispatch id 502. pvaIn and pvaOut are marshalled
        /// as VARIANTs and may be omitted.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(502)]
        void ExecWB([System.Runtime.InteropServices.InAttribute()] SHDocVw.OLECMDID cmdID, [System.Runtime.InteropServices.InAttribute()] SHDocVw.OLECMDEXECOPT cmdexecopt, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pvaIn, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pvaOut);
    }

    /// <summary>
    /// Keep these values as numbered, because they cross into COM as raw integers.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeIdentifierAttribute("eab22ac0-30c1-11cf-a7eb-0000c05bae0b", "SHDocVw.OLECMDEXECOPT")]
    public enum OLECMDEXECOPT {
        
        OLECMDEXECOPT_DODEFAULT = 0,
        
        OLECMDEXECOPT_PROMPTUSER = 1,
        
        OLECMDEXECOPT_DONTPROMPTUSER = 2,
        
        OLECMDEXECOPT_SHOWHELP = 3,
    }
}
