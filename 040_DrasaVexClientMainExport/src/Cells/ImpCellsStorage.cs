#region css
#if !DEBUG
#pragma warning disable 0612, 0618
#endif
#endregion

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Csla;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Collections;
using DrasaVex.Domain.Document.Edit;
using DrasaVex.Domain.Document.Edit.Cell;
using DrasaVex.Domain.Queries;
using DrasaVex.CoreLib.Data;

namespace DrasaVex.Client.Main.Export.Cells
{
	public class ImpCellsStorage : IKprCellsStorage
	{
		private AvlTree<CellKey, String> fCells = new AvlTree<CellKey, String>(CellKeyComparer.StaticComparer);

		internal enum DynOrderListType
		{
			Sheet = 1,
			Row = 2,
		}

		internal class DynOrderList
		{
			readonly public AvlTree<Int32, Int32> NumToOrder = new AvlTree<Int32, Int32>();
			public DynOrderListType Type;
			public Int32 Sheet;
			public Int32 SheetIndex;
			public Int32 Row;

			public DynOrderList(Int32 aSheet)
			{
				Type = DynOrderListType.Sheet;
				Sheet = aSheet;
			}

			public DynOrderList(Int32 aSheet, Int32 aSheetIndex, Int32 aRow)
			{
				Type = DynOrderListType.Row;
				Sheet = aSheet;
				SheetIndex = aSheetIndex;
				Row = aRow;
			}

			public String GetSheetKey()
			{
				// sheet/1/4
				return Stable.ToNumCode(Sheet, 2) + "0000000000";
			}

			public String GetRowKey()
			{
				// row/1/4/1/2
				return Stable.ToNumCode(Sheet, 2) + "00" + Stable.ToNumCode(Row, 3) + "00000";
			}
		}

		internal class DynOrderStorage
		{
			readonly public AvlTree<Int32, DynOrderList> Sheets = new AvlTree<Int32, DynOrderList>();
			readonly public AvlTree<CellKey, DynOrderList> Rows = new AvlTree<CellKey, DynOrderList>(CellKeyComparer.StaticComparer);

			public DynOrderStorage()
			{
			}

			public void RegisterDynamicalSheet(CellKey aKey)
			{
				DynOrderList lOrder = null;

				if (!Sheets.TryGetValue(aKey.Sheet, out lOrder))
				{
					lOrder = new DynOrderList(aKey.Sheet);
					Sheets.Add(aKey.Sheet, lOrder);
				}

				lOrder.NumToOrder.Enrich(aKey.SheetIndex, aKey.SheetIndex);
			}

			static CellKey fKeyToSearch = new CellKey(0, 0, 0);

			public void RegisterDynamicalRow(CellKey aKey)
			{
				DynOrderList lOrder = null;

				fKeyToSearch.Length = 3;
				fKeyToSearch.Sheet = aKey.Sheet;
				fKeyToSearch.SheetIndex = aKey.SheetIndex;
				fKeyToSearch.Row = aKey.Row;

				if (!Rows.TryGetValue(fKeyToSearch, out lOrder))
				{
					lOrder = new DynOrderList(aKey.Sheet, aKey.SheetIndex, aKey.Row);
					Rows.Add(fKeyToSearch.Duplicate(), lOrder);
				}

				lOrder.NumToOrder.Enrich(aKey.RowIndex, aKey.RowIndex);
			}
		}


		public ImpCellsStorage()
		{
		}


		/// <summary>
		/// Загрузить из документа, который сохранен в БД документов АИС.
		/// </summary>
		public void LoadExistingDoc(Guid aDocID)
		{
			LoadCells(aDocID);
		}

		/// <summary>
		/// Создать и загрузить из документа, который сохранен в БД документов АИС.
		/// </summary>
		public static ImpCellsStorage CreateAndLoadExistingDoc(Guid aDocID)
		{
			ImpCellsStorage rResult = new ImpCellsStorage();
			rResult.LoadCells(aDocID);
			return rResult;
		}

		//

