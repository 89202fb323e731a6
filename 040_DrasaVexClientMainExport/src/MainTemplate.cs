/*
 * Loads a report-form template from XML whose root is "package" into a tree of regular and master
 * sheets, their columns and rows with cells, and keyed dictionaries, then indexes sheets, rows and
 * cells by CellKey in AVL trees for lookup. The factory methods chain from template number to file
 * name via TemplateProvider, then to a loaded XDocument, then to LoadFromXml. Parse errors are
 * thrown as MainTempateErrorException carrying an element path; the factory turns them into a null
 * result and a message. Lookups reuse one static search key, so each call overwrites it before
 * searching.
 */
using System;
using System.Collections.Generic;
using System.IO;

using System.Xml.Linq;

using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Collections;
using DrasaVex.CoreLib.Xml;


namespace DrasaVex.Client.Main.Export {
// MainTemplate
	#region MainTemplate
	public class MainTemplate {

	// Основные классы
		#region Основные классы
		public List<Sheet> Sheets {
			get {
				return fSheets;
			}
		}
		private readonly List<Sheet> fSheets = new List<Sheet>();


		public List<Sheet> Masters {
			get {
				return fMasters;
			}
		}
		private readonly List<Sheet> fMasters = new List<Sheet>();


		public Dictionary<string, Dict> Dicts {
			get {
				return fDicts;
			}
		}
		private readonly Dictionary<string, Dict> fDicts = new Dictionary<string, Dict>();


		/// <summary>
		/// Set by the factory methods before loading.
		/// </summary>
		public int TemplateNum;


		/// <summary>
		/// Static, so it is shared by every instance, and each lookup overwrites it before use.
		/// </summary>
		private static CellKey fKeyForSearching = new CellKey();

		#region AvlTree
		/// <summary>
		/// Filled only by Reindex. fCellsByKey holds every keyed cell; fSceneryCellsByKey holds the
		/// subset whose Text is non-empty.
		/// </summary>
		private readonly AvlTree<CellKey, Sheet> fSheetsByKey = new AvlTree<CellKey, Sheet>(CellKeyComparer.StaticComparer);
		private readonly AvlTree<CellKey, Row> fRowsByKey = new AvlTree<CellKey, Row>(CellKeyComparer.StaticComparer);
		private readonly AvlTree<CellKey, Cell> fCellsByKey = new AvlTree<CellKey, Cell>(CellKeyComparer.StaticComparer);
		private readonly AvlTree<CellKey, Cell> fSceneryCellsByKey = new AvlTree<CellKey, Cell>(CellKeyComparer.StaticComparer);
		#endregion//AvlTree
		#endregion//Основные классы


	// Создание и работа с шаблоном
		#region Создание и работа с шаблоном
		private MainTemplate () {
		}


		/// <summary>
		/// Only MainTempateErrorException is caught here, and any other exception propagates to the
		/// caller. On failure this returns null and sets rErrorMessage to the message with the
		/// element path; on success the message is "".
		/// </summary>
		public static MainTemplate CreateFromXmlDocument (XDocument aXml, int aTemplateNum, out string rErrorMessage) {
			rErrorMessage = "";
			MainTemplate result = new MainTemplate();
			try {
				result.TemplateNum = aTemplateNum;
				result.LoadFromXml(aXml);
			}
			catch (MainTempateErrorException e) {
				result = null;
				rErrorMessage = e.FullErrorMessage();
			}
			return result;
		}
		public static MainTemplate CreateFromXmlDocument (XDocument aXml, int aTemplateNum) {
			string errorMessage = "";
			return CreateFromXmlDocument(aXml, aTemplateNum, out errorMessage);
		}


