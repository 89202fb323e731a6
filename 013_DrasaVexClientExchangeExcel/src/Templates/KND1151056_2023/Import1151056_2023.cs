/*
 * Imports sections 3 and 4 of form KND 1151056 for 2023 from a spreadsheet, extending the general
 * Import1151056 importer. Each section 3 row is written by the base importer and then opens one
 * row in Part32 and one in Part33, which carry the values УникальныйНомер_3 and
 * ПорядковыйНомерДохода_3_2. ColRefTypes3 and ColRefTypes4 give the base the field code for each
 * sheet column, grouped by their third argument.
 */
namespace DrasaVex.Client.Exchange.Excel.Templates.KND1151056_2023
{
	using DrasaVex.CoreDb.Wrappers;
	using DocumentFormat.OpenXml.Spreadsheet;
	using DocumentFormat.OpenXml.Packaging;
	using DrasaVex.Client.Exchange.Excel.Common;
	using DrasaVex.Client.Exchange.Excel.Templates.KND1151056;
	using _ColRefDBType = DrasaVex.Client.Exchange.Excel.Common.ColRefDBType;

	///<summary> Импортер формы КНД 1151056 3/4 разделов  за 2023 </summary>
	public sealed class Import1151056_2023 : Import1151056
	{
		#region Constructors

		///<summary> Класс Импортера отчетов КНД 1151056 </summary>
		///<param name="xlDoc">файл-источник</param>
		///<param name="Rp">XML-Параметры отчета</param>
		public Import1151056_2023(SpreadsheetDocument xlDoc, ExcelRepParams Rp) : base(xlDoc, Rp)
		{
		}

		#endregion
		protected override void writerRow3(System.Collections.Generic.IList<Cell> cells)
		{
			base.writerRow3(cells);
			// After the base row, each source row adds exactly one Part32 row and one Part33 row,
			// so the three parts stay one-to-one per sheet row.
			newRow32(cells);
			newRow33(cells);
		}

		private void newRow32(System.Collections.Generic.IList<Cell> cells)
		{
			// The code "020002200028" is not among the ColRefTypes3 columns, so this value is
			// written only here and not read from a sheet cell.
			int rowIndex = this.newRow(cells, Part32, "");
			this.setCellValues(new System.Collections.Generic.Dictionary<string, string>
				{

					{"020002200028", УникальныйНомер_3 }
				}, rowIndex);
		}

		private void newRow33(System.Collections.Generic.IList<Cell> cells)
		{
			// In the same way, "030000100001" and "030000100002" are absent from the column map
			// and are set from the two properties instead of from cells.
			int rowIndex = this.newRow(cells, Part33, "");
			this.setCellValues(new System.Collections.Generic.Dictionary<string, string>
				{

					{"030000100001", УникальныйНомер_3 }
					,{"030000100002", ПорядковыйНомерДохода_3_2 }
				}, rowIndex);
		}

