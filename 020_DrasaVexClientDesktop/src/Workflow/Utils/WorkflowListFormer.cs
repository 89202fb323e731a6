/*
 * Builds, checks and stores the ordered list of exchange files for one report slot. The
 * constructor loads the slot, its taxpayer and its period, then builds the list either from files
 * on disk or from stored files, which it first writes to temporary files. Reorganized sorts each
 * entry into report, signature, print form, appendix or receipt using its extension, its XML
 * content, signature checks and file names. It then links signatures and print forms to the
 * documents they belong to and emits parents followed by their children. Valid compares the root
 * report with the slot and taxpayer, LoadWorkflowToDb saves a folder's files, and Dispose deletes
 * the temporary files and their folder.
 */
using Csla;
using DevExpress.XtraPrinting.Native;
using NLog;
using DrasaVex.Client.UserInterface;
using DrasaVex.Core;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.File.Edit;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.ReportPeriod.Criteria;
using DrasaVex.Domain.ReportPeriod.Info;
using DrasaVex.Domain.TaxPayer.Info;
using DrasaVex.Domain.Workflow.Command;
using DrasaVex.Domain.Workflow.Edit;
using DrasaVex.Domain.Workflow.Info;
using DrasaVex.Domain.Workflow.Ref;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using XPathDocument = System.Xml.XPath.XPathDocument;

namespace DrasaVex.Client.Desktop.Workflow.Utils
{
	/// <summary>
	/// Instances hold temporary files when built from stored data, so they should be disposed, as
	/// LoadWorkflowToDb does with a using block.
	/// </summary>
	public class WorkflowListFormer : IDisposable
	{
		#region Поля и конструкторы
		/// <summary>
		/// This is the caller's own list instance, not a copy, so Dispose empties the caller's list
		/// as well.
		/// </summary>
		private readonly List<string> _files;
		private readonly Guid _docId;
		private NavigatorReportSlotInfo _slot;
		private TaxPayerInfo _taxPayer;
		private ReportPeriodInfo _period;
		private readonly ReportStreamType _rsType;
		private WorkflowEditList _list;
		private readonly string _directory;
		private readonly bool _fromDb;
		/// <summary>
		/// Maps a stored file id to the temporary copy written by GetEditListFromDb. It is filled
		/// only in database mode and only for files whose data was returned.
		/// </summary>
		private readonly Dictionary<Guid, string> _fileContent;
		/// <summary>
		/// After Valid this holds either the composed error report or, when there were only
		/// warnings, the warning text, even if the user chose to continue.
		/// </summary>
		private string _errorMessage = "";
		private string _warningMessage = "";
		/// <summary>
		/// The paths are tried in list order and the first one found wins, so a taxpayer node
		/// listed earlier takes precedence over a later one. _kppFindAttr works the same way.
		/// </summary>
		private readonly List<string> _innFindAttr = new List<string> { "descendant::НПФЛ/@ИННФЛ", "descendant::НПЮЛ/@ИННЮЛ", "descendant::СведЮЛ/@ИННЮЛ", "descendant::СведФЛ/@ИННФЛ", "descendant::СвНАЮЛ/@ИННЮЛ", "descendant::СвНАФЛ/@ИННФЛ" };
		private readonly List<string> _kppFindAttr = new List<string> { "descendant::НПЮЛ/@КПП", "descendant::НПФЛ/@КПП", "descendant::СведЮЛ/@КПП", "descendant::СведФЛ/@КПП", "descendant::СвНАЮЛ/@КПП", "descendant::СвНАФЛ/@КПП" };

		/// <summary>
		/// The slot is fetched first because the taxpayer and period lookups use its ids. A failure
		/// while building the list is logged and shown to the user, and leaves an empty list, so
		/// the constructor does not throw for it.
		/// </summary>
		public WorkflowListFormer(Guid docId, List<string> files, string directory, bool fromDb = false, bool loadData = false)
		{
			_fileContent = new Dictionary<Guid, string>();
			_docId = docId;
			_fromDb = fromDb;
			_files = files;
			_slot = DataPortal.Fetch<NavigatorReportSlotInfo>(new NavigatorReportSlotByIdCriteria(_docId));
			_taxPayer = DataPortal.Fetch<TaxPayerInfo>(_slot.TaxPayerId);
			_period = DataPortal.Fetch<ReportPeriodInfo>(new ReportPeriodByID(_slot.PeriodId));
			_rsType = _slot.ReportStreamTypeValue;
			_directory = directory;
			try
			{
				// With loadData false the entries carry metadata only and no file bytes.
				_list = fromDb
					? GetEditListFromDb(loadData)
					: GetEditList(loadData);
			}
			catch (Exception ex)
			{
				LogManager.GetCurrentClassLogger().Error(ex);
				OiDialogs.ErrorMsgBox(ex.Message, "Загрузка файлов документооборота с диска");
				_list = new WorkflowEditList();
			}
		}
		#endregion

		#region Методы
		/// <summary>
		/// Runs each XPath in order and returns the value of the first node found, or null when
		/// none of them match.
		/// </summary>
		private string FindAttr(XPathDocument docXml, List<string> paths)
		{
			return paths.Select(one => docXml.CreateNavigator().SelectSingleNode(one))
						.Where(node => node != null)
						.Select(node => node.Value)
						.FirstOrDefault();
		}

		/// <summary>
		/// DTDs are ignored and no resolver is set, so external entities and references in loaded
		/// files are not fetched.
		/// </summary>
		private static XmlReader CreateSafeReader(string path)
		{
			return XmlReader.Create(path, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null });
		}

