/*
 * Plain serializable carrier of the same type, name, sheet and row identity and order numbers as
 * DynamicEdit, without any CSLA base class or child marking.
 */
using System;

namespace DrasaVex.Domain.Document.Edit.Dynamic
{
    [Serializable]
    public class DynamicRec
    {
        public int Type { get; set; }

        public string SheetKey { get; set; }
        public int SheetNum { get; set; }
        public int SheetOrderNum { get; set; }

        public string RowKey { get; set; }
        public int RowNum { get; set; }
        public int RowOrderNum { get; set; }

        public string Name { get; set; }
    }
}
