/*
 * Fills a DevExpress vertical grid with captioned rows and turns it back into plain text. AddRow
 * places each row under the most recently started category, or at the top level if no category has
 * been started. Values pass through ValueToString first. DumpAll writes the top-level rows and one
 * level of category children, and CopyAllToClipboard puts that dump under a header.
 */
using System;
using System.Text;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Desktop.DebugInfo
{
	internal class VGridHelper
	{
		public VGridControl Grid;
		public CategoryRow Category;
		/// <summary>
		/// When null, new rows keep the grid's default ReadOnly setting. A value set here applies
		/// to every row added afterwards.
		/// </summary>
		public bool? ReadOnly = null;

		public VGridHelper(VGridControl aGrid) {
			this.Grid = aGrid;
		}

		public static VGridHelper CreateForReadOnlyGrid(VGridControl aGrid) {
			VGridHelper aHelper = new VGridHelper(aGrid);
			aHelper.ReadOnly = true;
			// Read-only rows are drawn in the normal window text colour, so their values look like
			// ordinary text.
			aGrid.Appearance.ReadOnlyRecordValue.ForeColor = System.Drawing.SystemColors.WindowText;
			aGrid.Appearance.ReadOnlyRow.ForeColor = System.Drawing.SystemColors.WindowText;
			return aHelper;
		}

		public CategoryRow StartCategory(string aCaption) {
			Category = new CategoryRow(aCaption);
			Grid.Rows.Add(Category);
			return Category;
		}

		public EditorRow AddRow(string aCaption, object aValue) {
			EditorRow aRow = new EditorRow(aCaption);
			aRow.Properties.Caption = aCaption;
			aRow.Properties.Value = ValueToString(aValue);
			if (ReadOnly.HasValue) aRow.Properties.ReadOnly = ReadOnly.Value;
			if (Category != null) {
				Category.ChildRows.Add(aRow);
			} else {
				Grid.Rows.Add(aRow);
			}
			aRow.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			return aRow;
		}


		private static object ValueToString(object aValue) {
			if (aValue == null) return "(null)";
			// An enum becomes "Name (number)"; for example, a member Open with value 2 shows as
			// "Open (2)". Unboxing to int works only for enums whose underlying type is int. For
			// any other underlying type the cast throws, the catch drops the error and only the
			// name is shown.
			if (aValue.GetType().IsEnum) {
				string aText = aValue.ToString();
				try {
					aText = aText + " (" + ((int)aValue).ToString() + ")";
				} catch { }
				return aText;
			}
			return aValue;
		}


		public static string DumpAll(VGridControl aGrid) {
			StringBuilder aText = new StringBuilder();
			CategoryRow aCategory = null;
			EditorRow aEditorRow1 = null;
			EditorRow aEditorRow2 = null;
			// Each value line pads the caption to 20 characters and then adds ": " and the value.
			// Rows nested more than one level below a category are not written.
			foreach (BaseRow aRow in aGrid.Rows) {
				if ((aEditorRow1 = aRow as EditorRow) != null) {
					aText.AppendLine(aEditorRow1.Properties.Caption.PadRight(20) + ": " + aEditorRow1.Properties.Value.ToString());
				} else if ((aCategory = aRow as CategoryRow) != null) {
					// A blank line separates categories, except before the first one.
					if (aText.Length > 0) aText.AppendLine();
					aText.AppendLine("---------------------------------------------------------");
					aText.AppendLine("    " + aCategory.Properties.Caption);
					aText.AppendLine("---------------------------------------------------------");
					foreach (var aRow2 in aCategory.ChildRows) {
						if ((aEditorRow2 = aRow2 as EditorRow) != null) {
							aText.AppendLine(aEditorRow2.Properties.Caption.PadRight(20) + ": " + aEditorRow2.Properties.Value.ToString());
						} 
					}
				}
			}
			return aText.ToString();
		}

		public static void CopyAllToClipboard(string aCaption, VGridControl aGrid) {
			string aText = "";
			if (Stuff.NotNullOrEmpty(aCaption)) {
				aText = aCaption + "\r\n";
			}
			// The header holds the caption if there is one, the program version and the current
			// local time, followed by a blank line.
			aText = aText + B2Stuff.GetVersionFullString() + "\r\n";
			aText = aText + DateTime.Now.ToString() + "\r\n";
			aText = aText + "\r\n";
			aText = aText + DumpAll(aGrid);
			System.Windows.Forms.Clipboard.SetText(aText);
		}
	}
}
