/*
 * Holds three string fields per report stream, and compares streams by the values of all three
 * fields so they can be used as keys in hash sets or with Distinct.
 */
namespace DrasaVex.Client.Desktop.BusinessFuncs.ImportBranchProp.Excel
{
    using System.Collections.Generic;

    public class XlReportStream
    {
        public string Kpp { get; set; }
        
        public string ReceiverCode { get; set; }
        
        public string ReceiverCodeForBig { get; set; }
    }

    public class XlReportStreamEqComp : IEqualityComparer<XlReportStream>
    {
        public bool Equals(XlReportStream x, XlReportStream y)
        {
            // Two nulls count as equal, and a null never equals a non-null.
            if (x == null)
            {
                return y == null;
            }

            if (y == null)
            {
                // Reached only when x is not null, so this returns false.
                return x == null;
            }

            return x.Kpp == y.Kpp && x.ReceiverCode == y.ReceiverCode && x.ReceiverCodeForBig == y.ReceiverCodeForBig;
        }

        // If Equals() returns true for a pair of objects 
        // then GetHashCode() must return the same value for these objects.

        public int GetHashCode(XlReportStream obj)
        {
            // Null fields join as empty strings. Different triples can join to the same text, such
            // as "1"+"23" and "12"+"3", which gives equal hashes that Equals still tells apart.
            var hashName = obj.Kpp + obj.ReceiverCode + obj.ReceiverCodeForBig;

            return hashName.GetHashCode();
        }
    }
}
