/*
 * Holds one value read into an external load document: the owning document id, the attribute id,
 * an optional sheet and row, the value as text, and references to the attribute and the document.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    using System;
    
    public class B2NExternalLoadCell
    {
        private int _id;
        public int Id { get => _id; set => _id = value; }
        private int _extDocId;
        /// <summary>
        /// ExtDocId and ExtAttrId are non-nullable ints, so an unassigned cell reads 0 for both
        /// rather than "no value".
        /// </summary>
        public int ExtDocId { get => _extDocId; set => _extDocId = value; }
        private int _extAttrId;
        public int ExtAttrId { get => _extAttrId; set => _extAttrId = value; }
        private System.Nullable<int> _cellSheet;
        /// <summary>
        /// CellSheet and CellRow are nullable, so a cell can be stored without a sheet or row
        /// position.
        /// </summary>
        public System.Nullable<int> CellSheet { get => _cellSheet; set => _cellSheet = value; }
        private System.Nullable<int> _cellRow;
        public System.Nullable<int> CellRow { get => _cellRow; set => _cellRow = value; }
        private string _cellValue;
        /// <summary>
        /// CellValue is kept as a string whatever the attribute's type, and no conversion is done
        /// here.
        /// </summary>
        public string CellValue { get => _cellValue; set => _cellValue = value; }
        private B2NExternalAttribute _attribute;
        public virtual B2NExternalAttribute B2NExternalAttribute { get => _attribute; set => _attribute = value; }
        private B2NExternalLoadDoc _loadDoc;
        public virtual B2NExternalLoadDoc B2NExternalLoadDoc { get => _loadDoc; set => _loadDoc = value; }
    }
}
