/*
 * Reads an XML file element by element, matches each element and attribute against an exchange
 * template, and writes the values it finds into cells or macro variables. ImportFileToStorage
 * checks the file against its schema and opens a scanner. It then interns the template's names
 * into the scanner's name table and walks the tree through ReadRoot, ReadTags and ReadTag. Tags
 * that repeat are given a DynContext by AnalyzeAndGetDynContext, which assigns sheet and row
 * indexes from counters in fDynStates that last for the whole file. ProcessKey then puts each read
 * value into the cell those indexes select. PostImportActions runs last, after the scanner has
 * been closed.
 */
namespace DrasaVex.Client.Main.Export.KprImport {
	using DevExpress.XtraEditors;
	using DrasaVex.CoreLib;
	using DrasaVex.CoreLib.Xml;
	using DrasaVex.Client.Main.Export.Cells;
	using DrasaVex.Client.Main.Export.Formula;
	using DrasaVex.Client.Main.Export.Import;
	using DrasaVex.Client.Main.Export.Recognizing;
	using DrasaVex.Enums;
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Xml;
	
	
	/// <summary>
	/// Scanner-driven importer: it keeps only the current element in hand, so every matching and
	/// reading method works on fXml's present position and must run in the order the document is
	/// read.
	/// </summary>
	internal class ScanImport: ImportBase
	{
		/// <summary>
		/// Holder for the storage, templates, subjects and results that belong to one sub-file.
		/// </summary>
		public class SubFileContext
		{
			public ImpCellsStorage Cells;
			public MainTemplate MainTemplate;
			public ExchangeSubjects Subjects;
			public ImportResult Results;
			public ImportedFile ParentFileResults;
		}
		
		/// <summary>
		/// Open scanner for the file being imported; it is set only while ImportFileToStorage runs
		/// and is null outside it.
		/// </summary>
		private XmlScanner fXml;
		/// <summary>
		/// Per-name occurrence counter for child elements whose template tags are told apart by
		/// position (InputNodeIndex); NameSpaceURI is null for unprefixed names.
		/// </summary>
		private class TNodeCounter
		{
			public XmlAtomString LocalName;
			public XmlAtomString NameSpaceURI;
			public int Counter;
		}
		/// <summary>
		/// Sheet and row counters that every dynamic context in the file shares, so separate groups
		/// of repeating tags on the same sheet are given increasing indexes rather than restarting
		/// at zero.
		/// </summary>
		private DynStates fDynStates;
		
		internal ScanImport(KprImporter aKprImporter, ImpCellsStorage aCells,
				FormulaCalculator aCalculator, ImportResult aCurrentResult,
				ImportedFile aCurrentImportingFile, RecognizedData aRData,
				MainTemplate aMainTemplate)
		{
			fKprImporter = aKprImporter;
			fCells = aCells;
			fCalculator = aCalculator;
			fCurrentResult = aCurrentResult;
			fCurrentImportingFile = aCurrentImportingFile;
			fRData = aRData;
			fMainTemplate = aMainTemplate;

			// Created once per importer, so the counters keep growing across every dynamic tag of
			// the imported file.
			fDynStates = new DynStates();

			fXml = null;
		}
		
		/// <summary>
		/// Gives the scanner's current line and position for error messages, or null when no file
		/// is being read.
		/// </summary>
		internal override string GetXmlPositionString() {
			if (fXml != null)
				return "строка "+ fXml.LineNumber + ", позиция " + fXml.LinePosition;
			else 
				return null;
		}
		
		internal void ImportFileToStorage(string aFileName, ExchangeTemplate aET,
				string aRecognizedSchema = null)
		{
			// The schema check runs before the scanner is created, so a file it rejects is never
			// opened here.
			CheckFileBySchema(aFileName, aET, aRecognizedSchema);
			try {

				// The scanner exists only for this call; the finally block below disposes it and
				// clears the field even when reading throws.
				fXml = XmlScanner.Create(aFileName); /* OpenRead */
				
				/* Это важно - предварительная обработка имен XML по
				   предварительно сгенерированной таблице имен */
				aET.AtomizeNames(fXml.NameTable);
				
				// ReadRoot fills fCells and calculator variables as it reads; PostImportActions
				// runs only after the scanner has been closed.
				ReadRoot(aET);

				fXml.Close();
				
				PostImportActions();

			}
			finally {
				if (fXml != null) {
					fXml.Dispose();
					fXml = null;
				}
			}
		}
		
		#region Загрузка шаблонов
		
		/// <summary>
		/// Looks up the export template file for a number and throws a critical error when the
		/// provider returns no name.
		/// </summary>
		private ExchangeTemplate LoadExportTemplate(int aTemplateNum)
		{
			string fileName = TemplateProvider.GetExportTemplateFileName(aTemplateNum);
			if (fileName.IsNullOrEmpty())
				throw CriticalError("Ошибка получения шаблона выгрузки номер "
					+ aTemplateNum + ".");
			return LoadExportTemplateFile(fileName);
		}

		private bool IsExportTemplateExist(int aTemplateNum)
		{
			return TemplateProvider.IsExportTemplateExists(aTemplateNum);
		}

		/// <summary>
		/// Turns template parsing errors into this importer's critical error, using the full
		/// message of the template exception.
		/// </summary>
		private ExchangeTemplate LoadExportTemplateFile(string aFileName)
		{
			ExchangeTemplate et = new ExchangeTemplate();
			try {
				et.LoadFromFile(aFileName);
			}
			catch (ExportTempateErrorException exc) {
				throw CriticalError(exc.FullErrorMessage());
			}
			return et;
		}
		
