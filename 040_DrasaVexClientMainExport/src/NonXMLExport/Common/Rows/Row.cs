/*
 * Holds a row key. DynaRow adds the position of a repeated row, and StatRow keeps only the key.
 */
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.NonXMLExport.Common.Pages;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Common.Rows {
	public abstract class Row{

		string _rowKey;
		public string rowKey{
			get {
				return _rowKey;
			}
		}
		
		public Row(string rowKey){
			_rowKey = rowKey;
		}
	}

	public class DynaRow: Row{
		int _rowIndex;

		public int rowIndex{
			get {
				return _rowIndex;
			}
		}

		public DynaRow(int rowIndex, string rowKey): base(rowKey){
			_rowIndex = rowIndex;
		}
	}

	public class StatRow: Row {

		public StatRow(string rowKey): base(rowKey){
		}
	}
}