		/// <summary>
		/// Returns false with a message when the folder cannot be listed or has no files. When
		/// saving fails, an error dialog is shown instead and mess stays empty.
		/// </summary>
		public static bool LoadWorkflowToDb(Guid docId, string directory, out string mess, bool alwaysClear = true)
		{
			mess = "";
			List<string> wflist;
			try
			{
				// Only files directly in the folder are listed, not files in subfolders.
				wflist = Directory.GetFiles(directory).ToList();
			}
			catch (Exception ex)
			{
				mess = ex.Message;
				return false;
			}
			if (wflist.Any())
			{
				// The constructor already builds a list without file data. The list saved below is
				// a second, separate build, with fresh ids.
				WorkflowListFormer wf = new WorkflowListFormer(docId, wflist, directory, fromDb: false);
				using (wf)
				{
					try
					{
						// The list is built with file bytes loaded, because those bytes are what
						// gets saved.
						var toSave = wf.GetEditList(loadData: true);
						if (alwaysClear)
						{
							// Stored files are cleared only when there are some, and only after the
							// new list has been built from the folder.
							if (!IsEmptyWorkflowCommand.Execute(docId)) ClearWorkflowCommand.Execute(docId);
						}
						toSave.Save();
					}
					catch (Exception ex)
					{
						LogManager.GetCurrentClassLogger().Error(ex);
						OiDialogs.ErrorMsgBox(ex.Message, "Загрузка файлов документооборота с диска");
						return false;
					}
				}
				return true;
			}
			mess = "Указанная директория не существует или в ней отсутствуют файлы";
			return false;
		}
		public string GetCaption()
		{
			// Gives three lines, for example "ИНН: X КПП: Y Name", then the period name, then the
			// slot name. With a blank KPP the first line has two spaces between the INN and the
			// name, and the short name falls back to the full name when it is null.
			return "ИНН: " + _taxPayer.Inn + " " + (!string.IsNullOrWhiteSpace(_taxPayer.Kpp) ? ("КПП: " + _taxPayer.Kpp) : "") + " " +
						(_taxPayer.TaxPayerShortName ?? _taxPayer.TaxPayerFullName) + Environment.NewLine + _period.PeriodFullName + Environment.NewLine +
						_slot.ReportSlotName;
		}

		public WorkflowEditList GetList()
		{
			return _list;
		}

		public bool NeedSendStatus()
		{
			// True when any entry carries KND 1166007 or 1167001.
			return _list.Any(a => a.Knd_Code == "1166007" || a.Knd_Code == "1167001");
		}

		public bool NeedReadyStatus()
		{
			// True when any entry carries KND 1167004, the code that Reorganized treats as a
			// receipt confirmation.
			return _list.Any(a => a.Knd_Code == "1167004" );
		}

		/// <summary>
		/// Both messages are reset on every call. With no ReportData entry the method returns true
		/// without checking anything. Errors make it return false with no prompt. Warnings alone
		/// prompt the user, and answering No returns false.
		/// </summary>
		public bool Valid()
		{
			bool result = true;
			_errorMessage = "";
			_warningMessage = "";
			// Поиск корневого файла
			var str = "";
			// Only the first ReportData entry is checked, as the root document.
			var root = _list.FirstOrDefault(f => f.File.FileType == AttachedFileType.ReportData);
			if (root != null)
			{
				// In database mode the XML is read from the temporary copy, which is null when no
				// data was stored. That gives an immediate error.
				var file = _fromDb ? GetTempFileName(root.File.Id) : root.FullFileName;
				if (file == null)
				{
					_errorMessage = "Содержимое файла отсутствует";
					return false;
				}
                XPathDocument doc;
                using (var reader = CreateSafeReader(file)) doc = new XPathDocument(reader);
                // Проверить инспекция
                if (root.WorkflowCode == "01" || root.WorkflowCode == "08")
				{
					// These checks run only when the root's workflow code is 01 or 08. Any other
					// code passes with no content checks.
					var dom = doc.CreateNavigator().SelectSingleNode("//Файл/Документ/@КодНО");
					if (dom != null) str = dom.Value;
					// Проверить ИНН
					string inn = FindAttr(doc, _innFindAttr);
					string kpp = FindAttr(doc, _kppFindAttr);
					// A blank slot KND skips the check. The KND also counts as matching when the
					// slot's KND starts with the document's KND.
					if (!string.IsNullOrWhiteSpace(_slot.KndCode) && ((root.Knd_Code != _slot.KndCode) && !_slot.KndCode.StartsWith(root.Knd_Code)))
						_errorMessage += Environment.NewLine + "Не совпадают КНД в загружаемом документе " + root.Knd_Code + " и в комплекте " + _slot.KndCode;
					// An INN mismatch is an error, not a warning, and it blocks loading.
					if (_taxPayer.Inn != inn) _errorMessage += Environment.NewLine + "Не совпадают ИНН в загружаемом документе " + inn + " и в комплекте " + _taxPayer.Inn;
					// Null KPPs are compared as empty strings. Only a mismatch with both the slot
					// KPP and the taxpayer KPP gives a warning.
					if ((_slot.Kpp ?? "") != (kpp ?? ""))
					{
						if ((_taxPayer.Kpp ?? "") != (kpp ?? "")) _warningMessage += Environment.NewLine + "Не совпадают КПП в загружаемом документе " + (kpp ?? "") + " и в комплекте / НП " + (_slot.Kpp ?? "") + " / " + (_taxPayer.Kpp ?? "");
					}
					// A warning needs a non-blank office code in the document that matches neither
					// slot office code.
					if ((_slot.StateAgencyOfficeCode ?? "") != str)
					{
						if((_slot.StateAgencyOfficeCode2 ?? "") != str && !string.IsNullOrWhiteSpace(str)) _warningMessage += Environment.NewLine + "Не совпадают код инспекции в загружаемом документе " + str + " и в комплекте " + (_slot.StateAgencyOfficeCode ?? "");
					}
					// Проверить период
					var per = doc.CreateNavigator().SelectSingleNode("descendant::Документ/@Период");
					var year = doc.CreateNavigator().SelectSingleNode("descendant::Документ/@ОтчетГод");
					// Any non-null result from GetInterval produces a warning that shows its two
					// dates next to the slot period.
					if (per != null && year != null)
					{
						var check = WorkflowRefs.GetInterval(year.Value, per.Value);
						if (check != null)
						{
							_warningMessage += Environment.NewLine + "Не совпадает период в загружаемом документе " + check[0].ToString(B2Culture.ClientCulture.DateTimeFormat.ShortDatePattern) + " - " + check[1].ToString(B2Culture.ClientCulture.DateTimeFormat.ShortDatePattern) + " и в комплекте " + _period.BeginDate.Value.ToString(B2Culture.ClientCulture.DateTimeFormat.ShortDatePattern) + " - " + _period.EndDate.Value.ToString(B2Culture.ClientCulture.DateTimeFormat.ShortDatePattern);
						}
					}
				}
			}
			// The final text puts errors first and any warnings after them, and ends with a
			// period.
			if (!string.IsNullOrWhiteSpace(_errorMessage))
			{
				_errorMessage = "Загрузка не будет выполнена: " + Environment.NewLine + Environment.NewLine + "ОШИБКИ: " + Environment.NewLine + "------------------------------" + Environment.NewLine + _errorMessage;
				if (!string.IsNullOrWhiteSpace(_warningMessage))
					_errorMessage += Environment.NewLine + Environment.NewLine + "ПРЕДУПРЕЖДЕНИЯ: " + Environment.NewLine + "------------------------------" + Environment.NewLine + _warningMessage + ".";
				else
					_errorMessage += ".";
				result = false;
			}
			else
			{
				// With only warnings, the user decides here whether loading goes on.
				if (!string.IsNullOrWhiteSpace(_warningMessage))
				{
					_errorMessage = "Имеются предупреждения:" + Environment.NewLine + "-----------------------------------" + Environment.NewLine + _warningMessage + ".";
					if (!OiDialogs.YesNoMsgBox(_errorMessage + Environment.NewLine + Environment.NewLine + "Продолжить загрузку?", "Загрузка файлов документооборота с диска"))
						result = false;
				}
			}
			return result;
		}