		/// <summary>
		/// Fetches the main template and throws a critical error carrying the provider's error text
		/// when none is returned.
		/// </summary>
		private MainTemplate LoadMainTemplate(int aTemplateNum)
		{
			string error;
			MainTemplate temp = TemplateProvider.GetMainTemplate(aTemplateNum, out error, true);
			if (temp == null)
				throw CriticalError("Ошибка описания отчетной формы: " + error);
			return temp;
		}
		
		#endregion

		#region Чтение
		
		/// <summary>
		/// Handles the document element and then waits for the end of the file. The first
		/// ElementStart is the root; ReadTags consumes everything up to the root's closing tag, so
		/// the loop's next notable node is Eof.
		/// </summary>
		private void ReadRoot(ExchangeTemplate aET)
		{
			DynContext rootDyn = new DynContext();

			// The occurrence counter starts at zero for the root level; ReadTag saves and restores
			// it around each nested tag.
			fOccurs = 0;

			while (fXml.Read())
			{
				switch (fXml.NodeType)
				{
					case XmlScannerNodeType.ElementStart:						
						// If the root's name differs from the template's, a warning is logged and
						// nothing is imported; ending AddData is not run either.
						if (!IsReadedRootMatchesToName(aET.RootName)) {
							LogReadError(ErrorLevel.Warning, "Имя корневого узла ("
								+ fXml.Name + ") не соответствует ожидаемому ("
								+ aET.RootName.OriginalName + "). Вероятно, файл не"
								+ " содержит данных ожидаемой отчетной формы.");
							return;
						}
						ReadAttributesAndAddData(aET.Childs, rootDyn);
						ReadTags(aET.Childs, rootDyn);
					break;

					case XmlScannerNodeType.Eof:
						// Ending AddData for the root runs at end of file rather than at the
						// root's closing tag.
						ExecuteEndingAddData(aET.Childs, rootDyn);
					return;
				}
			}
		}

		/// <summary>
		/// Root-only match that looks at the namespace URI rather than the prefix. A root in a
		/// default namespace has no prefix but does have a URI, so it must match the template's
		/// namespace, and an unnamespaced root must not carry a prefixed template name.
		/// </summary>
		private bool IsReadedRootMatchesToName(ExchangeTemplate.NodeName aExName)
		{
			if (fXml.NameSpaceURI.IsNullOrEmpty()) {
				if (aExName.IsNamespacePrefixPresent)
					return false;
			}
			else {
				if (!aExName.NameSpace.URI.EqualTo(fXml.NameSpaceURI,
						fXml.NameTable))
					return false;
			}
			if (!aExName.LocalName.EqualTo(fXml.LocalName, fXml.NameTable))
				return false;
			
			return true;
		}
		
		/// <summary>
		/// Name match used for nested elements and attributes. The local names must be equal. An
		/// unprefixed template name then matches only an unprefixed read name, and a prefixed
		/// template name matches when the namespace URIs are equal, whatever prefix the file uses.
		/// </summary>
		private static bool IsReadedNameMatchesNodeName(ExchangeTemplate.NodeName aExName, 
				string aLocalName, string aPrefix, string aNameSpaceURI, XmlNameTable aNameTable)
		{
			if (aExName.LocalName.EqualTo(aLocalName, aNameTable)) {
				if (!aExName.IsNamespacePrefixPresent) {
					if (aPrefix.IsNullOrEmpty())
						return true;
				}
				else if (aExName.NameSpace.URI.EqualTo(aNameSpaceURI, aNameTable))
					return true;
			}
			return false;
		}
		
		private static bool IsReadedAttributeMatchesNodeName(ExchangeTemplate.NodeName aExName, 
				XmlScanner.Attribute aAttr, XmlNameTable aNameTable)
		{
			return IsReadedNameMatchesNodeName(aExName, aAttr.LocalName,
					aAttr.Prefix, aAttr.NameSpaceURI, aNameTable);
		}
		
		/// <summary>
		/// Template tags marked as having no name never match any element.
		/// </summary>
		private static bool IsReadedTagMatchesNodeName(ExchangeTemplate.NodeName aExName,
				XmlScanner aScanner)
		{
			if (aExName.IsAbsent)
				return false;

			return IsReadedNameMatchesNodeName(aExName, aScanner.LocalName,
					aScanner.Prefix, aScanner.NameSpaceURI, aScanner.NameTable);
		}

		/// <summary>
		/// Returns the first attribute of the current element that matches the template name, or
		/// null when none does.
		/// </summary>
		private XmlScanner.Attribute FindAttributeInReadedNode(ExchangeTemplate.NodeName aExName)
		{
			foreach (XmlScanner.Attribute exAttr in fXml.Attributes)
				if (IsReadedAttributeMatchesNodeName(aExName, exAttr, fXml.NameTable))
					return exAttr;
			return null;
		}
		
		/// <summary>
		/// Returns the first child tag in template order whose name matches the current element;
		/// later tags with the same name are never reached by this method.
		/// </summary>
		private ExchangeTemplate.Tag FindExTagMatchingCurrentReadedNode(ExchangeTemplate.NodeChilds aChilds)
		{
			foreach (ExchangeTemplate.Tag exTag in aChilds.Tags)
				if (IsReadedTagMatchesNodeName(exTag.Name, fXml))
					return exTag;

			return null;
		}
		
		/// <summary>
		/// True when the current element's name is one of the names whose template tags are told
		/// apart by position among their siblings.
		/// </summary>
		private bool IsReadedNodeBelongsToInputNodeIndexing(ExchangeTemplate.NodeChilds aChilds)
		{
			if (aChilds.NamesUsingInputNodeIndex.Count == 0)
				return false;

			foreach (ExchangeTemplate.NodeName exName in aChilds.NamesUsingInputNodeIndex)
				if (IsReadedTagMatchesNodeName(exName, fXml))
					return true;

			return false;
		}
		
