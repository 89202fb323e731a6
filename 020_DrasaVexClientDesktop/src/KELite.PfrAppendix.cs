/*
 * Gathers documents from a late-bound container into an ArrayList: either every non-null document
 * of a caller-given type, or the Content of each "bunch" document passed through build_bin. Both
 * methods return an empty list for a null container and swallow any exception, so a failure
 * partway through yields a partial list.
 */
namespace DrasaVex.Client.Desktop
{
    using System.Collections;
    using System.Runtime.CompilerServices;

    public static partial class KELite
    {
        public static ArrayList pfr_appendix(dynamic PFR_DC, string doc_type)
        {
            ArrayList list = new ArrayList();
            dynamic obj2 = null;
            dynamic obj3 = null;
            dynamic obj4 = null;
            if (PFR_DC == null)
            {
                return list;
            }
            try
            {
                obj2 = PFR_DC.FindDocumentsByType(doc_type);
                // Count is checked first, so an empty result skips enumeration.
                if (obj2.Count > 0)
                {
                    obj3 = obj2.GetEnumerator();
                    while (obj3.MoveNext())
                    {
                        obj4 = obj3.Current;
                        // Null entries are skipped rather than added.
                        if (obj4 != null)
                        {
                            list.Add(obj4);
                        }
                    }
                }
            }
            catch
            {
            }
            // Holds whatever was added before any swallowed exception.
            return list;
        }

        public static ArrayList bunches(dynamic PFR_DC)
        {
            ArrayList list = new ArrayList();
            dynamic obj2 = null;
            dynamic obj3 = null;
            if (PFR_DC == null)
            {
                return list;
            }
            try
            {
                obj2 = PFR_DC.FindDocumentsByType("bunch");
                if (obj2.Count > 0)
                {
                    obj3 = obj2.GetEnumerator();
                    while (obj3.MoveNext())
                    {
                        // A null Current throws, and the catch ends the loop early.
                        list.Add(KELite.build_bin(obj3.Current.Content));
                    }
                }
            }
            catch
            {
            }
            return list;
        }
    }
}
