/*
 * Builds an HTML page showing the license map for the five years around the current one and saves
 * it to a file. Either entry point picks a path and calls BuildToHtml. BuildToHtml fetches the map
 * from the solver service and fills the shared fText buffer through the WriteToHtml_* methods. It
 * then writes the buffer as UTF-8 and clears it. The page holds one table per year, with a row per
 * accounting stream and a cell per month, quarter and full year. It then adds a list of all
 * licenses, taken from a second service query.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DevExpress.Utils;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using DrasaVex.Domain.QueryRecords.Solver;
using DrasaVex.Domain.Util;
using DrasaVex.Solver.LicsCommon;
using DrasaVex.Client.Main.Common;

namespace DrasaVex.Client.Solver.LicList
{
	/// <summary> Обеспечивает сохранение карты лицензий в html-файле </summary>
	class LicMapBuilder_Html
	{
		/// <summary> Сохраняет карту лицензий в html-файл </summary>
		public static void AskAndBuildToHtml()
		{
			// The user chooses where to save the file; nothing is built if the dialog is cancelled.
			string dFileName;
			// The dialog is disposed before the build starts, so the slow service call below runs
			// with no dialog open.
			using (var dDialog = new System.Windows.Forms.SaveFileDialog())
			{
				dDialog.Filter = "HTML (*.html)|*.html";
				dDialog.FileName = "b2n_licmap.html";
				if (dDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) { return; }
				dFileName = dDialog.FileName;
			}

			// A new builder per call gives every export its own empty buffer.
			LicMapBuilder_Html fMapBuilder = new LicMapBuilder_Html();
			fMapBuilder.BuildToHtml(dFileName);
		}

		/// <summary> Строит карту лицензий в html-версии и открывает в браузере </summary>
		public static void OpenInBrowser()
		{
			// The file name is fixed, so each preview overwrites the one before it in the temp
			// folder.
			var dFileName = Path.Combine(Path.GetTempPath(), "B2N_LicMap.html");

			LicMapBuilder_Html fMapBuilder = new LicMapBuilder_Html();
			fMapBuilder.BuildToHtml(dFileName);

			// The browser opens only if a file is present at the path after the build.
			if (File.Exists(dFileName))
			{
				HtmlUtils.OpenFileInBrowser(dFileName);
			}
		}

		/// <summary>
		/// Shared output buffer. The WriteToHtml_* methods only append to it, so they rely on
		/// BuildToHtml clearing it before and after each run.
		/// </summary>
		private readonly StringBuilder fText = new StringBuilder();

		/// <summary> Строит карту лицензий и сохраняет в html-файл </summary>
		public void BuildToHtml(string aFileName)
		{
			// Clearing first keeps leftover text from an earlier run out of the page.
			fText.Clear();

			List<int> dYears = new List<int>();
			// With current year Y, the list is Y-2, Y-1, Y, Y+1, Y+2: five years. The same list
			// drives the service query, the year links and the year tables.
			for (int i = DateTime.Today.Year - 2; i <= DateTime.Today.Year + 2; i++)
			{
				dYears.Add(i);
			}

			LMapStorage dMap;

			// The wait form only covers the map calculation; the license list query later in
			// WriteMapToHtml runs without it.
			using (WaitFormManager.Show("Подождите", "Расчет карты лицензий...", EnWait.Ressource))
			{
				dMap = WcfSolverQueries.GetMap(dYears);
			}

			WriteMapToHtml(dMap, dYears);

			// The text is taken out of the buffer before the write, so the lambda only captures a
			// finished string.
			var dText = fText.ToString();

			Stuff.SafeIO(() =>
			{
				// UTF-8 here matches the charset declared in the page's meta tag, so the Cyrillic
				// text displays correctly.
				File.WriteAllText(aFileName, dText, System.Text.Encoding.UTF8);
			}, true);

			// Clearing after the write frees the page text while the builder object is still
			// alive.
			fText.Clear();
		}



		/// <summary> Пишет в буфер html-код карты лицензий </summary>
		private void WriteMapToHtml(LMapStorage aMap, List<int> aYears)
		{
			// Builds the document in order: styles, navigation links, one table per year, then the
			// license list. The CSS classes defined below are the ones used by the title and
			// period cells.
			fText.AppendLine("<html><head><meta content='text/html; charset=utf-8' http-equiv='Content-Type' />");

			fText.AppendLine("<style>");
			fText.Append(@"
a:link {
    color: black;
    text-decoration: none;
}
a:visited {
    color: black;
    text-decoration: none;
}
body {
    font-family:        Sans-Serif;
    font-size:          12pt;
}
h1, h2 {
    font-family:        'Arial Narrow', 'Arial','Helvetica', Sans-Serif;
    font-style:         italic;
}
h1 {
    font-size:          150%;
}
h2 {
    font-size:          120%;
}
table, th, td {
    border:             1px solid #C0C0C0;
}
table {
    border-width:       2px;
    border-collapse:    collapse;
    empty-cells:        show;
    margin:             12px 0px;
}
thead {
    outline:            1px solid #404040;
}
td, th {
    vertical-align:     middle;
    padding:            4px 8px;
}
td {
    font-size:          8pt;
}
td p {
    margin-left:        0;
}
th p {
    margin-left:        0;
}
th {
    text-align:         center;
    background:         #92cddc;
    font-size:          9pt;
}
td.left {
    text-align:         left;
}
td.center {
    text-align:         center;
}
td.right {
    text-align:         right;
}
td.number {
    text-align:         right;
}
td.title-imns {
    background:         #fef5d6;
}
td.title-ind {
    background:         #e1f7dd;
}
td.title-fss {
    background:         #d8f2f2;
}
td.title-rosstat {
    background:         #e5d2f8;
}
td.title-fsrar {
    background:         #f3bcae;
}
td.title-ofr {
    background:         #fed8e4;
}
table.tabmap {
    table-layout:       fixed;
    width:              100%;
    min-width:          2000px;
}
table.tablics {
    table-layout:       fixed;
    width:              95%;
}
td.lic {
    text-align:         center;
    font-size:          7pt;
}
td.lic-prof {
    text-align:         center;
    font-size:          7pt;
    background:         #e0ffff;
}
td.lic-gray {
    text-align:         center;
    font-size:          7pt;
    background:         #d0d0d0;
}
td.lic-none {
    text-align:         center;
    font-size:          7pt;
}
td.lic-empty {
    text-align:         center;
    font-size:          7pt;
    color:              #808080;
}
");
			fText.AppendLine("</style>");

			fText.AppendLine("</head>");

			fText.AppendLine("<title>Карта лицензий</title>");

			fText.AppendLine("<body>");

			fText.Append("<p>");
			foreach (var dYear in aYears)
			{
				// Each link targets the anchor id written for that year by WriteToHtml_Year, built
				// with the same StableToString call, so the two must stay in step.
				fText.Append("<a href='#map" + dYear.StableToString() + "'>" + ShieldAndNbsp(dYear.ToString()) + "</a> | ");
			}
			fText.Append("<a href='#licslist'>" + ShieldAndNbsp("Список лицензий") + "</a>");
			fText.AppendLine("</p>");

			fText.AppendLine("<h1>Карта лицензий</h1>");

			foreach (int dYear in aYears)
			{
				WriteToHtml_Year(aMap, dYear);
			}

			// The license list section, with its heading and anchor, is written only when this
			// query returns a non-null result.
			var dSolvRecords = WcfLicsQueries.GetAllLics_Solo(false);
			if (dSolvRecords != null)
			{
				// Each service record is wrapped in a License, whose V* properties supply the
				// display text for the list table.
				var dLics = dSolvRecords.Select(x => new License(x)).ToList();

				fText.AppendLine("<h1><a id='licslist'></a>Список лицензий</h1>");

				WriteToHtml_LicsList(aMap, dLics);
			}

			fText.AppendLine("</body>");
			fText.AppendLine("</html>");
		}



		/// <summary> Пишет в буфер html-код для одного года карты лицензий </summary>
		private void WriteToHtml_Year(LMapStorage aMap, int aYear)
		{
			// The anchor id here is the target of the year links at the top of the page.
			fText.AppendLine("<h2><a id='map" + aYear.StableToString() + "'></a>" + aYear + "</h2>");
			fText.AppendLine("<table class='tabmap'>");

			#region Заголовки

			fText.AppendLine("<thead>");
			fText.AppendLine("<th width='3%'>Тип компл. отчетн.</th>");
			fText.AppendLine("<th width='10%'>Наименование/ ФИО налогоплательщика</th>");
			fText.AppendLine("<th width='4%'>ИНН</th>");
			fText.AppendLine("<th width='3%'>КПП</th>");
			fText.AppendLine("<th width='3%'>Контр. орган</th>");
			fText.AppendLine("<th width='3%'>Открыт до</th>");

			// The header columns and the cells of each row both come from cMapPeriods, so every
			// row lines up with the header.
			foreach (var dMonthID in cMapPeriods)
			{
				var dMonthName = ShieldAndNbsp(PeriodsDict.MonthToString(dMonthID, true, false));
				fText.AppendLine("<th width='4%'>" + dMonthName + "</th>");
			}

			fText.AppendLine("</thead>");
			#endregion

			#region Отсортировать

			// Sorts the shared list in place: first by stream type as an integer, then by INN,
			// then by KPP, both compared ordinally and ignoring case. The sort runs again for each
			// year, on the same list each time.
			aMap.AccStreams.Sort((x, y) =>
			{
				int dRes;

				dRes = SortUtils.Compare((int)x.AccStreamType, (int)y.AccStreamType, false);
				if (dRes != 0) { return dRes; }

				dRes = String.Compare(x.Inn, y.Inn, StringComparison.OrdinalIgnoreCase);
				if (dRes != 0) { return dRes; }

				dRes = String.Compare(x.Kpp, y.Kpp, StringComparison.OrdinalIgnoreCase);
				if (dRes != 0) { return dRes; }

				return 0;
			});
			#endregion

			#region Цикл по потокам

			foreach (var dAccStream in aMap.AccStreams)
			{
				fText.AppendLine("<tr>");

				WriteToHtml_AccStreamTitle(dAccStream);

				#region Цикл по периодам

				foreach (var dMonthID in cMapPeriods)
				{
					// A "?" cell marks a column for which the stream has no period record of that
					// year and month code.
					var dMapPeriod = FindMapPeriod(dAccStream, aYear, dMonthID);

					if (dMapPeriod != null)
					{
						WriteToHtml_PeriodCell(dAccStream, dMapPeriod);
					}
					else
					{
						fText.AppendLine("<td class='lic'>?</td>");
					}
				}
				#endregion

				fText.AppendLine("</tr>");
			}
			#endregion

			fText.AppendLine("</table>");
		}



		#region Вспомогательные

		/// <summary>
		/// Matches on the year and on the integer value of the month enum, so quarter and year
		/// columns need period records stored under the codes of those enum members. Only the first
		/// match is used.
		/// </summary>
		private static LMapPeriod FindMapPeriod(LMapAccStream aAccStream, int aYear, B2WMonth aMonthID)
		{
			int dMonth = (int)aMonthID;
			return aAccStream.Periods.FirstOrDefault(x => x.Year == aYear && x.Period == dMonth);
		}

		/// <summary>
		/// Writes the six leading cells of a row. Every cell gets the same colour class as the
		/// stream type. Types without a class (RFM, RPN, tax monitoring, B2B, attorney) get plain
		/// cells, and a type not listed leaves s null.
		/// </summary>
		private void WriteToHtml_AccStreamTitle(LMapAccStream aAccStream)
		{
			string s = null;
			string c = "";

			switch (aAccStream.AccStreamType)
			{
				case ReportStreamType.Stream_IMNS:
					// For a legal entity the taxpayer category is appended. CategoryToString
					// returns null for categories it does not list.
					if (aAccStream.Nature == PersonNature.Juridical)
					{
						s = Stuff.Combine("ИФНС", "/ ", CategoryToString(aAccStream.Category));
					}
					else if (aAccStream.Nature == PersonNature.Physical)
					{
						s = "ИФНС/ ИП";
					}
					else
					{
						s = "ИФНС";
					}
					c = " class='title-imns'";
					break;

				case ReportStreamType.Stream_Ind:
					s = "РСВ, НДФЛ и отч. в СФР/ПФР";
					c = " class='title-ind'";
					break;

				case ReportStreamType.Stream_FSS:
					s = "ФСС";
					c = " class='title-fss'";
					break;

				case ReportStreamType.Stream_Rosstat:
					s = "Росстат";
					c = " class='title-rosstat'";
					break;

				case ReportStreamType.Stream_Fsrar:
					s = "ФСРАР";
					c = " class='title-fsrar'";
					break;

				case ReportStreamType.Stream_OFR:
					s = "ОФР";
					c = " class='title-ofr'";
					break;

				case ReportStreamType.Stream_Rfm:
					s = "РФМ";
					break;

				case ReportStreamType.Stream_Rpn:
					s = "РПН";
					break;

				case ReportStreamType.Stream_TaxMonitoring:
					s = "Налоговый мониторинг";
					break;

				case ReportStreamType.Stream_B2B:
					s = "B2B";
					break;

				case ReportStreamType.Stream_AttrCertif:
					s = "Довер. (МЧД)";
					break;
			}

			fText.Append("<td" + c + ">");
			fText.Append(ShieldAndNbsp(s));
			fText.Append("</td>");
			//------------
			s = null;
			fText.Append("<td" + c + ">");
			s = aAccStream.TaxpayerName;
			// GIIN is shown only for OFR streams, and only when it is non-empty and not the
			// all-zero value recognised by the validator.
			if (aAccStream.AccStreamType == ReportStreamType.Stream_OFR && aAccStream.Giin.NotNullOrEmpty() && !B2Validators.IsZeroFatcaGiin(aAccStream.Giin))
			{
				s = Stuff.Combine(s, "; ", "GIIN: " + aAccStream.Giin);
			}
			fText.Append(ShieldAndNbsp(s));
			fText.Append("</td>");
			//-------------
			fText.Append("<td" + c + ">");
			fText.Append(ShieldAndNbsp(aAccStream.Inn));
			fText.Append("</td>");
			//-------------
			s = null;
			fText.Append("<td" + c + ">");

			// KPP is shown only for legal entities; other natures leave the cell blank.
			if (aAccStream.Nature == PersonNature.Juridical)
			{
				s = aAccStream.Kpp;
			}
			fText.Append(ShieldAndNbsp(s));
			fText.Append("</td>");
			//-------------
			s = null;
			fText.Append("<td" + c + ">");

			s = Stuff.Combine(aAccStream.ContoraCode1, "; ", aAccStream.ContoraCode2);
			fText.Append(ShieldAndNbsp(s));
			fText.Append("</td>");
			//-------------
			s = null;
			fText.Append("<td" + c + ">");

			// The "open until" cell stays blank unless LastYear is positive. Otherwise it shows
			// the month name followed by the year.
			if (aAccStream.LastYear > 0)
			{
				s = Stuff.Combine(PeriodsDict.MonthToString((B2WMonth)aAccStream.LastMonth, true, false), " ", aAccStream.LastYear.ToString());
			}
			fText.Append(ShieldAndNbsp(s));
			fText.Append("</td>");
		}

		/// <summary>
		/// Chooses the cell's look from the period's power. A None-power period without special
		/// licenses is shown as a dash before the closed check is reached. A closed period shows
		/// "закрыт" without details. Any other cell lists what is licensed.
		/// </summary>
		private void WriteToHtml_PeriodCell(LMapAccStream aAccStream, LMapPeriod aPeriod)
		{
			EnCellPower dEnCellPower = EnCellPower.None;

			switch (aPeriod.Power)
			{
				case SolvPower.None:
					dEnCellPower = EnCellPower.None;
					break;

				case SolvPower.Base:
					dEnCellPower = EnCellPower.Gray;
					break;

				case SolvPower.Prof:
					dEnCellPower = EnCellPower.Prof;
					break;
			}

			// Specs decide whether a None-power cell is empty: with special licenses present it
			// still falls through and lists them.
			if (aPeriod.Power == SolvPower.None)
			{
				if (aPeriod.Specs == null || aPeriod.Specs.Length == 0)
				{
					fText.AppendLine("<td class='lic-empty'>&mdash;</td>");
					return;
				}
			}

			if (aPeriod.IsClosed)
			{
				fText.AppendLine("<td class='lic-none'>закрыт</td>");
				return;
			}

			string dInfo, s;

			switch (dEnCellPower)
			{
				case EnCellPower.None:
					fText.Append("<td class='lic-none'>");
					break;

				case EnCellPower.Gray:
					fText.Append("<td class='lic-gray'>");
					break;

				case EnCellPower.Prof:
					fText.Append("<td class='lic-prof'>");
					break;

				default:
					fText.Append("<td class='lic-none'>");
					break;
			}

			#region Общая часть

			dInfo = "";

			// In professional mode the individual-reporting stream adds its worker count and the
			// FSRAR stream its KPP count. Every professional cell then adds the network user
			// count.
			switch (dEnCellPower)
			{
				case EnCellPower.Prof:
					#region Профессиональный режим

					switch (aAccStream.AccStreamType)
					{
						case ReportStreamType.Stream_Ind: // ИНД
							s = "сотрудн.: " + CountToString(aPeriod.Workers);
							dInfo = Stuff.Combine(dInfo, "; ", s);
							break;

						case ReportStreamType.Stream_Fsrar: // ФСРАР
							s = "КПП: " + CountToString(aPeriod.KppsCount);
							dInfo = Stuff.Combine(dInfo, "; ", s);
							break;
					}

					s = "сеть: " + UsersCountToString(aPeriod.Users);
					dInfo = Stuff.Combine(dInfo, "; ", s);
					#endregion
					break;

				case EnCellPower.Gray:
					dInfo = "отсутствует (базовый режим)";
					break;

				case EnCellPower.None:
					break;
			}
			#endregion

			#region Именно спецлицензии
			if (aPeriod.Specs != null)
			{
				foreach (var dSpec in aPeriod.Specs)
				{
					// The short subtype name from the dictionary comes first. When it is empty, a
					// label by special-license type is used instead.
					s = SolvDicts.GetShortSubTypeName(dSpec.SubType);

					if (Stuff.IsNullOrEmpty(s))
					{
						switch (dSpec.Type)
						{
							case LMapSpecType.NDS:
								s = "НДС (доп. лицензия)";
								break;

							case LMapSpecType.Profit:
								s = "Прибыль (расч. ин. орг.)";
								break;

							case LMapSpecType.CRS:
								s = "CRS";
								break;

							case LMapSpecType.FATCA:
								s = "FATCA";
								break;
						}
					}

					// Network users and extra info are joined to the name with commas. Separate
					// special licenses are joined with semicolons.
					if (dSpec.Users != 0)
					{
						s = Stuff.Combine(s, ", ", "сеть: " + UsersCountToString(dSpec.Users));
					}
					if (dSpec.AddInfo.NotNullOrEmpty())
					{
						s = Stuff.Combine(s, ", ", dSpec.AddInfo);
					}

					dInfo = Stuff.Combine(dInfo, "; ", s);
				}
			}
			#endregion

			if (dEnCellPower == EnCellPower.Prof && Stuff.IsNullOrEmpty(dInfo))
			{
				dInfo = "√";
			}

			fText.Append(ShieldAndNbsp(dInfo));
			fText.AppendLine("</td>");
		}

		/// <summary>
		/// Escapes the text for HTML. An empty result becomes a non-breaking space, so the cell
		/// still has content.
		/// </summary>
		private static string ShieldAndNbsp(string aStr)
		{
			var s = HtmlUtils.ShieldString(aStr);
			if (s.IsNullOrEmpty()) { s = "&nbsp;"; }
			return s;
		}

		/// <summary>
		/// Values of one billion or more are shown as unlimited. For example 1000000000 gives
		/// "неогр." and 25 gives "25".
		/// </summary>
		private static string CountToString(int aCount)
		{
			if (aCount >= 1000000000)
			{
				return "неогр.";
			}
			return aCount.ToString();
		}

		/// <summary>
		/// Only counts above one are shown as numbers. For example 3 gives "3", while 1, 0 or a
		/// negative value gives "нет". One billion or more gives "неогр.".
		/// </summary>
		private static string UsersCountToString(int aCount)
		{
			if (aCount >= 1000000000)
			{
				return "неогр.";
			}
			if (aCount > 1)
			{
				return CountToString(aCount);
			}
			return "нет";
		}

		private static string CategoryToString(TaxPayerTypeEnum aCategory)
		{
			switch (aCategory)
			{
				case TaxPayerTypeEnum.CommonRegime:     return "ОСНО";
				case TaxPayerTypeEnum.Credit:           return "Кредитн.";
				case TaxPayerTypeEnum.Insurency:        return "Страхов.";
				case TaxPayerTypeEnum.Budget:           return "Бюджетн.";
				case TaxPayerTypeEnum.Foreign:          return "Ин.орг.";
				case TaxPayerTypeEnum.SimplifiedRegime: return "УСНО";
				case TaxPayerTypeEnum.NPF:              return "НПФ";
				case TaxPayerTypeEnum.Individual:       return "ИП";
				default:                                return null;
			}
		}
		#endregion

		#region Коды цветов

		/// <summary>
		/// Maps onto the three cell classes: lic-none, lic-gray (base mode) and lic-prof.
		/// </summary>
		private enum EnCellPower
		{
			None,
			Gray,
			Prof,
		}
		#endregion

		#region Вывод списка лицензий

		/// <summary>
		/// Writes one row per license in the order the service returned them. The nine cells match
		/// the nine header columns.
		/// </summary>
		private void WriteToHtml_LicsList(LMapStorage aMap, List<License> aLics)
		{
			fText.AppendLine("<table class='tablics'>");

			#region Заголовки

			fText.AppendLine("<thead>");
			fText.AppendLine("<th width='14%'>Тип лицензии</th>");
			fText.AppendLine("<th width='15%'>Тариф</th>");
			fText.AppendLine("<th width='4%'>Год</th>");
			fText.AppendLine("<th width='3%'>Квартал</th>");
			fText.AppendLine("<th width='7%'>ИНН</th>");
			fText.AppendLine("<th width='7%'>КПП / GIIN / прочее</th>");
			fText.AppendLine("<th width='5%'>Рабочих мест</th>");
			fText.AppendLine("<th width='10%'>Привязка</th>");
			fText.AppendLine("<th width='35%'>Комментарий</th>");

			fText.AppendLine("</thead>");
			#endregion

			#region Цикл по лицензиям

			foreach (var dLic in aLics)
			{
				fText.AppendLine("<tr>");
				fText.AppendLine("<td>" + ShieldAndNbsp(dLic.VMainType) + "</td>");
				fText.AppendLine("<td>" + ShieldAndNbsp(dLic.VSubTypeDecor) + "</td>");
				fText.AppendLine("<td class='center'>" + ShieldAndNbsp(dLic.VTermYear.ToString()) + "</td>");
				fText.AppendLine("<td class='center'>" + ShieldAndNbsp(dLic.VTermQuartal.ToString()) + "</td>");
				fText.AppendLine("<td>" + ShieldAndNbsp(dLic.VInn) + "</td>");
				fText.AppendLine("<td>" + ShieldAndNbsp(dLic.VKppDecor) + "</td>");
				fText.AppendLine("<td>" + ShieldAndNbsp(dLic.VUsersCountDecor) + "</td>");
				fText.AppendLine("<td>" + ShieldAndNbsp(dLic.VAnchor) + "</td>");
				fText.AppendLine("<td>" + ShieldAndNbsp(dLic.VInfo) + "</td>");

				fText.AppendLine("</tr>");
			}
			#endregion

			fText.AppendLine("</table>");
		}
		#endregion

		/// <summary> Месяца, на которых показываем в карте </summary>
		private static B2WMonth[] cMapPeriods = new B2WMonth[]
		{
			B2WMonth.Month01_Jan,
			B2WMonth.Month02_Feb,
			B2WMonth.Month03_Mar,
			B2WMonth.Month13_Q1,

			B2WMonth.Month04_Apr,
			B2WMonth.Month05_May,
			B2WMonth.Month06_Jun,
			B2WMonth.Month14_Q2,

			B2WMonth.Month07_Jul,
			B2WMonth.Month08_Aug,
			B2WMonth.Month09_Sep,
			B2WMonth.Month15_Q3,

			B2WMonth.Month10_Oct,
			B2WMonth.Month11_Nov,
			B2WMonth.Month12_Dec,
			B2WMonth.Month16_Q4,

			B2WMonth.Month17_Year,
		};
	}
}