		/// <summary>
		/// Returns the zero-based occurrence number of the current element's name among its
		/// siblings seen so far. Example: for three siblings &lt;a/&gt;&lt;a/&gt;&lt;a/&gt;, the
		/// first call adds a counter and returns 0, and the next two return 1 and 2. Prefixed and
		/// unprefixed names are counted apart, as are names with different URIs.
		/// </summary>
		private int IncreaseInputNodeCounterByReadedTag(List<TNodeCounter> aInputNodeCounters)
		{
			if (aInputNodeCounters == null)
				return 0;

			bool comparingIsFinished = false;
			foreach (TNodeCounter nc in aInputNodeCounters) {
				if (nc.LocalName.EqualTo(fXml.LocalName, fXml.NameTable)) {
					// The flag is reset only on a local-name hit; after a miss it is still false,
					// because a true value would already have returned.
					comparingIsFinished = false;
					if (fXml.Prefix.IsNullOrEmpty())
						comparingIsFinished = (nc.NameSpaceURI == null);
					else {
						if (nc.NameSpaceURI != null)
							comparingIsFinished = nc.NameSpaceURI.EqualTo(fXml.NameSpaceURI, fXml.NameTable);
					}
				}
				if (comparingIsFinished) {
					nc.Counter++;
					return nc.Counter;
				}
			}

			// First occurrence of this name: it starts a counter at 0, which is also the index
			// returned for it.
			TNodeCounter newNodeCounter = new TNodeCounter() {
				LocalName = new XmlAtomString(fXml.LocalName, fXml.NameTable),
				NameSpaceURI = (fXml.Prefix.IsNullOrEmpty()
					? null
					: new XmlAtomString(fXml.NameSpaceURI, fXml.NameTable)),
				Counter = 0
			};
			aInputNodeCounters.Add(newNodeCounter);

			return 0;
		}

		/// <summary>
		/// Picks the tag whose InputNodeIndex equals the element's position among same-named
		/// siblings. Tags with a negative index act as a fallback, and when several match the last
		/// one in template order is used. Example: tags with index 0, index 1 and index -1 for the
		/// same name give the third occurrence (index 2) the -1 tag.
		/// </summary>
		private ExchangeTemplate.Tag FindExTagMatchingCurrentReadedNodeBelongsToInputNodeIndexing(
			ExchangeTemplate.NodeChilds aChilds, List<TNodeCounter> aInputNodeCounters)
		{
			int readedInputNodeIndex = IncreaseInputNodeCounterByReadedTag(aInputNodeCounters);

			ExchangeTemplate.Tag meaningless = null; 
			foreach (ExchangeTemplate.Tag exTag in aChilds.Tags) {
				if (IsReadedTagMatchesNodeName(exTag.Name, fXml)) {
					if (exTag.InputNodeIndex < 0) {
						meaningless = exTag;
						continue;
					}
					if (exTag.InputNodeIndex == readedInputNodeIndex)
						return exTag;
				}
			}

			if (meaningless != null)
				return meaningless;

			return null;
		}
		
		/// <summary>
		/// Processes the node's attributes and OnAttributesRead AddData in template order, so a
		/// value an earlier entry puts into a macro variable is visible to later expressions. A
		/// template attribute missing from the element is still passed on, with a null value.
		/// </summary>
		private void ReadAttributesAndAddData(ExchangeTemplate.NodeChilds aChilds, DynContext aDyn) {
			foreach (ExchangeTemplate.NodeCore exNodeCore in aChilds.AddDataAndAttributes) {
				switch (exNodeCore.Type) {

					case ExchangeTemplate.NodeType.Attr:
						string attrValue = null;
						ExchangeTemplate.Attribute exDataAttr = exNodeCore as ExchangeTemplate.Attribute;
						XmlScanner.Attribute readedAttr = null;
						// Named template attributes are looked up on the current element; for an
						// unnamed one no lookup is done and attrValue stays null.
						if (!exDataAttr.Name.IsAbsent) {
							readedAttr = FindAttributeInReadedNode(exDataAttr.Name);
							if (readedAttr != null)
								attrValue = readedAttr.Value;
						}
						ReadAttribute(exDataAttr, attrValue, aDyn);
					break;

					case ExchangeTemplate.NodeType.AddData:
						ExchangeTemplate.AddData exData = exNodeCore as ExchangeTemplate.AddData;
						switch (exData.ExecOrder) {
							case ExchangeTemplate.AddDataExecOrder.OnAttributesRead:
								ExecuteAddData(exData, aDyn);
							break;
						}
					break;

				}
			}
		}

		/// <summary>
		/// Runs only the OnEndOfTag AddData entries, after the node's children or text have been
		/// read.
		/// </summary>
		private void ExecuteEndingAddData(ExchangeTemplate.NodeChilds aChilds, DynContext aDyn) {
			foreach (ExchangeTemplate.NodeCore exNodeCore in aChilds.AddDataAndAttributes) {
				switch (exNodeCore.Type) {

					case ExchangeTemplate.NodeType.AddData:
						ExchangeTemplate.AddData exData = exNodeCore as ExchangeTemplate.AddData;
						switch (exData.ExecOrder) {
							case ExchangeTemplate.AddDataExecOrder.OnEndOfTag:
								ExecuteAddData(exData, aDyn);
							break;
						}
					break;

				}
			}
		}