		/// <summary>
		/// A missing file and any exception from XDocument.Load are both reported through
		/// rErrorMessage with a null result instead of being thrown.
		/// </summary>
		public static MainTemplate CreateFromFile (string aFileName, int aTemplateNum, out string rErrorMessage) {

			if (!File.Exists(aFileName)) {
				rErrorMessage = "Файл описания отчетной формы " + aFileName + " не найден.";
				return null;
			}

			XDocument document;
			try {
				document = XDocument.Load(aFileName);
			}
			catch (Exception e) {
				rErrorMessage = "Ошибка загрузки файла описания отчетной формы " + aFileName + "\n\n: " + e.Message;
				return null;
			}

			return CreateFromXmlDocument(document, aTemplateNum, out rErrorMessage);
		}
		public static MainTemplate CreateFromFile (string aFileName, int aTemplateNum) {
			string errorMessage = "";
			return CreateFromFile(aFileName, aTemplateNum, out errorMessage);
		}


		/// <summary>
		/// rErrorMessage starts as null here, unlike the "" in the other factories, and
		/// CreateFromFile overwrites it.
		/// </summary>
		public static MainTemplate CreateFromTemplateNum (int aTemplateNum, out string rErrorMessage) {
			rErrorMessage = null;
			string fileName = TemplateProvider.GetMainTemplateFileName(aTemplateNum);
			if (Stuff.IsNullOrEmpty(fileName)) {
				rErrorMessage = "Ошибка получения описания отчетной формы номер " + aTemplateNum.ToString() + ".";
				return null;
			}
			return CreateFromFile(fileName, aTemplateNum, out rErrorMessage);
		}
		public static MainTemplate CreateFromTemplateNum (int aTemplateNum) {
			string errorMessage;
			return CreateFromTemplateNum(aTemplateNum, out errorMessage);
		}


		/// <summary>
		/// The search key has length 1 and carries only the sheet number, matching the single-part
		/// Sheet.Key. The method returns false both when no sheet is indexed under that number and
		/// when the sheet is not dynamic.
		/// </summary>
		public bool IsSheetDynamical (int aSheet) {
			fKeyForSearching.Clear();
			fKeyForSearching.Length = 1;
			fKeyForSearching.Sheet = aSheet;
			Sheet sheet;
			return fSheetsByKey.TryGetValue(fKeyForSearching, out sheet) && sheet.IsDynamic;
		}
		/// <summary>
		/// A three-part key of Sheet, SheetIndex and Row, matching the shape of Row.Key; Clear
		/// drops values left by a previous lookup.
		/// </summary>
		public bool IsRowDynamical (int aSheet, int aRow) {
			fKeyForSearching.Clear();
			fKeyForSearching.Length = 3;
			fKeyForSearching.Sheet = aSheet;
			fKeyForSearching.Row = aRow;
			Row row;
			return fRowsByKey.TryGetValue(fKeyForSearching, out row) && row.IsDynamic;
		}


		/// <summary>
		/// Indexed cell keys get only sheet, row and column from the XML, so their SheetIndex and
		/// RowIndex stay zero. Zeroing them here lets a key that carries indices still find the
		/// template cell. The method returns null when there is no cell with text at that position.
		/// </summary>
		public string GetSceneryCellText (CellKey aKey) {
			fKeyForSearching.Assign(aKey);
			fKeyForSearching.SheetIndex = 0;
			fKeyForSearching.RowIndex = 0;
			Cell result;
			if (fSceneryCellsByKey.TryGetValue(fKeyForSearching, out result)) {
				return result.Text;
			}
			return null;
		}


		/// <summary>
		/// Unlike GetSceneryCellText, this leaves the shared search key alone. It builds a fresh
		/// key with zeroed indices only when needed, so the caller's aKey is never modified.
		/// </summary>
		public Cell FindCellByKey (CellKey aKey, bool aIncludeSceneryCells = true) {
			CellKey key = aKey;
			if ((key.SheetIndex != 0) || (key.RowIndex != 0)) {
				key = new CellKey(aKey.Sheet, 0, aKey.Row, 0, aKey.Column);
			}
			Cell result = fCellsByKey.GetValueDef(key);
			if (result == null) {
				if (aIncludeSceneryCells) {
					result = fSceneryCellsByKey.GetValueDef(key);
				}
			}
			return result;
		}
		#endregion//Создание и работа с шаблоном