		public string ErrorMessage()
		{
			return _errorMessage;
		}

		/// <summary>
		/// Each call gives every entry and file new Guid ids, so two calls never share ids. The
		/// result always passes through Reorganized.
		/// </summary>
		public WorkflowEditList GetEditList(bool loadData = false)
		{
			var list = new WorkflowEditList();
			foreach (var att in _files)
			{
				var fileInfo = new FileInfo(att);
				var edit = DataPortal.CreateChild<WorkflowEdit>();
				edit.DocId = _docId;
				edit.Id = Guid.NewGuid();
				edit.IsSave = true;
				edit.FullFileName = att;
				// The extension is compared in lower case. .sig and .p7s become DigitalSign and
				// .pdf becomes PrintForm. Everything else, .xml included, starts as ExtraFile and
				// is reclassified later.
				var ext = Path.GetExtension(att).ToLower();
				var file = new FileEdit
				{
					Id = Guid.NewGuid(),
					DocId = _docId,
					FileName = Path.GetFileName(att),
					FileType = ext == ".xml" ? AttachedFileType.ExtraFile :
								(ext == ".sig" || ext == ".p7s" ? AttachedFileType.DigitalSign :
								(ext == ".pdf" ? AttachedFileType.PrintForm :
								(AttachedFileType.ExtraFile)))
				};
				if(loadData) file.FileData = File.ReadAllBytes(att);
				// Stores the path relative to the root folder. For example, with root C:\wf and
				// file C:\wf\a\b\x.xml, the substring from offset 5 with length 9−5 gives \a\b,
				// which trims to a\b. Files directly in the root get null.
				if (_directory != null && Path.GetDirectoryName(att) != _directory)
					file.SubFolder = Path.GetFullPath(att).Substring(_directory.Length, Path.GetDirectoryName(att).Length- _directory.Length).Trim('\\').Trim('/');
				else file.SubFolder = null;
				edit.File = file;
				edit.Size = fileInfo.Length;
				edit.ReceiverDate = fileInfo.LastWriteTime;
				list.Add(edit);
			}
			return Reorganized(list);
		}
		/// <summary>
		/// Fills the list from stored records. Each record's bytes are written to a temporary file
		/// in _directory, so the XML parsing and signature checks can read them.
		/// </summary>
		private WorkflowEditList GetEditListFromDb(bool loadData = false)
		{
			var list = new WorkflowEditList();
			foreach (var att in DataPortal.Fetch<WorkflowInfoList>(_docId))
			{
				var edit = DataPortal.CreateChild<WorkflowEdit>();
				edit.DocId = _docId;
				edit.Id = Guid.NewGuid();
				edit.IsSave = true;
				// This path is where the file would sit in the folder tree. It need not exist, and
				// GetContent falls back to the temporary copy.
				edit.FullFileName = Path.Combine(_directory, att.SubFolder ?? "", att.FileName);
				var ext = Path.GetExtension(att.FileName).ToLower();
				// The stored file id is kept, not regenerated, because _fileContent and
				// GetTempFileName are keyed by it.
				var file = new FileEdit
				{
					Id = att.FileId,
					DocId = _docId,
					FileName = att.FileName,
					ModifiedUtc = att.Modified ?? att.FileDate,
					FileType = ext == ".xml" ? AttachedFileType.ExtraFile :
									(ext == ".sig" || ext == ".p7s" ? AttachedFileType.DigitalSign :
									(ext == ".pdf" ? AttachedFileType.PrintForm :
									(AttachedFileType.ExtraFile)))
				};
				// Each temporary file gets a new Guid name inside _directory, and Dispose later
				// deletes that folder.
				string destFile = Path.Combine(_directory, Guid.NewGuid() + "." + Path.GetExtension(file.FileName));
				var data = GetFileDataCommand.Execute(file.Id);
				if (data != null)
				{
					File.WriteAllBytes(destFile, data);
					if(loadData) file.FileData = data;
					// Only records that returned data get a temporary file. For the others
					// GetTempFileName returns null, and their size below is 0.
					_fileContent[file.Id] = destFile;
				}
				file.SubFolder = att.SubFolder;
				edit.File = file;
				edit.Size = (long)(data != null ? data.Length : 0);
				edit.ReceiverDate = att.Modified ?? att.FileDate;
				list.Add(edit);
			}
			return Reorganized(list);
		}
		/// <summary>
		/// Takes the flat list and returns a new ordered list with names, codes, types, parents and
		/// order numbers set. The input list is emptied at the end, and the returned list is the
		/// only one that holds the entries.
		/// </summary>
		private WorkflowEditList Reorganized(WorkflowEditList list)
		{
			// Удалить заархивированные файлы
			foreach(var f in list.ToList())
			{
				// The names are compared in upper case, so any casing of these two names is
				// removed.
				if (f.File.FileName.ToUpper() == "FILES.B2T") list.Remove(f);
				if (f.File.FileName.ToUpper() == "TR_PROTDOC.XML") list.Remove(f);
            }
			// Разбор XML-файлов
			string code = null;
			// Parses XML entries and attaches signatures in one pass over the list, so the results
			// depend on the list's order.
			foreach (var one in list)
			{
				var fileName = one.File.FileName.ToLower();
				if (fileName.ToLower().EndsWith(".xml"))
				{
                    try
					{
						XNamespace ns;  // ПФР
                        // KND and IdFile are reset to empty for every XML entry, so a file that
                        // fails to parse ends up with blank values rather than stale ones.
                        one.Knd_Code = "";
						one.IdFile = "";
						// In database mode the temporary copy is parsed instead of FullFileName.
						var fileXml = _fromDb ? GetTempFileName(one.File.Id) : one.FullFileName;
                        if (fileXml != null)
						{
                            XPathDocument doc;
                            using (var reader = CreateSafeReader(fileXml)) doc = new XPathDocument(reader);
                            // КНД
                            var knd = doc.CreateNavigator().SelectSingleNode("descendant::Документ/@КНД");
                            if (knd != null) one.Knd_Code = knd.Value;
                            var per = doc.CreateNavigator().SelectSingleNode("descendant::Документ/@Период");
                            var year = doc.CreateNavigator().SelectSingleNode("descendant::Документ/@ОтчетГод");
                            // When GetPeriod returns "Документ", the slot's full period name is
                            // used instead of the document's own period.
                            if (per != null)
                            {
                                var str = WorkflowRefs.GetPeriod(one.Knd_Code, per.Value);
                                if (str == "Документ") one.PeriodText = "за " + _period.PeriodFullName;
                                else
                                {
                                    one.PeriodText = "за " + str;
                                    // With GetPeriod returning "1 квартал" and year Y this gives
                                    // "за 1 квартал Y года". An empty period text gives "за Y
                                    // год", because the trimmed text is just "за".
                                    if (year != null) one.PeriodText += " " + year.Value + (one.PeriodText.Trim() != "за" ? " года" : " год");
                                }
                            }
                            // Имя файла - Идентификатор исходящего документа СБИС
                            var idFile = doc.CreateNavigator().SelectSingleNode("//Файл/@ИдФайл");
                            // IdFile and LinkDocId are matched later, so that a receipt can link
                            // to the document it answers.
                            if (idFile != null) one.IdFile = idFile.Value;
                            // Имя файла - ИмяПостФайла // ФНС
                            var postFile = doc.CreateNavigator().SelectSingleNode("descendant::СведПолФайл/@ИмяПостФайла");
                            if (postFile != null) one.LinkDocId = postFile.Value;
                            // Если подтверждение о приеме в ФНС - то отправитель ФНС
                            if (one.Knd_Code == "1167004" && !string.IsNullOrEmpty(one.LinkDocId))
                            {
                                // Only KND 1167004 with a linked file name gets a SourceFileName,
                                // which is added to its display name later.
                                one.SourceFileName = WorkflowRefs.GetAddName(one.Knd_Code, one.LinkDocId);
                            }
                            var time = doc.CreateNavigator().SelectSingleNode("descendant::СвИзвещП/@ВремяПол");
                            var date = doc.CreateNavigator().SelectSingleNode("descendant::СвИзвещП/@ДатаПол");
                            // The date value, a dot and the time value are joined, then parsed
                            // exactly as dd.MM.yyyy.HH.mm.ss, so the time has to use dots. A value
                            // that does not parse leaves TimeStamp unset.
                            if (time != null && date != null)
                            {
                                string sdate = date.Value + "." + time.Value;
                                DateTime newDate;
                                if (DateTime.TryParseExact(sdate, "dd.MM.yyyy.HH.mm.ss", B2Culture.ClientCulture, DateTimeStyles.None, out newDate)) one.TimeStamp = newDate;
                            }
                            // For this stream type the report code overrides the KND read above.
                            if (_rsType == ReportStreamType.Fss)
                            {
                                knd = doc.CreateNavigator().SelectSingleNode("//report/@code");
                                if (knd != null) one.Knd_Code = knd.Value;
                            }else if(_rsType == ReportStreamType.Pfr)
                            {
                                // Every parsed XML file in this stream type is marked СФ, which
                                // later makes СФ the list's decision code.
                                one.WorkflowCode = "СФ";
                                XDocument xml;
                                using (var reader = CreateSafeReader(fileXml)) xml = XDocument.Load(reader);
                                ns = xml.Root.GetDefaultNamespace();
                                var nav = doc.CreateNavigator();
                                var xmlnsManager = new XmlNamespaceManager(nav.NameTable);
                                xmlnsManager.AddNamespace("def", ns.NamespaceName);
                                // An ЕФС-1 document becomes the report itself, with OrderNo 0, and
                                // its name lists the subsections it contains.
                                var ef = nav.SelectSingleNode("//def:ЭДПФР/def:ЕФС-1", xmlnsManager);
                                if (ef != null)
                                {
                                    one.OrderNo = 0;
                                    one.DocumentName = "ЕФС-1";
                                    var tdp = xml.Descendants().Any(w => w.Name.LocalName == "СЗВ-ТД");
                                    var staj = xml.Descendants().Any(w => w.Name.LocalName == "СЗВ-СТАЖ");
                                    var dnp = xml.Descendants().Any(w => w.Name.LocalName == "ДНП");
                                    var dsv = xml.Descendants().Any(w => w.Name.LocalName == "ДСВ");
                                    var oss = xml.Descendants().Any(w => w.Name.LocalName == "ОСС");
                                    // Даты ДНП и стажа
                                    var startDateStaj = "";
                                    var startDateDnp = "";
                                    if (staj)
                                    {
                                        var st = xml.Descendants().First(w => w.Name.LocalName == "СЗВ-СТАЖ").Descendants().FirstOrDefault(f => f.Name.LocalName == "ОтчетныйПериод");
                                        if (st != null) startDateStaj = st.Value;
                                    }
                                    if (dnp)
                                    {
                                        var st = xml.Descendants().First(w => w.Name.LocalName == "ДНП").Descendants().FirstOrDefault(f => f.Name.LocalName == "ОтчетныйПериод");
                                        if (st != null) startDateDnp = st.Value;
                                    }
                                    // Попытка
                                    var odvMonth = nav.SelectSingleNode("//def:ЭДПФР/def:ЕФС-1/def:ОСС/def:Период/def:Код", xmlnsManager);
                                    var odvYear = nav.SelectSingleNode("//def:ЭДПФР/def:ЕФС-1/def:ОСС/def:Период/def:Год", xmlnsManager);
                                    var odvDate = nav.SelectSingleNode("//def:ЭДПФР/def:ЕФС-1/def:ДатаЗаполнения", xmlnsManager);
                                    // The reporting periods of the СТАЖ and ДНП subsections are
                                    // added only when there is no ОСС period code or year. The
                                    // trailing comma left by the last present subsection is
                                    // trimmed off.
                                    one.DocumentName += (tdp ? " Подр.1.1 ТД," : "") + (staj ? " Подр.1.2 СТАЖ," : "") + ((!string.IsNullOrWhiteSpace(startDateStaj) && odvMonth == null && odvYear == null) ? (" за " + startDateStaj) : "") +
                                    (dnp ? " Подр.2 ОДВ," : "") + ((!string.IsNullOrWhiteSpace(startDateDnp) && odvMonth == null && odvYear == null) ? (" за " + startDateDnp) : "") +
                                     (dsv ? " Подр.3 ДСВ," : "") + (oss ? " Р.2 ФСС," : "");
                                    one.DocumentName = one.DocumentName.TrimEnd(',');
                                    if(odvDate != null)
                                    {
                                        var str = odvDate.Value;
                                        if (DateTime.TryParse(str, out DateTime odvDt)) one.DocumentName = one.DocumentName.Trim() + " от " + odvDt.ToLocalTime().ToString("dd.MM.yyyy");
                                        else one.DocumentName = one.DocumentName.Trim() + " от " + str;
                                    }
                                    if(odvMonth != null)
                                    {
                                        // Zeros are trimmed from both ends of the code, so "03"
                                        // gives 3 and "1 квартал", while codes such as "12" fall
                                        // through to "год". The year from the next node is
                                        // appended after the trailing space.
                                        one.DocumentName += " за " + (odvMonth.Value.Trim('0') == "3" ? "1 квартал " : (odvMonth.Value.Trim('0') == "6" ? "полугодие " : (odvMonth.Value.Trim('0') == "9" ? "9 месяцев " : "год ")));
                                    }
									if (odvYear != null)
									{
										one.DocumentName += odvYear.Value;
									}
									one.File.FileType = AttachedFileType.ReportData;
                                }
                                else
                                {
                                    // When the prefix is not declared on the root, the default
                                    // namespace stands in, so unprefixed documents still match.
                                    ns = xml.Root.GetNamespaceOfPrefix("УОД");
                                    xmlnsManager.AddNamespace("УОД", ns != null ? ns.NamespaceName : xml.Root.GetDefaultNamespace().NamespaceName);
                                    var et = nav.SelectSingleNode("//УОД:ЭДПФР/УОД:УОД", xmlnsManager);
                                    // A delivery notice is also recognised by its file name when
                                    // the XML does not match.
                                    if (et != null || one.FullFileName.ToLower().Contains("уведомление о доставке отчета"))
                                    {
                                        one.OrderNo = 20;
                                        one.DocumentName = "Уведомление о доставке отчета в СФР";
                                    }
                                    else
                                    {
                                        ns = xml.Root.GetNamespaceOfPrefix("УПП");
                                        xmlnsManager.AddNamespace("УПП", ns != null ? ns.NamespaceName : xml.Root.GetDefaultNamespace().NamespaceName);
                                        et = nav.SelectSingleNode("//УПП:ЭДПФР/УПП:УПП", xmlnsManager);
                                        if (et != null || one.FullFileName.ToLower().Contains("протокол проверки"))
                                        {
                                            one.OrderNo = 30;
                                            one.DocumentName = "Унифицированный протокол проверки отчета в СФР";
                                            one.IsColor = Color.PaleGreen;
                                        }
                                        else
                                        {
                                            ns = xml.Root.GetNamespaceOfPrefix("ОСП");
                                            xmlnsManager.AddNamespace("ОСП", ns != null ? ns.NamespaceName : xml.Root.GetDefaultNamespace().NamespaceName);
                                            et = nav.SelectSingleNode("//ОСП:ЭДПФР/ОСП:ОСП", xmlnsManager);
                                            if (et != null)
                                            {
                                                one.OrderNo = 50;
                                                one.DocumentName = "Опись содержания пакета ЭДО ";
                                            }
                                            else if (one.FullFileName.ToLower().Contains("результат проверки спецоператора"))
                                            {
                                                one.DocumentName = "Результат проверки отчетности оператором ЭДО";
                                                one.OrderNo = 40;
                                                one.IsColor = Color.PaleGreen;
                                            }
                                        }
                                    }
                                }
                                // Signature check failures are ignored. An owner name is appended
                                // only when the check returns one.
                                var dsign = new B2XmlDSignCom();
								var orgName = "";
								try
								{
									dsign.VerifyFileXmlDSignEx(fileXml, ref orgName, ref code);
									if (!string.IsNullOrWhiteSpace(orgName)) one.DocumentName += " " + orgName;
								}
								catch(Exception)
								{
									// игнор
								}
								// Дата
								var service = xml.Descendants().FirstOrDefault(w => w.Name.LocalName == "СлужебнаяИнформация");
								// A signing timestamp is appended in local time when it parses,
								// and as the raw text otherwise.
								if(service != null)
								{
									service = service.Descendants().FirstOrDefault(w => w.Name.LocalName == "ДатаВремя");
									if(service != null)
									{
										var str = service.Value;
										DateTime newDate;
										if (DateTime.TryParse(str, out newDate)) one.DocumentName = one.DocumentName.Trim() + " дата подписания " + newDate.ToLocalTime().ToString("dd.MM.yyyy.HH.mm.ss");
										else one.DocumentName = one.DocumentName.Trim() + " дата подписания " + str ?? "";
									}
								}
                                // A report whose signature check returned an owner name is moved
                                // to OrderNo 1.
                                if (one.File.FileType == AttachedFileType.ReportData && (!string.IsNullOrWhiteSpace(orgName))) one.OrderNo = 1;
                            }
						}
					}
					catch { }
                }
				// Присоединение подписей
				if (!one.File.FileName.EndsWith(".sig") && !one.File.FileName.EndsWith(".p7s"))
				{
					// Присоединение подписей к документу по проверке подписи
					foreach (var sign in list.Where(l => (l.File.FileName.EndsWith(".sig") || l.File.FileName.EndsWith(".p7s")) && l.ParentId == null))
					{
						// Every signature not yet attached is checked against this document's
						// bytes. A match makes it a valid child, with LinkType 1.
						if (GostUtils.VeriSign(GetContent(one.File.FileName, one.File.SubFolder, one.File.Id), GetContent(sign.File.FileName, sign.File.SubFolder, sign.File.Id)))
						{
							sign.ParentId = one.Id;
							sign.LinkType = 1;
						}
					}
					// Присоединение подписей к документу по имени
					foreach (var sign in list.Where(l => (l.File.FileName.EndsWith(".sig") || l.File.FileName.EndsWith(".p7s")) && l.ParentId == null))
					{
						// A signature still unattached is tied to a document with the same base
						// name and flagged invalid. For example, report.sig matches report.xml,
						// but report.xml.sig does not, because its base name is report.xml.
						// Because documents are visited in order, a name match can claim a
						// signature before a later document is checked against it.
						if (Path.GetFileNameWithoutExtension(sign.File.FileName) == Path.GetFileNameWithoutExtension(one.File.FileName))
						{
							sign.ParentId = one.Id;
							sign.LinkType = 1;
							sign.IsColor = Color.OrangeRed;
							sign.IsErrorSign = true;
						}
					}
				}
			}
			// подписание
			foreach (var oneDoc in list.ToList())
			{
				// Every signature is labelled with its certificate subject and signing date. A
				// detached signature that has no parent is read without document content.
				var oneFile = oneDoc.File.FileName.ToLower();
				if (oneFile.EndsWith(".sig") || oneFile.EndsWith(".p7s"))
				{
					var parentDoc = list.FirstOrDefault((l => l.Id == oneDoc.ParentId));
					var cert = GostUtils.GetCert(GetContent(oneDoc.File.FileName, oneDoc.File.SubFolder, oneDoc.File.Id), oneDoc.ParentId != null ? GetContent(parentDoc.File.FileName, parentDoc.File.SubFolder, parentDoc.File.Id) : null);
					oneDoc.DocumentName = "ЭЦП: " + GostUtils.GetSubject(cert.Subject);
					var dat = GostUtils.GetSignDate(GetContent(oneDoc.File.FileName, oneDoc.File.SubFolder, oneDoc.File.Id), oneDoc.ParentId != null ? GetContent(parentDoc.File.FileName, parentDoc.File.SubFolder, parentDoc.File.Id) : null);
					if (dat != null)
                    {
						oneDoc.DocumentName += ", " + dat.Value.ToLocalTime().ToString("dd.MM.yyyy.HH:mm:ss");
                    }
					if (oneDoc.IsErrorSign) oneDoc.DocumentName = "** НЕВАЛИДНА ** " + oneDoc.DocumentName;
					// The parent gets the signing date only when no receipt timestamp was set
					// earlier.
					list.Where(w => w.Id == oneDoc.ParentId && w.TimeStamp == null).ForEach(f => { f.TimeStamp = dat; });
				}
			}
			// Формирование списка решений
			if (list.Any(a => a.File.FileName.ToUpper().Contains("NDFL"))) code = "08";
			else if (list.Any(a => a.File.FileName.ToUpper().StartsWith("ПФР")) || list.Any(a => a.WorkflowCode == "СФ")) code = "СФ";
			else if (list.Any(a => a.File.FileName.ToUpper().Replace("-", "").Replace("_", "").Contains(a.Knd_Code) && !string.IsNullOrWhiteSpace(a.Knd_Code))) code = "РС"; // реестр сведений
			else code = "01";
			// The list code was chosen just above by the first rule that matched: any file name
			// containing NDFL gives 08, a ПФР file name or any СФ entry gives СФ, a file whose
			// name, with dashes and underscores removed, contains its own KND gives РС, and
			// anything else gives 01. Signatures take that code here.
			foreach (var kk in list.Where(l => l.File.FileType == AttachedFileType.DigitalSign)) kk.WorkflowCode = code;
			// A lone file in an error stream becomes the report, named after the slot.
			if (list.Count == 1)
			{
				if (_rsType == ReportStreamType.ERROR || _rsType == ReportStreamType.ERROR_PFR)
				{
					list[0].File.FileType = AttachedFileType.ReportData;
					list[0].DocumentName = _slot.ReportSlotName;
					list[0].DocumentCode = "01";
				}
			}
			// Names and types are set for every non-signature file. The branches run in priority
			// order, and later blocks can overwrite the name.
			foreach (var oneFile in list.Where(l => l.File.FileType == AttachedFileType.ExtraFile || l.File.FileType == AttachedFileType.PrintForm))
			{
				oneFile.WorkflowCode = code;
				// The check matches the XML's file id, not the file name on disk.
				if (oneFile.IdFile.StartsWith("NO_NDS."))
				{
					oneFile.File.FileType = AttachedFileType.Appendix;
					oneFile.DocumentName = "Приложение к декларации";
					oneFile.DocumentCode = "20";
				}else if (oneFile.File.FileType != AttachedFileType.PrintForm && !string.IsNullOrWhiteSpace(oneFile.Knd_Code) && !oneFile.Knd_Code.StartsWith("1167") && !oneFile.Knd_Code.StartsWith("1166"))
				{
					// An extra file with a KND outside the 1166 and 1167 families becomes the
					// report.
					oneFile.File.FileType = AttachedFileType.ReportData;
					oneFile.DocumentName = _slot.ReportSlotName;
					oneFile.DocumentCode = "01";
				}else if (!string.IsNullOrWhiteSpace(oneFile.Knd_Code))
				{
					// Receipts and print forms with a KND are named from the reference data. When
					// there is no entry, the file name is used, with code 00 and OrderNo 100.
					var wf = WorkflowRefs.GetWorkflowAll(code, oneFile.Knd_Code);
					if (wf != null)
					{
						oneFile.DocumentName = wf.Naim + " " + oneFile.SourceFileName;
						oneFile.DocumentCode = wf.Kodd;
						oneFile.OrderNo = (int)wf.OrderNo;
					}
					else
					{
						oneFile.DocumentName = oneFile.File.FileName + " " + oneFile.SourceFileName;
						oneFile.DocumentCode = "00";
						oneFile.OrderNo = 100;
					}
					if (!string.IsNullOrWhiteSpace(oneFile.LinkDocId))
					{
						// Присоединение 
						var dock = list.FirstOrDefault(f => f.IdFile == oneFile.LinkDocId);
						// A receipt whose linked name equals another entry's IdFile becomes that
						// entry's child, with LinkType 2. Its order is the linked document's
						// reference order plus 5.
						if(dock != null && !string.IsNullOrWhiteSpace(dock.Knd_Code))
						{
							wf = WorkflowRefs.GetWorkflowAll(code, dock.Knd_Code);
							if(wf != null)
							{
								oneFile.DocumentName += " " + (oneFile.SourceFileName == null ? wf.Naim : "");
								oneFile.ParentId = dock.Id;
								oneFile.LinkType = 2;
								oneFile.OrderNo = wf.OrderNo + 5;
							}
						}
					}
				}else if (oneFile.File.FileType == AttachedFileType.ExtraFile)
				{
					// Extra files with no KND are ordered by name prefix, and all others go to
					// OrderNo 2000.
					if(oneFile.File.FileName.StartsWith("Результат проверки доверенности"))
					{
						oneFile.DocumentName = "Результат проверки сообщения о представительстве оператором ЭДО";
						oneFile.OrderNo = 17;
					}else if (oneFile.File.FileName.StartsWith("Результат проверки спецоператора"))
					{
						oneFile.DocumentName = "Результат проверки отчетности оператором ЭДО";
						oneFile.OrderNo = 16;
					}
					else oneFile.OrderNo = 2000;
				}
				// Other Docs 
				if (oneFile.File.FileName.ToLower().StartsWith("tr_dekl"))
				{
					// This applies to both extra files and print forms, and overrides any earlier
					// name and order.
					oneFile.DocumentName = "Описание документов в транспортном контейнере ФНС";
					oneFile.OrderNo = 1000;
				}
				// Временный список приложения
				var slot = list.FirstOrDefault(f => (f.Knd_Code ?? "1") == (_slot.KndCode ?? "2"));
				// The null fallbacks "1" and "2" keep a null KND from matching a null slot KND.
				// With the slot's file named ABC_DEF_x.xml the prefix is ABC_DEF, so a file named
				// ABC_DEF.2.pdf is labelled as documents to the slot.
				if (slot != null)
				{
					var sp = slot.File.FileName.Split('_');
					if (sp.Length >= 2)
					{
						var str = sp[0] + "_" + sp[1];
						if (oneFile.File.FileName.ToUpper().StartsWith(str + ".2"))
						{
							oneFile.DocumentName = "Документы к " + _slot.ReportSlotName.Replace("реестр", "реестру").Replace("Реестр", "реестру");
							oneFile.OrderNo = 10;
						}
					}
				}
				// РС
				if(code == "РС")
				{
					// Under the РС code a file with a KND becomes the report. Other non-XML files
					// become bank lists with OrderNo 91, and other XML files are named by their
					// root element.
					if(!string.IsNullOrWhiteSpace(oneFile.Knd_Code))
                    {
						oneFile.File.FileType = AttachedFileType.ReportData;
						oneFile.DocumentName = _slot.ReportSlotName;
						oneFile.DocumentCode = "01";
					}
					else if(!oneFile.File.FileName.ToUpper().EndsWith(".XML"))
                    {
						oneFile.File.FileType = AttachedFileType.BankList;
						oneFile.DocumentName = Path.GetFileNameWithoutExtension(oneFile.File.FileName);
						oneFile.OrderNo = 91;
					}
					else
					{
						oneFile.File.FileType = AttachedFileType.ExtraFile;
						oneFile.DocumentName = Path.GetFileNameWithoutExtension(oneFile.File.FileName);
						var path = _fromDb ? GetTempFileName(oneFile.File.Id) : oneFile.FullFileName;
						XDocument xml;
						using (var reader = CreateSafeReader(path)) xml = XDocument.Load(reader);
						var root = xml.Root;
						// The root name is compared in upper case. An unknown root gets code 95
						// and order 95.
						switch (root.Name.LocalName.ToUpper())
						{
							case "ИЗВЕЩЕНИЕ":
								oneFile.DocumentName = "Извещение об отправке";
								oneFile.DocumentCode = "85";
								oneFile.OrderNo = 85;
								if (oneFile.File.FileName.StartsWith("IZ_") || oneFile.File.FileName.ToUpper().StartsWith("ИЗВЕЩЕНИЕОПОЛУЧЕНИИ"))
								{
									oneFile.DocumentName = "Извещение о получении";
								}
								break;
							case "ПОДТВЕРЖДЕНИЕОПЕРАТОРА": 
								oneFile.DocumentName = "Подтверждение оператора";
								oneFile.DocumentCode = "80";
								oneFile.OrderNo = 80;
								oneFile.IsColor = Color.DarkGray;
								break;
							case "PROTOCOL":
								oneFile.DocumentName = "Уведомление о приеме в обработку";
								oneFile.DocumentCode = "90";
								oneFile.OrderNo = 90;
								oneFile.IsColor = Color.LawnGreen;
								break;
							default: 
								oneFile.DocumentCode = "95"; oneFile.OrderNo = 95;
								break;
						}
					}
                }
				else if(code == "СФ")
				{
					// ничего
				}
				else
				{
					// Outside the РС and СФ codes, an entry with no name takes its file name
					// without the extension.
					if (string.IsNullOrWhiteSpace(oneFile.DocumentName))
					{
						oneFile.DocumentName = Path.GetFileNameWithoutExtension(oneFile.File.FileName);
					}
                }
                // Print forms with these two prefixes become bank lists. All other print forms get
                // the print form label put in front of their name.
                if (oneFile.File.FileType == AttachedFileType.PrintForm)
                {
                    if(oneFile.File.FileName.StartsWith("NO_BUHAZ_"))
                    {
                        oneFile.File.FileType = AttachedFileType.BankList;
                        oneFile.DocumentName = "Приложение к документу";
                    }else if (oneFile.File.FileName.StartsWith("NO_BUHPZ_"))
                    {
                        oneFile.File.FileType = AttachedFileType.BankList;
                        oneFile.DocumentName = "Приложение к документу";
                    }
                    else
                    {
                        // If the name was empty, only the label and its trailing spaces remain,
                        // which the second output pass detects.
                        oneFile.DocumentName = "Печатная форма  " + oneFile.DocumentName;
                    }
                }
                if (oneFile.DocumentName == "РСВ") oneFile.DocumentName = "Расчет по страховым взносам";
				// Добавить период
				if (!string.IsNullOrEmpty(oneFile.PeriodText)) oneFile.DocumentName += " " +  oneFile.PeriodText;
			}
			// The output is built in three passes. Only entries reached through them are included,
			// so a signature without a parent is left out.
			var result = new WorkflowEditList();
			// Список документов
			foreach (var oneFile in list.Where(l => l.File.FileType == AttachedFileType.ReportData).OrderBy(o => o.OrderNo))
			{
				// Reports are emitted by OrderNo. Each is followed by its signatures at its order
				// plus 1, then by any print form not yet attached that has the same base name, at
				// its order plus 2 with LinkType 3.
				result.Add(oneFile);
				foreach (var sign in list.Where(l => l.File.FileType == AttachedFileType.DigitalSign && l.ParentId == oneFile.Id))
				{
					sign.OrderNo = oneFile.OrderNo + 1;
					result.Add(sign);
				}
				foreach (var prnDoc in list)
				{
					if (prnDoc.File.FileType == AttachedFileType.PrintForm)
					{
						if (prnDoc.ParentId == null && Path.GetFileNameWithoutExtension(oneFile.File.FileName) == Path.GetFileNameWithoutExtension(prnDoc.File.FileName))
						{
							prnDoc.ParentId = oneFile.Id;
							prnDoc.OrderNo = oneFile.OrderNo + 2;
							prnDoc.LinkType = 3;
							result.Add(prnDoc);
						}
					}
				}
			}
			// Вспомогательные
			foreach (var oneFile in list.Where(l => l.File.FileType == AttachedFileType.Appendix || l.File.FileType == AttachedFileType.ExtraFile).OrderBy(o => o.OrderNo).ThenBy(o => o.ReceiverDate))
			{
				// Appendices and extra files are emitted by OrderNo, then by ReceiverDate, with
				// their children added the same way.
				result.Add(oneFile);
				foreach (var sign in list.Where(l => l.File.FileType == AttachedFileType.DigitalSign && l.ParentId == oneFile.Id))
				{
					sign.OrderNo = oneFile.OrderNo + 1;
					result.Add(sign);
				}
				foreach (var prnDoc in list)
				{
					if (prnDoc.File.FileType == AttachedFileType.PrintForm)
					{
						if (prnDoc.ParentId == null && Path.GetFileNameWithoutExtension(oneFile.File.FileName) == Path.GetFileNameWithoutExtension(prnDoc.File.FileName))
						{
							prnDoc.ParentId = oneFile.Id;
							prnDoc.OrderNo = oneFile.OrderNo + 2;
							prnDoc.LinkType = 3;
							// A print form whose name is only the label takes the name of the file
							// it attaches to.
							if(prnDoc.DocumentName.Trim() == "Печатная форма")
							{
								prnDoc.DocumentName = prnDoc.DocumentName.Trim() + " " + oneFile.DocumentName;
							}
							result.Add(prnDoc);
						}
					}
				}
			}
			// Печатные формы
			foreach (var oneFile in list.Where(l => l.File.FileType == AttachedFileType.PrintForm || l.File.FileType == AttachedFileType.BankList))
			{
				// Bank lists are always added here. A print form is added only while it has no
				// parent, so print forms already emitted are not repeated.
				if ((oneFile.File.FileType != AttachedFileType.PrintForm || oneFile.ParentId == null)) result.Add(oneFile);
				foreach (var sign in list.Where(l => l.File.FileType == AttachedFileType.DigitalSign && l.ParentId == oneFile.Id))
				{
					sign.OrderNo = oneFile.OrderNo + 1;
					result.Add(sign);
				}
			}
			// The working list is emptied, so only the returned list holds the entries.
			list.Clear();
			return result;
		}