		/// <summary>
		/// Only named attributes are processed, and only when the converted value is non-empty; a
		/// missing attribute therefore writes nothing to cells or variables.
		/// </summary>
		private void ReadAttribute(ExchangeTemplate.Attribute aExAttr, string aValue, DynContext aDyn)
		{
			if (aExAttr.Name.IsAbsent)
				return;

			ExchangeTemplate.KeyInfo keyIn = aExAttr.KeyIn;
			if (keyIn == null) 
				keyIn = aExAttr.Key;

			string Out;
			if (CheckAndConvertReadedValue(aExAttr, aValue, out Out)) {
				if (!Out.IsNullOrEmpty()) {
					ProcessKey(aExAttr, Out, aDyn);
				}
			}
		}
		
		#region ExecuteAddData
		
		/// <summary>
		/// Evaluates the AddData expression to a string and treats the result like a read value.
		/// AddData without an expression does nothing.
		/// </summary>
		private void ExecuteAddData(ExchangeTemplate.AddData aExData, DynContext aDyn)
		{
			if (aExData.Express != null) {
				string value = CalculateString(aExData.Express, "");
				ProcessKey(aExData, value, aDyn);
			}
		}

		#endregion
		
		/// <summary>
		/// Stores one read value. The PropSet macro variable is set first and CheckForEnum runs
		/// next, both before the key. A static cell key is then written through the dynamic
		/// context, or else the key expression is evaluated with the value as its argument. KeyIn
		/// takes precedence over Key when present.
		/// </summary>
		private void ProcessKey(ExchangeTemplate.NodeCore aExNode, string aValue, DynContext aDyn)
		{
			if (!aExNode.PropSet.IsNullOrEmpty())
				fCalculator.SetMacroVariable(aExNode.PropSet, aValue);
				
			CheckForEnum(aExNode, aValue);
			
			ExchangeTemplate.KeyInfo keyIn = aExNode.KeyIn;
			if (keyIn == null) 
				keyIn = aExNode.Key;
			if (keyIn.Key != null) {
				if (!aValue.IsNullOrEmpty()) {
					// A key with column 0 receives no value.
					if (keyIn.Key.Column != 0) {
						// Unmask is applied to a duplicate of the template key and receives the
						// context's sheet index, row index and pseudo-code.
						CellKey cKey = keyIn.Key.Duplicate();
						cKey.Unmask(aDyn.SheetIndex, aDyn.RowIndex, aDyn.PseudoCode);
						fCells.SetString(cKey, aValue);
					}
				}
			}
			else if (keyIn.Expression != null) {
				CalculateValue(keyIn.Expression, true, aValue);
			}
		}
		
		/// <summary>
		/// Publishes the row number through RowNumSet, and when RowNumGet is given, replaces it
		/// with that variable's value parsed by StrToInt with 0 as the second argument.
		/// </summary>
		private void CorrectRowNumByXxxGetSet(ExchangeTemplate.NodeCore aExNode, 
				ref int aRowNum)
		{
			if (!aExNode.RowNumSet.IsNullOrEmpty()) {
				fCalculator.SetMacroVariable(aExNode.RowNumSet,
						CoreLib.Stable.IntToStr(aRowNum));
			}
			if (!aExNode.RowNumGet.IsNullOrEmpty()) {
				aRowNum = CoreLib.Stable.StrToInt(
						fCalculator.GetMacroVariable(aExNode.RowNumGet), 0);
			}
		}

		/// <summary>
		/// Reads the children of the current element up to its closing tag. Dynamic contexts and
		/// occurrence counters are local to this call, so they are shared by all siblings under one
		/// parent and start afresh under the next parent.
		/// </summary>
		private void ReadTags(ExchangeTemplate.NodeChilds aChilds, DynContext aDyn)
		{
			DynCtxCollection curCtxCollection = null;
			DynContext curDyn = null;
			OccursContext occursContext = null;
			List<TNodeCounter> InputNodeCounters = null;
			// Positional counters are needed only when some child name uses InputNodeIndex.
			if (aChilds.NamesUsingInputNodeIndex.Count != 0)
				InputNodeCounters = new List<TNodeCounter>();
			
			while (fXml.Read())
			{
				switch (fXml.NodeType)
				{
					case XmlScannerNodeType.ElementStart:
						ExchangeTemplate.Tag exTag;
						if (IsReadedNodeBelongsToInputNodeIndexing(aChilds)) 
							exTag = FindExTagMatchingCurrentReadedNodeBelongsToInputNodeIndexing
								(aChilds, InputNodeCounters);
						else
							exTag = FindExTagMatchingCurrentReadedNode(aChilds);
						
						if (exTag != null) {
							// A non-dynamic tag has no context of its own and reads with the
							// parent's indexes.
							curDyn = AnalyzeAndGetDynContext(exTag, ref curCtxCollection, aDyn);
							if (curDyn == null)
								curDyn = aDyn;
							ReadTag(exTag, curDyn, ref occursContext);
						}
						else
							fXml.Skip();
					break;
				
					case XmlScannerNodeType.ElementEnd:
					// The closing tag of the parent ends this level; ReadTag's caller then
					// continues after it.
					return;
				}
			}
		}

