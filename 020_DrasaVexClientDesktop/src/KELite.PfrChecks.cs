/*
 * Gathers the "checkDocument" entries of PFR_DC into an ArrayList, either as text built by
 * KELite.get_ke_represent or as the raw document objects.
 */
using System;
using DrasaVex.Client.Main.Controller;

namespace DrasaVex.Client.Desktop
{
    public static partial class KELite
    {
        public static System.Collections.ArrayList pfr_checks(dynamic PFR_DC, Boolean text = true)
        {
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            dynamic alertl = null;
            dynamic ienum = null;
            dynamic alert = null;
            string alert_message = "";
            // A null PFR_DC yields an empty list instead of throwing.
            if (PFR_DC == null) return list;
            // Any exception during lookup or text building is swallowed, so callers get whatever
            // items were added before the failure.
            try
            {
                alertl = PFR_DC.FindDocumentsByType("checkDocument");
                if ((alertl.Count > 0))
                {
                    ienum = alertl.GetEnumerator();
                    while (ienum.MoveNext())
                    {
                        alert = ienum.Current;
                        // Null entries are skipped, so the result can hold fewer items than
                        // alertl.Count.
                        if ((alert != null))
                        {
                            // With text true (the default) the list holds strings; with false it
                            // holds the documents themselves.
                            if (text)
                            {
                                alert_message = KELite.get_ke_represent(alert);
                                list.Add(alert_message);
                            }
                            else
                            {
                                list.Add(alert);
                            }
                        }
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
