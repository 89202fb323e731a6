/*
 * Builds an .xlsx workbook from a report document. A constructor creates the package, the workbook
 * part, the shared stylesheet and an empty Sheets element. Parse then walks the report's visible
 * parts and, for each one, builds a SheetNfo, adds a worksheet and fills it. The shNames list
 * keeps sheet names unique and within 31 characters, and a counter supplies sheet ids. Parse
 * disposes the package and clears xlDoc, so only the first call writes anything. Static helpers
 * build the target file name.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DrasaVex.Client.Exchange.DataManager.DocManager;
using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Client.Exchange.Excel.Doc716;
using DrasaVex.Client.Exchange.Excel.Doc777;
using DrasaVex.Client.Exchange.Excel.pageProps;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.CoreLib.Xml;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace DrasaVex.Client.Exchange.Excel
{
	/// <summary>
	/// Формирование документа на основе данных докуменита & шаблона 
	/// </summary>
	internal class xlDocument
	{
		#region static
		/// <summary>
		/// Built lazily by validFileName from the invChars pattern.
		/// </summary>
		private static Regex rx;

		/// <summary>
		/// Создание полного имени файла excel выгрузки
		/// </summary>
		/// <param name="aPath">Полный путь к папке</param>
		/// <param name="aDocName">Имя документа</param>
		/// <returns>полное имя для создаваемого файла</returns>
		public static string createXLFullPath(string aPath, string aDocName)
		{
			// For example, aPath "out" and aDocName "Report_№_5" give "out\Report_№_5.xlsx" on
			// Windows.
			return Path.Combine(aPath, aDocName + ".xlsx");
		}

		/// <summary>
		/// Создание имени документа для выгрузки по данным документа (заглавие+номер)
		/// </summary>
		/// <param name="aDocName">Заглавие</param>
		/// <param name="aDocNo">Номер</param>
		/// <returns>Полное имя для создаваемого файла</returns>
		public static string createDocName(string aDocName, string aDocNo)
		{
			// Spaces, including the ones around "№", become underscores. Both the title and aDocNo
			// are cleaned of invalid characters.
			return validFileName(aDocName + " № " + aDocNo).Replace(' ', '_');
		}
		/// <summary>
		/// Replaces every match of the invalid-file-name character class with "_". Regex.Replace
		/// throws ArgumentNullException when fileName is null.
		/// </summary>
		public static string validFileName(string fileName)
		{
			if (null == rx)
				rx = new Regex(invChars);
			return rx.Replace(fileName, "_");
		}
		#endregion
		#region fields
		private Guid docID;
		private DocumentFormat.OpenXml.Packaging.SpreadsheetDocument xlDoc = null;
		private DocMan docManager = null;
		/// <summary>
		/// Every sheet name given out so far. getSheetName matches names exactly, while
		/// getSubSheetName ignores case.
		/// </summary>
		private IList<string> shNames = new List<string>();
		private SheetNfo.Message msgContainer;
		/// <summary>
		/// Receives each SheetNfo made by createSheetInfo.
		/// </summary>
		protected IList<SheetNfo> SheetInfos = new List<SheetNfo>();
		/// <summary>
		/// When this is null or empty, internalParse2 exports every visible part. Otherwise it
		/// exports only parts whose KeyTemplate appears in this list.
		/// </summary>
		private readonly IList<IB2ReportPart> reportParts;
		private readonly bool bigDataExtendedFormat;
		private B2Report b2Document;
		#endregion
		#region constructors
		/// <summary>
		/// Создание класса для формирования документа дя фильрации секций.
		/// </summary>
		/// <param name="bigDataExtendedFormat">Признак расширенного илм календарного формата выгрузки для 830.16</param>
		/// <param name="parts">Список получателей линейных данных, для фильрации секций</param>
		/// <param name="docID"> Идентификатор документа</param>
		/// <param name="docPath">Путь  к документу</param>
		/// <param name="msgTranslator">Локализация сообщений</param>
		public xlDocument(bool bigDataExtendedFormat, IList<IB2ReportPart> parts, Guid docID, string docPath, SheetNfo.Message msgTranslator)
			: this(docID, docPath, msgTranslator)
		{
			reportParts = parts;
			this.bigDataExtendedFormat = bigDataExtendedFormat;
		}

		/// <summary>
		/// Создание класса для формирования документа для полной выгрузки документа
		/// </summary>
		/// <param name="docID"> Идентификатор документа</param>
		/// <param name="docPath">Путь  к документу</param>
		/// <param name="msgTranslator">Локализация сообщений</param>
		public xlDocument(Guid docID, string docPath, SheetNfo.Message msgTranslator)
		{
			this.docID = docID;

			msgContainer = msgTranslator;
			// The report comes from DocMan for this docID, and the same DocMan is handed to each
			// SheetNfo and form-specific part.
			docManager = new DocMan(this.docID, false);
			b2Document = docManager.B2Report;
			xlDoc = SpreadsheetDocument.Create(docPath, SpreadsheetDocumentType.Workbook);
			WorkbookPart wbp = xlDoc.AddWorkbookPart();
			wbp.Workbook = new Workbook();
			WorkbookStylesPart wbsp = xlDoc.WorkbookPart.AddNewPart<WorkbookStylesPart>();
			wbsp.Stylesheet = styler.masterStyleSheet;
			// This Sheets element has to exist because newXlSheet and getNewLargeXlSheet find it
			// with First<Sheets>(), which throws when it is absent.
			Sheets sheets = wbp.Workbook.AppendChild(new Sheets());
		}

		/// <summary>
		/// Uses a report that is already loaded. docManager and msgContainer stay null, docID stays
		/// Guid.Empty, and reportParts is null, so all visible parts are exported.
		/// </summary>
		public xlDocument(B2Report document, string docPath)
		{
			b2Document = document;
			xlDoc = SpreadsheetDocument.Create(docPath, SpreadsheetDocumentType.Workbook);
			WorkbookPart wbp = xlDoc.AddWorkbookPart();
			wbp.Workbook = new Workbook();
			WorkbookStylesPart wbsp = xlDoc.WorkbookPart.AddNewPart<WorkbookStylesPart>();
			wbsp.Stylesheet = styler.masterStyleSheet;
			Sheets sheets = wbp.Workbook.AppendChild(new Sheets());
		}
		#endregion

		/// <summary>
		/// The base name comes from the part's OriginCaption. On a clash a counter is appended, for
		/// example "Data" becomes "Data1".
		/// </summary>
		private string getSheetName<TPart>(TPart part, List<TPart> parts = null) where TPart : IB2Control
		{
			var sheetName = ExcelUtils.xlSheetName((part as IB2ReportPart).OriginCaption);
			int i = 0;
			while (null != shNames.FirstOrDefault(l => l.Equals(sheetName)))
			{
				++i;
				var lengthCounter = i.ToString().Length;
				var lengthName = sheetName.Length;
				if (lengthName + lengthCounter > 31)
				{
					// Trims the end so the name plus the counter stays at 31 characters: a
					// 31-character name with i = 1 loses its last character and gains "1".
					sheetName = sheetName.Remove(31 - lengthCounter, lengthCounter);
					sheetName = sheetName + i.ToString();
				}
				else
				{
					sheetName = sheetName + i.ToString();
				}
			}
			shNames.Add(sheetName);
			return sheetName;
		}

		/// <summary>
		/// The form number can replace _part with a form-specific part, but the sheet name is
		/// always taken from the original _part.
		/// </summary>
		private SheetNfo createSheetInfo(B2Report document, IB2Control _part, string dbName = null, string tableNo = null, bool extBigData = false)
		{
			int formNo = figureFormNo(document);
			var nfo = new SheetNfo()
			{
				docMan = docManager,
				docID = docID,
				Msg = msgContainer,
				dbName = dbName,
				tableNo = tableNo,
				part = getPart(formNo, _part),
				sheetName = getSheetName(_part),
				isNative = getIsNative(formNo, _part),
				SAX = getIsSAX(_part),
				bigDataExtendedFormat = extBigData,
			};
			SheetInfos.Add(nfo);
			return nfo;
		}

		public void Parse()
		{
			// Later calls find xlDoc null and do nothing. The using block saves and closes the
			// package even if parsing throws.
			if (null != xlDoc)
			{
				using (xlDoc)
				{
					internalParse2();
				}
				xlDoc = null;
			}
		}

		private void internalParse2()
		{
			foreach (var part in b2Document.AllParts.Where(w => w.IsVisible && (!(reportParts != null && reportParts.Any()) || reportParts.Select(rp => rp.KeyTemplate).Contains(w.KeyTemplate))))
			{
				switch (part.PartType)
				{
					case PartEngineType.Std:
						// SAX parts get a bare worksheet part with no Columns or SheetData, and
						// the same xlSheetParser then fills it.
						SheetNfo nfo = createSheetInfo(b2Document, part as B2ReportPart, extBigData: bigDataExtendedFormat);
						if (nfo.SAX)
							newLargeXlSheet(nfo);
						else
							newXlSheet(nfo);
						parseSheet(nfo);
						break;
					case PartEngineType.Big:
						// DbName and TableNo are fetched through the Csla DataPortal for every Big
						// part. No worksheet is created here: the parser asks for sheets through
						// onNewLargeSheet.
						var docInfo = Csla.DataPortal.Fetch<DrasaVex.Domain.Document.Info.DocumentInfo>(new DrasaVex.Domain.Document.Criteria.DocumentInfoCriteria(docID, false));
						string dbName = docInfo.DbName;
						string tableNo = docInfo.TableNo;
						nfo = createSheetInfo(b2Document, part as B2ReportBigPart, dbName, tableNo, bigDataExtendedFormat);
						nfo.onNewLargeSheet = getNewLargeXlSheet;
						parseLargeSheet(nfo);
						break;
					case PartEngineType.Crs:
						nfo = createSheetInfo(b2Document, part as B2CrsPart);
						newXlSheet(nfo);
						parseSheet(nfo);
						break;
					// Part types not listed here produce no sheet.
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Returns the template's "report" attribute as an int, so report="716" gives 716. It
		/// returns 0 when the document, the template or the attribute is missing, or when the value
		/// is not numeric.
		/// </summary>
		private int figureFormNo(B2Report document)
		{
			if (null != document && null != document.TemplateB2N && document.TemplateB2N.HasAttribute("report"))
			{
				XAttribute xa = document.TemplateB2N.Attribute("report");
				int x;
				if (int.TryParse(xa.Value, out x))
					return x;
			}
			return 0;
		}

		/// <summary>
		/// A part is wrapped only for forms 716 and 777, and only when the form's thisIsIt
		/// recognises it. In every other case the part is returned unchanged.
		/// </summary>
		private IB2Control getPart(int formNo, IB2Control part)
		{
			if (!getIsNative(formNo, part))
				switch (formNo)
				{
					case 716:
						return new Form716Part03(docManager, part).B2ReportPart;
					case 777:
						return new Form777Part03(docManager, part).B2ReportPart;
					default:
						return part;
				}
			return part;
		}

		/// <summary>
		/// Big parts always count as SAX, XL parts use their own SAX flag, and all other parts are
		/// not SAX.
		/// </summary>
		private bool getIsSAX(IB2Control part)
		{
			if (part is B2ReportBigPart)
				return true;
			ExcelReport.XLReportPart xlPart = part as ExcelReport.XLReportPart;
			return null != xlPart && xlPart.SAX;
		}

		/// <summary>
		/// Only forms 716 and 777 can make a part non-native. For any other formNo the result is
		/// true.
		/// </summary>
		private bool getIsNative(int formNo, IB2Control part)
		{
			bool retval = true;
			switch (formNo)
			{
				case 716: retval = !Form716Part03.thisIsIt(part); break;
				case 777: retval = !Form777Part03.thisIsIt(part); break;
				default: break;
			}
			return retval;
		}

		private uint _sheetID = 0;
		/// <summary>
		/// Ids start at 1 and rise by one for each sheet in this workbook, with no reuse.
		/// </summary>
		private uint genSheetID()
		{
			return ++_sheetID;
		}

		private void newXlSheet(SheetNfo nfo)
		{
			WorksheetPart wsp = xlDoc.WorkbookPart.AddNewPart<WorksheetPart>();
			wsp.Worksheet = new Worksheet();
			Sheets sheets = xlDoc.WorkbookPart.Workbook.ChildElements.First<Sheets>();
			Sheet sheet = new Sheet()
			{
				Id = xlDoc.WorkbookPart.GetIdOfPart(wsp),
				SheetId = genSheetID(),
				Name = nfo.sheetName,
			};
			sheets.AppendChild(sheet);
			// Columns is appended before SheetData because the worksheet schema requires cols to
			// precede sheetData.
			Columns columns = wsp.Worksheet.AppendChild(new Columns());
			SheetData sd = wsp.Worksheet.AppendChild(new SheetData());
			nfo.infoSheet = new infoXlSheet(wsp, sheet);
			FormCRS.CRSReportPart rs = nfo.part as FormCRS.CRSReportPart;
			// Page settings apply only to CRS parts.
			if (null != rs)
			{
				PageProps.assignProps(wsp.Worksheet, rs.xlPageProps);
			}
		}

		/// <summary>
		/// Sub-sheets after the first get " лист N" added, with N = subSheetNo + 1, so subSheetNo 1
		/// gives "... лист 2". The base name is cut so the result stays within 31 characters,
		/// and a counter is added if the name is already taken.
		/// </summary>
		public infoXlSheet getNewLargeXlSheet(string sheetName, int subSheetNo = 0)
		{
			// No Worksheet element is created here. The caller fills the part through the returned
			// infoXlSheet.
			WorksheetPart wsp = xlDoc.WorkbookPart.AddNewPart<WorksheetPart>();
			Sheets sheets = xlDoc.WorkbookPart.Workbook.ChildElements.First<Sheets>();
			Sheet sheet = new Sheet()
			{
				Id = xlDoc.WorkbookPart.GetIdOfPart(wsp),
				SheetId = genSheetID(),
				Name = subSheetNo == 0 ? sheetName : getSubSheetName(sheetName, " лист " + (subSheetNo + 1)),
			};
			sheets.AppendChild(sheet);
			return new infoXlSheet(wsp, sheet);
		}

		/// <summary>
		/// For example, a 30-character name with " лист 2" (7 characters) keeps its first 24
		/// characters and becomes 31 long. If that name is taken, the tail becomes " лист 2_1" and
		/// 22 characters are kept.
		/// </summary>
		private string getSubSheetName(string sheetName, string suffix)
		{
			string name = sheetName.Substring(0, Math.Min(sheetName.Length, 31 - suffix.Length)) + suffix;
			for (int i = 1; shNames.Contains(name, StringComparer.OrdinalIgnoreCase); ++i)
			{
				string tail = suffix + "_" + i;
				name = sheetName.Substring(0, Math.Min(sheetName.Length, 31 - tail.Length)) + tail;
			}
			shNames.Add(name);
			return name;
		}

		private void newLargeXlSheet(SheetNfo nfo)
		{
			nfo.infoSheet = getNewLargeXlSheet(nfo.sheetName);
		}

		Styler _styler;
		/// <summary>
		/// One Styler2 instance provides both the workbook stylesheet and the styles passed to each
		/// xlSheetParser, so the parsers and the stylesheet work from the same instance.
		/// </summary>
		private Styler styler
		{
			get
			{
				if (null == _styler)
				{
					_styler = new Styler2();
				}
				return _styler;
			}
		}

		private void parseSheet(SheetNfo nfo)
		{
			xlSheetParser dataParser = new xlSheetParser(nfo, styler);
			dataParser.fill();
		}

		/// <summary>
		/// Large parts are filled by the parser their SheetNfo carries, not by xlSheetParser.
		/// </summary>
		private void parseLargeSheet(SheetNfo nfo)
		{
			nfo.parcer.fillLarge();
		}

		/// <summary>
		/// A character class made of the platform's invalid file-name characters plus the
		/// backslash.
		/// </summary>
		private static string invChars = string.Format(@"[\{0}\\]", string.Join("", Path.GetInvalidFileNameChars()));
	}
}