		/// <summary>
		/// Returns the dynamic context for a tag, creating and analysing it on the tag's first
		/// occurrence under this parent, and advances its index on every occurrence. Returns null
		/// for tags that are not dynamic.
		/// </summary>
		private DynContext AnalyzeAndGetDynContext(ExchangeTemplate.Tag aTag, 
				ref DynCtxCollection aCtxCollection, DynContext aParentDyn)
		{
			bool isNeedProcessDynTag = false;

			isNeedProcessDynTag = false;
			if (aTag.ImportDynamic != (int)ImpDynamicType.None)
				isNeedProcessDynTag = true;
			else if (aTag.PseudoCodes != null)
				isNeedProcessDynTag = true;
			else if ((aTag.MaxOccurs != null) && (aTag.AddDynamics))
				isNeedProcessDynTag = true;

			if (!isNeedProcessDynTag)
				return null;

			if (aCtxCollection == null)
				aCtxCollection = new DynCtxCollection();

			bool isNewDynCtx = false;
			// One context per tag within a parent: repeated siblings with the same tag reuse it,
			// which is what advances their row or sheet index.
			DynContext dyn = aCtxCollection.FindByTag(aTag);
			if (dyn == null) {
				isNewDynCtx = true;
				dyn = aParentDyn.CreateScion(aTag);
				aCtxCollection.Add(dyn);
				// Pseudo-codes take precedence over the MaxOccurs/AddDynamics rule, and both take
				// precedence over ImportDynamic.
				if (aTag.PseudoCodes != null) {
					AnalyzePseudoDynamic(dyn);
				}
				else if ((aTag.MaxOccurs != null) && (aTag.AddDynamics)) {
					AnalyzeMaxOccursDynamic(dyn);
				}
				else {
					switch (dyn.Type) {
						case ImpDynamicType.Dyn1SimpleScan:
							AnalyzeDynamic1(dyn);
						break;
						case ImpDynamicType.Dyn2FreeScan:
							AnalyzeDynamic2(dyn);
						break;
						case ImpDynamicType.ContinualScan2:
						case ImpDynamicType.ContinualScan1:
							AnalyzeContinualDynamic(dyn);
						break;
						case ImpDynamicType.Dyn4:
							LogTemplateError(ErrorLevel.Warning,
								"Тип динамики \"4\" считается устаревшим и не реализован.", dyn.Tag,
								ErrorFlags.DebugOnly);
						break;
						case ImpDynamicType.Dyn5:
							AnalyzeDynamic5(dyn);
						break;
						default:
							LogTemplateError(ErrorLevel.Warning, "Ошибочный тип динамики ("
									+ (int)dyn.Type + ").", dyn.Tag, ErrorFlags.DebugOnly);
						break;
					}
				}
			}
			
			DynState state = null;
			bool isStateChanged = true;
			switch (dyn.Type) {
				case ImpDynamicType.Pseudo:
					// Pseudo dynamics step through the tag's pseudo-codes instead of rows or
					// sheets. Example: with two codes, occurrences 1 and 2 get codes 1 and 2; a
					// third keeps code 2 because PseudoCode is left unchanged.
					dyn.PseudoNum++;
					if (dyn.PseudoNum <= dyn.Tag.PseudoCodes.Length) /* В остальных случаях по хорошему,
							наверно, надо exception выкинуть, но мы просто это игнорируем. */
						dyn.PseudoCode = dyn.Tag.GetPseudoCode(dyn.PseudoNum, 0);
					isStateChanged = false;
				break;

				case ImpDynamicType.Dyn2FreeScan:
					// On the first occurrence of a free scan masked on both sheet and row, the
					// context takes the parent's sheet index when the parent uses the same sheet
					// code, and otherwise claims a new sheet. The row index is then claimed below.
					if (isNewDynCtx && dyn.Key.IsSheetMasked() && dyn.Key.IsRowMasked()) {
						if ((dyn.Parent != null) && (dyn.Parent.Key != null) && (dyn.Parent.Key.Sheet == dyn.Key.Sheet)) {
							dyn.SheetIndex = dyn.Parent.SheetIndex;
						}
						else {
							state = fDynStates.GetSheetState(dyn.Key.Sheet);
							dyn.SheetIndex = state.GetCount();
							state.IncreaseCount();
						}
					}
				break;
				
				// A continual scan with ContinualDynInUp starts on the row most recently claimed
				// for its sheet and row, or claims row 0 if there is none. Example: when a parent
				// has already claimed rows 0..2, the child starts at row 2 and does not open row
				// 3. Later occurrences fall through to the normal row increment.
				case ImpDynamicType.ContinualScan1:
					if (isNewDynCtx &&
						dyn.Dimension == ImpDynamicDimension.Rows &&
						dyn.Tag.ContinualDynInUp) {
						state = fDynStates.GetRowState(dyn.Key.Sheet, dyn.SheetIndex, dyn.Key.Row);
						if (state.GetCount() > 0) 
							dyn.RowIndex = state.GetCount() - 1;
						else {
							dyn.RowIndex = 0;
							state.IncreaseCount();
						}
						isStateChanged = false;
					}
				break;
				
			}

			// Normal case: claim the next index from the counter shared for this key. Example: a
			// rows context whose counter stands at 4 gets RowIndex 4, and the counter becomes 5.
			if (isStateChanged) {
				if (dyn.Dimension == ImpDynamicDimension.Sheets) {
					state = fDynStates.GetSheetState(dyn.Key.Sheet);
					dyn.SheetIndex = state.GetCount();
					state.IncreaseCount();
				}
				else
				if (dyn.Dimension == ImpDynamicDimension.Rows) {
					state = fDynStates.GetRowState(dyn.Key.Sheet, dyn.SheetIndex, dyn.Key.Row);
					dyn.RowIndex = state.GetCount();
					state.IncreaseCount();
				}
			}

			return dyn;
		}
		
