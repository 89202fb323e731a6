/*
 * Reads an XML file into the import cell storage by walking the document in step with an exchange
 * template. ImportFileToStorage runs the schema check, loads the document with line info, and
 * atomizes the template's names against the parser's name table. ReadRoot then starts the descent:
 * ReadNode visits the template's children, ReadTag picks a reading strategy per tag, and
 * ProcessKey writes each value to a cell key unmasked with the current DynContext's sheet index,
 * row index and pseudo code. Several pieces of state are shared across the walk. fCurrentNode
 * feeds error positions, and fOccurs is saved and restored around each tag. fDynStates keeps
 * per-sheet and per-row counters for the importer's lifetime, so later dynamic blocks continue
 * numbering where earlier ones stopped.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using RENBERIO.SysLib;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Interface;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Export.Formula;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Enums;
using DrasaVex.Client.Main.Export.Recognizing;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Exchange.DataManager;
using System.Linq;
using Csla;

namespace DrasaVex.Client.Main.Export.KprImport
{
	/// <summary>
	/// Импорт DOM.
	/// </summary>
	class DomImport : ImportBase
	{
		#region Contruction

		/// <summary>
		/// Keeps references to the storage, calculator, result and template objects used throughout
		/// the walk; fDynStates starts empty, so sheet and row counters begin at zero for each
		/// importer instance.
		/// </summary>
		internal DomImport(KprImporter aKprImporter, ImpCellsStorage aCells, FormulaCalculator aCalculator, ImportResult aCurrentResult, ImportedFile aCurrentImportingFile, RecognizedData aRData, MainTemplate aMainTemplate)
		{
			fDynStates = new DynStates();
			fKprImporter = aKprImporter;
			fCells = aCells;
			fCalculator = aCalculator;
			fCurrentResult = aCurrentResult;
			fCurrentImportingFile = aCurrentImportingFile;
			fRData = aRData;
			fMainTemplate = aMainTemplate;
		}

		#endregion

		#region Service

		/// <summary>
		/// Gives the position of the element or attribute being read for error messages, e.g.
		/// "строка 12, позиция 5"; it returns null when nothing is being read or when both values
		/// are 0, which IXmlLineInfo reports when no line info is available.
		/// </summary>
		internal override string GetXmlPositionString()
		{
			if (fCurrentNode != null)
			{
				if (fCurrentNode.LineNumber != 0 || fCurrentNode.LinePosition != 0)
				{
					return "строка " + fCurrentNode.LineNumber.ToString() + ", позиция " + fCurrentNode.LinePosition.ToString();
				}
			}
			return null;
		}

		#endregion

		#region Main

		/// <summary>
		/// Progress is split so the schema check owns the range 0 to 0.2 and reading owns 0.2 to 1;
		/// the finally block drops the document and namespace manager even when reading throws, and
		/// PostImportActions runs only when the whole tree was read.
		/// </summary>
		internal void ImportFileToStorage(string aFileName, ExchangeTemplate aET, string aRecognizedSchema = null, IProgressBlock aProgress = null)
		{
			ProgressManager.EnsureProgressPresent(ref aProgress);
			aProgress.SetAppearance(true, 1, 1);
			aProgress.SubCaption = "Выполнение форматно-логического контроля ...";
			aProgress.Position = 0;

			// Format-logical control runs before the file is opened for reading.
			CheckFileBySchema(aFileName, aET, aRecognizedSchema);

			aProgress.SubCaption = "Чтение данных из файла ...";
			aProgress.Position = 0.2;

			try
			{
				XmlNameTable rNameTable;
				// The template's names are atomized into the very name table the document was
				// parsed with, and the namespace manager is built on that same table.
				OpenXDocument(aFileName, out fXml, out rNameTable);
				aET.AtomizeNames(rNameTable);
				fNsManager = aET.NameSpaces.BuildNamespaceManager(rNameTable);

				// The projected sub-progress is kept in fCurrentProgress only while the tree is
				// read, because CalculateProgress moves it from inside the recursive readers.
				aProgress.ExecuteProjected((x) =>
				{
					fCurrentProgress = x;
					InitProgressCalculation();
					ReadRoot(fXml.Root, aET);
					fCurrentProgress = null;
				}, 0.2, 1, ProjectedCaption.CaptionToCaption_SubCaptionToSubCaption);

				PostImportActions();
			}
			finally
			{
				fXml = null;
				fNsManager = null;
			}
		}

		/// <summary>
		/// Only the local name of the root is compared, so a namespace difference alone does not
		/// reject the file; on a mismatch a warning is logged and nothing else is read, otherwise a
		/// fresh root DynContext is realized and the template's top-level children are read against
		/// the root.
		/// </summary>
		private void ReadRoot(XElement aNode, ExchangeTemplate aET)
		{
			fCurrentNode = aNode;
			CalculateProgress(aNode);
			if (aNode.Name.LocalName != aET.RootName.LocalName.Value)
			{
				LogReadError(ErrorLevel.Warning, "Корневой тэг загружаемого файла (" + aNode.Name.LocalName + ") не соответствует ожидаемому (" +
					aET.RootName.LocalName.Value + "). Возможно, загружаемый файл не содержит сведений ожидаемой отчетной формы.", ErrorFlags.None);
			}
			else
			{
				DynContext dyn = new DynContext();
				RealizeDynamics(dyn);
				ReadNode(aNode, aET.Childs, dyn);
			}
			fCurrentNode = null;
		}

		/// <summary>
		/// Children are processed in template order, not document order; fCurrentNode is put back
		/// to aNode before each child because attributes and tags move it, and the previous value
		/// is restored at the end so the caller's error positions stay correct. SpecialTag entries
		/// are skipped here.
		/// </summary>
		private void ReadNode(XElement aNode, ExchangeTemplate.NodeChilds aEChilds, DynContext aDyn)
		{
			System.Xml.IXmlLineInfo prev = fCurrentNode;
			CalculateProgress(aNode);
			foreach (ExchangeTemplate.NodeCore exNC in aEChilds.AllChilds)
			{
				fCurrentNode = aNode;
				switch (exNC.Type)
				{
					case ExchangeTemplate.NodeType.Attr:
						ReadAttribute(aNode, exNC as ExchangeTemplate.Attribute, aDyn);
						break;

					case ExchangeTemplate.NodeType.AddData:
						ExecuteAddData(exNC as ExchangeTemplate.AddData, aDyn);
						break;

					case ExchangeTemplate.NodeType.Tag:
						ReadTag(aNode, exNC as ExchangeTemplate.Tag, aDyn);
						break;

					case ExchangeTemplate.NodeType.SpecialTag:
						break;
				}
			}
			fCurrentNode = prev;
		}


		/// <summary>
		/// Both filters must pass before anything is read. A missing attribute still reaches
		/// CheckAndConvertReadedValue with null, and only a non-empty converted value is handed to
		/// ProcessKey.
		/// </summary>
		private void ReadAttribute(XElement aNode, ExchangeTemplate.Attribute aExAttr, DynContext aDyn)
		{
			string readed = null;
			if (!CheckFilter(aExAttr.FilterImport)) return;
			if (!CheckFilter(aExAttr.FilterIn)) return;
			RealizeDynamics(aDyn);

			if (!aExAttr.Name.IsAbsent)
			{
				XAttribute attr = GetAttributeMatchingByName(aNode, aExAttr);
				if (attr != null)
				{
					fCurrentNode = attr;
					readed = attr.Value;
				}
				ExchangeTemplate.KeyInfo key = aExAttr.KeyIn;
				if (key == null) key = aExAttr.Key;

				string value;
				if (CheckAndConvertReadedValue(aExAttr, readed, out value))
				{
					if (!Stuff.IsNullOrEmpty(value))
					{
						ProcessKey(aExAttr, value, aDyn);
					}
				}
			}
		}

		/// <summary>
		/// The expression result goes to ProcessKey even when it is empty; that still sets a
		/// PropSet macro variable, but no cell is written for an empty value.
		/// </summary>
		private void ExecuteAddData(ExchangeTemplate.AddData aExData, DynContext aDyn)
		{
			if (aExData.Express != null)
			{
				string res = CalculateString(aExData.Express, "");
				ProcessKey(aExData, res, aDyn);
			}
		}

		/// <summary>
		/// fOccurs is saved and restored so a nested tag's occurrence count does not disturb the
		/// enclosing one; a tag with MaxOccurs starts counting from 0 and ReadThisElement
		/// increments it. The branch order sets priority: an input node group wins over
		/// ImportDynamic, which wins over pseudo codes, then MaxOccurs with AddDynamics, then plain
		/// MaxOccurs.
		/// </summary>
		private void ReadTag(XElement aParentNode, ExchangeTemplate.Tag aExTag, DynContext aDyn)
		{
			int origOccurs = fOccurs;
			if (!CheckFilter(aExTag.FilterImport)) return;
			if (!CheckFilter(aExTag.FilterIn)) return;

			if (aExTag.MaxOccurs != null) fOccurs = 0;
			if (aExTag.InputNodeGroup != null)
			{
				ReadDynNodes_InputNode(aParentNode, aExTag, aDyn);
			}
			else if (aExTag.ImportDynamic != 0)
			{
				ReadDynNodes_Dynamic(aParentNode, aExTag, aDyn);
			}
			else if (aExTag.PseudoCodes != null)
			{
				ReadDynNodes_Pseudo(aParentNode, aExTag, aDyn);
			}
			else if (aExTag.MaxOccurs != null && aExTag.AddDynamics == true)
			{
				// Это "нестандартная групповая динамика" - теперь она всегда групповая
				ReadDynNodes_MaxOccursWithAddDynamics(aParentNode, aExTag, aDyn);
			}
			else if (aExTag.MaxOccurs != null)
			{
				ReadDynNodes_MaxOccurs(aParentNode, aExTag, aDyn);
			}
			else
			{
				ReadNonDynamicalNode(aParentNode, aExTag, aDyn);
			}

			fOccurs = origOccurs;
		}

		/// <summary>
		/// Reads at most one child element: by the IndexName/IndexValue pair when both are set,
		/// otherwise by name; a tag with neither reads nothing.
		/// </summary>
		private void ReadNonDynamicalNode(XElement aParentNode, ExchangeTemplate.Tag aExTag, DynContext aDyn)
		{
			XElement node = null;

			if (Stuff.NotNullOrEmpty(aExTag.IndexName) && Stuff.NotNullOrEmpty(aExTag.IndexValue))
			{
				node = FindRosStatChildNode(aParentNode, aExTag);
			}
			else if (!aExTag.Name.IsAbsent)
			{
				node = GetChildElementMatchingByName(aParentNode, aExTag);
			}
			if (node != null)
			{
				fCurrentNode = node;
				ReadThisElement(node, aExTag, aDyn);
			}
		}


		/// <summary>
		/// Returns the first child whose name matches and whose IndexName attribute matches
		/// IndexValue. The element name is compared by local name when the template ignores
		/// namespaces and by full XName otherwise; the attribute is always looked up by the plain
		/// IndexName string.
		/// </summary>
		private XElement FindRosStatChildNode(XElement aParentNode, ExchangeTemplate.Tag aExTag)
		{
			if (aExTag.ParentTemplate.IgnoreNamespaces)
			{
				string searchedName = aExTag.Name.LocalName.Value;
				foreach (XElement subnode in aParentNode.Elements())
				{
					if (subnode.Name.LocalName == searchedName)
					{
						XAttribute attr = subnode.Attribute(aExTag.IndexName);
						if (attr != null && IsAttributeMatchesRosStatIndex(attr.Value, aExTag.IndexValue))
						{
							return subnode;
						}
					}
				}
			}
			else
			{
				foreach (XElement subnode in aParentNode.Elements(aExTag.Name.XName))
				{
					XAttribute attr = subnode.Attribute(aExTag.IndexName);
					if (attr != null && IsAttributeMatchesRosStatIndex(attr.Value, aExTag.IndexValue))
					{
						return subnode;
					}
				}
			}
			return null;
		}

		//  Значение индекса в узле может быть дополнено слева нулями.
		private bool IsAttributeMatchesRosStatIndex(string aAttrValue, string aSeekingValue)
		{
			// When either value is empty the match holds only if both are empty, e.g. "" against
			// "" is true and "" against "5" is false.
			if (Stuff.IsNullOrEmpty(aAttrValue) || Stuff.IsNullOrEmpty(aSeekingValue))
			{
				return Stuff.IsNullOrEmpty(aAttrValue) && Stuff.IsNullOrEmpty(aSeekingValue);
			}
			//  Первое - равенство
			if (aAttrValue == aSeekingValue) return true;

			//  Второе - когда значение в узле такое же, но дополнено слева нулями
			if (aAttrValue.Length <= aSeekingValue.Length || !aAttrValue.EndsWith(aSeekingValue, StringComparison.Ordinal))
			{
				return false;
			}
			// Every character before the matched tail must be '0': for "007" against "7" positions
			// 1 and 0 are checked and the match holds, while "107" fails at position 0.
			for (int i = aAttrValue.Length - aSeekingValue.Length - 1; i >= 0; i--)
			{
				if (aAttrValue[i] != '0')
				{
					return false;
				}
			}
			return true;
		}


		/// <summary>
		/// The occurrence counter rises once per element read under a MaxOccurs tag. Only an
		/// element without child elements contributes its own text as a value, and the template's
		/// children (attributes, computed data, subtags) are read in either case.
		/// </summary>
		private void ReadThisElement(XElement aNode, ExchangeTemplate.Tag aExTag, DynContext aDyn)
		{
			System.Xml.IXmlLineInfo prev = fCurrentNode;
			fCurrentNode = aNode;
			if (aExTag.MaxOccurs != null) ++fOccurs;

			if (!aNode.HasElements)
			{
				string readed = aNode.Value;
				string value;
				if (CheckAndConvertReadedValue(aExTag, readed, out value))
				{
					if (!Stuff.IsNullOrEmpty(value))
					{
						ProcessKey(aExTag, value, aDyn);
					}
				}
			}
			ReadNode(aNode, aExTag.Childs, aDyn);
			fCurrentNode = prev;
		}

		/// <summary>
		/// A PropSet name always receives the value as a calculator macro variable; KeyIn takes
		/// precedence over Key, and CheckForEnum runs whenever either is present.
		/// </summary>
		private void ProcessKey(ExchangeTemplate.NodeCore aExNode, string aValue, DynContext aDyn)
		{
			if (!Stuff.IsNullOrEmpty(aExNode.PropSet))
			{
				fCalculator.SetMacroVariable(aExNode.PropSet, aValue);
			}

			ExchangeTemplate.KeyInfo key = aExNode.KeyIn;
			if (key == null) key = aExNode.Key;

			if (key != null)
			{
				CheckForEnum(aExNode, aValue);
				if (key.Key != null)
				{
					// A column of 0 or an empty value writes nothing. The template key is
					// duplicated before unmasking so its masks stay intact for the next element,
					// then the copy gets the context's sheet index, row index and pseudo code.
					if (!string.IsNullOrEmpty(aValue) && key.Key.Column != 0)
					{
						CellKey finalKey = key.Key.Duplicate();
						finalKey.Unmask(aDyn.SheetIndex, aDyn.RowIndex, aDyn.PseudoCode);
						fCells.SetString(finalKey, aValue);
					}
				}
				else if (key.Expression != null)
				{
					// With no fixed cell key the key's expression is evaluated with the read value
					// instead.
					CalculateValue(key.Expression, true, aValue);
				}
			}
		}
		
		/// <summary>
		/// A missing or whitespace-only filter lets the node through; otherwise the compiled filter
		/// decides.
		/// </summary>
		private bool CheckFilter(CompiledFormula aFilterExpression)
		{
			if(aFilterExpression == null) return true;
			if(Stuff.IsNullOrWhiteSpace(aFilterExpression.FormulaText)) return true;
			return CalculateBool(aFilterExpression, false);
		}

		/// <summary>
		/// XmlResolver is null, so no external resources are fetched while parsing, and SetLineInfo
		/// keeps the positions that GetXmlPositionString reports; the name table is taken after
		/// loading, so it holds every name met in the file.
		/// </summary>
		private void OpenXDocument(string aFileName, out XDocument rDoc, out XmlNameTable rNameTable)
		{
			rDoc = null;
			rNameTable = null;
			using (XmlReader msxmlReader = new XmlTextReader(aFileName) { XmlResolver = null })
			{
				rDoc = XDocument.Load(msxmlReader, LoadOptions.SetLineInfo);
				// NameTable.Add doesn't give used name twice
				rNameTable = msxmlReader.NameTable;
			}
		}

		/// <summary>
		/// Stub progress blocks get no position updates, which also skips building the percent map.
		/// </summary>
		private bool IsRealProgress()
		{
			return fCurrentProgress != null && !fCurrentProgress.IsStub;
		}

		private void InitProgressCalculation()
		{
			if (IsRealProgress())
			{
				// The percent map covers the whole document and is built only once, before the
				// recursive read starts.
				fPercentInfo = new XmlDomPercentInfo();
				fPercentInfo.BuildInfo(fXml);
			}
		}

		private void CalculateProgress(XElement aNode)
		{
			if (IsRealProgress())
			{
				double percent = fPercentInfo.GetPercent(aNode);
				// A percent of 0 leaves the current position unchanged.
				if (percent != 0)
				{
					fCurrentProgress.Position = percent;
				}
			}
		}

		private void PostImportActions()
		{
			// Runs once after the whole tree is read. It normalizes the imported subjects,
			// replaces a Scheme month with OtherInYear when a positive year is set, and copies a
			// non-zero AccStreamType to the recognized data when that object exists.
			fCalculator.Subjects.NormalizeAfterImport();

			{
				ExchangeSubjects.Period period = fCalculator.Subjects.Doc.Period;
				if (period.Year > 0 && period.Month == B2WMonth.Scheme)
				{
					period.Month = B2WMonth.OtherInYear;
				}
			}
			if (fCalculator.Subjects.ImportedData.AccStreamType != 0 && fRData != null)
			{
				fRData.AccStreamType = fCalculator.Subjects.ImportedData.AccStreamType;
			}
		}

		/// <summary>
		/// Returns the first child with the tag's name, matching by local name when namespaces are
		/// ignored and by full XName otherwise.
		/// </summary>
		private XElement GetChildElementMatchingByName(XElement aParentNode, ExchangeTemplate.Tag aExTag)
		{
			if (aExTag.ParentTemplate.IgnoreNamespaces)
			{
				string searchedName = aExTag.Name.LocalName.Value;
				foreach (XElement subnode in aParentNode.Elements())
				{
					if (subnode.Name.LocalName == searchedName) return subnode;
				}
				return null;
			}
			else
			{
				return aParentNode.Element(aExTag.Name.XName);
			}
		}

		/// <summary>
		/// With namespaces ignored, an exact XName match is preferred; otherwise the first
		/// attribute in document order with the same local name is used.
		/// </summary>
		private XAttribute GetAttributeMatchingByName(XElement aNode, ExchangeTemplate.Attribute aExAttr)
		{
			if (aExAttr.ParentTemplate.IgnoreNamespaces)
			{
				string searchedName = aExAttr.Name.LocalName.Value;
				XAttribute attr = aNode.Attribute(aExAttr.Name.XName);
				if (attr != null) return attr;

				foreach (XAttribute subattr in aNode.Attributes())
				{
					if (subattr.Name.LocalName == searchedName) return subattr;
				}
				return null;
			}
			else
			{
				return aNode.Attribute(aExAttr.Name.XName);
			}
		}

		#endregion

		#region Dynamic nodes

		/// <summary>
		/// A child context is created for the tag, and its Type selects an analyse/execute pair:
		/// analysis fixes the dimension and starting indexes, and execution walks the matching
		/// elements. The calculator's current sheet and row indexes are passed to KeepIndexes, and
		/// the returned object is disposed when the block ends, whichever branch ran.
		/// </summary>
		private void ReadDynNodes_Dynamic(XElement aParentNode, ExchangeTemplate.Tag aExTag, DynContext aDyn)
		{
			DynContext dyn = null;
			using (fCalculator.KeepIndexes(aDyn.SheetIndex, aDyn.RowIndex))
			{
				dyn = aDyn.CreateScion(aExTag);
				switch (dyn.Type)
				{
					case ImpDynamicType.Dyn1SimpleScan:
						{
							AnalyzeDynamic1(dyn);
							ExecuteDynamic1(aParentNode, aExTag, dyn);
						}
						break;
					case ImpDynamicType.Dyn2FreeScan:
						{
							AnalyzeDynamic2(dyn);
							ExecuteDynamic2(aParentNode, aExTag, dyn);
						}
						break;
					case ImpDynamicType.ContinualScan2:
					case ImpDynamicType.ContinualScan1:
						{
							AnalyzeContinualDynamic(dyn);
							ExecuteContinualDynamic(aParentNode, aExTag, dyn);
						}
						break;
					case ImpDynamicType.Dyn4:
						LogTemplateError(ErrorLevel.Warning, "Тип динамики \"4\" считается устаревшим и не реализован.", dyn.Tag, ErrorFlags.DebugOnly);
						break;
					case ImpDynamicType.Dyn5:
						{
							AnalyzeDynamic5(dyn);
							ExecuteDynamic5(aParentNode, aExTag, dyn);
						}
						break;
					default:
						LogTemplateError(ErrorLevel.Warning, "Ошибочный тип динамики (" + ((int)dyn.Type).ToString() + ").", dyn.Tag, ErrorFlags.DebugOnly);
						break;
				}
			}
		}

		/// <summary>
		/// Returns false only when the tag has no key at all. A fixed key is used as is, and a
		/// computed key is used when it is non-empty; the other failures are logged and still
		/// return true with aDyn.Key left unchanged.
		/// </summary>
		private bool EvaluateDynKey(DynContext aDyn)
		{
			if (aDyn.Tag.Key == null)
			{
				LogTemplateError(ErrorLevel.Warning, "Отсутствует или не указан key.", aDyn.Tag, ErrorFlags.DebugOnly);
				return false;
			}
			else if (aDyn.Tag.Key.Key != null)
			{
				aDyn.Key = aDyn.Tag.Key.Key;
				return true;
			}
			else
			{
				CompiledFormula expr = aDyn.Tag.Key.Expression;
				if (expr != null)
				{
					CellKey key = CalculateCellKey(expr, aDyn.Tag);
					if (key != null && !key.IsEmpty())
					{
						aDyn.Key = key;
						return true;
					}
					else
					{
						LogTemplateError(ErrorLevel.Warning, "Ошибка параметра key (вычисляемое выражение не является ключом ячейки).", aDyn.Tag, ErrorFlags.DebugOnly);
						return true;
					}
				}
				else
				{
					LogTemplateError(ErrorLevel.Warning, "Ошибка параметра key.", aDyn.Tag, ErrorFlags.DebugOnly);
					return true;
				}
			}
		}

		/// <summary>
		/// Decides whether a type-1 dynamic scans sheets or rows from its key masks and the
		/// parent's dimension. Under a sheet-scanning parent, a key masked on both sheet and row
		/// with the parent's sheet code scans rows inside the parent's current sheet. A key masked
		/// on sheet alone must name a different sheet and scans it from 0.
		/// </summary>
		private void AnalyzeDynamic1(DynContext aDyn)
		{
			DynContext parent = aDyn.Parent;
			if (!EvaluateDynKey(aDyn)) return;

			if (!aDyn.Key.IsSheetMasked() && !aDyn.Key.IsRowMasked())
			{
				LogTemplateError(ErrorLevel.Warning, "Не указано измерение перебора динамики (листы или строки).", aDyn.Tag, ErrorFlags.DebugOnly);
				return;
			}

			switch (parent.Type)
			{
				case ImpDynamicType.Dyn1SimpleScan:
					if (parent.Dimension == ImpDynamicDimension.Sheets)
					{
						if (aDyn.Key.IsSheetMasked() && aDyn.Key.IsRowMasked())
						{
							if (aDyn.Parent.Key.Sheet != aDyn.Key.Sheet)
							{
								LogTemplateError(ErrorLevel.Warning, "Вложенный перебор 'листы/строки' предполагает совпадение кода листа с родительским тэгом.", aDyn.Tag, ErrorFlags.DebugOnly);
							}
							else
							{
								aDyn.Dimension = ImpDynamicDimension.Rows;
								aDyn.SheetIndex = parent.SheetIndex;
							}
						}
						else if (aDyn.Key.IsSheetMasked())
						{
							if (aDyn.Parent.Key.Sheet == aDyn.Key.Sheet)
							{
								LogTemplateError(ErrorLevel.Warning, "Ожидается перебор по динамическим строкам.", aDyn.Tag, ErrorFlags.DebugOnly);
							}
							else
							{
								aDyn.Dimension = ImpDynamicDimension.Sheets;
								aDyn.SheetIndex = 0;
								aDyn.RowIndex = 0;
							}
						}
						else if (aDyn.Key.IsRowMasked())
						{
							if (aDyn.Parent.Key.Sheet == aDyn.Key.Sheet)
							{
								LogTemplateError(ErrorLevel.Warning, "Ожидается перебор по динамическим листам и строкам.", aDyn.Tag, ErrorFlags.DebugOnly);
							}
							else
							{
								aDyn.Dimension = ImpDynamicDimension.Rows;
								aDyn.SheetIndex = 0;
								aDyn.RowIndex = 0;
							}
						}
						else
						{
							LogTemplateError(ErrorLevel.Warning, "Не указано измерение перебора динамики (листы или строки).", aDyn.Tag, ErrorFlags.DebugOnly);
						}
					}
					else if (parent.Dimension == ImpDynamicDimension.Rows)
					{
						// Under a row-scanning parent, rows can be scanned only on a different row
						// code, and only when the sheet is either unmasked or masked with the same
						// code as a sheet-masked parent.
						bool go = false;
						if (aDyn.Key.IsRowMasked() && parent.Key.Row != aDyn.Key.Row)
						{
							if (aDyn.Key.IsSheetMasked())
							{
								if (parent.Key.IsSheetMasked() && parent.Key.Sheet == aDyn.Key.Sheet)
								{
									go = true;
								}
							}
							else
							{
								go = true;
							}
						}
						if (go && aDyn.Key.IsRowMasked())
						{
							aDyn.Dimension = ImpDynamicDimension.Rows;
							aDyn.SheetIndex = parent.SheetIndex;
						}
						else if (parent.Parent != null && parent.Parent.Type == ImpDynamicType.Dyn1SimpleScan && parent.Parent.Dimension == ImpDynamicDimension.Sheets)
						{
							LogTemplateError(ErrorLevel.Warning, "Исчерпаны варианты перебора динамических блоков.", aDyn.Tag, ErrorFlags.DebugOnly);
						}
						else
						{
							LogTemplateError(ErrorLevel.Warning, "Ошибочная или нереализованная комбинация перебора динамики (перебор по строкам не предполагает вложенной динамики).", aDyn.Tag, ErrorFlags.DebugOnly);
						}
					}
					else
					{
						LogTemplateError(ErrorLevel.Warning, "Ошибочная или нереализованная комбинация перебора динамики.", aDyn.Tag, ErrorFlags.DebugOnly);
					}
					break;
				// Below the root or a type-2 parent, the masks alone pick the dimension. A key
				// masked on both keeps the context's current sheet index when the sheet code
				// equals the parent's and restarts at sheet 0 otherwise.
				case ImpDynamicType.None:
				case ImpDynamicType.Dyn2FreeScan:
					if (aDyn.Key.IsSheetMasked() && aDyn.Key.IsRowMasked())
					{
						if (aDyn.Key.Sheet == parent.Key.Sheet)
						{
							aDyn.Dimension = ImpDynamicDimension.Rows;
							aDyn.RowIndex = 0;
						}
						else
						{
							aDyn.Dimension = ImpDynamicDimension.Rows;
							aDyn.SheetIndex = 0;
							aDyn.RowIndex = 0;
						}
					}
					else if (aDyn.Key.IsSheetMasked())
					{
						aDyn.Dimension = ImpDynamicDimension.Sheets;
						aDyn.SheetIndex = 0;
						aDyn.RowIndex = 0;
					}
					else if (aDyn.Key.IsRowMasked())
					{
						aDyn.Dimension = ImpDynamicDimension.Rows;
						aDyn.SheetIndex = 0;
						aDyn.RowIndex = 0;
					}
					else
					{
						aDyn.SheetIndex = 0;
						aDyn.RowIndex = 0;
					}
					break;
				default:
					LogTemplateError(ErrorLevel.Warning, "Ошибочная или нереализованная комбинация перебора динамики.", aDyn.Tag, ErrorFlags.DebugOnly);
					break;
			}
		}

		private void ExecuteDynamic1(XElement aParentNode, ExchangeTemplate.Tag aExTag, DynContext aDyn)
		{
			ExecuteStandardDynamic(aParentNode, aExTag, aDyn);
		}

		/// <summary>
		/// Counters reset for type 1, continual types and tags with ResetDynCounter, while type 2
		/// carries on from earlier blocks. The first SkipOnImportCount matching elements are passed
		/// over without taking an index.
		/// </summary>
		private void ExecuteStandardDynamic(XElement aParentNode, ExchangeTemplate.Tag aExTag, DynContext aDyn)
		{
			DynState state = null;
			System.Collections.Generic.IEnumerable<XElement> subNodes = GetMatchingChildElementsForDynamics(aParentNode, aExTag);

			bool resetCount = false;
			int skipCount = aExTag.SkipOnImportCount;

			switch (aDyn.Type)
			{
				case ImpDynamicType.Dyn1SimpleScan:
					resetCount = true;
					break;
				case ImpDynamicType.ContinualScan2:
				case ImpDynamicType.ContinualScan1:
					resetCount = true;
					break;
				case ImpDynamicType.Dyn2FreeScan:
					break;
			}
			if (aExTag.ResetDynCounter) resetCount = true;

			// Each element takes the next sheet index from the per-sheet counter; for type 2 the
			// counter is first moved to its maximum.
			if (aDyn.Dimension == ImpDynamicDimension.Sheets)
			{
				state = fDynStates.GetSheetState(aDyn.Key.Sheet);
				if (resetCount)
				{
					state.ResetCount();
				}
				foreach (XElement subNode in subNodes)
				{
					if (skipCount > 0)
					{
						--skipCount;
						continue;
					}
					if (aDyn.Type == ImpDynamicType.Dyn2FreeScan)
					{
						state.SetCountToMax();
					}
					aDyn.SheetIndex = state.GetCount();
					state.IncreaseCount();
					RealizeDynamics(aDyn);
					ReadThisElement(subNode, aExTag, aDyn);
				}
			}
			else if (aDyn.Dimension == ImpDynamicDimension.Rows)
			{
				// Row counters are kept separately for each sheet code, sheet index and row code,
				// so the same row block on different sheets numbers independently.
				state = fDynStates.GetRowState(aDyn.Key.Sheet, aDyn.SheetIndex, aDyn.Key.Row);
				if (resetCount)
				{
					state.ResetCount();
					state.SetContinualMaxCount(0);
				}
				foreach (XElement subNode in subNodes)
				{
					if (skipCount > 0)
					{
						--skipCount;
						continue;
					}
					aDyn.RowIndex = state.GetCount();
					state.IncreaseCount();
					// After the first row, SkipRow extra indexes are consumed before reading: with
					// SkipRow 1 and three elements, the counter goes 0; 1 then 2; 3 then 4, so the
					// rows used are 0, 2 and 4.
					if (aExTag.SkipRow > 0 && aDyn.RowIndex > 0)
					{
						for (int i = 0; i < aExTag.SkipRow; ++i)
						{
							aDyn.RowIndex = state.GetCount();
							state.IncreaseCount();
						}
					}
					// The continual maximum starts at the row count; with PutXxx, nested continual
					// dynamics may raise it, and the counter then jumps to it. Example: the
					// element on row 0 leaves the count at 1, children fill rows 0 to 2 and raise
					// the maximum to 3, so the next element starts on row 3.
					state.SetContinualMaxCount(state.GetCount());
					if (aExTag.PutXxx)
					{
						// The element's row is saved so nested continual dynamics with GetXxx can
						// start on it.
						aDyn.SavedRowIndex = aDyn.RowIndex;
					}
					RealizeDynamics(aDyn);
					ReadThisElement(subNode, aExTag, aDyn);
					if (aExTag.PutXxx && state.GetContinualMaxCount() > state.GetCount())
					{
						state.SetCount(state.GetContinualMaxCount());
					}
				}
			}
		}

		/// <summary>
		/// Both masks give a row scan that keeps the current sheet index, which ExecuteDynamic2
		/// then settles. A sheet-only mask scans sheets from 0, and a row-only mask restarts the
		/// sheet index only when its sheet code differs from the parent's.
		/// </summary>
		private void AnalyzeDynamic2(DynContext aDyn)
		{
			DynContext parent = aDyn.Parent;
			if (!EvaluateDynKey(aDyn)) return;

			if (!aDyn.Key.IsSheetMasked() && !aDyn.Key.IsRowMasked())
			{
				LogTemplateError(ErrorLevel.Warning, "Не указано измерение перебора динамики (листы или строки).", aDyn.Tag, ErrorFlags.DebugOnly);
				return;
			}

			if (aDyn.Key.IsSheetMasked() && aDyn.Key.IsRowMasked())
			{
				aDyn.Dimension = ImpDynamicDimension.Rows;
			}
			else if (aDyn.Key.IsSheetMasked())
			{
				aDyn.Dimension = ImpDynamicDimension.Sheets;
				aDyn.SheetIndex = 0;
				aDyn.RowIndex = 0;
			}
			else if (aDyn.Key.IsRowMasked())
			{
				aDyn.Dimension = ImpDynamicDimension.Rows;
				if (aDyn.Key.Sheet != parent.Key.Sheet)
				{
					aDyn.SheetIndex = 0;
				}
				aDyn.RowIndex = 0;
			}
		}

		/// <summary>
		/// For a key masked on both sheet and row, the whole block gets one sheet: the parent's
		/// when the sheet codes match, otherwise the next free index from the sheet counter, which
		/// is consumed here.
		/// </summary>
		private void ExecuteDynamic2(XElement aParentNode, ExchangeTemplate.Tag aExTag, DynContext aDyn)
		{
			DynState state = null;
			if (aDyn.Key.IsSheetMasked() && aDyn.Key.IsRowMasked())
			{
				if (aDyn.Parent != null && aDyn.Parent.Key != null && aDyn.Parent.Key.Sheet == aDyn.Key.Sheet)
				{
					aDyn.SheetIndex = aDyn.Parent.SheetIndex;
				}
				else
				{
					state = fDynStates.GetSheetState(aDyn.Key.Sheet);
					aDyn.SheetIndex = state.GetCount();
					state.IncreaseCount();
					state = null;
				}
			}
			ExecuteStandardDynamic(aParentNode, aExTag, aDyn);
		}

		/// <summary>
		/// Type 5 always scans rows: on the parent's current sheet when the sheet is masked with
		/// the same code, or on sheet 0 when the sheet is not masked.
		/// </summary>
		private void AnalyzeDynamic5(DynContext aDyn)
		{
			DynContext parent = aDyn.Parent;
			if (!EvaluateDynKey(aDyn)) return;

			if (!aDyn.Key.IsRowMasked())
			{
				LogTemplateError(ErrorLevel.Warning, "Тип динамики \"5\" предполагает перебор по строкам.", aDyn.Tag, ErrorFlags.DebugOnly);
				return;
			}
			if (aDyn.Key.IsSheetMasked())
			{
				if (aDyn.Key.Sheet != parent.Key.Sheet)
				{
					LogTemplateError(ErrorLevel.Warning, "Тип динамики \"5\", применяющийся на динамическом листе, предполагает перебор на том же динамическом листе, что и родительский динамический тэг.", aDyn.Tag, ErrorFlags.DebugOnly);
					return;
				}
				aDyn.SheetIndex = parent.SheetIndex;
			}
			else
			{
				aDyn.SheetIndex = 0;
			}
			aDyn.Dimension = ImpDynamicDimension.Rows;
		}

		private void ExecuteDynamic5(XElement aParentNode, ExchangeTemplate.Tag aExTag, DynContext aDyn)
		{
			ExecuteStandardDynamic(aParentNode, aExTag, aDyn);
		}

		/// <summary>
		/// Under the root context the dynamic is flagged to create fake row dynamics and falls into
		/// the row checks with sheet 0. Under types 1, 2, -1 and -2 the key must mask rows and
		/// match the parent's key except for the column, and the parent's sheet index is kept.
		/// </summary>
		private void AnalyzeContinualDynamic(DynContext aDyn)
		{
			DynContext parent = aDyn.Parent;
			if (!EvaluateDynKey(aDyn)) return;
			
			switch (parent.Type)
			{
				case ImpDynamicType.None:
					aDyn.CreateFakeRowDynamic = true;
					goto case ImpDynamicType.ContinualScan2;
				
				default:
					LogTemplateError(ErrorLevel.Warning, "Динамика -1, -2 должна быть вложена в динамику 1, 2, -1 или -2.", aDyn.Tag, ErrorFlags.DebugOnly);
					break;
				
				case ImpDynamicType.ContinualScan2:
				case ImpDynamicType.ContinualScan1:
				case ImpDynamicType.Dyn1SimpleScan:
				case ImpDynamicType.Dyn2FreeScan:
					if (!aDyn.Key.IsRowMasked())
					{
						LogTemplateError(ErrorLevel.Warning, "Динамика -1, -2 должна перебирать строки.", aDyn.Tag, ErrorFlags.DebugOnly);
						return;
					}
					if (!aDyn.CreateFakeRowDynamic && parent.Key != null)
					{
						if (aDyn.Key.Sheet != parent.Key.Sheet || aDyn.Key.SheetIndex != parent.Key.SheetIndex ||
							aDyn.Key.Row != parent.Key.Row || aDyn.Key.RowIndex != parent.Key.RowIndex)
						{
							LogTemplateError(ErrorLevel.Warning, "Ключ динамики -1, -2 должен совпадать с ключом родительской динамики (без учета столбцов).", aDyn.Tag, ErrorFlags.DebugOnly);
							return;
						}
					}
					aDyn.Dimension = ImpDynamicDimension.Rows;
					if (!aDyn.CreateFakeRowDynamic)
					{
						aDyn.SheetIndex = parent.SheetIndex;
					}
					else
					{
						aDyn.SheetIndex = 0;
					}
					break;
			}
		}

		/// <summary>
		/// The first row depends on the counter. An empty counter starts at 0 and takes that row.
		/// Otherwise GetXxx uses the saved row index, ContinualDynInUp reuses the last row, and
		/// anything else starts at the next free row. Example: count 3 with ContinualDynInUp and
		/// two elements gives rows 2 and 3 and leaves the count at 4.
		/// </summary>
		private void ExecuteContinualDynamic(XElement aParentNode, ExchangeTemplate.Tag aExTag, DynContext aDyn)
		{
			if (aDyn.Dimension == ImpDynamicDimension.Rows)
			{
				bool skipRow = false;
				DynState state = fDynStates.GetRowState(aDyn.Key.Sheet, aDyn.SheetIndex, aDyn.Key.Row);
				int index;
				if (state.GetCount() > 0)
				{
					if (aExTag.GetXxx)
						index = aDyn.SavedRowIndex;
					else if (aDyn.Tag.ContinualDynInUp)
						index = state.GetCount() - 1;
					else
						index = state.GetCount();
				}
				else
				{
					index = 0;
					state.IncreaseCount();
				}
				System.Collections.Generic.IEnumerable<XElement> subNodes = GetMatchingChildElementsForDynamics(aParentNode, aExTag);
				skipRow = true;
				foreach (XElement subNode in subNodes)
				{
					// Only elements after the first may jump past rows already taken by nested
					// continual dynamics and then skip SkipRow extra rows; the first element
					// always uses the starting index.
					if (!skipRow)
					{
						if (aExTag.HasContinualDynChilds && !aExTag.GetXxx && index < state.GetContinualMaxCount())
						{
							index = state.GetContinualMaxCount();
						}
						if (aExTag.SkipRow > 0)
						{
							for (int i = 0; i < aExTag.SkipRow; ++i) 
							{
								++index;
							}
						}
					}
					skipRow = false;
					aDyn.RowIndex = index;
					// The counter and the continual maximum only grow, so reusing an existing row
					// never shrinks them.
					if (state.GetCount() < index + 1)
					{
						state.SetCount(index + 1);
					}
					if (state.GetContinualMaxCount() < index + 1)
					{
						state.SetContinualMaxCount(index + 1);
					}
					++index;
					if (aExTag.PutXxx)
					{
						aDyn.SavedRowIndex = aDyn.RowIndex;
					}
					RealizeDynamics(aDyn);
					ReadThisElement(subNode, aExTag, aDyn);
				}
			}
			else
			{
				ExecuteStandardDynamic(aParentNode, aExTag, aDyn);
			}
		}

		/// <summary>
		/// A row-masked key turns the tag into a row dynamic read by the standard routine;
		/// otherwise every matching element is read with the new child context.
		/// </summary>
		private void ReadDynNodes_MaxOccursWithAddDynamics(XElement aParentNode, ExchangeTemplate.Tag aExTag, DynContext aDyn)
		{
			DynContext dyn = null;
			using (fCalculator.KeepIndexes(aDyn.SheetIndex, aDyn.RowIndex))
			{
				dyn = aDyn.CreateScion(aExTag);
				AnalyzeMaxOccursWithAddDynamic(dyn);
				if (dyn.Type == ImpDynamicType.MaxOccursWithAddDynamic)
				{
					ExecuteMaxOccursWithAddDynamic(aParentNode, aExTag, dyn);
				}
				else
				{
					ReadDynNodes_MaxOccurs(aParentNode, aExTag, dyn);
				}
			}
		}

		private void AnalyzeMaxOccursWithAddDynamic(DynContext aDyn)
		{
			if (!EvaluateDynKey(aDyn)) return;
			if (aDyn.Key.IsRowMasked())
			{
				aDyn.Type = ImpDynamicType.MaxOccursWithAddDynamic;
				aDyn.Dimension = ImpDynamicDimension.Rows;
				aDyn.SheetIndex = (aDyn.Parent != null ? aDyn.Parent.SheetIndex : 0);
			}
		}

		private void ExecuteMaxOccursWithAddDynamic(XElement aParentNode, ExchangeTemplate.Tag aExTag, DynContext aDyn)
		{
			ExecuteStandardDynamic(aParentNode, aExTag, aDyn);
		}

		private void ReadDynNodes_Pseudo(XElement aParentNode, ExchangeTemplate.Tag aExTag, DynContext aDyn)
		{
			DynContext dyn = null;
			using (fCalculator.KeepIndexes(aDyn.SheetIndex, aDyn.RowIndex))
			{
				dyn = aDyn.CreateScion(aExTag);
				AnalyzePseudoDynamic(dyn);
				ExecutePseudoDynamic(aParentNode, aExTag, dyn);
			}
		}

		/// <summary>
		/// Pseudo dynamics number elements from 1, and each element takes the matching pseudo code.
		/// </summary>
		private void AnalyzePseudoDynamic(DynContext aDyn)
		{
			DynContext parent = aDyn.Parent;
			aDyn.Type = ImpDynamicType.Pseudo;
			aDyn.Dimension = ImpDynamicDimension.Pseudo;
			aDyn.PseudoNum = 0;
			aDyn.PseudoCode = 0;
		}

		private void ExecutePseudoDynamic(XElement aParentNode, ExchangeTemplate.Tag aExTag, DynContext aDyn)
		{
			System.Collections.Generic.IEnumerable<XElement> subNodes = GetMatchingChildElementsForDynamics(aParentNode, aExTag);
			foreach (XElement subNode in subNodes)
			{
				++aDyn.PseudoNum;
				// Elements beyond the number of pseudo codes are ignored: with three codes and
				// five elements, the loop stops at the fourth.
				if (aDyn.PseudoNum > aDyn.Tag.PseudoCodes.Length) break;
				aDyn.PseudoCode = aDyn.Tag.GetPseudoCode(aDyn.PseudoNum);
				RealizeDynamics(aDyn);
				ReadThisElement(subNode, aExTag, aDyn);
			}
		}

		/// <summary>
		/// Every matching element is read with the same context; the occurrence counter rises in
		/// ReadThisElement.
		/// </summary>
		private void ReadDynNodes_MaxOccurs(XElement aParentNode, ExchangeTemplate.Tag aExTag, DynContext aDyn)
		{
			System.Collections.Generic.IEnumerable<XElement> subNodes = GetMatchingChildElementsForDynamics(aParentNode, aExTag);
			foreach (XElement subNode in subNodes)
			{
				ReadThisElement(subNode, aExTag, aDyn);
			}
		}


		private void ReadDynNodes_InputNode(XElement aParentNode, ExchangeTemplate.Tag aExTag, DynContext aDyn)
		{
			// Only the group's first tag reads, so the group's elements are consumed once. The
			// i-th matching element goes to IndexedTags[i] and the rest go to NonIndexedTag when
			// one exists; with two indexed tags and five elements, elements 3 to 5 are read as
			// non-indexed, and without NonIndexedTag they are skipped.
			if (!aExTag.IsFirstInInputNodeGroup) return;
			ExchangeTemplate.InputNodeGroup ing = aExTag.InputNodeGroup;
			System.Collections.Generic.IEnumerable<XElement> subNodes = GetMatchingChildElementsForDynamics(aParentNode, aExTag);

			int count = -1;
			ExchangeTemplate.Tag tag;
			using (var savedIndexesKeeper = fCalculator.KeepIndexes(aDyn.SheetIndex, aDyn.RowIndex))
			{
				DynContext nonIndexedDyn;
				if (ing.NonIndexedTag != null)
				{
					nonIndexedDyn = aDyn.CreateScion(ing.NonIndexedTag);
					AnalyseNonIndexedInputNodeDynamics(nonIndexedDyn);
				}
				else
				{
					nonIndexedDyn = aDyn;
				}

				foreach (XElement node in subNodes)
				{
					tag = null;
					++count;
					if (count < ing.IndexedTags.Count)
					{
						tag = ing.IndexedTags[count];
					}

					if (tag != null)
					{
						ReadThisElement(node, tag, nonIndexedDyn);
					}
					else if (ing.NonIndexedTag != null)
					{
						ExecuteNonIndexedInputNode(node, ing.NonIndexedTag, nonIndexedDyn);
					}
				}
			}
		}

		/// <summary>
		/// Only type 1 is analysed; any other type becomes None, so ExecuteNonIndexedInputNode
		/// reads nothing for those elements.
		/// </summary>
		private void AnalyseNonIndexedInputNodeDynamics(DynContext aDyn)
		{
			ImpDynamicType originalType = aDyn.Type;
			switch (aDyn.Type)
			{
				case ImpDynamicType.Dyn1SimpleScan:
					AnalyzeDynamic1(aDyn);
					break;
				default:
					aDyn.Type = ImpDynamicType.None;
					LogTemplateError(ErrorLevel.Warning, "Тип динамики \"" + originalType.ToString() + "\" в input_node пока не реализован.", aDyn.Tag, ErrorFlags.DebugOnly);
					break;
			}
		}

		/// <summary>
		/// Each call takes exactly one index from the sheet or row counter for one element;
		/// counters are never reset here.
		/// </summary>
		private void ExecuteNonIndexedInputNode(XElement aNode, ExchangeTemplate.Tag aExTag, DynContext aDyn)
		{
			DynState state = null;

			switch (aDyn.Type)
			{
				case ImpDynamicType.Dyn1SimpleScan:
					if (aDyn.Dimension == ImpDynamicDimension.Sheets)
					{
						state = fDynStates.GetSheetState(aDyn.Key.Sheet);
						aDyn.SheetIndex = state.GetCount();
						state.IncreaseCount();
						RealizeDynamics(aDyn);
						ReadThisElement(aNode, aExTag, aDyn);
					}
					else if (aDyn.Dimension == ImpDynamicDimension.Rows)
					{
						state = fDynStates.GetRowState(aDyn.Key.Sheet, aDyn.SheetIndex, aDyn.Key.Row);
						aDyn.RowIndex = state.GetCount();
						state.IncreaseCount();
						RealizeDynamics(aDyn);
						ReadThisElement(aNode, aExTag, aDyn);
					}
					break;
			}
		}

		/// <summary>
		/// Возвращает подходящие для динамики узлы; пространство имен учитывается или игнорируется по настройке шаблона.
		/// Учитывает те случаи, когда узлы РА-СтатОтчет могут содержать атрибуты со странными именами.
		/// </summary>
		private System.Collections.Generic.IEnumerable<XElement> GetMatchingChildElementsForDynamics(XElement aParentNode, ExchangeTemplate.Tag aExTag)
		{
			// The IndexName/IndexValue filter applies only when both are set; the helpers use
			// yield, so matching happens lazily as the caller enumerates.
			if (Stuff.IsNullOrEmpty(aExTag.IndexName) || Stuff.IsNullOrEmpty(aExTag.IndexValue))
			{
				if (aExTag.ParentTemplate.IgnoreNamespaces)
				{
					return GetChildElementsMatchingByName_IgnoreNamespace(aParentNode, aExTag);
				}
				else
				{
					return aParentNode.Elements(aExTag.Name.XName);
				}
			}
			else
			{
				if (aExTag.ParentTemplate.IgnoreNamespaces)
				{
					return GetMatchingRosStatChildElements_IgnoreNamespace(aParentNode, aExTag);
				}
				else
				{
					return GetMatchingRosStatChildElements_WithNamespace(aParentNode, aExTag);
				}
			}
		}

		private System.Collections.Generic.IEnumerable<XElement> GetChildElementsMatchingByName_IgnoreNamespace(XElement aParentNode, ExchangeTemplate.Tag aExTag)
		{
			string searchedName = aExTag.Name.LocalName.Value;
			foreach (XElement subnode in aParentNode.Elements())
			{
				// Matches by local name only, in document order.
				if (subnode.Name.LocalName == searchedName) yield return subnode;
			}
		}
		private System.Collections.Generic.IEnumerable<XElement> GetMatchingRosStatChildElements_WithNamespace(XElement aParentNode, ExchangeTemplate.Tag aExTag)
		{
			string searchedIndexName = aExTag.IndexName;
			string searchedIndexValue = aExTag.IndexValue;
			XAttribute attr;
			foreach (XElement subnode in aParentNode.Elements(aExTag.Name.XName))
			{
				// The index attribute is looked up by its plain name, so only an attribute without
				// a namespace matches.
				attr = subnode.Attribute(searchedIndexName);
				if (attr != null && IsAttributeMatchesRosStatIndex(attr.Value, searchedIndexValue))
				{
					yield return subnode;
				}
			}
		}

		private System.Collections.Generic.IEnumerable<XElement> GetMatchingRosStatChildElements_IgnoreNamespace(XElement aParentNode, ExchangeTemplate.Tag aExTag)
		{
			string searchedIndexName = aExTag.IndexName;
			string searchedIndexValue = aExTag.IndexValue;
			string searchedName = aExTag.Name.LocalName.Value;

			XAttribute attr;
			foreach (XElement subnode in aParentNode.Elements())
			{
				if (subnode.Name.LocalName == searchedName)
				{
					attr = subnode.Attribute(searchedIndexName);
					if (attr != null && IsAttributeMatchesRosStatIndex(attr.Value, searchedIndexValue))
					{
						yield return subnode;
					}
				}
			}
		}
		#endregion

		#region Fields

		/// <summary>
		/// Holds the loaded document only during ImportFileToStorage; it is null at other times.
		/// </summary>
		private XDocument fXml;
		private XmlNamespaceManager fNsManager;
		/// <summary>
		/// Typed as IXmlLineInfo so it can point at either an element or an attribute when
		/// positions are reported.
		/// </summary>
		private System.Xml.IXmlLineInfo fCurrentNode;

		/// <summary>
		/// Built only when real progress is shown.
		/// </summary>
		private XmlDomPercentInfo fPercentInfo;
		/// <summary>
		/// Shared by all dynamic tags of this importer, so counters persist across sibling and
		/// repeated blocks unless a reset is requested.
		/// </summary>
		private DynStates fDynStates;
		
		private IProgressBlock fCurrentProgress;

		#endregion
	}
}