	// Внутренние функции загрузки из xml
		#region Внутренние функции загрузки из xml
		private void LoadFromXml (XDocument aXml) {
			// The root name is compared as an XName, so a root in an XML namespace fails this
			// check.
			XElement root = aXml.Root;
			if (root.Name != "package") {
				throw XError("Отсутствует корневой тэг package. Возможно, файл не содержит описание основного шаблона.", root);
			}

			// Sheets, masters and dictionaries load first, and Reindex must come last because it
			// walks the lists they fill. Sheets and Masters are not cleared here, which relies on
			// each instance loading once through the private constructor.
			LoadSheetsFromXml(root);
			LoadMastersFromXml(root);
			LoadDictionariesFromXml(root);

			Reindex();
		}


		private void LoadSheetsFromXml (XElement aRoot) {

			// A missing "templates" element just means no regular sheets; it is not an error.
			XElement sheetsContainer = aRoot.Element("templates");
			if (sheetsContainer == null) {
				return;
			}
			Sheet sheet;
			foreach (var it in sheetsContainer.Elements("template")) {
				sheet = new Sheet(this, SheetType.Regular);
				sheet.LoadFromXml(it);
				Sheets.Add(sheet);
			}
		}


		private void LoadMastersFromXml (XElement aRoot) {

			XElement sheetsContainer = aRoot.Element("masters");
			if (sheetsContainer == null) {
				return;
			}
			Sheet sheet;
			foreach (var it in sheetsContainer.Elements("master")) {
				sheet = new Sheet(this, SheetType.Master);
				sheet.LoadFromXml(it);
				Masters.Add(sheet);
			}
		}


		private void LoadDictionariesFromXml (XElement aRoot) {

			Dicts.Clear();

			XElement group = aRoot.Element("dictionaries");
			if (group == null) {
				return;
			}
			Dict dictionary;
			foreach (var it in group.Elements("dictionary")) {
				dictionary = new Dict();
				dictionary.LoadFromXml(it);
				// A dictionary without a key is parsed but never stored, so it cannot be reached
				// through HasDict or GetDict.
				if (Stuff.NotNullOrEmpty(dictionary.Key)) {
					Stuff.Enrich(Dicts, dictionary.Key, dictionary);
				}
			}
		}


		/// <summary>
		/// All four trees are cleared, then regular sheets are walked before masters, so every
		/// index reflects only the current lists.
		/// </summary>
		private void Reindex () {

			fSheetsByKey.Clear();
			fRowsByKey.Clear();
			fCellsByKey.Clear();
			fSceneryCellsByKey.Clear();

			foreach (Sheet it in Sheets) {
				ReindexSheet(it);
			}
			foreach (Sheet it in Masters) {
				ReindexSheet(it);
			}
		}


		private void ReindexSheet (Sheet aSheet) {
			// Sheets whose turn attribute is "1" are left out of every index. Sheets with "0" or
			// no turn value are indexed.
			if (aSheet.Turn != SheetTurn.On) {
				// An unkeyed sheet stays out of the sheet index, but its rows and cells are still
				// indexed.
				if (!aSheet.Key.IsEmpty()) {
					fSheetsByKey.Enrich(aSheet.Key, aSheet);
				}
				// Column cells are indexed before row cells of the same sheet.
				foreach (var column in aSheet.Columns) {
					foreach (var cell in column.Cells) {
						ReindexCell(cell);
					}
				}
				foreach (var row in aSheet.Rows) {
					if (!row.Key.IsEmpty()) {
						fRowsByKey.Enrich(row.Key, row);
					}
					foreach (var cell in row.Cells) {
						ReindexCell(cell);
					}
				}
			}
		}


		/// <summary>
		/// A keyless cell is not indexed at all. A keyed cell with text goes into both trees.
		/// </summary>
		private void ReindexCell (Cell aCell) {
			if (!aCell.Key.IsEmpty()) {
				fCellsByKey.Enrich(aCell.Key, aCell);
				if (Stuff.NotNullOrEmpty(aCell.Text)) {
					fSceneryCellsByKey.Enrich(aCell.Key, aCell);
				}
			}
		}
		#endregion//Внутренние функции загрузки из xml