		public void SetString(CellKey aKey, String aValue)
		{
			SetValue(aKey, aValue);
		}

		public void SetInt(CellKey aKey, Int32 aValue)
		{
			SetValue(aKey, Stable.IntToStr(aValue));
		}

		public void SetInt(CellKey aKey, Int32? aValue)
		{
			if (aValue.HasValue)
				SetValue(aKey, Stable.IntToStr(aValue.Value));
			else
				RemoveCell(aKey);
		}

		public void SetDouble(CellKey aKey, Double aValue)
		{
			SetValue(aKey, Stable.DblToStr(aValue));
		}

		public void SetDouble(CellKey aKey, Double? aValue)
		{
			if (aValue.HasValue)
				SetValue(aKey, Stable.DblToStr(aValue.Value));
			else
				RemoveCell(aKey);
		}

		public void SetDecimal(CellKey aKey, Decimal aValue)
		{
			SetValue(aKey, Stable.DecimalToStr(aValue));
		}

		public void SetDecimal(CellKey aKey, Decimal? aValue)
		{
			if (aValue.HasValue)
				SetValue(aKey, Stable.DecimalToStr(aValue.Value));
			else
				RemoveCell(aKey);
		}

		public void SetDate(CellKey aKey, DateTime aValue)
		{
			SetValue(aKey, Stable.DateToStr(aValue));
		}

		public void SetDate(CellKey aKey, DateTime? aValue)
		{
			if (aValue.HasValue)
				SetValue(aKey, Stable.DateToStr(aValue.Value));
			else
				RemoveCell(aKey);
		}

		//

		public Boolean HasCell(CellKey aKey)
		{
			if (aKey.HasMaskedFields())
				return false;

			return fCells.ContainsKey(aKey);
		}

		public String GetString(CellKey aKey)
		{
			return fCells.GetValueDef(aKey);
		}

		public String GetString(CellKey aKey, String aDefault)
		{
			return fCells.GetValueDef(aKey, aDefault);
		}

		//

		public void ClearCell(CellKey aKey)
		{
			RemoveCell(aKey);
		}

		//

		/// <summary>
		/// Количество виртуальных листов в указанном физическом листе.
		/// Может понадобиться для списков. Ведь в документе только один физический (нулевой) лист,
		/// и один физический (нулевой) лист с шаблоном. Так вот и на виртуальном листе 2 (следующем),
		/// может быть список.
		/// </summary>
		public Int32 GetSheetsCount(Int32 aSheet)
		{
			CellKey lKey = new CellKey(aSheet + 1);
			CellKey rFoundKey;
			if (fCells.FindNearestKey(lKey, FindNearestType.Lesser, out rFoundKey))
			{
				if (rFoundKey.Sheet == aSheet)
				{
					return rFoundKey.SheetIndex + 1;
				}
				else
				{
					// там уже были ключи какого-то листа
					return 0;
				}
			}
			else
				return 0;
		}

		/// <summary>
		/// Количество виртуальных строк в указанном виртуальном листе.
		/// </summary>
		public Int32 GetRowsCount(Int32 aSheet, Int32 aSheetIndex, Int32 aRow)
		{
			if (aSheetIndex < 0)
				return 0;

			CellKey lKey = new CellKey(aSheet, aSheetIndex, aRow + 1);
			CellKey rFoundKey;

			if (fCells.FindNearestKey(lKey, FindNearestType.Lesser, out rFoundKey))
			{
				if (rFoundKey.Sheet == aSheet && rFoundKey.SheetIndex == aSheetIndex && rFoundKey.Row == aRow)
				{
					return rFoundKey.RowIndex + 1;
				}
				else
				{
					// там уже были ключи какой-то строки
					return 0;
				}
			}
			else
				return 0;
		}

		/// <summary>
		/// Лист пуст - нет ячеек, ключ которых соответствует указанному префиксу.
		/// </summary>
		public Boolean IsSheetEmpty(Int32 aSheet, Int32 aSheetIndex = -1)
		{
			if (aSheetIndex >= 0)
				return !fCells.WithPrefix(new CellKey(aSheet, aSheetIndex)).Any();
			else
				return !fCells.WithPrefix(new CellKey(aSheet)).Any();
		}

