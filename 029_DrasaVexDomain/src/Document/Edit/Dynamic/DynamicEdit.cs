/*
 * Editable CSLA child object holding a dynamic section's type, name, and sheet and row key, number
 * and order number; DynamicEditList collects these objects.
 */
using System;
using Csla;
using DrasaVex.CoreLib.Data;

namespace DrasaVex.Domain.Document.Edit.Dynamic
{
    [Serializable]
    public class DynamicEdit : BusinessBase<DynamicEdit>
    {
        public int Type { get; set; }

        public string SheetKey { get; set; }
        public int SheetNum { get; set; }
        public int SheetOrderNum { get; set; }

        public string RowKey { get; set; }
        public int RowNum { get; set; }
        public int RowOrderNum { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// RunLocal keeps creation off the server; MarkAsChild means the object is saved through
        /// its parent list, not on its own.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
            MarkAsChild();
        }
    }

    [Serializable]
    public class DynamicEditList : OiDataList<DynamicEdit>
    {
    }
}