		/// <summary>
		/// Builds a new array on every read. It has sixty entries, A to BH, the same letters as the
		/// section 3 styles in Report1151056_2023. The third argument groups them: empty for A–J,
		/// "32" for K–AF and "33" for AG–BH. Codes within a group do not follow column order; for
		/// example, Y maps to "020002200027", between X "020002200012" and Z "020002200031".
		/// </summary>
		protected override _ColRefDBType[] ColRefTypes3
		{
			get
			{
				return new _ColRefDBType[]
				{
					crt("A",     "070000400003", "", "")
					,crt("B",     "070000600003", "", "")
					,crt("C",     "070000700003", "", "")
					,crt("D",     "070001600003", "", "")
					,crt("E",     "070000900003", "", "")
					,crt("F",     "070000800003", "", "")
					,crt("G",     "070001000003", "", "")
					,crt("H",     "070001300003", "", "D")
					,crt("I",     "070001400003", "", "")
					,crt("J",     "070001200003", "", "")
					,crt("K",     "020002200001", "32", "")
					,crt("L",     "020002200029", "32", "")
					,crt("M",     "020002200030", "32", "")
					,crt("N",     "020002200002", "32", "")
					,crt("O",     "020002200003", "32", "")
					,crt("P",     "020002200004", "32", "n")
					,crt("Q",     "020002200005", "32", "")
					,crt("R",     "020002200006", "32", "D")
					,crt("S",     "020002200007", "32", "n")
					,crt("T",     "020002200008", "32", "D")
					,crt("U",     "020002200009", "32", "n")
					,crt("V",     "020002200010", "32", "n")
					,crt("W",     "020002200011", "32", "D")
					,crt("X",     "020002200012", "32", "n")
					,crt("Y",     "020002200027", "32", "n")
					,crt("Z",     "020002200031", "32", "n")
					,crt("AA",    "020002200014", "32", "n")
					,crt("AB",    "020002200015", "32", "")
					,crt("AC",    "020002200016", "32", "")
					,crt("AD",    "020002200017", "32", "")
					,crt("AE",    "020002200018", "32", "")
					,crt("AF",    "020002200032", "32", "")
					,crt("AG",    "030000100003", "33", "")
					,crt("AH",    "030000100004", "33", "D")
					,crt("AI",    "030000100005", "33", "")
					,crt("AJ",    "030000100006", "33", "D")
					,crt("AK",    "030000100007", "33", "")
					,crt("AL",    "030000100008", "33", "")
					,crt("AM",    "030000100009", "33", "")
					,crt("AN",    "030000100010", "33", "")
					,crt("AO",    "030000100011", "33", "")
					,crt("AP",    "030000100012", "33", "")
					,crt("AQ",    "030000100013", "33", "")
					,crt("AR",    "030000100014", "33", "")
					,crt("AS",    "030000100015", "33", "")
					,crt("AT",    "030000100016", "33", "")
					,crt("AU",    "030000100017", "33", "")
					,crt("AV",    "030000100018", "33", "")
					,crt("AW",    "030000100019", "33", "")
					,crt("AX",    "030000100020", "33", "D")
					,crt("AY",    "030000100021", "33", "")
					,crt("AZ",    "030000100022", "33", "")
					,crt("BA",    "030000100023", "33", "")
					,crt("BB",    "030000100024", "33", "")
					,crt("BC",    "030000100025", "33", "")
					,crt("BD",    "030000100026", "33", "")
					,crt("BE",    "030000100027", "33", "D")
					,crt("BF",    "030000100038", "33", "")
					,crt("BG",    "030000100039", "33", "")
					,crt("BH",    "030000100040", "33", "")
				};
			}
		}
		/// <summary>
		/// Nineteen entries, A to S, with "41" for A–F and "42" for G–S. Several part 42 codes end
		/// like the part 32 codes of section 3; for example, L "110002200004" matches P
		/// "020002200004".
		/// </summary>
		protected override _ColRefDBType[] ColRefTypes4
		{
			get
			{
				return new _ColRefDBType[]
				{
					crt("A",	"090000400003",		"41", "")
					,crt("B",    "090000700003", "41", "")
					,crt("C",    "090001600003", "41", "")
					,crt("D",    "090000900003", "41", "")
					,crt("E",    "090000800003", "41", "")
					,crt("F",    "090001000003", "41", "")
					,crt("G", "110002200001", "42", "")
					,crt("H", "110002200029", "42", "")
					,crt("I", "110002200030", "42", "")
					,crt("J", "110002200002", "42", "")
					,crt("K", "110002200003", "42", "")
					,crt("L", "110002200004", "42", "n")
					,crt("M", "110002200005", "42", "")
					,crt("N", "110002200006", "42", "D")
					,crt("O", "110002200012", "42", "n")
					,crt("P", "110002200027", "42", "n")
					,crt("Q", "110002200031", "42", "n")
					,crt("R", "110002200015", "42", "")
					,crt("S", "110002200016", "42", "")
				};
			}
		}
	}
}
