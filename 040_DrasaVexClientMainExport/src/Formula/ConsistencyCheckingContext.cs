using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Export.Formula
{
	/// <summary>
	/// Контекст проверки консистентности формул и внешних справочных данных.
	/// </summary>
	/// <remarks>
	/// <para>
	/// Web-отчеты содержат формулы, использующие справочники и переменные.
	/// Для недопущения рантайм ошибок в web-отчете, необходимо проверить
	/// все формулы всех ячеек на ошибки и наличие справочников и переменных.
	/// Для этого все формулы пропускаются через компилятор,  после чего 
	/// строится дерево элементов формул - их переменных, функций и
	/// проч.
	/// </para>
	/// <para>
	/// Для проверки работы формул необходимо создать виртуальный контекст,
	/// в котором регистрируются функции и переменные, для которых можно
	/// было бы осуществлять контроль доступности в боевом режиме ---
	/// например, функции-справочники, их специальные обработчики и
	/// другие компоненты. Помимо формул, функций и переменных, в
	/// виртуальном контроллере хранится уточняющая информация об ошибках,
	/// например, неопределенные таблицы и параметры.
	/// </para>
	/// </remarks>
	class ConsistencyCheckingContext
	{
		/// <summary>
		/// Список переменных, определенных в формулах.
		/// </summary>
		public VariableStorage Vars = new VariableStorage();
		/// <summary>
		/// Список всех обнаруженных функций.
		/// </summary>
		/// <remarks>
		/// Ключ и значение --- имя функции.
		/// </remarks>
		public Dictionary<string, string> AllFunctions = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
		/// <summary>
		/// Only functions reported as unknown by FunctionFound; key and value are the name,
		/// compared ignoring case.
		/// </summary>
		public Dictionary<string, string> UnknownFunctions = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
		/// <summary>
		/// Free-form messages in the order they were added; duplicates are kept.
		/// </summary>
		public List<string> AdditionalErrors = new List<string>();

		/// <summary>
		/// Only the presence of the name matters; the value 1 is a marker, and repeated finds just
		/// overwrite it.
		/// </summary>
		public void VariableFound(string aName)
		{
			Vars.SetIntVariable(aName, 1);
		}

		public bool HasVariable(string aName)
		{
			return Vars.HasName(aName);
		}

		/// <summary>
		/// Получить имя функции и узнать, распознана ли она.
		/// </summary>
		/// <param name="aName">Имя функции.</param>
		/// <param name="aIsUnknown"><c>true</c> --- функция не распознана; <c>false</c> --- распознана.</param>
		public void FunctionFound(string aName, bool aIsUnknown)
		{
			// The first spelling seen is kept; a later call differing only in case is treated as
			// the same function.
			if (!AllFunctions.ContainsKey(aName))
				AllFunctions.Add(aName, aName);

			// A function is listed as unknown if any call reports it so, even if other calls
			// recognised it.
			if (aIsUnknown)
				if (!UnknownFunctions.ContainsKey(aName))
					UnknownFunctions.Add(aName, aName);
		}

		public void AdditionalError(string aMessage)
		{
			AdditionalErrors.Add(aMessage);
		}

		public void CheckFormula(CompiledFormula aFormula)
		{
			FormulaCalculator.CheckForConsistency(this, aFormula);
		}
		/// <summary>
		/// Compile errors from CompileFormula are not caught here and reach the caller.
		/// </summary>
		public void CheckFormula(string aNonCompiledFormula)
		{
			CompiledFormula compiledFormula = FormulaCalculator.CompileFormula(aNonCompiledFormula);
			FormulaCalculator.CheckForConsistency(this, compiledFormula);
		}
		/// <summary>
		/// Sections are written only when non-empty, in order: unknown functions, other errors, all
		/// functions, all variables; each ends with a blank line.
		/// </summary>
		public string BuildReportText()
		{
			StringBuilder builder = new StringBuilder();

			if (UnknownFunctions.Count > 0)
			{
				builder.AppendLine("*** Неизвестные функции:");
				foreach (KeyValuePair<string, string> kv in UnknownFunctions.OrderBy(a => a.Value).ToList())
				{
					builder.AppendLine(kv.Value);
				}
				builder.AppendLine();
			}

			if (AdditionalErrors.Count > 0)
			{
				builder.AppendLine("*** Прочие ошибки:");
				foreach (string err in AdditionalErrors)
				{
					builder.AppendLine(err);
				}
				builder.AppendLine();
			}

			if (AllFunctions.Count > 0)
			{
				builder.AppendLine("Все встреченные функции:");
				foreach (KeyValuePair<string, string> kv in AllFunctions.OrderBy(a => a.Value).ToList())
				{
					builder.AppendLine(kv.Value);
				}
				builder.AppendLine();
			}

			if (Vars.Count > 0)
			{
				builder.AppendLine("Все встреченные переменные:");
				// Variables are sorted by their upper-case form so the order does not depend on
				// letter case.
				foreach (string name in Vars.GetAllNames().OrderBy(a => a.XToUpperInvariant()).ToList())
				{
					builder.AppendLine(name);
				}
				builder.AppendLine();
			}

			return builder.ToString();
		}
	}
}
