/*
 * Holds a page code and a list of rows. DynaPage adds the position of a repeated page, and
 * StatPage adds nothing beyond the code.
 */
using System.Collections.Generic;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.NonXMLExport.Common.Rows;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Common.Pages {
	public abstract class Page{

		string _pgCode;
		public string pgCode{
			get{
				return _pgCode;
			}
		}

		public Page(string pgCode){
			_pgCode = pgCode;
		}

		IList<Row> _rows;
		/// <summary>
		/// The list is created on first access, so callers always get a list. Every caller shares
		/// that same list, and rows added through one reference are seen by all.
		/// </summary>
		public IList<Row> Rows{
			get{
				if(_rows == null)
					_rows = new List<Row>();
				return _rows;
			}
		}
	}

	public class DynaPage: Page{

		int _pgIndex;
		public int pgIndex{
			get{
				return _pgIndex;
			}
		}

		public DynaPage(int pgIndex, string pgCode): base(pgCode){
			_pgIndex = pgIndex;
		}
	}

	public class StatPage: Page {

		public StatPage(string pgCode): base(pgCode){}
	}
}
