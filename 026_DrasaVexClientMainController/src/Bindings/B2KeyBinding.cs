/*
 * Holds the state of one report key bound to a grid cell: its key, current and old value, control
 * type, edit flags, and position by sheet, row and field. Key and Value are exposed read-only
 * through IB2KeyBinding, and IsEdited is read-write.
 */
using System;
using DevExpress.XtraEditors;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.ViewModel.Enums;

namespace DrasaVex.Client.Main.Controller.Bindings
{
    public class B2KeyBinding : IB2KeyBinding
    {
        public IB2Binding Binding;
        public string TemplateValue { get; set; }
        public string Key;
        public string OldValue;
        public string Value;

        public ControlTypeEnum Type;

        public bool IsDeleted = false;
        public bool IsTemp = false;
        public bool IsPrecalculateValue { get; set; }
        public string CellType;

        /// <summary>
        /// Null means not set. GetNextCellLR treats a cell as editable, when calculated cells are
        /// excluded, only if this is explicitly false.
        /// </summary>
        public bool? IsCalculated = null;
        public bool IsZeroValue = false;

        public bool IsErrorCell { get; set; }
        public bool IsEdited = false;
        public bool IsEditedOld = false;
        public string FormatMask;

        public string KeyTemplate;

        public int RowNumber;

        public int SheetNumber;
        public string RowId;
        public string FieldName;

        public B2KeyBinding()
        {
            this.IsDeleted = false;
            this.IsEdited = false;
            this.IsEditedOld = false;
        }

        /// <summary>
        /// The explicit interface members wrap the public fields of the same names.
        /// </summary>
        string IB2KeyBinding.Key
        {
            get { return this.Key; }
        }

        string IB2KeyBinding.Value
        {
            get { return this.Value; }
        }

        bool IB2KeyBinding.IsEdited
        {
            get
            {
                return this.IsEdited;
            }
            set
            {
                this.IsEdited = value;
            }
        }
    }
}
