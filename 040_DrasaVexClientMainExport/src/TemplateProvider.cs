/*
 * Locates template files under the application's startup folder and decides which exchange
 * template serves a document. For an export template, the document's form number selects a
 * main-template dictionary entry. An exchange branch is then chosen by the period end date and
 * optional filters, and its template number maps to a "<num>x.xml" file; any failed step yields
 * "". Main templates are loaded through MainTemplate and kept in a static cache, and export
 * formats per form are read once from a server query into a second static dictionary. Neither
 * cache is cleared by this class. It also decides whether raw-format exchange is allowed for a
 * form, whether a form's print and schema files exist for a date, and which templates accept empty
 * rows on import.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Linq;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.Dicts;
using DrasaVex.Client.Main.Export.Raw;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Common;

namespace DrasaVex.Client.Main.Export {

	/// <summary>
	/// All members are static; the only state is the two private dictionaries, filled on demand.
	/// </summary>
	public static class TemplateProvider {

		#region Вспомогательные данные

		/// <summary>
		/// Reason text returned by CanRawExchangeEx for each large-volume template type it rejects.
		/// </summary>
		private const string cUnableRawImportToBigDoc = "Возможность загрузки файлов внутреннего формата в документы " +
			"с разделами, оптимизированными под большие объемы данных, в настоящий момент отсутствует.";

		#endregion

		#region Методы - задание по назначению шаблона

		/// <summary>
		/// Permits export for any document; aDoc is not read.
		/// </summary>
		public static bool CanExportDocument(DocSlot aDoc) {
			return true;
		}

		/// <summary>
		/// Likewise permits checking for any document without reading aDoc.
		/// </summary>
		public static bool CanCheckDocument(DocSlot aDoc) {
			return true;
		}
		#endregion

		#region Методы - определение полного имени файла необходимого шаблона

		/// <summary>
		/// Returns "" when the form number is 0, when no exchange branch is found or its template
		/// number is 0, or when the x.xml file is absent.
		/// </summary>
		public static string GetExportTemplateFileName(DocSlot aDoc) {
			if (aDoc.DocForm.FormNum == 0) return "";
			int nTemplateNum = FindExportTemplateNumForDocument(aDoc);
			if (nTemplateNum == 0) return "";
			return GetExportTemplateFileName(nTemplateNum);
		}

		/// <summary>
		/// Builds &lt;root&gt;\&lt;number&gt;x.xml, e.g. 1066 gives ...\ExpImpTemplate\1066x.xml,
		/// and returns "" rather than a path to a file that does not exist.
		/// </summary>
		internal static string GetExportTemplateFileName(int aTemplateNumber) {
			string rFileName = Path.Combine(GetExportTemplatesRootPath(), aTemplateNumber.ToString() + "x.xml");
			if (!File.Exists(rFileName)) {
				return "";
			}
			return rFileName;
		}

		/// <summary>
		/// True only when the x.xml file for the number exists on disk at the moment of the call.
		/// </summary>
		internal static bool IsExportTemplateExists(int aTemplateNumber) {
			return GetExportTemplateFileName(aTemplateNumber).NotNullOrEmpty();
		}

		public static string GetMainTemplateFileName(DocSlot aDoc) {
			if (aDoc.DocForm.FormNum == 0) {
				return "";
			}
			return GetMainTemplateFileName(aDoc.DocForm.FormNum);
		}

		/// <summary>
		/// Same lookup as the export variant but under the main templates folder and without the x
		/// suffix, e.g. 1066 gives 1066.xml.
		/// </summary>
		public static string GetMainTemplateFileName(int aTemplateNumber) {
			string rFileName = Path.Combine(GetMainTemplatesRootPath(), aTemplateNumber.ToString() + ".xml");
			if (!File.Exists(rFileName)) {
				return "";
			}
			return rFileName;
		}

		// Кэш загруженных шаблонов, чтобы не читать файлы слишком часто
		private static readonly Dictionary<int, MainTemplate> fMainTemplatesByNum = new Dictionary<int, MainTemplate>();

		/// <summary>
		/// On a cache hit rErrorMessage stays null. A failed creation (null) is not cached, so the
		/// next call reads the file again. With aUseCache false the cache is neither read nor
		/// updated, so each call builds a fresh template.
		/// </summary>
		public static MainTemplate GetMainTemplate(int aTemplateNumber, out string rErrorMessage, bool aUseCache = true) {
			MainTemplate rResult = null;
			rErrorMessage = null;
			if (aUseCache) {
				rResult = fMainTemplatesByNum.GetValueDef(aTemplateNumber);
			}
			if (rResult == null) {
				rResult = MainTemplate.CreateFromTemplateNum(aTemplateNumber, out rErrorMessage);
				if (rResult != null) {
					if (aUseCache) {
						fMainTemplatesByNum.Add(aTemplateNumber, rResult);
					}
				}
			}
			return rResult;
		}

		/// <summary>
		/// Discards the error text; a null result is then the only sign of failure.
		/// </summary>
		public static MainTemplate GetMainTemplate(int aTemplateNumber, bool aUseCache = true) {
			string _;
			return GetMainTemplate(aTemplateNumber, out _, aUseCache);
		}

		internal static bool IsMergingImportTemplateExists(int aTemplateNumber) {
			string fileName = GetMergingImportTemplateFileName(aTemplateNumber);
			if (!File.Exists(fileName)) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Unlike the x.xml lookup, this returns the c.xml path even when the file is missing, so
		/// existence is checked separately.
		/// </summary>
		internal static string GetMergingImportTemplateFileName(int aTemplateNumber) {
			return Path.Combine(GetExportTemplatesRootPath(), aTemplateNumber.ToString() + "c.xml");
		}
		#endregion


		#region Получение списка экспортных шаблонов

		/// <summary>
		/// Scans only the top level of the export templates folder. Example: 1066x.xml gives the
		/// name 1066x, and trimming the final x leaves 1066. One-character names are skipped and a
		/// prefix converting to 0 is dropped, so 0 never appears. Order follows Directory.GetFiles,
		/// not numeric order.
		/// </summary>
		public static List<int> GetAllExportTemplateNumbers() {
			var rResult = new List<int>();

			string[] names = Directory.GetFiles(GetExportTemplatesRootPath(), "*x.xml", SearchOption.TopDirectoryOnly);
			string fileName;
			int fileNum;
			foreach (string path in names) {
				fileName = Path.GetFileNameWithoutExtension(Path.GetFileName(path));
				if (fileName.IsNullOrEmpty() || fileName.Length <= 1)
					continue;
				// The file pattern match on Windows ignores case, so lowercasing lets a name such
				// as 1066X.xml also pass the EndsWith test.
				fileName = fileName.XToLowerInvariant();
				if (fileName.EndsWith("x")) { 
					fileNum = fileName.Left(fileName.Length - 1).StrToInt(0);
					if (fileNum != 0) {
						rResult.Add(fileNum);
					}
				}
			}

			return rResult;
		}

		public static string GetSchemaFilesFolder() {
			return GetExportSchemataRootPath();
		}
		
		/// <summary>
		/// All three roots are relative to the executable's folder, not the current working
		/// directory.
		/// </summary>
		private static string GetExportTemplatesRootPath() {
			return Path.Combine(Application.StartupPath, @"Xml\B2W\ExpImpTemplate");
		}

		private static string GetExportSchemataRootPath() {
			return Path.Combine(Application.StartupPath, @"Xml\B2W\ExpImpSchemata");
		}

		private static string GetMainTemplatesRootPath() {
			return Path.Combine(Application.StartupPath, DrasaVex.Core.Properties.Settings.Default.MainTemplatePath); // the client's Templates folder (B2DocumentManager)
		}
		#endregion

		#region Служебные методы подбора шаблонов

		/// <summary>
		/// Определяет строку справочника обмена для документа.
		/// </summary>
		/// <remarks>Используются строки двух справочников -
		/// справочника шаблонов (по номеру отчетной формы)
		/// и справочника обмена (по шаблону и датам).</remarks>
		private static ExchangeBranch FindExportTemplateBranchForDocument(DocSlot aDoc) {
			int formNum = aDoc.DocForm.FormNum;
			if (formNum == 0) {
				return null;
			}
			MainTemplateRecord templ = DictsProvider.MainTemplates.GetItem(formNum);
			if (templ == null) {
				return null;
			}
			// A document whose period has a null end date is matched as if it ended at
			// ForeverDate.
			List<ExchangeBranch> branches = templ.FindAddTemplatesForDate(aDoc.Period.EndDate.Denull(DrasaVex.CoreLib.Stuff.ForeverDate));
			if (branches.Count == 0) {
				return templ.DefaultExchangeBranch;
			}
			if (branches.Count == 1) {
				return branches[0];
			}
			// Если подходит несколько вариантов, то отсекаем обработкой (при наличии)
			var exportContext = new ExportFilterContext {
				Doc = aDoc
			};
			// List order decides: the first branch with no filter, or whose filter accepts the
			// document, wins, so an unfiltered branch early in the list shadows later ones. If
			// every filter rejects, the default branch is used.
			foreach (ExchangeBranch branch in branches) {
				if (branch.ExportFilterCondition == null) {
					return branch;
				}
				if (branch.ExportFilterCondition(exportContext)) {
					return branch;
				}
			}
			return templ.DefaultExchangeBranch;
		}

		/// <summary>
		/// Определяет номер шаблона обмена для текущего документа.
		/// </summary>
		private static int FindExportTemplateNumForDocument(DocSlot aDoc) {
			// 0 stands for no template; GetExportTemplateFileName(DocSlot) turns it into "".
			ExchangeBranch branch = FindExportTemplateBranchForDocument(aDoc);
			if (branch == null) {
				return 0;
			}
			return branch.ExchangeTemplateNum;
		}
		#endregion

		#region Методы - шаблоны с подфайлами

		public static bool IsSubFileTemplate(int aExchangeTemplateNum) {
			return ExchangeTemplatesDicts.IsSubFileTemplate(aExchangeTemplateNum);
		}
		#endregion

		#region Методы - проверка возможности экспорта

		/// <summary>
		/// Проверяет наличие tif-файла шаблона печати и xsd-файла формата выгрузки,
		/// а также доступность формы для указанной даты.
		/// Если папки с файлами не найдены, предлагает выбрать их.
		/// </summary>
		/// <param name="tmplNum">Номер шаблона формы</param>
		/// <param name="date">Дата отчётного периода</param>
		public static bool Has417Template(string tmplNum, DateTime date) {

			FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = Application.StartupPath };

			// int.Parse throws FormatException for a non-numeric tmplNum instead of returning
			// false.
			MainTemplateRecord mainTemplate = DictsProvider.MainTemplates.GetItem(int.Parse(tmplNum));
			// The first seven characters of Knd go into the tif file pattern, so shorter values
			// end the check early.
			if (mainTemplate == null || mainTemplate.DefaultExchangeBranch == null || mainTemplate.Knd.Length < 7) {
				return false;
			}	

			// Both defaults are fixed subfolders; a dialog is shown only for a folder that does
			// not exist.
			string tifFolder = Application.StartupPath + @"\TGD\";
			// A cancelled dialog ends the check with false for the tif folder; for the xsd folder it
			// leaves the default path in place, so the schema is then reported missing.
			string xsdFolder = Application.StartupPath + @"\Xml\B2W\ExpImpSchemata\";

			if (!Directory.Exists(tifFolder)) {
				if (dialog.ShowDialog() == DialogResult.OK) {
					tifFolder = dialog.SelectedPath;
				} else {
					return false;
				}
			}
			if (!Directory.Exists(xsdFolder)) {
				if (dialog.ShowDialog() == DialogResult.OK) {
					xsdFolder = dialog.SelectedPath;
				}
			}

			// The pattern is the first seven Knd characters, an underscore, the format version,
			// then any suffix; e.g. format version 5.01 gives <first7>_5.01*.tif.
			string tifSearchPattern = mainTemplate.Knd.Substring(0, 7) + "_" + mainTemplate.DefaultExchangeBranch.FormatVersion + "*.tif";

			bool isPrintAvailable = Directory.GetFiles(tifFolder, tifSearchPattern).Any(); // проверка наличия tif-файла шаблона; он нужен для печати документа
			// Path.Combine is used because a folder picked in the dialog has no trailing separator.
			bool isExportAvailable = File.Exists(Path.Combine(xsdFolder, mainTemplate.DefaultExchangeBranch.SchemaName)); // проверка наличия xsd-файла формата; он нужен для выгрузки документа
			bool isDateAvailable = date >= mainTemplate.StartDate && date <= mainTemplate.EndDate; // проверка доступности формы для периода, указанного в отчёте

			// When the report date falls within the period of the additional branch with the latest
			// start date, that branch replaces the default branch for all three checks.
			ExchangeBranch branch = mainTemplate.AdditionalExchangeBranches.OrderBy(o => o.StartDate).LastOrDefault(); // возможно, есть актуальный шаблон на более поздний период
			if (branch != null && date >= branch.StartDate && date <= branch.EndDate) { // данная форма имеет ещё один шаблон, который может работать в нужном периоде
				tifSearchPattern = mainTemplate.Knd.Substring(0, 7) + "_" + branch.FormatVersion + "*.tif";
				isPrintAvailable = Directory.GetFiles(tifFolder, tifSearchPattern).Any();
				isExportAvailable = File.Exists(Path.Combine(xsdFolder, branch.SchemaName));
				isDateAvailable = date >= branch.StartDate && date <= branch.EndDate;
			}

			// All three must hold; a missing tif file alone makes the form unavailable.
			return isPrintAvailable && isExportAvailable && isDateAvailable;

		}

		/// <summary>
		/// Null until the first GetExportFormatOfDocForm call; filled once and not refreshed
		/// afterwards.
		/// </summary>
		private static Dictionary<int, DocExportFormatType> fExportFormatByDocForm = null;

		public static DocExportFormatType GetExportFormatOfDocForm(int aDocFormNum) {
			if (fExportFormatByDocForm == null) {
				LoadExportFormatsByDocForm();
			}
			// The query runs only once per process, so a form added on the server later is not
			// picked up.
			return fExportFormatByDocForm.GetValueDef(aDocFormNum);
		}

		private static void LoadExportFormatsByDocForm() {
			fExportFormatByDocForm = new Dictionary<int, DocExportFormatType>();
			// One server query returns the formats of all forms; each row supplies FormNum and
			// ExportFormat, the latter cast to the enum.
			OiDataTable dataTable = WcfDocFormQueries.GetExportFormatsOfAllForms_Solo();
			dataTable.FindColumn("ID");
			OiDataColumn colFormNum =
				dataTable.FindColumn("FormNum");
			OiDataColumn colExportFormat =
				dataTable.FindColumn("ExportFormat");
			foreach (OiDataRow dataRow in dataTable.Rows) {
				fExportFormatByDocForm.Enrich(dataRow.GetInt32(colFormNum), (DocExportFormatType)dataRow.GetInt32(colExportFormat));
			}
		}

		/// <summary>
		/// The four public wrappers differ only in direction and whether the reason text is handed
		/// back.
		/// </summary>
		public static bool CanRawExport(int aDocFormNum) {
			string _;
			return CanRawExchangeEx(aDocFormNum, false, out _);
		}

		public static bool CanRawImport(int aDocFormNum) {
			string _;
			return CanRawExchangeEx(aDocFormNum, true, out _);
		}

		public static bool CanRawExportEx(int aDocFormNum, out string rUnableReason) {
			return CanRawExchangeEx(aDocFormNum, false, out rUnableReason);
		}

		public static bool CanRawImportEx(int aDocFormNum, out string rUnableReason) {
			return CanRawExchangeEx(aDocFormNum, true, out rUnableReason);
		}

		/// <summary>
		/// rUnableReason is null whenever the result is true. Checks run in order: large-volume
		/// template types first, then the PFR dispatcher; any other form is allowed.
		/// </summary>
		private static bool CanRawExchangeEx(int aDocFormNum, bool aIsImport, out string rUnableReason) {

			rUnableReason = null;
			Guid templTypeID = TemplatesDict.GetTemplateByFormNum(aDocFormNum).TemplTypeID;

			// Особенность: Для больших документов пока нельзя загружать внутренний формат
			#region Спец.особенности для больших документов
			if (templTypeID == B2DocForms.CrsBig.Type_Guid) {
				rUnableReason = cUnableRawImportToBigDoc;
				return false;
			}
			if (templTypeID == B2DocForms.InoBig.Type_Guid) {
				rUnableReason = cUnableRawImportToBigDoc;
				return false;
			}
			if (templTypeID == B2DocForms.ProfitBig.Type_Guid) {
				rUnableReason = cUnableRawImportToBigDoc;
				return false;
			}
			// NdsBig is rejected only when aIsImport is false, i.e. for raw export; raw import
			// into it continues to the checks below.
			if (!aIsImport && templTypeID == B2DocForms.NdsBig.Type_Guid) {
				rUnableReason = cUnableRawImportToBigDoc;
				return false;
			}
			#endregion

			#region Особенности ПФР
			// For PFR forms the dispatcher's CanRawExportSubDocs answer is used for import as well
			// as export.
			if (B2Factory.PfrEngine.IsPfrDocForm(aDocFormNum)) {
				IPfrRawExportDispatcher dispatcher = ExternalRefs.GetStaticPfrRawExportDispatcher();
				if (dispatcher.CanRawExportSubDocs(aDocFormNum)) {
					return true;
				}
				rUnableReason = "Возможность загрузки файлов внутреннего формата в документы " +
					"с разделами персонифицированного учета данной отчетной формы в настоящий момент отсутствует.";
				return false;
			}
			#endregion

			return true;
		}

		/// <summary>
		/// Both conversions return the number unchanged, so the two numberings coincide for every
		/// template.
		/// </summary>
		public static int ConvertTemplateNumFromB2WToB2N(int aTemplateNum) {
			return aTemplateNum;
		}

		public static int ConvertTemplateNumFromB2NToB2W(int aTemplateNum) {
			return aTemplateNum;
		}

		#endregion

		#region Разные странности

		/// <summary>
		/// Шаблоны, для которых при импорте допустимы пустые строки.
		/// </summary>
		public static bool CanTemplateContainEmptyRowsOnImport(int aTemplateNum) {
			// Only templates 589, 1066 and 1098 allow empty rows.
			switch (aTemplateNum) {
				case 589:
				case 1066:
				case 1098:
					return true;
			}
			return false;
		}

		// Есть документы, в которых могут быть пустые строки
		public static bool CanTemplateContainEmptyRowsOnImport(int aTemplateNum, 
			int aSheet, int aRow) {
			// aSheet and aRow are not consulted; the answer matches the single-argument overload
			// at every position.
			switch (aTemplateNum) {
				case 589:
				case 1066:
				case 1098:
					return true;
			}
			return false;
		}

		#endregion
	} // TemplateProvider
} // NameSpace
