/*
 * Attribute types that tie members to the codes of pages, dynamic pages, dynamic rows and cells.
 * xmlAttributeAttribute also carries a required flag and a settable Name and Value. The page and
 * row attributes keep only the code passed to their constructor.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Export.Dicts;
using DrasaVex.Client.Main.Export.NonXMLExport.Common.Pages;
using DrasaVex.Client.Main.Export.NonXMLExport.Common.Rows;
using DrasaVex.Client.Main.Common.Records;
namespace DrasaVex.Client.Main.Export.NonXMLExport.Common {
	public class xmlPage: System.Attribute {
		private string _codePage;
		private string _name;

		public string Name {
			get {
				return _name;
			}
		}

		public string codePage {
			get {
				return _codePage;
			}
		}

		public xmlPage(string codePage){
			_codePage = codePage;
		}
	}

	public class xmlDynaPage: System.Attribute {
		private string _codePage;
		private string _name;

		public string Name {
			get {
				return _name;
			}
		}

		public string codePage {
			get {
				return _codePage;
			}
		}

		public xmlDynaPage(string codePage){
			_codePage = codePage;
		}
	}

	public class xmlDynaRow: System.Attribute {
		private string _codeDynaRow;
		private string _name;

		public string Name {
			get {
				return _name;
			}
		}

		public string codeDynaRow {
			get {
				return _codeDynaRow;
			}
		}

		public xmlDynaRow(string codeDynaRow){
			_codeDynaRow = codeDynaRow;
		}
	}

	/// <summary>
	/// Marks a member with the cell code its value is read from. Name and Value can be set through
	/// named arguments, but codeCell and Required are set only by the constructor.
	/// </summary>
	public class xmlAttributeAttribute: System.Attribute {
		private string _codeCell;
		private bool _required;
		private string _name;
		private string type;
		private string _value;

		public string Name {
			get {
				return _name;
			}
			set {
				_name = value;
			}
		}

		public string Value {
			get {
				return _value;
			}
			set {
				_value = value;
			}
		}

		public string codeCell {
			get {
				return _codeCell;
			}
		}

		public bool Required {
			get {
				return _required;
			}
		}

		/// <summary>
		/// Required defaults to true, so an attribute that gives only a cell code marks the member
		/// as required. Passing false is the only way to make it optional.
		/// </summary>
		public xmlAttributeAttribute(string codeCell, bool Required = true){
			_codeCell = codeCell;
			_required = Required;
		}
	}
}