		/// <summary>
		/// Строка пуста - нет ячеек, ключ которых соответствует указанному префиксу.
		/// </summary>
		public Boolean IsRowEmpty(Int32 aSheet, Int32 aSheetIndex, Int32 aRow, Int32 aRowIndex = -1)
		{
			if (aRowIndex >= 0)
				return !fCells.WithPrefix(new CellKey(aSheet, aSheetIndex, aRow, aRowIndex)).Any();
			else
				return !fCells.WithPrefix(new CellKey(aSheet, aSheetIndex, aRow)).Any();
		}

		//

		private void SetValue(CellKey aKey, String aValue)
		{
			if (!aKey.IsValidForQueryValue())  // пустой ключ или маскированный - не для записи
				return;

			if (Stuff.IsNullOrEmpty(aValue))
				RemoveCell(aKey);
			else
				fCells.Set(aKey, aValue);
		}

		private void RemoveCell(CellKey aKey)
		{
			if (aKey.HasMaskedFields())
				return;

			fCells.TryDelete(aKey);
		}

		//

		public void RemoveCells(Int32 aSheet)
		{
			List<CellKey> laToDelete = fCells.WithPrefix(new CellKey(aSheet)).Select(x => x.Key).ToList();
			RemoveCells(laToDelete);
		}

		public void RemoveCells(Int32 aSheet, Int32 aSheetIndex)
		{
			List<CellKey> laToDelete = fCells.WithPrefix(new CellKey(aSheet, aSheetIndex)).Select(x => x.Key).ToList();
			RemoveCells(laToDelete);
		}

		public void RemoveCells(Int32 aSheet, Int32 aSheetIndex, Int32 aRow)
		{
			List<CellKey> laToDelete = fCells.WithPrefix(new CellKey(aSheet, aSheetIndex, aRow)).Select(x => x.Key).ToList();
			RemoveCells(laToDelete);
		}

		public void RemoveCells(Int32 aSheet, Int32 aSheetIndex, Int32 aRow, Int32 aRowIndex)
		{
			List<CellKey> laToDelete = fCells.WithPrefix(new CellKey(aSheet, aSheetIndex, aRow, aRowIndex)).Select(x => x.Key).ToList();
			RemoveCells(laToDelete);
		}

		private void RemoveCells(IEnumerable<CellKey> aKeys)
		{
			foreach (CellKey lKey in aKeys)
				fCells.TryDelete(lKey);
		}

		//

		public void CopyValue(CellKey aSrcKey, CellKey aDestKey)
		{
			if (!aSrcKey.IsValidForQueryValue())  // пустой ключ или маскированный - не для записи
				return;

			if (!aDestKey.IsValidForQueryValue())  // пустой ключ или маскированный - не для записи
				return;

			SetValue(aDestKey, fCells.GetValueDef(aSrcKey));
		}

		public void MoveValue(CellKey aSrcKey, CellKey aDestKey)
		{
			if (!aSrcKey.IsValidForQueryValue())  // пустой ключ или маскированный - не для записи
				return;

			if (!aDestKey.IsValidForQueryValue())  // пустой ключ или маскированный - не для записи
				return;

			if (CellKeyComparer.StaticComparer.Compare(aSrcKey, aDestKey) == 0)  // двигаем в себя же, ничего не делаем
				return;

			String lSrcValue = fCells.GetValueDef(aSrcKey);

			RemoveCell(aSrcKey);
			SetValue(aDestKey, lSrcValue);
		}

		internal void DebugLogCellsToFile(String aFileName)
		{
			using (StreamWriter lSR = new StreamWriter(aFileName, false, Stuff.Windows1251))
			{
				foreach (var lEntry in fCells.All())
				{
					lSR.WriteLine(lEntry.Key.ToString() + ": " + lEntry.Value);
				}

				lSR.Close();
			}
		}

