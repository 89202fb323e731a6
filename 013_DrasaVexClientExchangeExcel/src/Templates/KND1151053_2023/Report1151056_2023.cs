/*
 * Fills the Excel template for sections 3 and 4 of form KND 1151056_2023, with one sheet per
 * section: "Раздел 3" and "Раздел 4". The static entry points decide from the parameters whether
 * the report is a correction and which data source to use, then pass a constructor call to
 * Excecuted. The constructor builds a Styler from the shared namesStyles table and picks the data
 * source. The same table feeds sheetNames, so every styled sheet is also a sheet that
 * beforeCloseDstXL may rename when a correction is written.
 */
namespace DrasaVex.Client.Exchange.Excel.Templates.KND1151053_2023
{
	using DrasaVex.Client.Exchange.Excel.Common;
	using System.Collections.Generic;
	using System.Linq;
	using DrasaVex.Client.Exchange.Excel.Common.Templater;
	using DrasaVex.Client.Exchange.Excel.ExcelReport;

	#region НОВЫЙ КОД (АВТОГЕНЕРАЦИЯ)
	///<summary>Класс для заполнения Декларация по налогу на доходы физических лиц - Форма по КНД 1151056_2023 </summary>
	public class Report1151056_2023 : XLTemplater
	{
		/// <summary>
		/// Public template identifier string; nothing else in this class reads it.
		/// </summary>
		public const string pattern = "knd_1151056_2023";

		/// <summary>
		/// Set once in the constructor and read in beforeCloseDstXL to decide whether sheets are
		/// renamed.
		/// </summary>
		private bool isCorrection;

		///<summary> Выгрузка отчетности по налогу на доходы физических лиц - Форма по КНД 1151056 (3 и 4 разделы) за 2023 </summary>
		///<param name="Rp">Параметры выгрузки</param>
		///<returns> </returns>
		public static bool showReport(ExcelRepParams Rp)
		{
			// Any positive correction number marks a correction: CorrectionNo 0 gives a primary
			// report, and 1 or 2 give a correction.
			var isCorrection = Rp.CorrectionNo > 0;
			return Excecuted(() => new Report1151056_2023(Rp, isCorrection, false));
		}

		/// <summary>
		/// Same as showReport, except that the constructor receives bigData = true, so
		/// bigData1151056_2023 supplies the rows instead of simpleData1151056_2023.
		/// </summary>
		public static bool showReportBigData(ExcelRepParams Rp)
		{
			var isCorrection = Rp.CorrectionNo > 0;
			return Excecuted(() => new Report1151056_2023(Rp, isCorrection, true));
		}

		private static string[] _shNames;
		public static string[] sheetNames
		{
			get
			{
				// Built from the keys of namesStyles on first read and cached for later reads, so
				// it lists exactly the sheets that have styles.
				return _shNames ?? (_shNames = namesStyles.Select(ns => ns.Key).ToArray());
			}
		}

		protected override void beforeCloseDstXL()
		{
			// Primary reports keep the template sheet names unchanged.
			if (!isCorrection) return;

			foreach (var shName in sheetNames)
			{
				var sht = dstSheetByName(shName);

				// A sheet not found in the destination is skipped. Otherwise "Раздел 3" becomes
				// "Уточнение Раздел 3", passed through ExcelUtils.xlSheetName before it is
				// assigned.
				if (null != sht) sht.Name = ExcelUtils.xlSheetName("Уточнение " + shName);
			}
		}

		///<summary> Конструктор класса заполнения Декларация по налогу на доходы физических лиц - Форма по КНД 1151056 за 2023</summary>
		///<param name="Rp">XML-Параметры отчета</param>
		///<param name="isCorrection">признак уточненной отчетности</param>
		public Report1151056_2023(ExcelRepParams Rp, bool isCorrection, bool bigData) : base(Rp.templatePath, Rp.dstPath)
		{
			this.isCorrection = isCorrection;

			Styler = new Styler(namesStyles);
			// The cast to SharedData gives both branches of the conditional a common type. The
			// correction flag is passed on to whichever data class is chosen.
			data = !bigData ? (SharedData)(new simpleData1151056_2023(Rp, this.isCorrection)) : new bigData1151056_2023(Rp, this.isCorrection);
		}

		#region Определения графика - страниц различных частей
		/// <summary>
		/// Maps each sheet name to its per-column styles. It is read by the constructor's Styler
		/// and by sheetNames.
		/// </summary>
		protected static readonly Dictionary<string, cellStyle[]> namesStyles = new Dictionary<string, cellStyle[]>
		{
			{"Раздел 3",		getSellStyles3()}
			,{"Раздел 4",		getSellStyles4()}
		};

