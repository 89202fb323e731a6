/*
 * Describes one attribute of an external template: where its value is found (an XML path, a cell
 * number and part number, column numbers), its description and flags, plus collections of load and
 * unload cells and a reference to the template. Ids here are int rather than Guid. The constructor
 * gives both cell collections empty lists and leaves the template reference null.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    using System;
    using System.Collections.Generic;
    
    public class B2NExternalAttribute
    {
        private int _id;
        /// <summary>
        /// Id is an int that defaults to 0 on a new instance; nothing here assigns it.
        /// </summary>
        public int Id { get => _id; set => _id = value; }
        private System.Nullable<int> _extTemplateId;
        public System.Nullable<int> ExtTemplateId { get => _extTemplateId; set => _extTemplateId = value; }
        private System.Nullable<short> _attrType;
        public System.Nullable<short> AttrType { get => _attrType; set => _attrType = value; }
        private string _xmlPath;
        public string XmlPath { get => _xmlPath; set => _xmlPath = value; }
        /// <summary>
        /// CellNum and PartNum are strings while ColNum and ChildColNum are nullable shorts, so
        /// cell and part positions are kept as text and columns as numbers.
        /// </summary>
        private string _cellNum;
        public string CellNum { get => _cellNum; set => _cellNum = value; }
        private string _partNum;
        public string PartNum { get => _partNum; set => _partNum = value; }
        private System.Nullable<short> _colNum;
        public System.Nullable<short> ColNum { get => _colNum; set => _colNum = value; }
        private System.Nullable<short> _childColNum;
        public System.Nullable<short> ChildColNum { get => _childColNum; set => _childColNum = value; }
        private string _attrDescription;
        public string AttrDescription { get => _attrDescription; set => _attrDescription = value; }
        /// <summary>
        /// IsDynamicSheet and IsDynamicRow are nullable bools, so each can be true, false or unset.
        /// </summary>
        private System.Nullable<bool> _isDynamicSheet;
        public System.Nullable<bool> IsDynamicSheet { get => _isDynamicSheet; set => _isDynamicSheet = value; }
        private System.Nullable<bool> _isDynamicRow;
        public System.Nullable<bool> IsDynamicRow { get => _isDynamicRow; set => _isDynamicRow = value; }
        /// <summary>
        /// IsRequired is a nullable short rather than a bool, so it can hold more than two values;
        /// no check limits which ones.
        /// </summary>
        private System.Nullable<short> _isRequired;
        public System.Nullable<short> IsRequired { get => _isRequired; set => _isRequired = value; }
        private System.Collections.Generic.ICollection<B2NExternalLoadCell> _loadCells;
        public virtual System.Collections.Generic.ICollection<B2NExternalLoadCell> B2NExternalLoadCell { get => _loadCells; set => _loadCells = value; }
        private System.Collections.Generic.ICollection<B2NExternalUnloadCell> _unloadCells;
        public virtual System.Collections.Generic.ICollection<B2NExternalUnloadCell> B2NExternalUnloadCell { get => _unloadCells; set => _unloadCells = value; }
        private B2NExternalTemplate _template;
        public virtual B2NExternalTemplate B2NExternalTemplate { get => _template; set => _template = value; }
    
        /// <summary>
        /// Both cell collections start empty so cells can be added straight away;
        /// B2NExternalTemplate stays null.
        /// </summary>
        public B2NExternalAttribute()
        {
            this.B2NExternalLoadCell = new List<B2NExternalLoadCell>();
            this.B2NExternalUnloadCell = new List<B2NExternalUnloadCell>();
        }
    }
}