		public IEnumerable<KeyValuePair<CellKey, String>> AllCells()
		{
			return fCells.All().Items();
		}



		bool IKprCellsStorage.ReadOnly
		{
			get { return false; }
		}

		bool IKprCellsStorage.HasKey(CellKey aKey)
		{
			return HasCell(aKey);
		}

		string IKprCellsStorage.GetString(CellKey aKey)
		{
			return GetString(aKey);
		}

		string IKprCellsStorage.GetString(CellKey aKey, string aDefault)
		{
			return GetString(aKey, aDefault);
		}

		int IKprCellsStorage.GetSheetsCount(int aSheet)
		{
			return GetSheetsCount(aSheet);
		}

		int IKprCellsStorage.GetRowsCount(int aSheet, int aSheetIndex, int aRow)
		{
			return GetRowsCount(aSheet, aSheetIndex, aRow);
		}

		bool IKprCellsStorage.IsSheetEmpty(int aSheet, int aSheetIndex)
		{
			return IsSheetEmpty(aSheet, aSheetIndex);
		}

		bool IKprCellsStorage.IsRowEmpty(int aSheet, int aSheetIndex, int aRow, int aRowIndex)
		{
			return IsRowEmpty(aSheet, aSheetIndex, aRow, aRowIndex);
		}

		IEnumerable<String> IKprCellsStorage.CellsInPrefixRange_StringValues(CellKey aKey1, CellKey aKey2)
		{
			return fCells.InPrefixRange(aKey1, aKey2).Values();
		}

		IEnumerable<String> IKprCellsStorage.CellsWithPrefix_StringValues(CellKey aKey)
		{
			return fCells.WithPrefix(aKey).Values();
		}

		IEnumerable<CellKey> IKprCellsStorage.CellsInPrefixRange_Keys(CellKey aKey1, CellKey aKey2)
		{
			return fCells.InPrefixRange(aKey1, aKey2).Keys();
		}

		IEnumerable<CellKey> IKprCellsStorage.CellsWithPrefix_Keys(CellKey aKey)
		{
			return fCells.WithPrefix(aKey).Keys();
		}

		void IKprCellsStorage.ClearCell(CellKey aKey)
		{
			ClearCell(aKey);
		}

		void IKprCellsStorage.SetString(CellKey aKey, String aValue)
		{
			SetString(aKey, aValue);
		}

		void IKprCellsStorage.SetInt(CellKey aKey, int aValue)
		{
			SetInt(aKey, aValue);
		}

		void IKprCellsStorage.SetInt(CellKey aKey, int? aValue)
		{
			SetInt(aKey, aValue);
		}

		void IKprCellsStorage.SetDouble(CellKey aKey, double aValue)
		{
			SetDouble(aKey, aValue);
		}

		void IKprCellsStorage.SetDouble(CellKey aKey, double? aValue)
		{
			SetDouble(aKey, aValue);
		}

		void IKprCellsStorage.SetDate(CellKey aKey, DateTime aValue)
		{
			SetDate(aKey, aValue);
		}

		void IKprCellsStorage.SetDate(CellKey aKey, DateTime? aValue)
		{
			SetDate(aKey, aValue);
		}

		void IKprCellsStorage.CopyValue(CellKey aSrcKey, CellKey aDestKey)
		{
			CopyValue(aSrcKey, aDestKey);
		}

		void IKprCellsStorage.MoveValue(CellKey aSrcKey, CellKey aDestKey)
		{
			MoveValue(aSrcKey, aDestKey);
		}

		bool IKprCellsStorage.IsScreenToDbMisordering
		{
			get { return false; }
		}

		int IKprCellsStorage.ScreenToDb_SheetIndex(int aSheet, int aSheetIndex)
		{
			return aSheetIndex;
		}

		int IKprCellsStorage.DbToScreen_SheetIndex(int aSheet, int aSheetIndex)
		{
			return aSheetIndex;
		}

