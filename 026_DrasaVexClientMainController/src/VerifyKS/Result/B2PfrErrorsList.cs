using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DrasaVex.CoreLib;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Controller.VerifyKS.Result
{
	/// <summary>
	/// Список ошибок контролей ПФР.
	/// </summary>
	[Serializable]
	public class B2PfrErrorsList : IReadOnlyList<B2PfrError>
	{
		/// <summary>
		/// Errors in insertion order until PostAdding sorts them by person; the two dictionaries
		/// below are keyed by SubDocID.
		/// </summary>
		private readonly List<B2PfrError> fList = new List<B2PfrError>();

		/// <summary> Максимальный уровень ошибки для поддокумента. </summary>
		private readonly Dictionary<long, int> fMaxErrLevelsOfSubDocs = new Dictionary<long, int>();

		/// <summary>Индекс первой ошибки для подтдокумента.</summary>
		private readonly Dictionary<long, int> fFirstIndexOfSubDoc = new Dictionary<long, int>();

		#region Implementation of IReadOnlyList<out B2PfrError>

		/// <summary>Получает элемент по индексу.</summary>
		/// <returns>Элемент.</returns>
		/// <param name="index">Индекс элемента.</param>
		public B2PfrError this[int index] { get { return fList[index]; } }

		/// <summary>Количество элементов в коллекции.</summary>
		/// <returns>Количество элементов.</returns>
		public int Count { get { return fList.Count; } }

		/// <summary>Получает энумератор.</summary>
		/// <returns>Энумератор.</returns>
		public IEnumerator<B2PfrError> GetEnumerator()
		{
			return fList.GetEnumerator();
		}

		/// <summary>Возвращает энумератор, который осуществляет перебор элементов коллекции.</summary>
		/// <returns>Энумератор коллекции.</returns>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return fList.GetEnumerator();
		}

		/// <summary>Добавляет элемент в коллекцию.</summary>
		/// <param name="dummy">Заглушка.</param>
		public void Add(int dummy)
		{
			// подавление разбора документа
		}

		/// <summary>Добавляет элемент в коллекцию.</summary>
		/// <param name="aError">Ошибка.</param>
		public void Add(B2PfrError aError)
		{
			fList.Add(aError);

			var errLevel = (int)aError.Level;
			// GetValueDef presumably yields 0 for an unseen subdocument, so a first error whose
			// level casts to 0 or less records nothing and the subdocument reads back as level 0.
			if (fMaxErrLevelsOfSubDocs.GetValueDef(aError.SubDocID) < errLevel)
				fMaxErrLevelsOfSubDocs[aError.SubDocID] = errLevel;
		}

		/// <summary>Очистка списка.</summary>
		public void Clear()
		{
			fList.Clear();
			// fFirstIndexOfSubDoc is not cleared here; it keeps the previous run's entries until
			// the next PostAdding call rebuilds it.
			fMaxErrLevelsOfSubDocs.Clear();
		}

		/// <summary>Пост-обработка после добавления контролей</summary>
		public void PostAdding()
		{
			{ // запоминаем свои индексы до перемещивания
				// The insertion order is stored in Index before sorting, so CompareByFio can fall
				// back on it and errors with the same name and subdocument keep their arrival
				// order.
				int index = 0;
				foreach (var error in fList)
				{
					error.Index = index;
					index++;
				}
			}

			// List.Sort is not stable, so the Index tie-break is the only thing that fixes the
			// order of otherwise equal errors.
			fList.Sort((x, y) => CompareByFio(x, y));

			fFirstIndexOfSubDoc.Clear();

			{ // запоминаем пересчитанные индексы
				int index = 0;
				foreach (var error in fList)
				{
					error.Index = index;
					// The list is already sorted, so the first index recorded for a SubDocID is
					// its lowest position, provided Enrich keeps an existing key.
					fFirstIndexOfSubDoc.Enrich(error.SubDocID, index);
					index++;
				}
			}
		}

		/// <summary>Сравнение ошибок по ФИО, затем по поддокументу и исходному индексу.</summary>
		private static int CompareByFio(B2PfrError aItem1, B2PfrError aItem2)
		{
			// Nulls sort first: (null, x) gives -1, (x, null) gives 1 and (null, null) gives 0.
			if (aItem1 == null || aItem2 == null)
			{
				if (aItem1 == null)
					return aItem2 != null ? -1 : 0;
				return 1;
			}

			// Comparison is case-insensitive under the current culture, so the order can differ
			// between machines with different regional settings.
			int result = StringComparer.CurrentCultureIgnoreCase.Compare(aItem1.PersonSurname, aItem2.PersonSurname);
			if (result != 0)
				return result;

			result = StringComparer.CurrentCultureIgnoreCase.Compare(aItem1.PersonName, aItem2.PersonName);
			if (result != 0)
				return result;

			result = StringComparer.CurrentCultureIgnoreCase.Compare(aItem1.PersonPatronymic, aItem2.PersonPatronymic);
			if (result != 0)
				return result;

			result = SortUtils.Compare(aItem1.SubDocID, aItem2.SubDocID, false);
			if (result != 0)
				return result;

			return SortUtils.Compare(aItem1.Index, aItem2.Index, false);
		}

		/// <summary>Получить максимальный уровень ошибки для подтдокумента.</summary>
		/// <param name="aSubDocID">ID подтдокумента.</param>
		public ErrorLevel GetMaxErrorLevelForPfrSubDoc(long aSubDocID)
		{
			return (ErrorLevel)fMaxErrLevelsOfSubDocs.GetValueDef(aSubDocID);
		}

		/// <summary>
		/// Есть ли контроли СЗВ-М для подтдокумента.
		/// </summary>
		public bool HasPfrErrorsForSubDoc(long aSubDocID)
		{
			return fFirstIndexOfSubDoc.ContainsKey(aSubDocID);
		}

		/// <summary>Возвращает индекс первой ошибки для подтдокумента.</summary>
		/// <param name="aSubDocID"></param>
		public int GetFirstIndexOfSubDoc(long aSubDocID)
		{
			// Returns -1 when the subdocument has no errors or PostAdding has not run since they
			// were added.
			return fFirstIndexOfSubDoc.GetValueDef(aSubDocID, -1);
		}
		#endregion

		/// <summary>
		/// Columns are Fio, Place, ErrorType and Message, and rows follow the list's current order.
		/// </summary>
		public DataTable ToHtmlDataTable()
		{
			var table = new DataTable();
			table.Columns.Add(new DataColumn { ColumnName = "Fio", Caption = "ФИО", DataType = typeof (string) });
			table.Columns.Add(new DataColumn { ColumnName = "Place", Caption = "Место", DataType = typeof (string) });
			table.Columns.Add(new DataColumn { ColumnName = "ErrorType", Caption = "Тип ошибки", DataType = typeof (string) });
			table.Columns.Add(new DataColumn { ColumnName = "Message", Caption = "Текст ошибки или предупреждения", DataType = typeof (string) });

			foreach (B2PfrError error in this)
				table.Rows.Add(new object[] {error.Fio, error.Place, error.ErrorType, error.Message});
		
			return table;
		}
	}
}
