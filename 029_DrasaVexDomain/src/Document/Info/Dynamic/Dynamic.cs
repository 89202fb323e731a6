/*
 * Serializable data holders with public fields: Dynamic places one named row within a sheet by
 * key, number and order number, and DynamicList wraps a list of them.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Domain.Document.Info.Dynamic
{
  [Serializable]
    public class Dynamic
    {
        public string SheetKey;

        public int Type;

        public int SheetNum;

        public int SheetOrderNum;

        public string RowKey;

        public int RowNum;

        public int RowOrderNum;

        public string Name;
    }

    [Serializable]
    public class DynamicList
    {
        public List<Dynamic> List;

        /// <summary>
        /// The list is created here, so a new DynamicList starts out empty rather than null.
        /// </summary>
        public DynamicList()
        {
            List = new List<Dynamic>();
        }
    }
}