		/// <summary>
		/// Type 1 dynamic: under a sheet-scanning type 1 parent it scans rows on the same sheet
		/// code and inherits the parent's sheet index. Under no dynamic or a type 2 parent it picks
		/// its dimension from the key's masks, rows first. Every other nesting only logs a warning.
		/// </summary>
		private void AnalyzeDynamic1(DynContext aDyn)
		{
			DynContext dynParent = aDyn.Parent;
			
			if (!EvaluateDynKey(aDyn))
				return;
			
			if (!aDyn.Key.IsSheetMasked() && !aDyn.Key.IsRowMasked()) {
				LogTemplateError(ErrorLevel.Warning, "Не указано измерение перебора"
						+ " динамики (листы или строки).", aDyn.Tag, ErrorFlags.DebugOnly);
				return;
			}

			switch (dynParent.Type) {

				case ImpDynamicType.Dyn1SimpleScan:
					if (dynParent.Dimension == ImpDynamicDimension.Sheets) {
						if (!aDyn.Key.IsRowMasked()) {
							LogTemplateError(ErrorLevel.Warning, "Ожидается перебор по"
									+ " динамическим строкам.", aDyn.Tag, ErrorFlags.DebugOnly);
							return;
						}
						if (dynParent.Key.Sheet != aDyn.Key.Sheet) {
							LogTemplateError(ErrorLevel.Warning, "Вложенный перебор"
									+ " 'листы/строки' предполагает совпадение кода листа с"
									+ " родительским тэгом.", aDyn.Tag, ErrorFlags.DebugOnly);
							return;
						}
						aDyn.Dimension = ImpDynamicDimension.Rows;
						aDyn.SheetIndex = dynParent.SheetIndex;
					}
					else if (dynParent.Dimension == ImpDynamicDimension.Rows) {
						if ((dynParent.Parent != null)
								&& (dynParent.Parent.Type == ImpDynamicType.Dyn1SimpleScan)
								&& (dynParent.Parent.Dimension == ImpDynamicDimension.Sheets))
							LogTemplateError(ErrorLevel.Warning, "Исчерпаны варианты перебора"
									+ " динамических блоков.", aDyn.Tag, ErrorFlags.DebugOnly);
						else
							LogTemplateError(ErrorLevel.Warning, "Ошибочная или нереализованная"
									+ " комбинация перебора динамики (перебор по строкам не"
									+ " предполагает вложенной динамики).", aDyn.Tag, ErrorFlags.DebugOnly);
						return;
					}
					else
						LogTemplateError(ErrorLevel.Warning, "Ошибочная или нереализованная"
								+ " комбинация перебора динамики.", aDyn.Tag, ErrorFlags.DebugOnly);
				break;
				
				case ImpDynamicType.None:
				case ImpDynamicType.Dyn2FreeScan:
					aDyn.SheetIndex = 0;
					aDyn.RowIndex = 0;
					// A key masked on both sheet and row scans rows; the sheet index then comes
					// from the caller.
					if (aDyn.Key.IsSheetMasked() && aDyn.Key.IsRowMasked())
						aDyn.Dimension = ImpDynamicDimension.Rows;
					else if (aDyn.Key.IsSheetMasked())
						aDyn.Dimension = ImpDynamicDimension.Sheets;
					else if (aDyn.Key.IsRowMasked())
						aDyn.Dimension = ImpDynamicDimension.Rows;
				break;
				
				default:
					LogTemplateError(ErrorLevel.Warning, "Ошибочная или"
							+ " нереализованная комбинация перебора динамики.", 
							aDyn.Tag, ErrorFlags.DebugOnly);
				break;
				
			}
		}
		
		/// <summary>
		/// Type 2 dynamic: the scan dimension depends only on the key's masks, rows when both are
		/// masked, and not on the parent.
		/// </summary>
		private void AnalyzeDynamic2(DynContext aDyn)
		{
			DynContext dynParent = aDyn.Parent;
			
			if (!EvaluateDynKey(aDyn))
				return;
			
			if (!aDyn.Key.IsSheetMasked() && !aDyn.Key.IsRowMasked()) {
				LogTemplateError(ErrorLevel.Warning, "Не указано измерение перебора"
						+ " динамики (листы или строки).", aDyn.Tag, ErrorFlags.DebugOnly);
				return;
			}

			if (aDyn.Key.IsSheetMasked() && aDyn.Key.IsRowMasked())
				aDyn.Dimension = ImpDynamicDimension.Rows;
			else if (aDyn.Key.IsSheetMasked()) {
				aDyn.Dimension = ImpDynamicDimension.Sheets;
			}
			else if (aDyn.Key.IsRowMasked()) {
				aDyn.Dimension = ImpDynamicDimension.Rows;
			}
		}
		
		/// <summary>
		/// Type 5 dynamic always scans rows. On a masked sheet it must use the parent's sheet code
		/// and inherits its sheet index; otherwise it works on sheet index 0.
		/// </summary>
		private void AnalyzeDynamic5(DynContext aDyn)
		{
			DynContext dynParent = aDyn.Parent;
			
			if (!EvaluateDynKey(aDyn))
				return;

			if (!aDyn.Key.IsRowMasked()) {
				LogTemplateError(ErrorLevel.Warning, "Тип динамики \"5\" предполагает"
						+ " перебор по строкам.", aDyn.Tag, ErrorFlags.DebugOnly);
				return;
			}
			else if (aDyn.Key.IsSheetMasked()) {
				if (aDyn.Key.Sheet != dynParent.Key.Sheet) {
					LogTemplateError(ErrorLevel.Warning, "Тип динамики \"5\","
							+ " применяющийся на динамическом листе, предполагает перебор на том"
							+ " же динамическом листе, что и родительский динамический тэг.",
							aDyn.Tag, ErrorFlags.DebugOnly);
					return;
				}
				aDyn.SheetIndex = dynParent.SheetIndex;
			} else {
				aDyn.SheetIndex = 0;
			}
			aDyn.Dimension = ImpDynamicDimension.Rows;
		}
		
