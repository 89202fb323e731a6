/*
 * Wraps one tax report document for data exchange: it reads and writes cell values, adds and
 * deletes dynamic sheets and rows, clears report parts, and runs the report's standard tasks such
 * as load, save, calculate and mode switching. Setup runs in a fixed order: document ID, then
 * report parameters (WorkMode forced to 1), then report ID, then the key-binding container and the
 * dynamic-element list. Keyed reads and writes then go through those containers. In simple mode
 * (SimpleDC) the DocID setter skips container setup, and reads come from a fetched DocumentInfo
 * and a key-to-value map, both cached until the document ID changes. Full cell addresses are 28
 * characters: a 12-character cell key, an 8-digit page index and an 8-digit row index.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using CommonServiceLocator;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Domain.Document.Criteria;
using DrasaVex.Domain.Document.Info;
using Csla;
using System.Collections.Generic;
using Unity;
using DrasaVex.Client.Main.Module.Interface;
using Microsoft.Practices.ObjectBuilder2;
using DrasaVex.Domain.Document.Command;
using System.Reflection;
using DrasaVex.Domain.CrsDocument.Massive;
using DrasaVex.Domain.Pfr.PfrSubdoc.Criteria;
using DrasaVex.Domain.Pfr.PfrSubdoc.Info;
using DrasaVex.Domain.Pfr.PfrVolume.Criteria;
using DrasaVex.Domain.Pfr.PfrVolume.Info;
using DrasaVex.Domain.Pfr.PfrCell.Command;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Pfr.PfrCell.Info;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.CrsDocument.Command;
using DrasaVex.Domain.BigData.RowCell;


namespace DrasaVex.Client.Exchange.DataManager.DocManager
{
	/// <summary>
	/// An instance is set up in one of three ways: dmByReportID for report-level work without a
	/// document, the Guid constructor for a stored document (optionally in simple mode), or the
	/// IB2StandardReport constructor for an already open report.
	/// </summary>
	public class DocMan
	{
		//reCalculate=Передрасчет
		//calculate=Просчитать

		const string mask8 = "00000000";

		/// <summary>
		/// Binds the instance only to a report ID and leaves DocID unset, so members that read
		/// DocID (documentInfo, CRS, PFR and big-data calls, dropDocument) throw
		/// InvalidOperationException on such an instance.
		/// </summary>
		public static DocMan dmByReportID (System.Guid reportID)
		{
			DocMan dm = new DocMan ();
			dm.initStaticContainer (reportID);

			return dm;
		}

		private Guid? _docId = null;
		private DocumentInfo _di = null;
		IB2StandardReport stdReport;
		Dictionary<string, string> kv = null;

		protected Dictionary<string, string> allCells 
		{
			get
			{
				if(null == kv)
				{
					kv = new Dictionary<string, string>();
					// Pairs each cell key with the value at the same list index in
					// documentInfo.Cells; a repeated key makes Dictionary.Add throw
					// ArgumentException. The map is kept until a new DocID resets kv.
					documentInfo.Cells.Select(s => s.Key).Select ((s, index) => new { s, index }).ForEach (x => kv.Add (x.s, documentInfo.Cells [x.index].Value));
				}
				return kv;
			}
		}

		public DocMan ()
		{
		}

		public DocMan (Guid DocID, bool simpleDocContainer = false)
		{
			// SimpleDC must be assigned before DocID, because the DocID setter reads it to choose
			// between simple mode and full container setup.
			this.SimpleDC = simpleDocContainer;
			this.DocID = DocID;
			// In simple mode the setter resolves nothing, so the container and manager are
			// resolved here; in full mode initContainer has already resolved them once and they
			// are resolved again.
			_uc = ServiceLocator.Current.GetInstance<IUnityContainer> ();
			_mgr = unityContainer.Resolve<IB2DocumentManager> ();
		}

		/// <summary>
		/// The document ID is parsed from the report instance's DocId, which throws FormatException
		/// if it is not a GUID. Because stdReport is already set, initContainer takes the
		/// parameters from this report instead of loading one.
		/// </summary>
		public DocMan (IB2StandardReport stdReport)
		{
			this.stdReport = stdReport;
			_b2Report = stdReport.Instance;
			_docId = Guid.Parse (_b2Report.DocId);
			initContainer (_docId.Value);
		}

		bool SimpleDC;

		public Guid DocID {
			get {
				// Reading before any ID is set, or after dropDocument succeeds, throws
				// InvalidOperationException from Nullable.Value.
				return _docId.Value;
			}

			set {
				// Assigning the current ID does nothing. A new ID drops the cached DocumentInfo
				// and cell map so both are fetched again for the new document.
				if(!_docId.HasValue || _docId != value )
				{
					_docId = value;
					_di = null;
					kv = null;
					if(SimpleDC)
					{
						initSimpleDocContainer ();
						return;
					}else
						initContainer (_docId.Value);
				}
			}
		}




		// Works with ReportID and standard report methods only
		private string _ReportID;
		void initStaticContainer (Guid aReportID)
		{
			_ReportID = aReportID.ToString();
			_uc = ServiceLocator.Current.GetInstance<IUnityContainer> ();
			_mgr = unityContainer.Resolve<IB2DocumentManager> ();
			// stdReport is always null for an instance made by dmByReportID, so new report
			// parameters are created from the report ID; unlike initContainer, no report is loaded
			// here.
			if(null == stdReport)
			{
				reportParams = DocManager.execStandardReportTask (aReportID.ToString(), EnumStandardReportTasks.rtNewReportParams);
				setWorkMode1 ();
			}
			_kbContainer = DocManager.GetKeyBindingContainer (_ReportID);
			setDynContainers ();
		}

		// Works with ReportParams and standard report methods only
		object reportParams;

		/// <summary>
		/// Order matters: the report parameters must exist before the report ID can be requested,
		/// and the report ID keys both the key-binding container and the dynamic-element list.
		/// </summary>
		void initContainer (Guid aDocID)
		{
			_uc = ServiceLocator.Current.GetInstance<IUnityContainer> ();
			_mgr = unityContainer.Resolve<IB2DocumentManager> ();
			if(null == stdReport)
			{
				reportParams = DocManager.execStandardReportTask (aDocID.ToString (), EnumStandardReportTasks.rtNewReportParams);
				// WorkMode is set to 1 before the rtLoad task, so the report is loaded with those
				// parameters.
				setWorkMode1 ();
				stdReport = (IB2StandardReport)DocManager.execStandardReportTask (reportParams, EnumStandardReportTasks.rtLoad);
			}else
			{
				reportParams = stdReport.getReportParams ();
				setWorkMode1 ();
			}

			_ReportID = (string)DocManager.execStandardReportTask (reportParams, EnumStandardReportTasks.rtGetReportID);
			
			_kbContainer = DocManager.GetKeyBindingContainer (_ReportID);
			setDynContainers ();
		}
		
		public string ReportID {
			get {
				return _ReportID;
			}
		}

		#region B2Report
		
		public B2ReportPart createDynamicSheet (string keyTemplate, int numSheet, string reportID)
		{
			return DocManager.CreateDynamicSheet(keyTemplate, numSheet, reportID, false);
		}

		B2Report _b2Report;
		public B2Report B2Report {
			get
			{
				// Falls back to stdReport.Instance on first read, so it depends on stdReport,
				// which only the document-based setup assigns.
				if(null == _b2Report)
				{
					_b2Report = stdReport.Instance; 
				}
				return _b2Report;
			}
		}
		#endregion


		void setWorkMode1 ()
		{
			// Sets the WorkMode property by reflection on whatever type the parameters object has.
			// The value is boxed as a short, so the property must accept a short; a type without
			// WorkMode leaves prop null and the call throws NullReferenceException.
			PropertyInfo prop = reportParams.GetType ().GetProperty ("WorkMode");
			prop.SetValue (reportParams, (short)1);
		}

		public void turnExchangeMode ()
		{
			// After the rtTurnModeForSave task, the dynamic container and this report's element
			// list are fetched again, so later sheet and row lookups use the state after the
			// switch.
			DocManager.execStandardReportTask (reportParams, EnumStandardReportTasks.rtTurnModeForSave);
			setDynContainers ();
		}

		public void clearDocCheckStatus()
		{
			// Resets all three check statuses of the document to No.
			SetCheckStatusCommand.Execute(DocID,Domain.Enums.DocCheckStatus.No, Domain.Enums.DocCheckStatus.No, Domain.Enums.DocCheckStatus.No);
		}

		void setDynContainers ()
		{
			// Needs _ReportID to be set first. _dynElems is refreshed only here and in
			// turnExchangeMode, and the full-mode sheet and row lookups read it.
			_dynContainer = DocManager.GetDynamicContainer ();
			_dynElems = dynContainer.GetElementsOfReport (this._ReportID);
		}

		public IEnumerable<int> getDynamicPagesIndexes (string SheetKey)
		{
			// Cuts the key to its 2-character prefix and pads it with zeros to 12, e.g.
			// "021234567890" becomes "020000000000". A null key or one shorter than 2 becomes an
			// empty string, and the result is never null.
			SheetKey = string.IsNullOrEmpty(SheetKey) || SheetKey.Length < 2 ? string.Empty : SheetKey.Substring(0, 2).PadRight(12,'0');

			IEnumerable<int> rv = null;
			if (SimpleDC)
			{
				rv = documentInfo.Dynamics.Where (w => w.Type == (int)B2DynamicItemType.Sheets && SheetKey.Equals(w.SheetKey)).OrderBy(o => o.SheetOrderNum).Select(s => s.SheetNum );

				// A single sheet entry is kept only if some cell key starts with the 2-character
				// sheet prefix. The filter is deferred, so it runs each time the result is
				// enumerated.
				if (1 == rv.Count() && !string.IsNullOrEmpty(SheetKey))
				{
					rv = rv.Where (w => allCells.Any (cells => cells.Key.StartsWith (SheetKey.Substring (0, 2))));
				}
			} else
			{
				// Full mode searches the element list cached by setDynContainers; with no matching
				// Sheets element rv stays null and an empty list is returned.
				var p = this.dynElements.FirstOrDefault (w => B2DynamicItemType.Sheets == w.Type && SheetKey.Equals (w.SheetKey));
				if (null != p)
				{
					rv = p.GetDynamicsList ();
				}
			}
			
			return rv == null ? new List<int> () : rv;
		}

		public IEnumerable<int> getDynaIndexes (string SheetKey)
		{
			// Unlike getDynamicPagesIndexes, this asks the container for all of the report's
			// elements, matches the key as given without normalizing it, and takes the first
			// element of any type. A null key throws NullReferenceException.
			var x = dynContainer.GetAllElementsOfReport (this._ReportID).FirstOrDefault (dc => SheetKey.Equals (dc.SheetKey));
			
			return x == null ? new List<int> () : x.GetDynamicsList ();
		}

		public static string cellKeyTorowKey (string cellKey)
		{
			// Keeps the first 7 characters and pads with zeros to 12, e.g. "021234567890" gives
			// "021234500000"; a key shorter than 7 throws ArgumentOutOfRangeException.
			return cellKey.Remove (7).PadRight (12, '0');
		}

		public IEnumerable<int> getDynamicRowsIndexes (string rowKey, int pgNum = 0)
		{
			// Any full cell key is first reduced to its row key, so cell keys and row keys are
			// both accepted; the result is never null.
			rowKey = cellKeyTorowKey (rowKey);

			IList<int> rv;
			if (SimpleDC)
			{
				rv = documentInfo.Dynamics.Where (w => w.SheetNum == pgNum && (int)B2DynamicItemType.Rows == w.Type && rowKey.Equals (w.RowKey)).OrderBy (o => o.RowOrderNum).Select (s => s.RowNum).ToList ();
				// A single row entry is dropped unless some cell key starts with the row key minus
				// its last 2 characters, e.g. "0212345000" for "021234500000".
				if (1 == rv.Count ())
				{
					if(!documentInfo.Cells.Select (s => s.Key).Any (s => s.StartsWith (rowKey.Substring (0, rowKey.Length - 2))))
						rv.Clear ();
				}
			} else
			{
				// Full mode matches type, row key and page index in the cached element list; no
				// match gives an empty list.
				var p = dynElements.FirstOrDefault (w => B2DynamicItemType.Rows == w.Type && rowKey.Equals (w.RowKey) && pgNum == w.SheetIndex);
				if (null != p)
				{
					rv = p.GetDynamicsList ().ToList ();
				} else
				{
					rv = new List<int> ();
				}
			}
			return rv;
		}

		protected IUnityContainer unityContainer {
			get { return _uc; }
		}

		public IB2DocumentManager DocManager{
			get{ return _mgr; }
		}

		public IB2KeyBindingContainer kbContainer{
			get{ return _kbContainer; }
		}

		protected IB2DynamicContainer dynContainer{
			get{ return _dynContainer; }
		}

		protected IEnumerable<IB2Dynamic> repElements{
			get{ return _repElements; } 
		}
		
		IB2BigDataUtils _bdUtills;
		protected IB2BigDataUtils BigDataUtils {
			get{
				// Resolved from the Unity container on first use and reused afterwards.
				if(null == _bdUtills)
					_bdUtills = unityContainer.Resolve<IB2BigDataUtils> ();
				return _bdUtills;
			}
		}
		
		IEnumerable<IB2Dynamic> dynElements {
			get {
				return _dynElems;
			}
		}

		void initSimpleDocContainer ()
		{

		}

		/// <summary>
		/// Find the dynamic sheet by sheet key.
		/// </summary>
		/// <returns>The dynamic sheets.</returns>
		/// <param name="SheetKey">Sheet key.</param>
		protected IEnumerable<int> findDynamicsSheets (String SheetKey)
		{
			foreach (var p in repElements)
				if (p.Type.ToString () == "Sheets" && p.SheetKey == SheetKey)
					return p.GetDynamicsList ();
			return null;
		}

		protected IEnumerable<int> findDynamicsRows (String RowKey, int SheetIndex)
		{
			foreach (var p in repElements)
				if (p.Type.ToString () == "Rows" && p.RowKey == RowKey && p.SheetIndex == SheetIndex)
					return p.GetDynamicsList ();
			return null;
		}

		public DocumentInfo documentInfo {
			get { 
				if (null == _di)
				{
					// Fetched through the CSLA DataPortal on first read for the current DocID and
					// cached until DocID changes. Simple-mode reads depend on it.
					_di = DataPortal.Fetch<DocumentInfo> (new DocumentInfoCriteria (DocID, true, null));
				} 
				return _di;
			}
		}


		private IB2DocumentManager _mgr;

		private IB2KeyBindingContainer _kbContainer;
		private IB2DynamicContainer _dynContainer;
		private IEnumerable<IB2Dynamic> _repElements;
		private IEnumerable<IB2Dynamic> _dynElems;
		private IUnityContainer _uc;

		#region GetCells

		/// <summary>
		/// Получить значение статической ячейки из реестра данных
		/// </summary>
		/// <returns>The static row cell value.</returns>
		/// <param name="cellKey">Cell key.</param>
		/// <param name="pgCode">Страница - по умолчанию 0</param>
		public string getStaticRowCellValue (string cellKey, Int32 pgCode = -1)
		{
			// The default page of -1 reads page 0, and the row index is always 0.
			String key = fullKey (cellKey, pgCode == -1 ? 0 : pgCode);

			if (this.SimpleDC)
			{
				return simpleGetCellValue (key);
			}

			return kbContainer.GetValueEx (key);
		}

		/// <summary>
		/// Получить значение динчейки из реестра данных
		/// </summary>
		/// <returns>The dyna row cell value.</returns>
		/// <param name="cellKey">Cell key.</param>
		/// <param name="indexDynaRow">Index row of dynamic part .</param>
		public string getDynaRowCellValue(string cellKey, int indexDynaRow)
		{
			// Reads page 0 at row indexDynaRow. Simple mode looks the key up in allCells; full
			// mode asks the key-binding container.
			String key = fullKey(cellKey, 0, indexDynaRow);
			if(SimpleDC)
			{
				return simpleGetCellValue(key);
			}
			return kbContainer.GetValueEx(key);
		}

		public string getDynaRowCellValue(string cellKey, int indexDynaRow, int indexDynaPage)
		{
			String key = fullKey(cellKey, indexDynaPage, indexDynaRow);
			if(SimpleDC)
			{
				return simpleGetCellValue(key);
			}
			
			return kbContainer.GetValueEx(key);
		}

		public string getCellValue (string cellKey, int indexRow, int indexPage)
		{
			// Performs the same lookup as the three-argument getDynaRowCellValue.
			string key = fullKey(cellKey, indexPage, indexRow);
			if(SimpleDC)
				return simpleGetCellValue(key);
			return kbContainer.GetValueEx(key);
		}

		#endregion

		string pageCode (int pgNo)
		{
			// mask8 gives a fixed 8-digit, zero-filled code for non-negative numbers, e.g. 3 gives
			// "00000003"; a negative number gets a minus sign and 9 characters.
			return pgNo.ToString (mask8);
		}

		string rowCode (int rowNo)
		{
			return rowNo.ToString (mask8);
		}

		string fullKey (string cellKey, int idxPage = 0, int idxRow = 0)
		{
			// Builds the binding key, e.g. cell "021234567890" on page 1, row 3 gives
			// "021234567890" + "00000001" + "00000003".
			return cellKey + pageCode (idxPage) +  rowCode (idxRow);
		}

		public string simpleGetCellValue (string cellKey)
		{
			String rv = "";

			// Takes a full 28-character key. A missing key leaves rv null, and null and empty both
			// come back as an empty string, so absence and an empty value look the same.
			allCells.TryGetValue (cellKey, out rv);
			return string.IsNullOrEmpty (rv) ? string.Empty : rv;
		}

		public CrsSheetList getCrsSheetList ()
		{
			return SelectCrsDocCommand.Execute (DocID, false);
		}

		public List<CrsCell> getCrsSheetCells (int sheetNo)
		{
			return SelectCrsSheetCommand.Execute (sheetNo);
		}

		public IEnumerable<PfrCellList> getPfrCells ()
		{
			// An iterator: nothing is fetched until the result is enumerated, and each enumeration
			// fetches again. It finds the volume whose Code is "main"; an Id of 0 (no such volume)
			// yields nothing, otherwise it yields one cell list per subdocument of that volume.
			var pfrVolInfocollection = DataPortal.Fetch<PfrVolumeInfoList> (new PfrVolumeCriteria (DocID, string.Empty));
			var docVolumeId = pfrVolInfocollection.Where (v => "main".Equals(v.Code)).Select (s => s.Id).FirstOrDefault ();
			if (0 != docVolumeId)
			{
				var subdocInfoCollection = DataPortal.Fetch<PfrSubdocInfoList> (new PfrSubdocCriteria (docVolumeId, string.Empty));
				foreach (var subdocInfo in subdocInfoCollection)
				{
					var pfrCell = SelectPfrCellCommand.Execute (subdocInfo.Id, string.Empty);
					yield return pfrCell;
				}
			}
		}

		#region Write Acction

		public bool saveImport ()
		{
			var b = DocManager.execStandardReportTask (reportParams, EnumStandardReportTasks.rtSave);
			// Returns true only when the rtSave task returns a boxed true; null or any other
			// result gives false.
			return true.Equals (b);
		}
		#region clear report in client db
		public void clearReport() 
		{
			this.DocManager.ClearReport(ReportID);
		}
		#endregion

		/// <summary>
		/// Добавить динамическую строку
		/// </summary>
		/// <returns>The dyna row.</returns>
		/// <param name="rowKey">Ключ строки</param>
		/// <param name="pageNo">Страница</param>
		public IB2Dynamic appendDynaRow (string rowKey, Int32 pageNo = 0)
		{
			// The sheet key comes from the first 2 characters and the row key from the first 7,
			// and the page number is passed as text; a key shorter than 7 throws
			// ArgumentOutOfRangeException.
			string sheetKey = this.sheetKey (rowKey);
			var rowDyn = dynContainer.AddRow (_ReportID, sheetKey, pageNo.ToString (),
				this.rowKey (rowKey), true, -1);
			return rowDyn;
		}

		/// <summary>
		/// Ключ листа
		/// </summary>
		/// <returns>The key.</returns>
		/// <param name="key">Key.</param>
		string sheetKey (string key)
		{
			return key.Substring (0, 2).PadRight (12, '0');
		}

		/// <summary>
		/// Ключ строки таблицы
		/// </summary>
		/// <returns>The key.</returns>
		/// <param name="key">Key.</param>
		string rowKey (string key)
		{
			return key.Substring (0, 7).PadRight (12, '0');
		}

		/// <summary>
		/// Проверка длины ключа.
		/// </summary>
		/// <returns><c>true</c>, if the key is not empty and not shorter than <paramref name="len"/>, <c>false</c> otherwise.</returns>
		/// <param name="key">Key.</param>
		/// <param name="len">Length.</param>
		bool chekKey (string key, Int32 len)
		{
			// Callers use it before taking a substring of that length, so short keys give false
			// instead of throwing.
			if (string.IsNullOrEmpty (key))return false;
			if (key.Length < len)return false;
			return true;
		}

		public bool sheetExists (string key, int pageNo)
		{
			if (!chekKey (key, 2))
				return false;
			
			// Looks for the sheet element of the key's 2-character template on this page, passing
			// no row key.
			var p = dynContainer.GetElement2 (_ReportID, sheetKey(key), null, pageNo.ToString ());
			return p != null;
		}

		/// <summary>
		/// Remembers pages handed out by tryAppendDynaPage in this instance, as the 2-character
		/// sheet prefix followed by the page number, e.g. "02" and page 3 give "023".
		/// </summary>
		readonly HashSet<string> _dynaPages = new HashSet<string> ();
		
		public int tryAppendDynaPage (string keySheet, int pageNo)
		{
			var sheetKey = keySheet.Substring (0, 2);
			// A recorded page is reused. Otherwise a sheet is appended, and the number the
			// container returns is recorded and returned, which may differ from pageNo. Example:
			// with nothing recorded, a call for page 1 appends a sheet; if the container returns
			// 1, the next call for page 1 returns 1 without appending.
			if (_dynaPages.Contains (sheetKey + pageNo))
			{
				return pageNo;
			} else
			{
				int no = appendDynaSheet (sheetKey);
				_dynaPages.Add (sheetKey + no);
				return no;
			}
		}

		public int appendDynaSheet (string pageKey)
		{
			return dynContainer.AddSheet (_ReportID, sheetKey(pageKey), -1);
		}

		public int appendDynaSheet (int pageKey)
		{
			// Builds the sheet template from a part number, e.g. 3 gives "030000000000".
			return dynContainer.AddSheet (_ReportID, toKeyTemplate (pageKey), -1);
		}

		/// <summary>
		/// Установить значение ячейки.
		/// </summary>
		/// <param name="cellValue">Cell value.</param>
		/// <param name="cellKey">Cell key.</param>
		/// <param name="idxPage">Page index.</param>
		/// <param name="idxRow">Row index.</param>
		public void SetCellValue (string cellValue, string cellKey, int idxPage = 0, int idxRow = 0 , bool markEdited = true)
		{
			// A null or empty value is ignored, so this never blanks a cell.
			if ((!string.IsNullOrEmpty (cellKey)) && (!string.IsNullOrEmpty (cellValue)))
			{
				// A 28-character key is used as is; a 12-character key is expanded with idxPage
				// and idxRow through fullKey; any other length passes an empty key.
				kbContainer.SetValue (cellKey.Length == 28 ? cellKey : cellKey.Length == 12 ? fullKey (cellKey, idxPage, idxRow) : string.Empty, cellValue, true, true, false, markEdited);
			}
		}

		/// <summary>
		/// To the key template.
		/// </summary>
		/// <returns>The key template.</returns>
		/// <param name="keyTemplate">Key template.</param>
		public static string toKeyTemplate (string keyTemplate)
		{
			return keyTemplate.Substring (0, 2).PadRight (12, '0');
		}

		/// <summary>
		/// To the key template.
		/// </summary>
		/// <returns>The key template.</returns>
		/// <param name="keyNum">Key number.</param>
		public static string toKeyTemplate (int keyNum)
		{
			// Formats at least 2 digits, e.g. 3 gives "030000000000", while 123 gives
			// "123000000000".
			return keyNum.ToString ("00").PadRight (12, '0');
		}

		/// <summary>
		/// Clears the dyna row by key template.
		/// </summary>
		/// <param name="parts">Parts.</param>
		public void clerarDynaRows (params int[] parts)
		{
			// For each part number, deletes every listed instance of every dynamic row on that
			// part's sheet, always on page "0". The elements are copied with ToList before any
			// deletion.
			foreach (var p in parts)
			{
				var keyTemplate = toKeyTemplate (p);
				var lstElements = dynContainer.GetAllElementsOfReport (ReportID)
					.Where (w => keyTemplate == w.SheetKey)
						.Where (w => B2DynamicItemType.Rows == w.Type).ToList ();
				
				foreach (var row in lstElements)
				{
					var lst = row.GetDynamicsList ();
					lst.ForEach (no => dynContainer.DeleteRow (this.ReportID, keyTemplate, row.RowKey, "0", no));
				}
			}
		}
		
		private void delEmptyDynamicRow (string keyTemplate)
		{
			keyTemplate = toKeyTemplate (keyTemplate);

			var sheetElement = dynContainer.GetAllElementsOfReport (ReportID).Where (w => w.SheetKey == keyTemplate);

			bool rowsDeleted = false;
			var lstElements = sheetElement.Where (w => B2DynamicItemType.Rows == w.Type).ToList ();
			// A row is deleted only when its sole instance is number 0 and no binding with a
			// non-empty value has the same extractRowKey result. Take(2) is enough to tell one
			// instance from several.
			lstElements.ForEach ( row => { 
				var lstRows = row.GetDynamicsList().Take(2).ToList();
				if(1 == lstRows.Count && 0 == lstRows.First())
				{
					var rowKey = extractRowKey(row.RowKey);
					var lstBindings = this.kbContainer.GetAllBindings ();
					if(!lstBindings.Any (b => rowKey == extractRowKey (b.Key) && !String.IsNullOrEmpty(b.Value)))
					{
						this.dynContainer.DeleteRow(this.ReportID, keyTemplate, row.RowKey, "0", lstRows.First());
						rowsDeleted = true;
					}
				}
				});
		}

		public bool dynRowIsEmpty (string keyDynRow)
		{
			// Empty means no binding whose key starts with the first 7 characters of keyDynRow has
			// a non-empty value; page and row indexes are not checked.
			var keyTemplate = keyDynRow.Substring (0, 7);

			var lstBindings = this.kbContainer.GetAllBindings ().Where (w => w.Key.StartsWith(keyTemplate) 
				&& !String.IsNullOrEmpty (w.Value));
			
			return !lstBindings.Any ();
		}

		public static string extractRowKey (string key)
		{
			// Keeps characters 0–1 and 5–6 and puts zeros in 2–4, e.g. "021234567890" gives
			// "0200045"; a key shorter than 7 throws.
			return key.Substring (0, 2) + "000" + key.Substring (5, 2);
		}

		/// <summary>
		/// Clears the first row of each part if it is empty.
		/// </summary>
		/// <param name="parts">Parts.</param>
		public void clearRowsIfEmpty (params string[] parts)
		{
			parts.ForEach (delEmptyDynamicRow);
		}

		public void deleteFirstRowIfEmpty (params int[] parts)
		{
			// Part numbers become two-digit prefixes, e.g. 3 gives "03", which delEmptyDynamicRow
			// then pads to a template.
			parts.ForEach (p => delEmptyDynamicRow (p.ToString ("00")));
		}

		public bool partIsEmpty (int partNo)
		{
			// Checks the prefix "03" for part 3, looking for any binding with a non-empty value.
			var strPartNo = partNo.ToString ("00");
			var lstBindings = kbContainer.GetAllBindings ().Where (w => w.Key.StartsWith (strPartNo) && !String.IsNullOrEmpty (w.Value));

			return !lstBindings.Any ();
		}

		/// <summary>
		/// Выполняет очистку части отчета
		/// </summary>
		/// <param name="keyTemplate">Ключ части отчета</param>
		private void ClearPart (string keyTemplate)
		{
			keyTemplate = toKeyTemplate (keyTemplate);

			// sheetElement is a deferred query, so the Sheets lookup below runs against the
			// container after the row deletions.
			var sheetElement = dynContainer.GetAllElementsOfReport (ReportID).Where (w => w.SheetKey == keyTemplate);
			var lstElements = sheetElement.Where (w => B2DynamicItemType.Rows == w.Type).ToList ();
			// Dynamic rows are deleted first, then dynamic sheets, then the part's key bindings
			// and the document's stored data for the part are cleared.
			lstElements.ForEach (row => {
				var lst = row.GetDynamicsList ();
				lst.ForEach (no => dynContainer.DeleteRow (ReportID, keyTemplate, row.RowKey, "0", no));
			});
			lstElements = sheetElement.Where (w => B2DynamicItemType.Sheets == w.Type).ToList ();
			lstElements.ForEach (sh => {
				var lst = sh.GetDynamicsList ();
				lst.ForEach (no => dynContainer.DeleteSheet (ReportID, keyTemplate, no));
			});
			
			var allBindings = kbContainer.GetAllBindings ();
			
			kbContainer.ClearPart (keyTemplate);
			this.DocManager.ClearPart (DocID, keyTemplate);
		}

		public bool isDynaSheet (string key)
		{
			// Keys shorter than 2 characters (isDynaSheet) or 7 (isDynaRow) count as not dynamic
			// instead of throwing.
			return chekKey (key, 2) ? dynContainer.IsDynamicSheet (_ReportID, sheetKey (key)) : false;
		}

		public bool isDynaRow (string key)
		{
			return chekKey (key, 7) ? dynContainer.IsDynamicRow (_ReportID, rowKey (key)) : false;
		}

		/// <summary>
		/// Подготавливает отчет к заполнению, очищает части отчета и удаляет динамические части (кроме первой)
		/// </summary>
		/// <param name="parts">Массив наименований частей отчета.</param>
		public void ClearParts (params string[] parts)
		{
			parts.ForEach (ClearPart);
		}

		public void ClearParts (params int[] parts)
		{
			// Part numbers are formatted to two digits, e.g. 5 gives "05", then padded to a
			// 12-character template in ClearPart.
			parts.ForEach (p => ClearPart (p.ToString ("00")));
		}
		
		public void ClearBigDataParts (params string[] bigParts)
		{
			// Each big-data part is removed by its code for this document's ID as text.
			bigParts.ForEach (bp => BigDataUtils.RemoveReportPartData (DocID.ToString (), bp));
		}

		public int getBigDataPartID (string part)
		{
			return BigDataUtils.getPartID (DocID.ToString (), part);
		}

		public bool saveBigDataPart (string partCode, List<B2BGLinearStruct> listLinearStruct)
		{
			return BigDataUtils.savePart (DocID, partCode, listLinearStruct);
		}

		#region dictionaries

		ConcurrentDictionary<string, IB2NDictionary> B2NDictionaries;

		public IB2NDictionary getB2NDictionary (string dictName)
		{
			if(null == B2NDictionaries)
			{
				B2NDictionaries = new ConcurrentDictionary<string, IB2NDictionary> ();
			}
			// Caches dictionaries by name per instance. A miss fetches by the form number from
			// documentInfo, so the first miss also triggers the DocumentInfo fetch. A null result
			// is stored but still counts as a miss, so it is fetched again next time.
			var rv = B2NDictionaries.ContainsKey (dictName) ? B2NDictionaries[dictName] : null;
			if(null == rv)
			{
				int formNumber = Convert.ToInt32 (documentInfo.DocFormNum);
				rv = DocManager.GetB2NDictionary (formNumber, dictName);
				B2NDictionaries[dictName] = rv;
			}
			return rv;
		}

		public string GetB2NPatternDelimeter (string keyPattern)
		{
			return DocManager.GetB2NPatternDelimeter (ReportID, keyPattern);
		}

		#endregion dictionaries

		#region document
		public bool dropDocument ()
		{
			bool rv;
			// Any exception from the delete is swallowed and reported as false. On success _docId
			// is cleared, so reading DocID afterwards throws.
			try
			{
				DeleteDocumentCommand.Execute (DocID.ToString ());
				_docId = null;
				rv = true;
			} catch
			{
				rv = false;
			}
			return rv;
		}

		public bool isTurnable (string keyTemplate)
		{
			keyTemplate = toKeyTemplate (keyTemplate);
			// Returns true when the report has a part with this key's template and its Turn is
			// zero or more; no such part gives false.
			var p = this.B2Report.Parts.FirstOrDefault (w => keyTemplate == w.KeyTemplate);
			
					return p != null && !(p.Turn < 0);
		}

		#endregion
		#region Crs
		public void crsClearDoc ()
		{
			// Clears the part coded "CRS" for this document.
			ClearPartCommand.Execute (DocID, "CRS");
		}

		/// <summary>
		/// Проверить на пустоту часть CRS документа.
		/// </summary>
		/// <returns>Значение true, если часть CRS документа пуста.</returns>
		public bool crsIsEmpty ()
		{
			return IsEmptyCrsPartCommand.Execute (DocID);
		}
		
		public void crsUpdateImport (Dictionary<string, string> crsCellValues)
		{
			bool bresult = UpdateImportCrsSheetCommand.Execute2 (DocID, crsCellValues);
		}

		public void crsSaveCellValues (Dictionary<string, string> crsCellValues)
		{
			var importCrsSheet = ImportCrsSheetCommand.Exec2 (DocID, crsCellValues);
		}

		public void crsSaveLstCells (List<CrsCell> cells)
		{
			WriteCrsCellListCommand.Execute (DocID, cells);
		}
		#endregion Crs

		public bool canEdit ()
		{
			var status = default(DocumentStatus);
			var canEdit = true;
			// Reads the Status and Readonly fields by reflection; these are fields, not properties
			// like WorkMode. A missing field leaves info null and throws.
			FieldInfo info = reportParams.GetType ().GetField ("Status");
			status = (DocumentStatus)info.GetValue (reportParams);
			info = reportParams.GetType ().GetField ("Readonly");
			// The document is editable only when it is not read-only and its status is InProgress.
			return !((bool)info.GetValue (reportParams)) && (status == DocumentStatus.InProgress);
		}

		#endregion


		#region report method calls
		public void preCalculate ()
		{
			// Runs the rtPreCalculate task with the current report parameters, so the instance
			// must already be set up.
			DocManager.execStandardReportTask (reportParams, EnumStandardReportTasks.rtPreCalculate);
		}
		
		public void calculate ()
		{
			DocManager.execStandardReportTask (reportParams, EnumStandardReportTasks.rtCalculate);
		}
		#endregion 

		#region STATIC METHODS

		public static Guid createNewDoc (System.Guid TaxPayerId, 
		                                 System.Guid ReportStreamId, System.Guid PeriodId, 
		                                 System.Guid DocFormTypeId, System.Guid DocFormId, string DocFormNo)
		{
			var container = ServiceLocator.Current.GetInstance<IUnityContainer> ();
			var mgr = container.Resolve<IB2DocumentManager> ();
			
			// Looks for existing documents of the same taxpayer, stream, period and form type;
			// with any match the first one is reused instead of creating a new document.
			List<KeyValuePair<Guid, DocumentStatus>> lst = GetIdsDocCommand.Execute (TaxPayerId, ReportStreamId, PeriodId, DocFormTypeId, null).ToList ();
			bool saveNew = !lst.Any ();// creates new document or reassigns

			Guid docID = saveNew ? Guid.Empty : lst.FirstOrDefault ().Key;
				
			Guid rp_id = Guid.Empty;
			Guid doc_id = Guid.Empty; 
			NavigatorReportSlotInfo repSlot = null;

			if (saveNew)
			{
				rp_id = mgr.CreateNewDocument (ReportStreamId, PeriodId, DocFormId, TaxPayerId, DocFormNo,  DocFormTypeId);
				// If saving the new report fails, doc_id stays Guid.Empty and that is returned,
				// but the calculate task still runs on the new report ID.
				if (mgr.SaveReport (rp_id))
				{
					doc_id = mgr.DocIdByReportId (rp_id);
				}
				mgr.execStandardReportTask (rp_id, EnumStandardReportTasks.rtCalculate);
			} else
			{
				if (null == repSlot)
					repSlot = DataPortal.Fetch<NavigatorReportSlotInfo> (new NavigatorReportSlotByIdCriteria (docID));
				doc_id = mgr.InstantiateReport (repSlot, false, 0);
			}
			return doc_id;
		}

		#endregion STATIC METHODS
	}
}