	// Внутренние функции формирования сообщений об ошибках
		#region Внутренние функции формирования сообщений об ошибках
		internal static MainTempateErrorException Error (string aMessage) {
			return new MainTempateErrorException(aMessage, "");
		}
		/// <summary>
		/// With a null node the exception carries an empty path, and FullErrorMessage then omits
		/// the location part.
		/// </summary>
		internal static MainTempateErrorException XError (string aMessage, XElement aNode, string aAttributeName = "") {
			string path = (aNode != null) ? BuildNodePathInExportTemplate(aNode, aAttributeName) : "";
			return new MainTempateErrorException(aMessage, path);
		}


		/// <summary>
		/// The method walks from the node up to the document root and prepends each element name,
		/// followed by "(key)" when the element has a key attribute, joining parts with "/ ".
		/// Example: attribute "key" on a row with key "010203" inside template "01" gives "package/
		/// templates/ template(01)/ rows/ row(010203)/ [key]".
		/// </summary>
		internal static string BuildNodePathInExportTemplate (XElement aNode, string aAttributeName = "") {
			string path = "";
			if (Stuff.NotNullOrEmpty(aAttributeName)) {
				path = "[" + aAttributeName + "]";
			}
			while (aNode != null) {
				string key = aNode.StringAttribute("key");
				path = aNode.Name + (Stuff.NotNullOrEmpty(key) ? ("(" + key + ")") : "") + (Stuff.NotNullOrEmpty(path) ? "/ " : "") + path;
				aNode = aNode.Parent;
			}
			return path;
		}
		#endregion//Внутренние функции формирования сообщений об ошибках


	// Функции работы со словарями
		#region Функции работы со словарями
		public bool HasDict (string aDictKey) {
			// Dictionary.ContainsKey throws ArgumentNullException for a null aDictKey, whereas
			// GetDict goes through Stuff.GetValueDef.
			return Dicts.ContainsKey(aDictKey);
		}
		public Dict GetDict (string aDictKey) {
			return Stuff.GetValueDef(Dicts, aDictKey);
		}
		/// <summary>
		/// The item's Name is used, falling back to its Tag (the item element's text) when Name is
		/// empty. The method returns null when either the dictionary or the item is missing.
		/// </summary>
		public string GetDictNameByKey (string aDictKey, string aKey) {
			Dict dict = Stuff.GetValueDef(Dicts, aDictKey);
			if (dict != null) {
				DictItem item = Stuff.GetValueDef(dict.ItemsByKey, aKey);
				if (item != null) {
					string result = item.Name;
					if (Stuff.IsNullOrEmpty(result)) {
						result = item.Tag;
					}
					return result;
				}
			}
			return null;
		}
		#endregion//Функции работы со словарями


		#region parsing utilities
		/// <summary>
		/// aRequiredLength 1, 3 or 5 sets the minimum string length to 2, 7 or 12 characters; any
		/// other value requires 12. A long enough string is then right-padded with '0' or cut to
		/// exactly 12 characters before parsing. Example: "0103001" with length 3 passes the check
		/// and becomes "010300100000".
		/// </summary>
		internal static CellKey ReadKey (string aKeyStr, int aRequiredLength, XElement aNode = null, string aAttributeName = "") {

			int requiredKeyLength = 0;
			switch (aRequiredLength) {
			case 1:
				requiredKeyLength = 2;
				break;
			case 3:
				requiredKeyLength = 7;
				break;
			case 5:
				requiredKeyLength = 12;
				break;
			default:
				requiredKeyLength = 12;
				break;
			}

			// When no attribute name is given, the message names "key", and the path omits the
			// attribute part.
			if (Stuff.IsNullOrEmpty(aKeyStr)) {
				throw XError("Отсутствует атрибут " + (Stuff.IsNullOrEmpty(aAttributeName) ? "key" : aAttributeName) + ".", aNode, aAttributeName);
			}
			if (aKeyStr.Length < requiredKeyLength) {
				throw XError("Неверное значение атрибута " + (Stuff.IsNullOrEmpty(aAttributeName) ? "key" : aAttributeName) + " (" + aKeyStr + ").", aNode, aAttributeName);
			}
			if (aKeyStr.Length < 12) {
				aKeyStr = aKeyStr.PadRight(12, '0');
			}
			else if (aKeyStr.Length > 12) {
				aKeyStr = aKeyStr.Left(12);
			}

			return new CellKey(aKeyStr, CellKey.EnKeyStringFormat.OldFullKey);
		}
		#endregion//parsing utilities