		/// <summary>
		/// Continual (-1, -2) dynamics must be nested in a type 1, 2, -1 or -2 dynamic. They must
		/// scan rows with the parent's sheet and row key (columns may differ), and they inherit the
		/// parent's sheet index.
		/// </summary>
		private void AnalyzeContinualDynamic(DynContext aDyn)
		{
			DynContext dynParent = aDyn.Parent;
			
			if (!EvaluateDynKey(aDyn))
				return;
				
			switch (dynParent.Type) {
				
				case ImpDynamicType.None:
					LogTemplateError(ErrorLevel.Warning, "Динамика -1, -2 должна"
							+ " быть вложена в другую динамику.", aDyn.Tag, ErrorFlags.DebugOnly);
				break;
				
				case ImpDynamicType.Dyn1SimpleScan:
				case ImpDynamicType.Dyn2FreeScan:
				case ImpDynamicType.ContinualScan1:
				case ImpDynamicType.ContinualScan2:
					if (!aDyn.Key.IsRowMasked()) {
						LogTemplateError(ErrorLevel.Warning, "Динамика -1, -2 должна"
								+ " перебирать строки.", aDyn.Tag, ErrorFlags.DebugOnly);
						return;
					}
					if (dynParent.Key != null) {
						if ((aDyn.Key.Sheet != dynParent.Key.Sheet)
								|| (aDyn.Key.SheetIndex != dynParent.Key.SheetIndex)
								|| (aDyn.Key.Row != dynParent.Key.Row)
								|| (aDyn.Key.RowIndex != dynParent.Key.RowIndex)
							) {
							LogTemplateError(ErrorLevel.Warning, "Ключ динамики -1, -2 должен"
									+ " совпадать с ключом родительской динамики (без учета столбцов).", 
									aDyn.Tag, ErrorFlags.DebugOnly);
							return;
						}
					}
					aDyn.Dimension = ImpDynamicDimension.Rows;
					aDyn.SheetIndex = dynParent.SheetIndex;
				break;

				default:
					LogTemplateError(ErrorLevel.Warning, "Динамика -1, -2 должна"
							+ " быть вложена в динамику 1, 2, -1 или -2.", aDyn.Tag, ErrorFlags.DebugOnly);
				break;
			}
		}
		/// <summary>
		/// Resets the pseudo counters; the first occurrence raises PseudoNum from 0 to 1 and so
		/// takes the first pseudo-code.
		/// </summary>
		private void AnalyzePseudoDynamic(DynContext aDyn)
		{
			DynContext dynParent = aDyn.Parent;
			
			aDyn.Type = ImpDynamicType.Pseudo;
			aDyn.Dimension = ImpDynamicDimension.Pseudo;
			aDyn.PseudoNum = 0;
			aDyn.PseudoCode = 0;
		}

		/// <summary>
		/// Only a row-masked key turns a MaxOccurs/AddDynamics tag into a row scan; it takes the
		/// parent's sheet index, or 0 without a parent.
		/// </summary>
		private void AnalyzeMaxOccursDynamic(DynContext aDyn)
		{
			if (!EvaluateDynKey(aDyn))
				return;
				
			if (aDyn.Key.IsRowMasked()) {
				aDyn.Type = ImpDynamicType.MaxOccursWithAddDynamic;
				aDyn.Dimension = ImpDynamicDimension.Rows;
				aDyn.SheetIndex = (aDyn.Parent != null) ? aDyn.Parent.SheetIndex : 0;
			}
		}
		
		/// <summary>
		/// Sets aDyn.Key from the tag's static key, or from its key expression evaluated with
		/// CalculateCellKey. Returns false only when the tag has no key info. When the expression
		/// gives no usable key, or neither form is present, it logs a warning and returns true with
		/// aDyn.Key unchanged.
		/// </summary>
		private bool EvaluateDynKey(DynContext aDyn)
		{
			if (aDyn.Tag.Key == null) {
				LogTemplateError(ErrorLevel.Warning, 
						"Отсутствует или не указан key.", aDyn.Tag, ErrorFlags.DebugOnly);
				return false;
			}

			if (aDyn.Tag.Key.Key != null) {
				aDyn.Key = aDyn.Tag.Key.Key;
				return true;
			}
			
			CompiledFormula cf = aDyn.Tag.Key.Expression;
			if (cf != null) {
				CellKey cKey = CalculateCellKey(cf, aDyn.Tag);
				if (cKey != null && !cKey.IsEmpty()) {
					aDyn.Key = cKey;
					return true;
				}
				else {
					LogTemplateError(ErrorLevel.Warning, "Ошибка параметра key (вычисляемое"
						+ " выражение не является ключом ячейки).", aDyn.Tag, ErrorFlags.DebugOnly);
					return true;
				}
			}else {
				LogTemplateError(ErrorLevel.Warning, "Ошибка параметра key.",
					aDyn.Tag, ErrorFlags.DebugOnly);
				return true;
			}
		}

		/// <summary>
		/// Reads one matched element. Calculator indexes are scoped to the context for the
		/// duration, and the MaxOccurs counter is raised. Then come the attributes, then text or
		/// child tags, then ending AddData. fOccurs is restored afterwards even on error, so nested
		/// tags do not change their parent's occurrence number.
		/// </summary>
		private void ReadTag(ExchangeTemplate.Tag aTag, DynContext aDyn, ref OccursContext aOcc)
		{
			int oldOccurs = fOccurs;
			using (fCalculator.KeepIndexes(aDyn.SheetIndex, aDyn.RowIndex)) {
				try {
					if (aTag.MaxOccurs != null) {
						if (aOcc == null)
							aOcc = new OccursContext();
						// Occurrences are counted per local name across the siblings that share
						// aOcc, which belongs to the enclosing ReadTags call.
						fOccurs = aOcc.IncreaseAndGetCounter(aTag.Name.LocalName.Value);
					}
					
					ReadAttributesAndAddData(aTag.Childs, aDyn);
					// Elements with text give that text as their value and skip the rest of the
					// element; only elements without text have their children read.
					if (fXml.TextType != XmlScanner.EnTextType.None) {
						ProcessKey(aTag, fXml.Value, aDyn);
						fXml.Skip();
					}
					else
						ReadTags(aTag.Childs, aDyn);
					
					ExecuteEndingAddData(aTag.Childs, aDyn);
				}
				finally {
					fOccurs = oldOccurs;
				}
			}
		}
		
