/*
 * Holds one failed check found by the template controls. It stores the check's code, type and
 * condition, the computed left and right sides with the operator and the deviation, and where the
 * check points: the tab, sheet and row text plus numeric sheet and row numbers. It also keeps
 * client fields, a grouping sign and a severity. The DisplayName attributes supply the Russian
 * column captions for each property. The full constructor fills every property. The three-argument
 * constructor passes nulls and a zero sign to the full one and sets the level to Error.
 */
using System;
using System.ComponentModel;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Common;

namespace DrasaVex.Client.Main.Controller.VerifyKS.Result
{
	/// <summary>
	/// Класс, описывающий ошибку при проверке с помощью контролей ШП ФЛ НОВ.
	/// </summary>
	[Serializable]
	public class B2TemplateError
	{
		/// <summary>
		/// The parameter sheetum fills SheetNum and rownum fills RowNum. The optional parameters
		/// default to null, 0 or Unknown.
		/// </summary>
		public B2TemplateError(string code, string errorType,
			string condition, string justification,
			string leftSide, string operationMark, string rightSide,
			string difference, string tab, string sheet, string row, int sign,
			string cellList = null, int sheetum = 0, int rownum = 0, string clientNum = null, string curatorCode = null,
			string clientCategory = null, ErrorLevelEnum errorLevel = ErrorLevelEnum.Unknown)
		{
			Code = code;
			ErrorType = errorType;
			Condition = condition;
			Justification = justification;
			LeftSide = leftSide;
			OperationMark = operationMark;
			RightSide = rightSide;
			Difference = difference;
			Tab = tab;
			Sheet = sheet;
			Row = row;
			Sign = sign;
			SheetNum = sheetum;
			RowNum = rownum;
			CellsList = cellList;
			// Derived rather than passed in: the value is 1 when cellList has any non-whitespace
			// text, otherwise 0. For example, null or "  " gives 0, and "A1;B2" gives 1.
			IsExistPositionError = string.IsNullOrWhiteSpace(cellList) ? 0 : 1;
			ClientNum = clientNum;
			CuratorCode = curatorCode;
			ClientCategory = clientCategory;
			// The severity stays Unknown unless the caller passes one. B2VerProcessResult counts
			// Unknown in OthersCount, not in OnlyErrorCount.
			ErrorLevel = errorLevel;
		}

		/// <summary>An error with only its code, type and text (a check that could not run).</summary>
		public B2TemplateError(string code, string errorType, string condition)
			: this(code, errorType, condition, null, null, null, null, null, null, null, null, 0, errorLevel: ErrorLevelEnum.Error) { }

        [DisplayName("Код")]
        public string Code { get; set; }

        [DisplayName("Тип ошибки")]
        public string ErrorType { get; set; }

        [DisplayName("Должно выполняться следующее условие")]
        public string Condition { get; set; }

        [DisplayName("Обоснование")]
        public string Justification { get; set; }

        [DisplayName("Значение левой части выражения")]
        public string LeftSide { get; set; }

        [DisplayName("Должно быть")]
        public string OperationMark { get; set; }

        [DisplayName("Значение правой части выражения")]
        public string RightSide { get; set; }

        [DisplayName("Отклонение")]
        public string Difference { get; set; }

        [DisplayName("Вкладка")]
        public string Tab { get; set; }

        [DisplayName("Лист")]
        public string Sheet { get; set; }

        [DisplayName("Строка")]
        public string Row { get; set; }

		[DisplayName("Признак для группировки")]
		public int Sign { get; set; }

		/// <summary>
		/// Filled from the sheetum constructor argument, with 0 when it is omitted.
		/// </summary>
		[DisplayName("Номер листа из ключа ячейки")]
		public int SheetNum { get; set; }

		[DisplayName("Номер клиента")]
		public string ClientNum { get; set; }

		[DisplayName("Код куратора")]
		public string CuratorCode { get; set; }

		[DisplayName("Категория клиента")]
		public string ClientCategory { get; set; }

		[DisplayName("Номер строки из ключа ячейки")]
		public int RowNum { get; set; }

		[DisplayName("Список ячеек для раскраски")]
		public string CellsList { get; set; }

		[DisplayName(" ")]
		public int IsExistPositionError { get; set; }

		/// <summary>
		/// In B2VerProcessResult, Error and FatalError count as errors, Warning counts as a
		/// warning, and 0 or Unknown count as others.
		/// </summary>
		[DisplayName(" ")]
		public ErrorLevelEnum ErrorLevel { get; set; }
	}
}