	// Main classes
		#region Classes
	// Типы данных
		#region Types
		public enum SheetType {
			None, Regular, Master
		}
		public enum SheetTurn {
			None, Off, On
		}
		public enum CellType {
			None, InRow, InColumn
		}


		public enum CellValueType {
			None, Numberic, Char, String, Kode, Money, Text, Date, FileName
		}
		#endregion//Types


	// Cell
		#region Cell
		public class Cell {
			public readonly CellType Type;
			public readonly Row ParentRow;
			public readonly Column ParentColumn;
			/// <summary>
			/// LoadFromXml copies only Sheet, Row and Column into this key, so its SheetIndex and
			/// RowIndex stay zero, which is what the lookups rely on.
			/// </summary>
			public readonly CellKey Key = new CellKey(0, 0, 0, 0, 0);
			public string Text;
			public bool Enable;
			public CellValueType ValueType;
			public string ValueTypeStr;



			public Cell (Row aParent) {
				Type = CellType.InRow;
				ParentRow = aParent;
			}
			public Cell (Column aParent) {
				Type = CellType.InColumn;
				ParentColumn = aParent;
			}


			/// <summary>
			/// The template is reached through whichever parent matches Type. It is null if that
			/// parent or its sheet is null.
			/// </summary>
			public MainTemplate ParentTemplate {
				get {
					switch (Type) {
					case CellType.InRow:
						if ((ParentRow != null) && (ParentRow.ParentSheet != null)) {
							return ParentRow.ParentSheet.ParentTemplate;
						}
						return null;
					case CellType.InColumn:
						if ((ParentColumn != null) && (ParentColumn.ParentSheet != null)) {
							return ParentColumn.ParentSheet.ParentTemplate;
						}
						return null;
					default:
						return null;
					}
				}
			}


			/// <summary>
			/// The key attribute is optional here, and a cell without one is never indexed. A
			/// present but too-short key throws through ReadKey.
			/// </summary>
			internal void LoadFromXml (XElement aNode) {
				string keyStr = aNode.StringAttribute("key");
				if (Stuff.NotNullOrEmpty(keyStr)) {
					CellKey key = ReadKey(keyStr, 5, aNode);
					Key.Sheet = key.Sheet;
					Key.Row = key.Row;
					Key.Column = key.Column;
				}
				// The cell defaults to disabled when the enable attribute is absent.
				Enable = aNode.BoolAttribute("enable", false);

				ValueTypeStr = aNode.StringAttribute("value_type");
				// Only the first letter selects the type, compared case-insensitively, so "n12"
				// gives Numberic. If value_type is absent or empty, ValueType keeps its default
				// None.
				if (ValueTypeStr.XLength() >= 1) {
					switch (Char.ToUpperInvariant(ValueTypeStr[0])) {
					case 'N':
						ValueType = CellValueType.Numberic;
						break;
					case 'C':
						ValueType = CellValueType.Char;
						break;
					case 'K':
						ValueType = CellValueType.Kode;
						break;
					case 'S':
						ValueType = CellValueType.String;
						break;
					case 'T':
						ValueType = CellValueType.Text;
						break;
					case 'D':
						ValueType = CellValueType.Date;
						break;
					case 'F':
						ValueType = CellValueType.FileName;
						break;
					case 'M':
						ValueType = CellValueType.Money;
						break;
					case 'I':
						// This comparison is exact and case-sensitive even though the first letter
						// matched case-insensitively, so "ia" yields None.
						if (ValueTypeStr == "IA") {
							ValueType = CellValueType.String;
						}
						else {
							ValueType = CellValueType.None;
						}
						break;
					default:
						ValueType = CellValueType.None;
						break;
					}
				}

				// XElement.Value concatenates all descendant text. Text stays null when it is
				// empty, which keeps the cell out of the scenery index.
				string text = aNode.Value;
				if (Stuff.NotNullOrEmpty(text)) {
					Text = text;
				}
			}

		}//Cell
		#endregion//Cell


