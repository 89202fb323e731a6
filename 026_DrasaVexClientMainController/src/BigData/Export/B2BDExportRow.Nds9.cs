/*
 * Turns one grid row into a single record element whose name depends on is91, with attribute names
 * and optional blocks chosen by the Templates value. ExportNds9_91 loads the row's cells into the
 * shared _listOneRow field and reads top-level values with GetColValue. It then writes attributes,
 * followed by nested child elements whose values come from sub-grid rows through GetChildColValue.
 * Each child block finds its sub-rows by taking a header field's column number from _grid and
 * collecting the distinct childRowId values of the row's cells in that column. The node opened
 * near the start is closed at the end under the same name.
 */
using System.Linq;
using DrasaVex.Client.Main.Controller.BigData.Enums;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.BigData.RowCell;

namespace DrasaVex.Client.Main.Controller.BigData.Export
{
	public partial class B2BDExportRow
	{
		/// <summary>
		/// is91 picks the outer element name and, in most child blocks, which of two sub-grids
		/// supplies the values. template decides which cost and tax columns are read and under
		/// which attribute names they are written.
		/// </summary>
		public void ExportNds9_91(int rowId, int rowNum, Templates template, bool is91)
		{
			var sfOrgInos = "";
			var sfActNumber = "";
			var sfActDate = "";

			var sfVCorrNumber = "";
			var sfVCorrDate = "";

			var sfCorrNumber = "";
			var sfCorrDate = "";

			var sfCodeVal = "";

			var sfCostVal = "";
			var sfCostTotal = "";
			var sfCost0 = "";
			var sfCost10 = "";
			var sfCost18 = "";
			var sfCost20 = "";
			var sfOsvWithoutNds = "";
			var sfNds18 = "";
			var sfNds20 = "";
			var sfNds10 = "";

			var sfCost7_20 = "";
			var sfCost5_22 = "";
			var sfNds7_20 = "";
			var sfNds5_22 = "";

			// _listOneRow is overwritten on each call and read by every child-block query below,
			// so GetRow must run before them.
			_listOneRow = GetRow(rowId);

			// A row whose cells are all blank or whitespace produces no output. Returning here,
			// before OpenNode, leaves no unmatched open element.
			if (_listOneRow.All(r => string.IsNullOrWhiteSpace(r.cellValue)))
			{
				return;
			}

			if (is91)
			{
				x.OpenNode("КнПродДЛСтр");
			}
			else
			{
				x.OpenNode("КнПродСтр");
			}

			// These three attributes are written unconditionally, even when their cells are empty.
			x.AddAttribute("НомерПор", GetColValue(rowId, BDFieldDict.Sf_1_9_0));
			x.AddAttribute("НомСчФПрод", GetColValue(rowId, BDFieldDict.Sf_1_9_1));
			x.AddAttribute("ДатаСчФПрод", GetColValue(rowId, BDFieldDict.Sf_1_9_2));


			sfActNumber = GetColValue(rowId, BDFieldDict.Sf_1_9_3);
			sfActDate = GetColValue(rowId, BDFieldDict.Sf_1_9_4);
			sfCorrNumber = GetColValue(rowId, BDFieldDict.Sf_1_9_5);
			sfCorrDate = GetColValue(rowId, BDFieldDict.Sf_1_9_6);
			sfVCorrNumber = GetColValue(rowId, BDFieldDict.Sf_1_9_7);
			sfVCorrDate = GetColValue(rowId, BDFieldDict.Sf_1_9_8);

			// The fix number and date travel as a pair: if either is filled, both attributes are
			// written, with the missing one as an empty value.
			if (!string.IsNullOrWhiteSpace(sfActNumber) || !string.IsNullOrWhiteSpace(sfActDate))
			{
				x.AddAttribute("НомИспрСчФ", sfActNumber);
				x.AddAttribute("ДатаИспрСчФ", sfActDate);
			}

			// The correction number and date are each written whenever any of the four correction
			// cells is filled, as an empty value if their own cell is blank. For example, if only
			// Sf_1_9_8 is filled, НомКСчФПрод and ДатаКСчФПрод come out empty, and the next block
			// writes an empty НомИспрКСчФ next to the filled ДатаИспрКСчФ.
			if (!string.IsNullOrWhiteSpace(sfCorrNumber))
			{
				x.AddAttribute("НомКСчФПрод", sfCorrNumber);
			}
			else if (!string.IsNullOrWhiteSpace(sfCorrDate) ||
					 !string.IsNullOrWhiteSpace(sfVCorrNumber) ||
					 !string.IsNullOrWhiteSpace(sfVCorrDate))
			{
				x.AddAttribute("НомКСчФПрод", "");
			}

			if (!string.IsNullOrWhiteSpace(sfCorrDate))
			{
				x.AddAttribute("ДатаКСчФПрод", sfCorrDate);
			}
			else if (!string.IsNullOrWhiteSpace(sfCorrNumber) ||
					 !string.IsNullOrWhiteSpace(sfVCorrNumber) ||
					 !string.IsNullOrWhiteSpace(sfVCorrDate))
			{
				x.AddAttribute("ДатаКСчФПрод", "");
			}

			if (!string.IsNullOrWhiteSpace(sfVCorrNumber) || !string.IsNullOrWhiteSpace(sfVCorrDate))
			{
				x.AddAttribute("НомИспрКСчФ", sfVCorrNumber);
				x.AddAttribute("ДатаИспрКСчФ", sfVCorrDate);
			}


			// The out overload returns whether the currency cell gave a value. sfOrgInos is still
			// used in the СтоимПродСФВ decision below, whatever that result was.
			if (GetColValue(rowId, BDFieldDict.Sf_1_9_21, out sfOrgInos))
			{
				x.AddAttribute("ОКВ", sfOrgInos);
			}

			sfCostVal = GetColValue(rowId, BDFieldDict.Sf_1_9_10);
			sfCostTotal = GetColValue(rowId, BDFieldDict.Sf_1_9_11);
			sfCost18 = GetColValue(rowId, BDFieldDict.Sf_1_9_13);
			sfCost10 = GetColValue(rowId, BDFieldDict.Sf_1_9_14);
			sfCost0 = GetColValue(rowId, BDFieldDict.Sf_1_9_15);

			sfNds18 = GetColValue(rowId, BDFieldDict.Sf_1_9_17);
			sfNds10 = GetColValue(rowId, BDFieldDict.Sf_1_9_18);

			sfOsvWithoutNds = GetColValue(rowId, BDFieldDict.Sf_1_9_19);

			// The two extra rate columns are read only for the 2025 and 2026 templates. For other
			// templates their variables stay empty, so every later check on them skips.
			if (template == Templates.NDS_2025 || template == Templates.NDS_2026)
			{
				sfCost7_20 = GetColValue(rowId, BDFieldDict.Sf_1_9_24);
				sfCost5_22 = GetColValue(rowId, BDFieldDict.Sf_1_9_26);
				sfNds7_20 = GetColValue(rowId, BDFieldDict.Sf_1_9_25);
				sfNds5_22 = GetColValue(rowId, BDFieldDict.Sf_1_9_27);
			}

			// Sf_1_9_12 and Sf_1_9_16 are read only for the four listed templates. For any other
			// template, such as NDS_2017, both stay empty, and the later switch has no case for it
			// either.
			switch (template)
			{
				case Templates.NDS_2019:
				case Templates.NDS_2021:
				case Templates.NDS_2025:
				case Templates.NDS_2026:
				sfCost20 = GetColValue(rowId, BDFieldDict.Sf_1_9_12);
				sfNds20 = GetColValue(rowId, BDFieldDict.Sf_1_9_16);
				break;
			}


			// When its cell is blank, the foreign-currency cost is written empty only if the
			// currency code is filled and differs from "643". If the code is blank or equals
			// "643", the attribute is left out.
			if (!string.IsNullOrWhiteSpace(sfCostVal))
			{
				x.AddAttribute("СтоимПродСФВ", sfCostVal);
			}
			else if (!string.IsNullOrWhiteSpace(sfOrgInos) && sfOrgInos != "643")
			{
				x.AddAttribute("СтоимПродСФВ", "");
			}

			// A blank total is written as an empty attribute only when the Sf_1_9_18 tax cell is
			// also blank. If that tax is filled, the attribute is left out.
			if (!string.IsNullOrWhiteSpace(sfCostTotal))
			{
				x.AddAttribute("СтоимПродСФ", sfCostTotal);
			}
			else if (string.IsNullOrWhiteSpace(sfNds10))
			{
				x.AddAttribute("СтоимПродСФ", "");
			}

			// Under NDS_2026 the Sf_1_9_13 cost and the Sf_1_9_17 tax take the ...20 names. The
			// Sf_1_9_12/Sf_1_9_16 pair moves to ...22 in the switch further down, so each output
			// name still maps to one source column per template.
			if (!string.IsNullOrWhiteSpace(sfCost18))
			{
				x.AddAttribute(template == Templates.NDS_2026 ? "СтоимПродСФ20" : "СтоимПродСФ18",
					sfCost18);
			}

			if (!string.IsNullOrWhiteSpace(sfCost10))
			{
				x.AddAttribute("СтоимПродСФ10", sfCost10);
			}

			if (template == Templates.NDS_2025 || template == Templates.NDS_2026)
			{
				if (!string.IsNullOrWhiteSpace(sfCost7_20))
				{
					x.AddAttribute("СтоимПродСФ7", sfCost7_20);
				}

				if (!string.IsNullOrWhiteSpace(sfCost5_22))
				{
					x.AddAttribute("СтоимПродСФ5", sfCost5_22);
				}
			}

			if (!string.IsNullOrWhiteSpace(sfCost0))
			{
				x.AddAttribute("СтоимПродСФ0", sfCost0);
			}

			// Each tax attribute follows the same rule. It carries the tax value if that is
			// filled, an empty value if only the matching cost is filled, and is omitted if both
			// are blank. For example, under NDS_2021 a cost of 1000 with a blank tax gives
			// СтоимПродСФ18="1000" and СумНДССФ18="".
			if (template == Templates.NDS_2026)
			{
				if (!string.IsNullOrWhiteSpace(sfNds18))
				{
					x.AddAttribute("СумНДССФ20", sfNds18);
				}
				else if (!string.IsNullOrWhiteSpace(sfCost18))
				{
					x.AddAttribute("СумНДССФ20", "");
				}
			}
			else if (!string.IsNullOrWhiteSpace(sfNds18))
			{
				x.AddAttribute("СумНДССФ18", sfNds18);
			}
			else if (!string.IsNullOrWhiteSpace(sfCost18))
			{
				x.AddAttribute("СумНДССФ18", "");
			}

			if (!string.IsNullOrWhiteSpace(sfNds10))
			{
				x.AddAttribute("СумНДССФ10", sfNds10);
			}
			else if (!string.IsNullOrWhiteSpace(sfCost10))
			{
				x.AddAttribute("СумНДССФ10", "");
			}

			if (template == Templates.NDS_2025 || template == Templates.NDS_2026)
			{
				if (!string.IsNullOrWhiteSpace(sfNds7_20))
				{
					x.AddAttribute("СумНДССФ7", sfNds7_20);
				}
				else if (!string.IsNullOrWhiteSpace(sfCost7_20))
				{
					x.AddAttribute("СумНДССФ7", "");
				}

				if (!string.IsNullOrWhiteSpace(sfNds5_22))
				{
					x.AddAttribute("СумНДССФ5", sfNds5_22);
				}
				else if (!string.IsNullOrWhiteSpace(sfCost5_22))
				{
					x.AddAttribute("СумНДССФ5", "");
				}
			}

			// The exempt amount is written empty only when the total is also blank. A row with a
			// total but no exempt amount leaves it out.
			if (!string.IsNullOrWhiteSpace(sfOsvWithoutNds))
			{
				x.AddAttribute("СтоимПродОсв", sfOsvWithoutNds);
			}
			else if (string.IsNullOrWhiteSpace(sfCostTotal))
			{
				x.AddAttribute("СтоимПродОсв", "");
			}

			// This rate pair is written after the exempt amount, unlike the other rate pairs. It
			// is where the СтоимПродСФ22 and СумНДССФ22 names come from under NDS_2026.
			switch (template)
			{
				case Templates.NDS_2019:
				case Templates.NDS_2021:
				case Templates.NDS_2025:
					if (!string.IsNullOrWhiteSpace(sfCost20))
					{
						x.AddAttribute("СтоимПродСФ20", sfCost20);
					}

					if (!string.IsNullOrWhiteSpace(sfNds20))
					{
						x.AddAttribute("СумНДССФ20", sfNds20);
					}
					else if(!string.IsNullOrWhiteSpace(sfCost20))
					{
						x.AddAttribute("СумНДССФ20", "");
					}
					break;
				case Templates.NDS_2026:
					if (!string.IsNullOrWhiteSpace(sfCost20))
					{
						x.AddAttribute("СтоимПродСФ22", sfCost20);
					}

					if (!string.IsNullOrWhiteSpace(sfNds20))
					{
						x.AddAttribute("СумНДССФ22", sfNds20);
					}
					else if (!string.IsNullOrWhiteSpace(sfCost20))
					{
						x.AddAttribute("СумНДССФ22", "");
					}
					break;
			}

			sfCodeVal = GetColValue(rowId, BDFieldDict.Sf_1_9_3_H3);

			if (!string.IsNullOrWhiteSpace(sfCodeVal))
			{
				// Several operation codes share one cell, separated by ';', and each becomes its
				// own КодВидОпер element. Split keeps empty pieces, so "01;" yields one element
				// holding 01 and one empty element. A blank cell still yields a single empty
				// element.
				var _aCodeVal = sfCodeVal.Split(';');

				foreach (var _aCodeVal_i in _aCodeVal)
				{
					x.SimpleNode("КодВидОпер", _aCodeVal_i);
				}
			}
			else
			{
				x.SimpleNode("КодВидОпер", "");
			}



			if (template == Templates.NDS_2017 || template == Templates.NDS_2019)
			{
				// The header field's NumberColumns value selects which cells of this row link to
				// sub-rows. Each distinct childRowId becomes one РегНомТД element, read from
				// _grid_115 when is91 is set and from _grid_035 otherwise.
				var colNum = _grid[BDFieldDict.Sf_1_9_7_H3].NumberColumns;

				// получить все дочерние строки, идентификаторы родительской строки
				var parentIdS = _listOneRow
					.Where(c => c.colNum == colNum && c.childCellId != null)
					.Select(xx => xx.childRowId)
					.Distinct();

				if (parentIdS.Count() > 0)
				{
					foreach (var parentId in parentIdS)
					{
						x.SimpleNode("РегНомТД", GetChildColValue(rowId, parentId.Value, is91 ? _grid_115 : _grid_035, BDFieldDict.Sf_1_9_7_H1));
					}
				}

			}
			// NDS_2019 gets the flat РегНомТД list, while NDS_2021, NDS_2025 and NDS_2026 get
			// СвРегНом elements instead. The two conditions do not overlap, so a template gets at
			// most one of the two forms.
			if (template == Templates.NDS_2021 || template == Templates.NDS_2025 || template == Templates.NDS_2026)
			{
				var colNum = _grid[BDFieldDict.Sf_1_9_30_H3].NumberColumns;

				// получить все дочерние строки, идентификаторы родительской строки
				var parentIdS = _listOneRow
					.Where(c => c.colNum == colNum && c.childCellId != null)
					.Select(xx => xx.childRowId)
					.Distinct();

				if (parentIdS.Count() > 0)
				{
					foreach (var parentId in parentIdS)
					{
						x.OpenNode("СвРегНом");

						// РегНомПросл is written even when blank, while the unit code, quantity
						// and cost are added only when filled. All four come from _grid_trace
						// whatever is91 is.
						x.AddAttribute("РегНомПросл", GetChildColValue(rowId, parentId.Value, _grid_trace, BDFieldDict.Sf_1_9_30_T));


						var sfOkei = GetChildColValue(rowId, parentId.Value, _grid_trace, BDFieldDict.Sf_1_9_31_T);
						var sfCountTrace = GetChildColValue(rowId, parentId.Value, _grid_trace, BDFieldDict.Sf_1_9_32_T);
						var sfCostTrace = GetChildColValue(rowId, parentId.Value, _grid_trace, BDFieldDict.Sf_1_9_33_T);

						if (!string.IsNullOrWhiteSpace(sfOkei))
						{
							x.AddAttribute("ОКЕИ", sfOkei);
						}

						if (!string.IsNullOrWhiteSpace(sfCountTrace))
						{
							x.AddAttribute("КолТовПросл", sfCountTrace);
						}

						if (!string.IsNullOrWhiteSpace(sfCostTrace))
						{
							x.AddAttribute("СтоимТовПросл", sfCostTrace);
						}

						x.CloseNode("СвРегНом");
					}
				}
			}

			// Product type codes are written only for the four listed templates, as one
			// КодВидТовар per distinct linked sub-row.
			switch (template)
			{
				// С 2019 и выше, могут быть вообще без кода
				case Templates.NDS_2019:
				case Templates.NDS_2021:
				case Templates.NDS_2025:
				case Templates.NDS_2026:
					// блок по коду вида товара
					var colNum1 = _grid[BDFieldDict.Sf_1_9_18_H3].NumberColumns;

					// получить все дочерние строки, идентификаторы родительской строки
					var parentIdS1 = _listOneRow
											.Where(c => c.colNum == colNum1 && c.childCellId != null)
											.Select(xx => xx.childRowId)
											.Distinct();

					if (parentIdS1.Count() > 0)
					{
						foreach (var parentId in parentIdS1)
						{
							x.SimpleNode("КодВидТовар", GetChildColValue(rowId, parentId.Value,is91 ? _grid_116: _grid_036, BDFieldDict.Sf_1_9_18_T1));
						}
					}
					break;
			}

			// блок по документам подтверждения опл
			var colNum2 = _grid[BDFieldDict.Sf_1_9_22_H3].NumberColumns;

			// Payment documents are written for every template. Each linked sub-row becomes one
			// ДокПдтвОпл whose number and date are always present, though possibly empty.
			var parentIdS2 = _listOneRow
				.Where(c => c.colNum == colNum2 && c.childCellId != null)
				.Select(xx => xx.childRowId)
				.Distinct();


			if (parentIdS2.Count() > 0)
			{
				foreach (var parentId in parentIdS2)
				{
					x.OpenNode("ДокПдтвОпл");

					x.AddAttribute("НомДокПдтвОпл", GetChildColValue(rowId, parentId.Value,is91 ? _grid_200210 :_grid_120130, BDFieldDict.Sf_1_9_22_T2));
					x.AddAttribute("ДатаДокПдтвОпл", GetChildColValue(rowId, parentId.Value,is91 ? _grid_200210 :_grid_120130, BDFieldDict.Sf_1_9_23_T2));

					x.CloseNode("ДокПдтвОпл");
				}
			}

			// Partial invoice references are written only under NDS_2026, and they are read from
			// _grid_DsfPrevDoc regardless of is91.
			if (template == Templates.NDS_2026)
			{
				var colNumPrev = _grid[BDFieldDict.Sf_1_9_35_H3].NumberColumns;
				var parentPrevS = _listOneRow
					.Where(c => c.colNum == colNumPrev && c.childCellId != null)
					.Select(xx => xx.childRowId)
					.Distinct();

				if (parentPrevS.Count() > 0)
				{
					foreach (var parentId in parentPrevS)
					{
						x.OpenNode("СвЧастСчФ");

						x.AddAttribute("НомЧастСчФ", GetChildColValue(rowId, parentId.Value, _grid_DsfPrevDoc, BDFieldDict.Sf_1_9_35_T3));
						x.AddAttribute("ДатаЧастСчФ", GetChildColValue(rowId, parentId.Value, _grid_DsfPrevDoc, BDFieldDict.Sf_1_9_36_T3));

						x.CloseNode("СвЧастСчФ");
					}
				}
			}

			// блок по покупателю
			var colNum3 = _grid[BDFieldDict.Sf_1_9_10_H3].NumberColumns;

			// Buyer details come from a separate sub-grid for each value of is91, one СвПокуп per
			// distinct linked sub-row.
			var parentIdS3 = _listOneRow
				.Where(c => c.colNum == colNum3 && c.childCellId != null)
				.Select(xx => xx.childRowId)
				.Distinct();


			if (parentIdS3.Count() > 0)
			{
				foreach (var parentId in parentIdS3)
				{
					var sfBuyinn = GetChildColValue(rowId, parentId.Value,is91 ? _grid_180 : _grid_100, BDFieldDict.Sf_1_9_11_T2);
					var sfBuyKpp = GetChildColValue(rowId, parentId.Value,is91 ? _grid_180 : _grid_100, BDFieldDict.Sf_1_9_12_T2);

					x.OpenNode("СвПокуп");
					// A filled KPP marks the buyer as a legal entity and writes both INN and KPP.
					// A blank KPP writes an individual entry carrying only the INN, even if the
					// INN is blank too.
					if (!string.IsNullOrWhiteSpace(sfBuyKpp))
					{
						x.OpenNode("СведЮЛ");
						x.AddAttribute("ИННЮЛ", sfBuyinn);
						x.AddAttribute("КПП", sfBuyKpp);
						x.CloseNode("СведЮЛ");
					}
					else
					{
						x.OpenNode("СведИП");
						x.AddAttribute("ИННФЛ", sfBuyinn);
						x.CloseNode("СведИП");
					}
					x.CloseNode("СвПокуп");
				}
			}


			// блок по посреднику
			var sfInn = GetColValue(rowId, BDFieldDict.Sf_1_9_28);
			var sfKpp = GetColValue(rowId, BDFieldDict.Sf_1_9_29);

			// The intermediary block appears only when the INN or KPP is filled. It uses the same
			// KPP-based choice between СведЮЛ and СведИП as the buyer block.
			if (!string.IsNullOrWhiteSpace(sfInn) || !string.IsNullOrWhiteSpace(sfKpp))
			{
				x.OpenNode("СвПос");

				if (!string.IsNullOrWhiteSpace(sfKpp))
				{
					x.OpenNode("СведЮЛ");
					x.AddAttribute("ИННЮЛ", sfInn);
					x.AddAttribute("КПП", sfKpp);
					x.CloseNode("СведЮЛ");
				}
				else
				{
					x.OpenNode("СведИП");
					x.AddAttribute("ИННФЛ", sfInn);
					x.CloseNode("СведИП");
				}

				x.CloseNode("СвПос");
			}

			// The close must use the same name that was chosen when the node was opened, so both
			// places test is91 in the same way.
			if (is91)
			{
				x.CloseNode("КнПродДЛСтр");
			}
			else
			{
				x.CloseNode("КнПродСтр");
			}
		}
	}
}