		/// <summary>
		/// Must run at most once, because a second call meets _list set to null. Failures while
		/// deleting are ignored.
		/// </summary>
		public void Dispose()
		{
			// This empties the list the caller passed to the constructor.
			_files.Clear();
			_slot = null;
			_taxPayer = null;
			_period = null;
			_list.Clear();
			_list = null;
			foreach (var kvp in _fileContent)
			{
				try
				{
					File.Delete(kvp.Value);
				}
				catch
				{
					//ignore
				}
			}
			try
			{
				// Deletes, recursively, the whole folder of the first temporary file, which is
				// _directory in database mode. With no temporary files the call fails and the
				// error is ignored.
				var temp = Path.GetDirectoryName(_fileContent.Values.FirstOrDefault());
				Directory.Delete(temp, true);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Looks for the file under _directory, in its subfolder when one is set, and then for the
		/// temporary copy. Returns null when neither exists or when reading fails.
		/// </summary>
		private byte[] GetContent(string fn, string subFolder, Guid fileId)
		{
			try
			{
				// проверить на диске
				var fn1 = string.IsNullOrEmpty(subFolder) ? Path.Combine(_directory, fn) : Path.Combine(_directory, subFolder, fn);
				if (File.Exists(fn1)) return File.ReadAllBytes(fn1);
				// проверить временные файлы
				var fn2 = GetTempFileName(fileId);
				if (fn2 != null && File.Exists(fn2)) return File.ReadAllBytes(_fileContent[fileId]);
			}
			catch
			{
				return null;
			}
			return null;
		}
		/// <summary>
		/// Returns null for ids that have no temporary copy, which includes every id in folder
		/// mode.
		/// </summary>
		public string GetTempFileName(Guid fileId)
		{
			string str;
			if (_fileContent.TryGetValue(fileId, out str)) return str;
			return null;
		}
		#endregion
	}
}