	// Column
		#region Column
		public class Column {
			public readonly Sheet ParentSheet;
			public readonly CellKey Key = new CellKey(0, 0, 0, 0, 0);


			public List<Cell> Cells {
				get {
					return fCells;
				}
			}
			private readonly List<Cell> fCells = new List<Cell>();


			public Column (Sheet aParent) {
				ParentSheet = aParent;
			}


			public MainTemplate ParentTemplate {
				get {
					return (ParentSheet != null) ? ParentSheet.ParentTemplate : null;
				}
			}


			public void LoadFromXml (XElement aNode) {
				string keyStr = aNode.StringAttribute("key");
				if (Stuff.NotNullOrEmpty(keyStr)) {
					CellKey key = ReadKey(keyStr, 5, aNode);
					Key.Sheet = key.Sheet;
					Key.Row = key.Row;
					Key.Column = key.Column;
				}

				Cell cell;
				// Cells created here get the column as parent, so their Type is InColumn.
				foreach (var it in aNode.Elements("cell")) {
					cell = new Cell(this);
					cell.LoadFromXml(it);
					fCells.Add(cell);
				}

			}

		}//Column
		#endregion//Column


	// Dict
		#region Dict
		public class Dict {
			public string Key;

			public string AttrForCode { get; private set; }
			public string AttrForName { get; private set; }

			public int ColsCount { get; private set; }

			public readonly List<DictItem> Items = new List<DictItem>();

			public readonly Dictionary<string, DictItem> ItemsByKey = new Dictionary<string, DictItem>();
			public readonly Dictionary<string, int> ColNumByName = new Dictionary<string, int>();


			public void Clear () {
				Items.Clear();
				ItemsByKey.Clear();
				ColNumByName.Clear();
				ColsCount = 0;
			}


			public void AddItem (DictItem aItem) {
				Items.Add(aItem);
				if (Stuff.NotNullOrEmpty(aItem.Key)) {
					Stuff.Enrich(ItemsByKey, aItem.Key, aItem);
				}
			}


			public int Count {
				get {
					return Items.Count;
				}
			}


			/// <summary>
			/// Clear runs first, so loading into a reused Dict drops earlier items and column
			/// numbers.
			/// </summary>
			internal void LoadFromXml (XElement aNode) {
				Clear();
				Key = aNode.StringAttribute("key");
				AttrForCode = aNode.StringAttribute("attr_code", "key").CaseNullOrEmpty("key");
				AttrForName = aNode.StringAttribute("attr_name", "name").CaseNullOrEmpty("name");

				// The first pass numbers every attribute name found on any item, plus "tag" if any
				// item has text, before any DictItem exists. DictItem sizes its array from
				// ColsCount at construction, so a single pass would give early items arrays that
				// are too short. Example: <item key="1" name="A"/> and <item key="2"
				// x="y">t</item> give key 0, name 1, x 2, tag 3, ColsCount 4.
				foreach (var itemNode in aNode.Elements("item")) {
					foreach (var attr in itemNode.Attributes()) {
						if (Stuff.NotNullOrEmpty(attr.Name.LocalName)) {
							EnrichWithColumn(attr.Name.LocalName);
						}
					}
					if (Stuff.NotNullOrEmpty(itemNode.Value)) {
						EnrichWithColumn("tag");
					}
				}

				DictItem dictItem;
				foreach (var itemNode in aNode.Elements("item")) {
					dictItem = new DictItem(this);
					foreach (var attr in itemNode.Attributes()) {
						if (Stuff.NotNullOrEmpty(attr.Name.LocalName)) {
							dictItem.SetValue(this, attr.Name.LocalName, attr.Value);
						}
					}
					if (Stuff.NotNullOrEmpty(itemNode.Value)) {
						dictItem.SetValue(this, "tag", itemNode.Value);
					}
					// Items whose cells are all null or empty are skipped, as are all items when
					// ColsCount is 0, because then fCells is null.
					if (!dictItem.IsEmpty()) {
						AddItem(dictItem);
					}
				}
			}