		void IKprCellsStorage.ScreenToDb_SheetAndRowIndex(int aSheet, int aSheetIndex, int aRow, int aRowIndex, out int rSheetDbIndex, out int rRowDbIndex)
		{
			rSheetDbIndex = aSheetIndex;
			rRowDbIndex = aRowIndex;
		}

		void IKprCellsStorage.DbToScreen_SheetAndRowIndex(int aSheet, int aSheetDbIndex, int aRow, int aRowDbIndex, out int rSheetScreenIndex, out int rRowScreenIndex)
		{
			rSheetScreenIndex = aSheetDbIndex;
			rRowScreenIndex = aRowDbIndex;
		}


		internal DynOrderStorage BuildDynLists(MainTemplate aMainTemplate)
		{
			Boolean lIsDynamical = false;
			Int32 lSheetSheet = -1;
			Int32 lSheetSheetIndex = -1;
			Int32 lRowSheet = -1;
			Int32 lRowSheetIndex = -1;
			Int32 lRowRow = -1;
			Int32 lRowRowIndex = -1;
			DynOrderStorage rResult = new DynOrderStorage();

			foreach (CellKey lKey in fCells.All().Keys())
			{
				if (lKey.Sheet != lSheetSheet || lKey.SheetIndex != lSheetSheetIndex)
				{
					lSheetSheet = lKey.Sheet;
					lSheetSheetIndex = lKey.SheetIndex;

					lIsDynamical = false;

					if (lKey.SheetIndex > 0)
					{
						// Виртуальный лист
						lIsDynamical = true;
					}
					else
					{
						// В главном шаблоне уже определяется, является ли лист этого шаблона динамическим
						if (aMainTemplate.IsSheetDynamical(lKey.Sheet))
							lIsDynamical = true;
					}

					if (lIsDynamical)
						rResult.RegisterDynamicalSheet(lKey);
				}

				if (lKey.Sheet != lRowSheet || lKey.SheetIndex != lRowSheetIndex || lKey.Row != lRowRow || lKey.RowIndex != lRowRowIndex)
				{
					lRowSheet = lKey.Sheet;
					lRowSheetIndex = lKey.SheetIndex;
					lRowRow = lKey.Row;
					lRowRowIndex = lKey.RowIndex;

					lIsDynamical = false;

					if (lKey.RowIndex > 0)
					{
						// Виртуальная строка
						lIsDynamical = true;
					}
					else
					{
						// В главном шаблоне уже определяется, является ли строка в шаблоне динамической
						if (aMainTemplate.IsRowDynamical(lKey.Sheet, lKey.Row))
							lIsDynamical = true;
					}

					if (lIsDynamical)
						rResult.RegisterDynamicalRow(lKey);
				}
			}

			return rResult;
		}


		internal void ApplySolvLimits(SolvCellStorageLimiter aLimits)
		{
			aLimits.WasDataTruncating = false;
			aLimits.Errors.Clear();

			if (aLimits.SheetsLimit >= 1000000000 && aLimits.RowsLimit >= 1000000000)
				return;

			Boolean lHasIgnorableKeys = false;

			foreach (CellKey lKey in fCells.All().Keys())
			{
				if (!aLimits.IsKeyMatchesLimits(lKey, false))
				{
					lHasIgnorableKeys = true;
					break;
				}
			}

			if (!lHasIgnorableKeys)
				return;

			// Есть ключи, которые должны быть проигнорированы. Строим новое бинарное дерево, в которое включим только разрешённые
			AvlTree<CellKey, String> lResult = new AvlTree<CellKey, String>(CellKeyComparer.StaticComparer);

			foreach (var lPair in fCells.All())
			{
				if (aLimits.IsKeyMatchesLimits(lPair.Key, true))
				{
					lResult.Set(lPair.Key, lPair.Value);
				}
			}

			fCells = lResult;
		}

		public Boolean SaveToExistingDoc(Guid aDocId, Int32 aDocFormNum, out String rErrorMessage)
		{
			var lMainTemplate = TemplateProvider.GetMainTemplate(aDocFormNum, out rErrorMessage, true);

			if (lMainTemplate == null)
			{
				return false;
			}

			SaveToExistingDoc(aDocId, lMainTemplate);

			return true;
		}

