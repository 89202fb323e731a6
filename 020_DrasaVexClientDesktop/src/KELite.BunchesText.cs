/*
 * Builds a list of representations of every document of type "bunch" in the given container,
 * returning an empty list for null input and whatever was gathered so far if any call throws.
 */
using System.Collections;
using System.Collections;

namespace DrasaVex.Client.Desktop
{
    public static partial class KELite
    {
        public static ArrayList bunches_text(dynamic PFR_DC)
        {
            ArrayList text_arr = new ArrayList();

            dynamic bnarr;
            dynamic bnarr_en;

            // A null container yields an empty list rather than an exception.
            if (PFR_DC == null) return text_arr;

            try
            {
                bnarr = PFR_DC.FindDocumentsByType("bunch");
                if (bnarr.Count > 0)
                {
                    bnarr_en = bnarr.GetEnumerator();
                    while (bnarr_en.MoveNext())
                    {
                        // Entries follow the enumeration order of the found documents.
                        text_arr.Add(get_ke_represent(bnarr_en.Current));
                    }
                }
            }
            catch { };
            return text_arr;
        }
    }
}
