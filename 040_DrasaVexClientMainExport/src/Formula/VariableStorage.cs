using System;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Main.Export.Formula
{
	/// <summary>
	/// Хранилище переменных форм.
	/// </summary>
	/// <remarks>
	///	<para>
	/// Переменные хранятся с указанием типа. Для задания значения используются методы,
	/// указывающие тип: SetIntVariable, SetStringVariable и др.
	///	</para>
	///	<para>
	/// Переменные могут как включать так и не включать в себя
	/// префикс '$', но с префиксом более эффективны.
	/// Внутри вычисляемых формул прежде чем читать переменную, надо убедиться, что ее нет
	/// в хранилище переменных калькулятора - точнее, в хранилище
	/// "внутренних локальных переменных". Иначе можно прочитать какое-то локальное значение
	/// сверхранней фазны вычислений, которое не подходит в данной фазе. Этот момент
	/// выходит за рамки данного класса, и должен контроллироваться его пользователем.
	///	</para>
	/// </remarks>
	internal class VariableStorage
	{
		/// <summary>
		/// With the default false, names are compared with the invariant culture ignoring case, so
		/// "$Sum" and "$SUM" are one variable; pass true to keep them distinct.
		/// </summary>
		public VariableStorage(bool aCaseSensitiveNames = false)
		{
			if (aCaseSensitiveNames)
				fVars = new Dictionary<string, FormulaValue>();
			else
				fVars = new Dictionary<string, FormulaValue>(StringComparer.InvariantCultureIgnoreCase);
		}
		#region Работа с переменными
		/// <summary>
		/// True if there is a variable with the specified name.
		/// </summary>
		/// <param name="aName">Variable name.</param>
		/// <returns><c>True</c> if there is a variable with the specified name.</returns>
		public bool HasName(string aName)
		{
			return fVars.ContainsKey(aName);
		}
		/// <summary>
		/// Получение значения переменной по ее имени.
		/// </summary>
		/// <remarks>
		///	По имени ищется переменная в списке объектов текущего окружения, и если находится возвращается ее значение.
		///	Если же такой переменной нет - возвращается пустое значение типа FormulaValue.
		/// </remarks>
		/// <param name="aName">Имя искомой переменной.</param>
		/// <returns>Значение найденной переменной.
		///	Если же такой переменной нет - возвращается пустое значение типа FormulaValue.
		///	</returns>
		public FormulaValue GetVariable(string aName)
		{
			FormulaValue result;
			// A missing name yields a fresh empty FormulaValue each call, so writing to the
			// returned value never adds it to the storage.
			if (fVars.TryGetValue(aName, out result))
			{
				return result;
			}
			else
				return new FormulaValue();
		}
		/// <summary>
		/// Получение значения переменной по ее имени.
		/// </summary>
		/// <remarks>
		///	По имени ищется переменная в списке объектов текущего окружения, и если находится возвращается ее значение.
		///	Если же такой переменной нет - возвращается второй параметр.
		///	</remarks>
		/// <param name="aName">Имя искомой переменной.</param>
		/// <param name="aDefault">Значение по умолчанию, если переменной нет.</param>
		/// <returns>Значение найденной переменной.
		///	Если же такой переменной нет - возвращается второй параметр.
		///	</returns>
		public FormulaValue GetVariable(string aName, FormulaValue aDefault)
		{
			FormulaValue result;
			// The default is returned as given, not copied, so changes to it by the caller do not
			// reach the storage.
			if (fVars.TryGetValue(aName, out result))
			{
				return result;
			}
			else
				return aDefault;
		}
		/// <summary>
		/// Получение значения переменной по ее имени.
		/// </summary>
		public bool TryGetVariable(string aName, out FormulaValue rResult)
		{
			return fVars.TryGetValue(aName, out rResult);
		}
		/// <summary>
		///	Занесение значения переменной в текущее окружение.
		/// </summary>
		/// <remarks>
		///	По имени ищется переменная в текущем окружении. Если переменная найдена - то ей присваивается
		///	переданное значение; если переменная не найдена, то она создается с переданным значением,
		///	и заносится в текущее окружение.
		///	</remarks>
		/// <param name="aName">Имя переменной.</param>
		/// <param name="aValue">Значение переменной.</param>
		public VariableStorage SetVariable(string aName, FormulaValue aValue)
		{
			FormulaValue value;
			// An existing value is updated in place through Assign, so any reference obtained
			// earlier by GetVariable sees the new value.
			if (fVars.TryGetValue(aName, out value))
			{
				value.Assign(aValue);
			}
			else
			{
				// A new name stores the passed object itself, so later changes to aValue by the
				// caller also change the stored variable.
				fVars.Add(aName, aValue);
			}
			return this;
		}
		/// <summary>
		///	Занесение строкового значения переменной в текущее окружение.
		/// </summary>
		/// <remarks>
		///	По имени ищется переменная в текущем окружении. Если переменная есть, то ей присваивается
		///	переданное строковое значение; ecли переменной нет, то она создается с переданным значением,
		///	и заносится в текущее окружение.
		///	</remarks>
		/// <param name="aName">Имя переменной.</param>
		/// <param name="aValue">Строковое значение переменной.</param>
		public VariableStorage SetStringVariable(string aName, string aValue)
		{
			FormulaValue value;
			if (fVars.TryGetValue(aName, out value))
			{
				// The existing entry keeps its object and only takes the new string, so earlier
				// references see the change.
				value.AssignString(aValue);
			}
			else
			{
				fVars.Add(aName, new FormulaValue(aValue));
			}
			return this;
		}
		/// <summary>
		///	Занесение целочисленного значения переменной в текущее окружение.
		/// </summary>
		/// <remarks>
		///	По имени ищется переменная в текущем окружении. Если переменная есть, то ей присваивается
		///	переданное целочисленное значение; ecли переменной нет, то она создается с переданным значением,
		///	и заносится в текущее окружение.
		///	</remarks>
		/// <param name="aName">Имя переменной.</param>
		/// <param name="aValue">Целочисленное значение переменной.</param>
		public VariableStorage SetIntVariable(string aName, int aValue)
		{
			FormulaValue value;
			if (fVars.TryGetValue(aName, out value))
			{
				// Same in-place rule as the string setter: an existing entry takes the integer
				// without being replaced.
				value.AssignInt(aValue);
			}
			else
			{
				fVars.Add(aName, new FormulaValue(aValue));
			}
			return this;
		}
		/// <summary>
		///	Занесение значения переменной-даты в текущее окружение.
		/// </summary>
		/// <remarks>
		///	По имени ищется переменная в текущем окружении. Если переменная есть, то ей присваивается
		///	переданная дата; ecли переменной нет, то она создается с переданным значением,
		///	и заносится в текущее окружение.
		///	</remarks>
		/// <param name="aName">Имя переменной.</param>
		/// <param name="aValue">Значение переменной (дата).</param>
		public VariableStorage SetDateVariable(string aName, DateTime? aValue)
		{
			FormulaValue value;
			if (fVars.TryGetValue(aName, out value))
			{
				// A null date is passed on to AssignDate as is; the storage does not reject it.
				value.AssignDate(aValue);
			}
			else
			{
				fVars.Add(aName, new FormulaValue(aValue));
			}
			return this;
		}

		/// <summary>
		///	Удаление всех переменных из текущего окружения.
		/// </summary>
		///	<remarks>
		///	После применения метода окружение будет пустым.
		///	</remarks>
		public void Clear()
		{
			fVars.Clear();
		}
		/// <summary>
		///	Удаление переменной из текущего окружения.
		/// </summary>
		///	<param name="aName">Имя удаляемой переменной.</param>
		/// <remarks>
		///	После применения метода указанной переменной не будет.
		///	</remarks>
		public void ClearValiable(string aName)
		{
			// Removing a name that is absent does nothing and raises no error.
			fVars.Remove(aName);
		}
		/// <summary>
		/// Заполнение заданное количество строковых переменных одним значением.
		/// </summary>
		/// <param name="aValue">Значение заполнения.</param>
		/// <param name="aNames">Имена переменных.</param>
		public VariableStorage FillStringVariables(string aValue, params string[] aNames)
		{
			// Names are set one by one in order; a repeated name is set twice to the same value,
			// and an empty list changes nothing.
			foreach (string name in aNames)
			{
				SetStringVariable(name, aValue);
			}
			return this;
		}
		#endregion
		/// <summary>
		/// Number of variables in the storage.
		/// </summary>
		public int Count { get { return fVars.Count; } }
		/// <summary>
		/// Get list of variables.
		/// </summary>
		/// <returns>List of variables.</returns>
		public List<string> GetAllNames()
		{
			// Returns a copy of the keys, so the caller may change the storage while iterating the
			// list.
			return fVars.Keys.ToList();
		}

		#region private members
		/// <summary>
		/// Holds every variable by name; a null name throws from the dictionary in every lookup and
		/// setter.
		/// </summary>
		private Dictionary<string, FormulaValue> fVars;
		#endregion
	}
}