			/// <summary>
			/// Column numbers follow the order in which names first appear, and a repeated name
			/// keeps its first number.
			/// </summary>
			private void EnrichWithColumn (string aName) {
				if (!ColNumByName.ContainsKey(aName)) {
					++ColsCount;
					ColNumByName.Add(aName, ColsCount - 1);
				}
			}

			/// <summary>
			/// Returns -1 for an empty or unknown name, and callers treat -1 as no column.
			/// </summary>
			internal int GetColNumByName (string aName) {
				return Stuff.NotNullOrEmpty(aName) ? Stuff.GetValueDef(ColNumByName, aName, -1) : -1;
			}

		}//Dict
		#endregion//Dict


	// DictItem
		#region DictItem
		public class DictItem {
			public string Key { get; private set; }
			public string Name { get; private set; }
			public string Tag { get; private set; }

			private string[] fCells;


			internal DictItem (Dict aParent) {
				// The array length is fixed here, so columns registered later are outside it and
				// are ignored by GetValue and SetValue.
				fCells = (aParent.ColsCount > 0) ? new string[aParent.ColsCount] : null;
			}


			public string GetValue (Dict aParent, string aColName) {
				int colNum = aParent.GetColNumByName(aColName);
				if ((fCells != null) && (colNum >= 0) && (colNum < fCells.Length)) {
					return fCells[colNum];
				}
				return null;
			}
			public string GetValueByColNum (Dict aParent, int aColNum) {
				if ((fCells != null) && (aColNum >= 0) && (aColNum < fCells.Length)) {
					return fCells[aColNum];
				}
				return null;
			}


			/// <summary>
			/// Key, Name and Tag are set by matching the column name even when it has no slot in
			/// fCells. Key follows the dictionary's AttrForCode and Name follows AttrForName, which
			/// default to "key" and "name".
			/// </summary>
			public void SetValue (Dict aParent, string aColName, string aValue) {
				if (Stuff.IsNullOrEmpty(aColName)) {
					return;
				}
				int colNum = aParent.GetColNumByName(aColName);
				if ((fCells != null) && (colNum >= 0) && (colNum < fCells.Length)) {
					fCells[colNum] = aValue;
				}
				if (Stuff.NotNullOrEmpty(aParent.AttrForCode) && (aColName == aParent.AttrForCode)) {
					Key = aValue;
				}
				if (Stuff.NotNullOrEmpty(aParent.AttrForName) && (aColName == aParent.AttrForName)) {
					Name = aValue;
				}
				if (aColName == "tag") {
					Tag = aValue;
				}
			}


			public bool IsEmpty () {
				if (fCells != null) {
					foreach (var s in fCells) {
						if (Stuff.NotNullOrEmpty(s)) {
							return false;
						}
					}
				}
				return true;
			}

		}//DictItem
		#endregion//DictItem


	// Row
		#region Row
		public class Row {
			public readonly Sheet ParentSheet;

			/// <summary>
			/// A three-part key. LoadFromXml fills only Sheet and Row, so a lookup must leave the
			/// middle part at zero.
			/// </summary>
			public readonly CellKey Key = new CellKey(0, 0, 0);
			public bool IsDynamic;