		internal void SaveToExistingDoc(Guid aDocId, MainTemplate aMainTemplate)
		{
			DocumentEdit lExistingDocumentEdit = null;
			OiDataList<CellRec> lCellRecs = new OiDataList<CellRec>();
			OiDataList<Domain.Document.Edit.Dynamic.DynamicEdit> lDynamicEditRecs = new OiDataList<Domain.Document.Edit.Dynamic.DynamicEdit>();
			OiDataList<Domain.Document.Edit.Dynamic.DynamicLogEdit> lDynamicLogEdit = new OiDataList<Domain.Document.Edit.Dynamic.DynamicLogEdit>();

			foreach (KeyValuePair<CellKey, String> lValue in AllCells())
			{
				CellRec lCellRec = new CellRec();
				lCellRec.Key = lValue.Key.NewKey();

				if (Stuff.IsNullOrWhiteSpace(lValue.Value))
				{
					lCellRec.Value = DBNull.Value.ToString();
				}
				else
				{
					lCellRec.Value = lValue.Value.Trim();						
				}
				
				lCellRecs.Add(lCellRec);
			}			

			DynOrderStorage lDynamics = BuildDynLists(aMainTemplate);
			
			foreach (DynOrderList lDynList in lDynamics.Sheets.All().Values())
			{
				Int32 lDynOrder = 0;

				foreach (Int32 lDynSheet in lDynList.NumToOrder.All().Keys())
				{
					Domain.Document.Edit.Dynamic.DynamicEdit lDynamicEdit = DataPortal.Create<Domain.Document.Edit.Dynamic.DynamicEdit>();

                    lDynamicEdit.Type = (int)DrasaVex.Client.Main.Module.Interface.B2DynamicItemType.Sheets;
					lDynamicEdit.SheetKey = lDynList.GetSheetKey();
					lDynamicEdit.SheetNum = lDynSheet;
					lDynamicEdit.SheetOrderNum = lDynOrder;
					lDynamicEdit.RowNum = 0;
					lDynamicEdit.RowOrderNum = 0;
					
					lDynamicEditRecs.Add(lDynamicEdit);

					lDynOrder += 1;
				}
			}

			Boolean lSkipRowIndex9999 = TemplateProvider.CanTemplateContainEmptyRowsOnImport(aMainTemplate.TemplateNum);

			foreach (DynOrderList lDynList in lDynamics.Rows.All().Values())
			{
				Int32 lDynOrder = 0;
				Boolean lFull = false;				

				if (lSkipRowIndex9999)
				{
					lFull = TemplateProvider.CanTemplateContainEmptyRowsOnImport(aMainTemplate.TemplateNum, lDynList.Sheet, lDynList.Row);
				}

				//Для экселя разрывов в нумерации строк быть не должно. Если lFull вернул true, проверяем предыдущий и текущий
				//номера строк (после сортировки в Rows) и восполняем пропущенные строки пустыми
				int lPreviousIndex = -1; 		
				
				foreach (Int32 lDynRow in lDynList.NumToOrder.All().Keys())
				{	
					Domain.Document.Edit.Dynamic.DynamicEdit lDynamicEdit = DataPortal.Create<Domain.Document.Edit.Dynamic.DynamicEdit>();
					
					lDynamicEdit.Type = (int)DrasaVex.Client.Main.Module.Interface.B2DynamicItemType.Rows;
					lDynamicEdit.SheetKey = lDynList.GetSheetKey();
					lDynamicEdit.SheetNum = lDynList.SheetIndex;
					lDynamicEdit.SheetOrderNum = 0;
					lDynamicEdit.RowKey = lDynList.GetRowKey();
					lDynamicEdit.RowNum = lDynRow;

					if (!lFull)
					{
						lDynamicEdit.RowOrderNum = lDynOrder;
						lDynOrder += 1;
					}
					else
					{
						if (lPreviousIndex < lDynRow - 1)
						{
							for (int i = lPreviousIndex + 1; i < lDynRow; i++)
							{
								Domain.Document.Edit.Dynamic.DynamicEdit lDynamicEditEmpty = DataPortal.Create<Domain.Document.Edit.Dynamic.DynamicEdit>();
								lDynamicEditEmpty.Type = (int)DrasaVex.Client.Main.Module.Interface.B2DynamicItemType.Rows;
								lDynamicEditEmpty.SheetKey = lDynList.GetSheetKey();
								lDynamicEditEmpty.SheetNum = lDynList.SheetIndex;
								lDynamicEditEmpty.SheetOrderNum = 0;
								lDynamicEditEmpty.RowKey = lDynList.GetRowKey();
								lDynamicEditEmpty.RowNum = i;
								lDynamicEditEmpty.RowOrderNum = i;

								lDynamicEditRecs.Add(lDynamicEditEmpty);
							}
						}

						lPreviousIndex = lDynRow;
						lDynamicEdit.RowOrderNum = lDynRow;					
					}					
					
					lDynamicEditRecs.Add(lDynamicEdit);					
				}
			}
			if (!lCellRecs.Any() && !lDynamicEditRecs.Any())
			{
				return;
			}
			lExistingDocumentEdit = DataPortal.Fetch<DocumentEdit>(aDocId.ToString());
			lExistingDocumentEdit.ClearBeforeSaving = true;
			lExistingDocumentEdit.ListCell = lCellRecs;
			lExistingDocumentEdit.Dynamic = lDynamicEditRecs;
			lExistingDocumentEdit.Logs = lDynamicLogEdit;
			lExistingDocumentEdit.Save();
		}