		#endregion

		#region Дополнительные проверки
		
		#region CheckTemplateMatch (не актуально)
		
		private void EnsureTemplateMatching(Common.Records.DocSlot aDoc,
				RecognizedData dRData)
		{
			string error; 
			if (!CompareTemplates(aDoc, dRData, out error))
				throw CriticalError(error);
		}

		/// <summary>
		/// Loads the form by the recognized main template number and requires its document type to
		/// match the target document's; the error text names both forms and their KND codes when
		/// present.
		/// </summary>
		private static bool CompareTemplates(Common.Records.DocSlot aDoc,
				RecognizedData dRData, out string rErrorMessage)
		{
			Common.Records.DocForm docForm = Common.Records.DocForm.LoadByFormNum(dRData.MainTemplateNum);
			if ((docForm == null) || docForm.ID.IsEmpty()) {
				rErrorMessage = "Не удалось распознать тип отчетной формы"
						+" сведений, содержащихся в файле (" + dRData.MainTemplateNum + ").";
				return false;
			}
			else {
				if (aDoc.DocForm.DocTypeID != docForm.DocTypeID) {
					rErrorMessage = "Тип сведений, содержащихся в файле (" +
							docForm.NavigatorName + (dRData.Knd.NotNullOrEmpty()
								? ", КНД " + dRData.Knd : "") +
							"), не соответствует документу, в который ведется загрузка (" +
							aDoc.DocForm.NavigatorName + (aDoc.DocForm.Knd.NotNullOrEmpty()
								? ", КНД " + aDoc.DocForm.Knd : "") + ").";
					return false;
				}
			}
				
			rErrorMessage = null;
			return true;
		}

		#endregion
		
		#region CheckPeriodMatch
		
		private void EnsurePeriodMatching(Common.Records.DocSlot aDoc,
				ExchangeSubjects.Period aImportedPeriod)
		{
			string error;
			if (!ComparePeriods(aImportedPeriod.Year, aImportedPeriod.Month,
					aDoc.Period.Year, aDoc.Period.Month, out error))
				throw CriticalError(error);
		}

		/// <summary>
		/// Monthly documents alone are checked strictly; for no period, half-years and quarters any
		/// imported period is accepted. Example: expecting month 3 of year Y, an import of month 4
		/// of year Y fails, and so does a month of year 0. An expected year of 0 accepts anything.
		/// </summary>
		private static bool ComparePeriods(int aImportedYear, Domain.Enums.B2WMonth aImportedMonth,
				int aExpectingYear, Domain.Enums.B2WMonth aExpectingMonth, out string rErrorMessage)
		{
			rErrorMessage = null;
			switch(aExpectingMonth) {
				case Domain.Enums.B2WMonth.None:
				case Domain.Enums.B2WMonth.HalfYear1:
				case Domain.Enums.B2WMonth.HalfYear2:
				case Domain.Enums.B2WMonth.Quartal1:
				case Domain.Enums.B2WMonth.Quartal2:
				case Domain.Enums.B2WMonth.Quartal3:
				case Domain.Enums.B2WMonth.Quartal4:
					/* Для этих периодов не фильтруем.
					Стоит отметить, что, например, при загрузке для полугодия ежемесячной отчетности
					мы позволяем считать месяцы началом-концом полугодий.
					Не забывать, что там везде значения могут быть просто числовыми. */
					return true;

				default:
					/*Для ежемесячных документов строгое сравнение периодов, 
					отсутствие периода или задание не-месяцами в <filter> - ошибка.*/
					if (aExpectingYear == 0)
						return true;

					if ((aImportedYear == 0) || (aImportedMonth == Domain.Enums.B2WMonth.None)) {
						rErrorMessage = "Не удалось определить период отчетности загружаемого"
								+ " документа.";
						return false;
					}

					if ((aImportedYear != aExpectingYear) || (aImportedMonth != aExpectingMonth)) {
						rErrorMessage = "Период отчетности сведений, содержащихся в файле"
								+  " (" + Common.Records.Period.YearAndMonthToString(aImportedYear,
												aImportedMonth, Common.Records.YearAndMonthToStringOptions.None)
								+ "), не соответствует периоду отчетности документа, в который"
								+ " ведется загрузка (" + Common.Records.Period.YearAndMonthToString(aExpectingYear,
								aExpectingMonth, Common.Records.YearAndMonthToStringOptions.None) + ").";
						return false;
					}
				break;
			}
			return true;
		}
		
		#endregion

		#endregion
		
		/// <summary>
		/// Normalizes the imported subjects. A year read without a month is set to the twelfth
		/// month. A non-None accounting stream type is copied to the recognized data when that
		/// object exists.
		/// </summary>
		private void PostImportActions()
		{
			fCalculator.Subjects.NormalizeAfterImport();
			ExchangeSubjects.Period eyPeriod = fCalculator.Subjects.Doc.Period;
			if (eyPeriod.Year > 0 && eyPeriod.Month == Domain.Enums.B2WMonth.None) {
				eyPeriod.Month = Domain.Enums.B2WMonth.Month12; //Во избежание смены года формы
																  //Решено принимать за последний месяц.
			}

			if (fCalculator.Subjects.ImportedData.AccStreamType != (int)DrasaVex.Domain.Enums.B2WAccStreamType.None && fRData != null)
				fRData.AccStreamType = fCalculator.Subjects.ImportedData.AccStreamType;
		}
	}
}
