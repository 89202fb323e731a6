/*
 * Plain serializable record of one dynamic change: type, operation code, sheet and row key and
 * number, and an order number; DynamicLogEditList declares no members.
 */
using System;

namespace DrasaVex.Domain.Document.Edit.Dynamic
{
    [Serializable]
    public class DynamicLogEdit
    {
        public int Type { get; set; }

        public int Oper { get; set; }

        public string SheetKey { get; set; }
        public int SheetNum { get; set; }

        public string RowKey { get; set; }
        public int RowNum { get; set; }

        public int OrderNum { get; set; }
    }

    [Serializable]
    public class DynamicLogEditList
    {
    }
}
