/*
 * Returns the first document from Fns_DC whose DocumentType and ContentType, after str.lcase,
 * equal "unknown" and "pdf", or null if Fns_DC is null, has no documents or has no match.
 */
using System;

using DrasaVex.Client.UserInterface;
using DrasaVex.Domain;
using DrasaVex.Client.Main.Controller;
using DrasaVex.Core;
using RENBERIO.SysLib;


namespace DrasaVex.Client.Desktop
{
    public static partial class KELite
    {
public static object get_report_pdf(object Fns_DC)
{
    dynamic docs;
    if (true.Equals((dynamic)Fns_DC == null))
    return null;
    docs = ((dynamic)Fns_DC).GetDocuments();
    if (!true.Equals(docs.Count > 0))
    return null;
    dynamic en = docs.GetEnumerator();
    while (en.MoveNext()) {
        // Both fields go through str.lcase before being compared with lowercase literals.
        dynamic fn = str.lcase(en.Current.DocumentType) == "unknown";
        if (!(fn && str.lcase(en.Current.ContentType) == "pdf"))
        continue;
        // Only the first match is returned.
        return en.Current;
    }
    return null;
}
}

}