			public List<Cell> Cells {
				get {
					return fCells;
				}
			}
			private readonly List<Cell> fCells = new List<Cell>();


			public Row (Sheet aParent) {
				ParentSheet = aParent;
			}


			public MainTemplate ParentTemplate {
				get {
					return (ParentSheet != null) ? ParentSheet.ParentTemplate : null;
				}
			}


			internal void LoadFromXml (XElement aNode) {
				string keyStr = aNode.StringAttribute("key");
				if (Stuff.NotNullOrEmpty(keyStr)) {
					CellKey key = ReadKey(keyStr, 3, aNode);
					Key.Sheet = key.Sheet;
					Key.Row = key.Row;
				}

				// Only the exact value "dynamic" makes the row dynamic.
				IsDynamic = aNode.StringAttribute("type") == "dynamic";

				Cell cell;
				foreach (var it in aNode.Elements("cell")) {
					cell = new Cell(this);
					cell.LoadFromXml(it);
					fCells.Add(cell);
				}
			}

		}//Row
		#endregion//Row


	// Sheet
		#region Sheet
		public class Sheet {
			public readonly SheetType Type;
			public readonly MainTemplate ParentTemplate;

			public string Name;
			public bool IsDynamic;
			public SheetTurn Turn;

			/// <summary>
			/// A single-part key holding only the sheet number, as set by LoadFromXml.
			/// </summary>
			public readonly CellKey Key = new CellKey(0);


			public List<Row> Rows {
				get {
					return fRows;
				}
			}
			private readonly List<Row> fRows = new List<Row>();

			public List<Column> Columns {
				get {
					return fColumns;
				}
			}
			private readonly List<Column> fColumns = new List<Column>();


			internal Sheet (MainTemplate aParent, SheetType aType) {
				Type = aType;
				ParentTemplate = aParent;
			}


			internal void LoadFromXml (XElement aNode) {
				string keyStr = aNode.StringAttribute("key");
				if (Stuff.NotNullOrEmpty(keyStr)) {
					CellKey key = ReadKey(keyStr, 1, aNode);
					Key.Sheet = key.Sheet;
				}

				IsDynamic = aNode.StringAttribute("type") == "dynamic";
				Name = aNode.StringAttribute("name");
				// "0" and "1" are the only recognised turn values; anything else, including an
				// absent attribute, gives None. ReindexSheet skips only On.
				switch (aNode.StringAttribute("turn")) {
				case "0":
					Turn = SheetTurn.Off;
					break;
				case "1":
					Turn = SheetTurn.On;
					break;
				default:
					Turn = SheetTurn.None;
					break;
				}

				// Columns load before rows, and both groups are optional.
				XElement columnGroup = aNode.Element("columns");
				if (columnGroup != null) {
					Column column;
					foreach (var it in columnGroup.Elements("column")) {
						column = new Column(this);
						column.LoadFromXml(it);
						fColumns.Add(column);
					}
				}

				XElement rowGroup = aNode.Element("rows");
				if (rowGroup != null) {
					Row row;
					foreach (var it in rowGroup.Elements("row")) {
						row = new Row(this);
						row.LoadFromXml(it);
						fRows.Add(row);
					}
				}

			}

		}//Sheet
		#endregion//Sheet


		#endregion//Classes

	}//MainTemplate
	#endregion//MainTemplate
}//namespace DrasaVex.Client.Main.Export


#region MainTempateErrorException
namespace DrasaVex.Client.Main.Export {
	public class MainTempateErrorException : InvalidOperationException {
		public string Path;

		public MainTempateErrorException (string aMessage, string aPath = "") :
			base(aMessage)
		{
			Path = aPath;
		}


		public string FullErrorMessage () {
			// A period is added only when the message does not already end with one, and the
			// location suffix appears only when Path is non-empty.
			return Message + ((Message.EndsWith(".")) ? "" : ".") + (Stuff.IsNullOrEmpty(Path) ? "" : " Место в файле: " + Path);
		}
	}
}
#endregion//MainTempateErrorException