		/// <summary>
		/// Sixty entries, one per column from A to BH in order. These are the same letters the
		/// section 3 import maps in Import1151056_2023.ColRefTypes3.
		/// </summary>
		private static cellStyle[] getSellStyles3()
		{
			return new cellStyle[]	{
				cs2("A",     "i",	"c" 	,""	,null)
				,cs2("B",     "i",	"c" 	,""	,null)
				,cs2("C",     "s",	""    ,""	,null)
				,cs2("D",     "s",	""    ,""	,null)
				,cs2("E",     "s",	"c"   ,""	,null)
				,cs2("F",     "s",	""    ,""	,null)
				,cs2("G",     "s",	""    ,""	,null)
				,cs2("H",     "d",	""    ,""	)
				,cs2("I",     "s",	""    ,""	,null)
				,cs2("J",     "s",	""    ,""	,null)
				,cs2("K",     "i",	"c"   ,""	,null)
				,cs2("L",     "s",	"c"   ,""	,null)
				,cs2("M",     "s",	"c"   ,""	,null)
				,cs2("N",     "s",	"c"   ,""	,null)
				,cs2("O",     "s",	"c"   ,""	,null)
				,cs2("P",     "n",	""    ,"",		"0.0000")
				,cs2("Q",     "s",	"c"   ,""	,null)
				,cs2("R",     "d",	""    ,""	)
				,cs2("S",     "n",	""    ,"",		"0.00")
				,cs2("T",     "d",	""    ,""	)
				,cs2("U",     "n",	""    ,""	,null)
				,cs2("V",     "n",	""    ,""	,null)
				,cs2("W",     "d",	""    ,""	)
				,cs2("X",     "n",	""    ,"",		"0.0000")
				,cs2("Y",     "n",	"r"   ,"",		"0.0000")
				,cs2("Z",     "i",	"r"	  ,""	,null)
				,cs2("AA",    "i" ,	"r"   ,""	,null)
				,cs2("AB",    "s",	"c"   ,""	,null)
				,cs2("AC",    "s",	""    ,""	,null)
				,cs2("AD",    "s",	""    ,""	,null)
				,cs2("AE",    "s",	""    ,""	,null)
				,cs2("AF",    "s",	""    ,""	,null)
				,cs2("AG",    "s",	"c"   ,""	,null)
				,cs2("AH",    "d",	""    ,""	)
				,cs2("AI",    "s",	""    ,""	,null)
				,cs2("AJ",    "d",	""    ,""	)
				,cs2("AK",    "s",	""    ,""	,null)
				,cs2("AL",    "s",	"c"   ,""	,null)
				,cs2("AM",    "s",	""    ,""	,null)
				,cs2("AN",    "s",	"c"   ,""	,null)
				,cs2("AO",    "s",	"c"   ,""	,null)
				,cs2("AP",    "s",	"c"   ,""	,null)
				,cs2("AQ",    "s",	"c"   ,""	,null)
				,cs2("AR",    "s",	""    ,""	,null)
				,cs2("AS",    "s",	""    ,""	,null)
				,cs2("AT",    "s",	""    ,""	,null)
				,cs2("AU",    "s",	""    ,""	,null)
				,cs2("AV",    "s",	""    ,""	,null)
				,cs2("AW",    "s",	"c"   ,""	,null)
				,cs2("AX",    "d",	""    ,""	)
				,cs2("AY",    "s",	"c"   ,""	,null)
				,cs2("AZ",    "s",	""    ,""	,null)
				,cs2("BA",    "s",	""    ,""	,null)
				,cs2("BB",    "s",	"c"   ,""	,null)
				,cs2("BC",    "s",	"c"   ,""	,null)
				,cs2("BD",    "s",	""    ,""	,null)
				,cs2("BE",    "d",	""    ,""	)
				,cs2("BF",    "s",	""    ,""	,null)
				,cs2("BG",    "s",	"c"   ,""	,null)
				,cs2("BH",    "s",	""    ,""	,null)
			};
		}

		/// <summary>
		/// Nineteen entries, columns A to S, matching the letters listed in
		/// Import1151056_2023.ColRefTypes4.
		/// </summary>
		private static cellStyle[] getSellStyles4()
		{
			return new cellStyle[]	{
				cs2("A",	"i",	""	,""	,null)
				,cs2("B",    "s",	""	,""	,null)
				,cs2("C",    "s",	""	,""	,null)
				,cs2("D",    "s",	"c"	,""	,null)
				,cs2("E",    "s",	""	,""	,null)
				,cs2("F",    "s",	"c"	,""	,null)
				,cs2("G",    "i",	""	,""	,null)
				,cs2("H",    "i",	"c"	,""	,null)
				,cs2("I",    "s",	""	,""	,null)
				,cs2("J",    "s",	"c"	,""	,null)
				,cs2("K",    "s",	"c"	,""	,null)
				,cs2("L",    "n",	""	,"",	"0.00000000")
				,cs2("M",    "s",	"c"	,""	,null)
				,cs2("N",    "d",	""	,""	)
				,cs2("O",    "n",	""	,"",	"0.00000000")
				,cs2("P",    "n",	""	,""	,null)
				,cs2("Q",    "i",	"c"	,""	,null)
				,cs2("R",    "s",	""	,""	,null)
				,cs2("S",    "s",	""	,""	,null)
			};
		}
		#endregion

	}

    #endregion
}
