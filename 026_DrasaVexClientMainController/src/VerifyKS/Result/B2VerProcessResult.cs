/*
 * Gathers the outcome of one verification run. It holds a status in Rez, an optional fatal
 * message, and four error collections: template, big-data, PFR and CRS. The constructor creates
 * all four collections. The count properties walk them on every read and sort entries by severity.
 * For example, two template entries at Error plus one PFR entry at Warning give AllErrorCount 3,
 * OnlyErrorCount 2 and WarningCount 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Interface.Verify;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Common;

namespace DrasaVex.Client.Main.Controller.VerifyKS.Result
{
	/// <summary>
	/// Результат процесса проверки.
	/// </summary>
	public class B2VerProcessResult : IB2VerifyProcessResult
	{
		public B2VerifyProcessResultEnum Rez;

		public string FatalError;

		public int AllErrorCount
		{
			// Totals every entry in all four collections, whatever its level.
			get { return TemplateErrors.Count + BigDataErrors.Count + PfrErrors.Count + CrsErrors.Count; }
		}

		public bool HasErrors
		{
			// Also true when FatalError holds text even though every collection is empty.
			get { return !String.IsNullOrEmpty(FatalError) || AllErrorCount > 0 ; }
		}

		public int OnlyErrorCount
		{
			get
			{
				// For PFR entries the level DataLimit counts as an error, alongside Error and
				// Fatal.
				return TemplateErrors.Count(c => c.ErrorLevel == ErrorLevelEnum.Error || c.ErrorLevel == ErrorLevelEnum.FatalError) +
					BigDataErrors.Count(c => c.ErrorLevel == ErrorLevelEnum.Error || c.ErrorLevel == ErrorLevelEnum.FatalError) +
					PfrErrors.Count(c => c.Level == Enums.ErrorLevel.Error || c.Level == Enums.ErrorLevel.Fatal || c.Level == Enums.ErrorLevel.DataLimit) +
					CrsErrors.Count(c => c.ErrorLevel == ErrorLevelEnum.Error || c.ErrorLevel == ErrorLevelEnum.FatalError); 
			}
		}

		public int WarningCount
		{
			get
			{
				// Only the template, PFR and big-data collections are summed here; CRS entries add
				// nothing.
				return TemplateErrors.Count(c => c.ErrorLevel == ErrorLevelEnum.Warning) +
					PfrErrors.Count(p => p.Level == Enums.ErrorLevel.Warning) +
					BigDataErrors.Count(c => c.ErrorLevel == ErrorLevelEnum.Warning);
			}
		}

		public int OthersCount
		{
			get
			{
				// A level of 0 is checked alongside Unknown. PFR entries count here only at level
				// None, and CRS entries are not included.
				return TemplateErrors.Count(c => c.ErrorLevel == 0 || c.ErrorLevel == ErrorLevelEnum.Unknown) +
					PfrErrors.Count(p => p.Level == Enums.ErrorLevel.None) +
					BigDataErrors.Count(c => c.ErrorLevel == 0 || c.ErrorLevel == ErrorLevelEnum.Unknown);
			}
		}

		/// <summary>Конструктор класса. </summary>
		public B2VerProcessResult()
		{
			TemplateErrors = new List<B2TemplateError>();
			BigDataErrors = new List<B2BigDataError>();
			PfrErrors = new B2PfrErrorsList();
			CrsErrors = new List<B2CrsError>();
		}

		/// <summary>
		/// Есть ли ошибки контролей ПФР для отображения.
		/// </summary>
		public bool HasPfrErrorsToShow()
		{
			return PfrErrors != null && PfrErrors.Count > 0;
		}

		/// <summary>Ошибки шаблонов ШП ФЛ НОВ.</summary>
		public readonly List<B2TemplateError> TemplateErrors;

		/// <summary>Ошибки контролей больших данных (О-1.3, А-1.3, А-1.8, 1-СВ-стаж, РКС-1).</summary>
		public readonly List<B2BigDataError> BigDataErrors;

		/// <summary>Ошибки контролей ПФР.</summary>
		public readonly B2PfrErrorsList PfrErrors;

        /// <summary>Ошибки контролей ФНС.</summary>
        public readonly List<B2CrsError> CrsErrors;
	}
}
