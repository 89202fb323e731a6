/*
 * Value type that bundles one sheet's descriptor, its column reference types and its column
 * separator list; the constructor stores the given references as they are.
 */
using System.Collections.Generic;
using DrasaVex.Client.Exchange.Excel.Common;

namespace DrasaVex.Client.Exchange.Excel.Books.Helpers
{
    public struct BookInfo
    {
        public sheetDescriptor descriptor;
        public ColRefDBType[] crts;

        public IList<ColumnVSeparatorDesc> DSplitters;

        public BookInfo(sheetDescriptor desc, ColRefDBType[] crts, IList<ColumnVSeparatorDesc> dSeparators)
        {
            this.descriptor = desc;
            this.crts = crts;
            DSplitters = dSeparators;
        }
    }
}