		/// <summary>
		/// Загрузка ячеек из БД документов АИС.
		/// </summary>
		/// <param name="aDocID">Идентификатор документа.</param>
		private void LoadCells(Guid aDocID)
		{
			OiDataTable lTable, lListRefs, lDynRefs;

			WcfDocQueries.LoadDocCells_Solo(aDocID, out lTable, out lListRefs, out lDynRefs);

			Dictionary<UInt64, Int32> laSheetKeys = StorageUtils.BuildDbToScreenSheets(lListRefs);
			lListRefs = null;
			Dictionary<TKey128, Int32> laRowKeys = StorageUtils.BuildDbToScreenRows(lDynRefs);
			lDynRefs = null;

			fCells.Clear();
			var ltKeyCol = lTable.FindColumn("Key");
			var ltValueCol = lTable.FindColumn("Value");
			
			foreach (OiDataRow ltRow in lTable.Rows)
			{
				var ltKey = ltRow.GetString(ltKeyCol);
				var ltValue = ltRow.GetString(ltValueCol);

				CellKey lKey = new CellKey(ltKey, CellKey.EnKeyStringFormat.NewFullKey);

				if (!lKey.IsEmpty())
				{
					Int32 lSheetIndex = laSheetKeys.GetValueDef(StorageUtils.PackSheetKey(lKey.Sheet, lKey.SheetIndex), lKey.SheetIndex);
					Int32 lRowIndex = laRowKeys.GetValueDef(StorageUtils.PackRowKey(lKey.Sheet, lKey.SheetIndex, lKey.Row, lKey.RowIndex), lKey.RowIndex);

					lKey.SheetIndex = lSheetIndex;
					lKey.RowIndex = lRowIndex;

					if (ltValue.NotNullOrEmpty())
						fCells.Enrich(lKey, ltValue);
					else
						fCells.TryDelete(lKey);
				}
			}
		}


		public String Dump()
		{
			StringBuilder lSB = new StringBuilder();

			lSB.AppendLine("*** ImpCellsStorage dump ***");

			foreach (KeyValuePair<CellKey, string> lo in fCells.All())
			{
				lSB.AppendLine(lo.Key.ToString() + ": [" + lo.Value + "]");
			}

			return lSB.ToString();
		}
	}
}
