/*
 * Works out the format and type of an import file by reading only as much of it as needed.
 * RecognizeFile creates a fresh instance per file and rejects a missing name or file. It then
 * tries a TXT route through ExtraImport, and otherwise streams the file as XML. For XML,
 * StartScanning finds the root and hands off to one root-specific scan method. The scan methods
 * share the scanner in fXml, which exists only during ReadFileData. Each reads a few attributes or
 * leading elements into Data and returns on what it needs or at an end tag. RecognizeReadedData
 * then resolves a schema and template numbers from dictionaries, and problems are recorded in
 * Data.LastError.
 */
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Linq;
using DrasaVex.Client.Main.Export.Dicts;
using DrasaVex.Client.Main.Export.ExtraImpExp.Import;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;

namespace DrasaVex.Client.Main.Export.Recognizing
{
	/// <summary>
	/// Распознаватель формата и типа данных указанного фала.
	/// Формат задается в виде XSD-схемы и прочих параметров извлекаемых из XML-файла.
	/// А тип определяется на основе найденных параметров и упорядоченных словарей.
	/// </summary>
	public class Recognizer
	{
		// 1 ГБ
		private const long cFileSizeThreshold = 1073741824L;

		/// <summary>
		/// Сканер XML-файла. Устанавливается на время чтения XML в ReadFileData().
		/// </summary>
		private XmlScanner fXml;

		/// <summary>
		/// Корневые теги, которые могут встречаться в документах Федерального формата мониторинга.
		/// </summary>
		private static readonly HashSet<string> fRfmRootTags = new HashSet<string>
		{
			"СообщОперКО",
			"СообщПринМерыКО",
			"СообщПроверкаКлиентовКО",
			"СообщОпер",
			"СообщПринМеры",
			"СообщРезультатыПроверкиКлиентов",
			"СообщОтказы"
		};

		/// <summary>
		/// Корневые теги, которые могут встречаться в системной информации ФСС.
		/// </summary>
		private static readonly HashSet<string> fFssSysInfoRootTags = new HashSet<string>
		{
			"OKVEDConfirmationRequest"
		};

		/// <summary>
		/// Result of recognition, replaced with a new object by IntRecognizeFile; the scan methods
		/// and the Find methods all write into it.
		/// </summary>
		public RecognizedData Data;

		/// <summary>
		/// Succeeds only if ExtraImport.prepareExtraImport returns an importer; its identifiers are
		/// then copied into Data and the Form3 engine is selected.
		/// </summary>
		private bool ReadForm3Data(string fileName)
		{
			// Cleared first so that a failed attempt leaves no importer from earlier in Data.
			Data.form3Importer = null;
			var importer = ExtraImport.prepareExtraImport(fileName);
			if (importer != null)
			{
				Data.form3Importer = importer;
				Data.ImportEngine = EnImportEngine.Form3;
				Data.Concept = FormatConcept.Format3;
				Data.AccStreamType = 1;
				Data.FileID = importer.idFile;
				Data.Version = importer.VersForm;
				Data.Knd = importer.KND;
				Data.MainTemplateNum = importer.docFormNum;
				// StableToInt is given 0 as its fallback for the year text.
				Data.Year = importer.GodPeriodOtch.StableToInt(0);
				// The importer's period is turned into a month value by periodToB2WMonth and
				// stored as an int code.
				Data.PeriodCode = (int)importer.periodToB2WMonth();
			}
			return (null != importer);
		}

		/// <summary>
		/// Определить тему обработанного XML-файла на основе прочитанных полей.
		/// </summary>
		/// <returns>True означает, что идентификация выполнена и можно продолжать обработку файла.<newpara/>
		/// False означает, что по ходу анализа были проблемы, детали которых сохранены в Data.LastError.</returns>
		private bool RecognizeReadedData()
		{
			// пытаемся определить схему по типу и версии документа ФНС
			if (!FindFnsSchemaByKndAndVersion() && !FindSchemaBySpecialRules() && Data.Schema.IsNullOrEmpty())
			{
				// Reached only when the KND/version lookup and the special rules both failed and
				// no schema came from the root's schema location. FindFnsSchemaByKndAndVersion
				// returns true at once for a non-empty Schema, so a schema read from the file
				// skips both lookups.
				Data.LastError = "Не удалось определить тип загружаемого файла (не найдена схема для файла).";
				return false;
			}

			// попытка определить экспортный шаблон по содержимому поля "Схема"
			if (Data.ExchangeTemplateNum == 0 && Data.MainTemplateNum == 0 && !FindTemplateBySchema() && !FindTemplateByIniFilesDict())
			{
				// Reached when neither template number was set by an earlier step (Form3 or a
				// special rule) and neither template lookup matched; the message only names the
				// schema when one is known.
				if (Data.Schema.NotNullOrEmpty())
				{
					Data.LastError = string.Format("Не удалось определить тип загружаемого файла (не найдено описание документа, соответствующего схеме {0}).", Data.Schema);
				}
				else
				{
					Data.LastError = "Не удалось определить тип загружаемого файла (не определена схема для файла).";
				}
				return false;
			}

			// Derives the main template from the exchange template. A dictionary special case
			// wins; otherwise numbers below 2000 are copied, and numbers above 100000 keep their
			// remainder modulo 10000, e.g. 105890 gives 5890. Numbers from 2000 to 100000 with no
			// special case leave MainTemplateNum at 0.
			if (Data.ExchangeTemplateNum != 0 && Data.MainTemplateNum == 0)
			{
				var special = DictsProvider.MainTemplates.ExchangeToMainTemplateSpecialCases(Data.ExchangeTemplateNum);
				if (special != 0)
				{
					Data.MainTemplateNum = special;
				}
				else if (Data.ExchangeTemplateNum < 2000)
				{
					Data.MainTemplateNum = Data.ExchangeTemplateNum;
				}
				else if (Data.ExchangeTemplateNum > 100000)
				{
					Data.MainTemplateNum = Data.ExchangeTemplateNum % 10000;
				}
			}
			// inverse
			if (Data.ExchangeTemplateNum == 0 && Data.MainTemplateNum != 0)
			{
				// The reverse direction: when only the main template is known, it also serves as
				// the exchange template.
				Data.ExchangeTemplateNum = Data.MainTemplateNum;
			}

			return true;
		}

		/// <summary>Find branch in MainTemplates dictionary by the file's kind and version.</summary>
		private bool FindFnsSchemaByKndAndVersion()
		{
			// A schema already present from the root attribute or an earlier rule counts as found,
			// and no dictionary lookup is made.
			if (Data.Schema.NotNullOrEmpty())
			{
				return true;
			}
			// The lookup needs both KND and form version; either one missing means no match here.
			if (Data.Knd.IsNullOrEmpty() || Data.Version.IsNullOrEmpty())
			{
				return false;
			}
			// May be null, for instance when the period fields could not be read.
			var endPeriod = Data.GetPeriodEnd();
			var list = DictsProvider.MainTemplates.FindBranchesByKndAndVersion(Data.Knd, Data.Version);
			if (list.Count == 0)
			{
				return false;
			}
			if (list.Count == 1)
			{
				// A single branch is taken without looking at its end date.
				Data.Schema = list[0].SchemaName;
				return true;
			}
			if (endPeriod == null)
			{
				// Without a period end, the branches cannot be told apart, so the first one in
				// list order is used.
				Data.Schema = list[0].SchemaName;
				return true;
			}
			// Takes the first branch in list order that is open-ended or whose ImportEndDate is
			// not before the period end. A period ending after the first branch's end date falls
			// through to the next, so list order decides the result.
			foreach (var branch in list)
			{
				if (branch.ImportEndDate == null || endPeriod.Value <= branch.ImportEndDate.Value)
				{
					Data.Schema = branch.SchemaName;
					return true;
				}
			}
			// Every branch ended before the reporting period.
			return false;
		}

		/// <summary>Find branch in IdentificationRules dictionary by file's attributes.</summary>
		private bool FindSchemaBySpecialRules()
		{
			var dict = DictsProvider.ImportIdentificationRules;
			// The whole Data is matched against the rules. A match overwrites Schema,
			// ExchangeTemplateNum and AccStreamType. The nonzero exchange number then makes
			// RecognizeReadedData skip its template lookups.
			var rule = dict.FindMatchingRule(Data);
			if (rule != null)
			{
				Data.Schema = rule.Schema;
				Data.ExchangeTemplateNum = rule.ExchangeTemplateNum;
				Data.AccStreamType = rule.AccStreamType;
				return true;
			}
			return false;
		}

		/// <summary>Find branch in MainTemplates dictionary by file's schema.</summary>
		private bool FindTemplateBySchema()
		{
			if (Data.Schema.IsNullOrEmpty())
			{
				return false;
			}
			// Requires a schema; several template branches may share one.
			var list = DictsProvider.MainTemplates.FindBranchesBySchema(Data.Schema);
			if (list.Count == 0)
			{
				return false;
			}
			if (list.Count == 1)
			{
				// A single branch supplies both the main and the exchange template number.
				Data.MainTemplateNum = list[0].MainTemplate.Num;
				Data.ExchangeTemplateNum = list[0].ExchangeTemplateNum;
				Data.AccStreamType = 1;
				return true;
			}
			// у нескольких схем есть интервалы, разделяющие их 
			var endPeriod = Data.GetPeriodEnd();
			// A branch with an ImportEndDate is taken when the period end is not later than that
			// date, or always when the period end is unknown. A branch without an end date is
			// taken only if its ImportFilterCondition accepts Data. A branch with neither is never
			// selected, and the first selected branch wins.
			foreach (var branch in list)
			{
				bool doSelect = false;
				if (branch.ImportEndDate != null)
				{
					if (endPeriod != null)
					{
						// Both nullable dates are known to be non-null here, so this is a plain
						// date comparison.
						doSelect = endPeriod <= branch.ImportEndDate;
					}
					else
					{
						doSelect = true;
					}
				}
				else if (branch.ImportFilterCondition != null)
				{
					if (branch.ImportFilterCondition(Data))
					{
						doSelect = true;
					}
				}
				if (doSelect)
				{
					Data.MainTemplateNum = branch.MainTemplate.Num;
					Data.ExchangeTemplateNum = branch.ExchangeTemplateNum;
					Data.AccStreamType = 1;
					return true;
				}
			}
			return false;
		}

		/// <summary>Find exchange template by file's schema from a fixed list.</summary>
		private bool FindTemplateByIniFilesDict()
		{
			switch (Data.Schema.XToUpperInvariant())
			{
				case "NO_NDS_1_003_00_05_04_01.XSD":
				case "NO_NDS_1_003_00_05_04_02.XSD":
				case "NO_NDS_1_003_00_05_04_03.XSD":
				case "NO_NDS_1_003_00_05_04_04.XSD":
					Data.ExchangeTemplateNum = 566;
					break;
				case "ON_TRNDS_1_888_00_05_01_01.XSD":
					Data.ExchangeTemplateNum = 5890;
					break;
				case "ON_TRNDS_1_888_00_05_02_02.XSD":
					Data.ExchangeTemplateNum = 5891;
					break;
				case "ON_TRNDS_1_888_00_05_03_01.XSD":
					Data.ExchangeTemplateNum = 5892;
					break;
				case "ON_TRNDS_1_888_00_05_04_01.XSD":
					Data.ExchangeTemplateNum = 5893;
					break;
				case "ON_TRNDS_1_888_00_05_05_01.XSD":
					Data.ExchangeTemplateNum = 5894;
					break;
				case "ON_TRNDS_1_888_00_05_06_01.XSD":
					Data.ExchangeTemplateNum = 10660;
					break;
				case "ON_TRNDS_1_888_00_05_07_01.XSD":
					Data.ExchangeTemplateNum = 10980;
					break;
				default:
					return false;
			}
			// Keeps an AccStreamType set earlier and supplies 1 only when none was set.
			if (Data.AccStreamType == 0)
			{
				Data.AccStreamType = 1;
			}
			return true;
		}

		private void ReadFileData(string aFileName)
		{
			// CloseInput lets disposing the scanner close the file, and ignoring comments and
			// whitespace keeps such nodes out of the scan loops.
			var settings = new XmlReaderSettings { CloseInput = true, IgnoreComments = true, IgnoreWhitespace = true };
			using (var xml = XmlScanner.Create(aFileName, settings))
			{
				// Passes the 1 GB constant to the scanner as its file-size threshold.
				xml.FileSizeThreshold = cFileSizeThreshold;
				try
				{
					// Every scan helper reads through fXml, so it must be set before
					// StartScanning. The finally block clears it, so the instance keeps no
					// disposed scanner.
					fXml = xml;
					StartScanning();
				}
				catch (XmlException ex)
				{
					// An XmlException whose message mentions MaxCharactersInDocument is swallowed,
					// so fields read before it are kept and recognition goes on. Any other
					// XmlException becomes LastError and stops TryRecognizeKpr. Other exception
					// types are not caught here.
					var msg = ex.Message;
					if (!msg.Contains("MaxCharactersInDocument"))
					{
						Data.LastError = ex.Message;
					}
				}
				finally
				{
					fXml = null;
				}
			}
		}

		/// <summary>
		/// Находит корневой тег документа и разбирает его.
		/// </summary>
		private void StartScanning()
		{
			// Reads past declarations and other nodes until the first element start or an F4FORM
			// processing instruction.
			while (XmlRead())
			{
				switch (fXml.NodeType)
				{
					case XmlScannerNodeType.ElementStart:
						break;
					// An end tag before any start tag ends the scan with nothing read.
					case XmlScannerNodeType.ElementEnd:
						return;
					case XmlScannerNodeType.ProcessingInstruction:
						// An F4FORM instruction with a readable version decides the format by
						// itself, and no element is examined. Without a version, scanning goes on
						// to the next node.
						if (fXml.LocalName != "F4FORM")
						{
							continue;
						}
						Data.Version = ReadF4Version(fXml.Value);
						if (Data.Version.IsNullOrEmpty())
						{
							continue;
						}
						Data.Concept = FormatConcept.FssF4Form;
						return;
					default:
						continue;
				}

				// The first element start is the document root; everything below is read while the
				// scanner is positioned on it.
				Data.RootName = fXml.LocalName;

				// The schema comes from the xsi:noNamespaceSchemaLocation attribute, and
				// SplitFileName keeps only its name and extension parts for the dictionary
				// lookups.
				Data.Schema = fXml.StringAttribute("noNamespaceSchemaLocation", "http://www.w3.org/2001/XMLSchema-instance");
				if (!Data.Schema.IsNullOrEmpty())
				{
					Data.Schema = Data.Schema.SplitFileName(EnSplitFilePart.Name | EnSplitFilePart.Ext);
				}

				// Dispatches on the root's local name. Each handler reads only what it needs, and
				// the rest of the document is never read.
				if (fXml.LocalName == "Файл")
				{
					ScanFnsRoot();
				}
				else if (fXml.LocalName == "report")
				{
					ScanRosStatReportRoot();
				}
				else if (fXml.LocalName == "ФайлПФР")
				{
					ScanPfrFileRoot();
				}
				else if (fXml.LocalName == "ЭДПФР")
				{
					ScanEdPfrRoot(FormatConcept.EdPfr);

				}
				else if (fXml.LocalName == "ЭДСФР")
				{
					ScanEdPfrRoot(FormatConcept.EdSfr);

				}
				else if (fXml.LocalName == "FATCA_OECD")
				{
					ScanFatcaOecdRoot(FatcaConceptForm.FatcaOecd);
				}
				else if (fXml.LocalName == "CRS_OECD")
				{
					ScanFatcaOecdRoot(FatcaConceptForm.CrsOecd);
				}
				else if (fXml.LocalName == "CRS_UV250")
				{
					ScanFatcaOecdRoot(FatcaConceptForm.CrsUv250);
				}
				else if (fXml.LocalName == "ПроверкаTIN")
				{
					ScanTinCheckRoot();
				}
				else if (fRfmRootTags.Contains(fXml.LocalName))
				{
					ScanRfmRoot();
				}
				else if (fFssSysInfoRootTags.Contains(fXml.LocalName))
				{
					ScanFssSysInfoRoot();
				}
				else if (fXml.LocalName == "Доверенность")
				{
					ScanFnsWarrantRoot();
				}
				else if (fXml.LocalName == "FLPROCRequest")
				{
					// Handled inline: only the root's Период attribute is read, and the concept is
					// tied to the root name.
					Data.Concept = FormatConcept.ByRootNode;
					Data.RootName = fXml.LocalName;
					ReadFLPROCRequest();
				}
				else // все остальные документы, просто определяем корневой тег
				{
					ScanUnknownRoot();
				}
				// Only the root is ever dispatched; the method returns after its handler.
				return;
			}
		}

		private void ScanUnknownRoot()
		{
		}

		private void ScanFnsRoot()
		{
			// Root attributes are read before moving on, while the scanner still sits on the root.
			Data.FileID = GetAttributeWithLocalName("ИдФайл");
			Data.Version = GetAttributeWithLocalName("ВерсФорм");
			// Walks the root's children, skipping uninteresting ones whole, so the loop stays at
			// child level; the root's end tag stops it.
			while (XmlRead())
			{
				switch (fXml.NodeType)
				{
					case XmlScannerNodeType.ElementStart:
						if (fXml.LocalName == "Документ")
						{
							Data.Knd = GetAttributeWithLocalName("КНД");
							// Fallbacks differ: a missing or bad year gives 0, a bad period gives
							// -1, and ПоМесту gives 0.
							Data.Year = GetAttributeWithLocalName("ОтчетГод").StableToInt(0);
							Data.PeriodCode = GetAttributeWithLocalName("Период").StableToInt(-1);
							Data.ByPlace = GetAttributeWithLocalName("ПоМесту").StableToInt(0);
							// Each date is parsed only when its attribute exists, so a missing
							// attribute leaves the earlier value in Data untouched.
							if (HasAttributeWithLocalName("ДатаРасч"))
							{
								Data.ReportDate = GetAttributeWithLocalName("ДатаРасч").StableToDate();
							}
							if (HasAttributeWithLocalName("ДатаДок"))
							{
								Data.DocDate = GetAttributeWithLocalName("ДатаДок").StableToDate();
							}
							if (HasAttributeWithLocalName("ДатаУвед"))
							{
								Data.NotifDate = GetAttributeWithLocalName("ДатаУвед").StableToDate();
							}
							// A KND makes this an FnsFile, and scanning stops at Документ. Only
							// for KND 1110355 are the document's children read further.
							if (Data.Knd.NotNullOrEmpty())
							{
								Data.Concept = FormatConcept.FnsFile;
								if (Data.Knd == "1110355")
								{
									ScanFnsDocument_1110355();
								}
								return;
							}
							// Without a KND, an Индекс attribute marks an FnsNdsFile. Otherwise
							// only a three-digit numeric form version triggers a scan for СвЗаяв;
							// "123" qualifies, while "5.01" does not.
							if (HasAttributeWithLocalName("Индекс"))
							{
								Data.FormToken = GetAttributeWithLocalName("Индекс");
								Data.Concept = FormatConcept.FnsNdsFile;
							}
							else if (Data.Version.XLength() == 3 && Data.Version.IsDigitalString())
							{
								ScanFnsDocument_VersForm000();
							}
							return;
						}
						// Skipped whole, so the loop continues with the next sibling.
						if (fXml.LocalName == "Справочники")
						{
							XmlSkip();
						}
						else if (fXml.LocalName == "ФормаОтч")
						{
							// The scan ends at ФормаОтч even when НомФорм is missing and no
							// concept is set.
							if (HasAttributeWithLocalName("НомФорм"))
							{
								Data.FormToken = GetAttributeWithLocalName("НомФорм");
								Data.Concept = FormatConcept.AlcoFile;
							}
							return;
						}
						else if (fXml.LocalName == "ИнфПок")
						{
							Data.Knd = GetAttributeWithLocalName("КНД");
							Data.Concept = FormatConcept.ByInfPok;
							return;
						}
						else if (fXml.LocalName == "company")
						{
							ScanEnsuranceCompanyNode();
							return;
						}
						else
						{
							XmlSkip();
						}
						break;
					case XmlScannerNodeType.ElementEnd:
						return;
				}
			} // while
		}

		/// <summary>
		/// The concept is set before any child is read, so the file is a warrant even if no
		/// Документ element follows.
		/// </summary>
		private void ScanFnsWarrantRoot()
		{
			Data.Concept = FormatConcept.FnsWarrant;
			Data.FileID = GetAttributeWithLocalName("ИдФайл");
			Data.Version = GetAttributeWithLocalName("ВерсФорм");
			while (XmlRead())
			{
				switch (fXml.NodeType)
				{
					case XmlScannerNodeType.ElementStart:
						if (fXml.LocalName == "Документ")
						{
							Data.OKUD = GetAttributeWithLocalName("ОКУД");
							Data.Knd = GetAttributeWithLocalName("КНД");
							return;
						}
						// Children other than Документ are skipped whole.
						XmlSkip();
						break;
					case XmlScannerNodeType.ElementEnd:
						return;
				}
			} // while
		}

		/// <summary>
		/// Читает год из атрибута "Период" корневого тега.
		/// </summary>
		private void ReadFLPROCRequest()
		{
			// A missing or non-numeric Период gives year 0.
			Data.Year = GetAttributeWithLocalName("Период").StableToInt(0);
		}

		/// <summary>
		/// извлекает версию формата F4FORM из атрибутов
		/// <returns>"версия" или null если ее не удалось опознать</returns></summary>
		private string ReadF4Version(string aContent)
		{
			/*
			 проверяем на наличие слова version= в тексте, извлекаем в двойных или одинарных кавычках строку 
			 после version=
			*/
			if (aContent.IsNullOrEmpty())
			{
				return null;
			}
			int vers, end;
			// Looks for the first exact, case-sensitive "version=" with no spaces. For
			// 'version="1.2" x', vers ends on the opening quote. The closing quote is then found,
			// and "1.2" is returned.
			vers = aContent.IndexOf("version=");
			if (vers < 0)
			{
				return null;
			}
			vers += "version=".Length;
			const string startMarks = "\"'";
			// At least an opening quote and one more character must follow the equals sign.
			if (vers + 2 > aContent.Length)
			{
				return null;
			}
			char c = aContent[vers];
			// The value must start right after '=' with a double or single quote.
			if (startMarks.IndexOf(c) == -1)
			{
				return null;
			}
			vers++;
			// The value ends at the next quote of the same kind as the opening one.
			end = aContent.IndexOf(c, vers);
			if (end < 0)
			{
				return null;
			}
			// An empty quoted value counts as no version.
			if (vers == end)
			{
				return null;
			}
			return aContent.Substring(vers, end - vers); // возвращаем версию
		}

		///<summary>
		///Добрались до корневого тега документа Росстата.
		///Определим тип по атрибутам
		///</summary> 
		private void ScanRosStatReportRoot()
		{
			// Without a code attribute, no field is set and the concept stays unrecognised.
			if (HasAttributeWithLocalName("code"))
			{
				Data.FormToken = GetAttributeWithLocalName("code");
				Data.Version = GetAttributeWithLocalName("version");
				Data.Year = GetAttributeWithLocalName("year").StableToInt(0);
				Data.Concept = FormatConcept.RosStatReport;
			}
		}

		/// <summary>
		/// Добрались до тега Страховой компании для посредника.
		/// Определяем тип формы 
		/// </summary>
		private void ScanEnsuranceCompanyNode()
		{
			// Looks inside company for a form element with an id attribute. Other elements are
			// skipped whole. A form lacking id is not skipped, so the loop enters its content, and
			// any end tag it meets ends the scan.
			while (XmlRead())
			{
				switch (fXml.NodeType)
				{
					case XmlScannerNodeType.ElementStart:
						if (fXml.LocalName == "form")
						{
							if (HasAttributeWithLocalName("id"))
							{
								Data.FormToken = GetAttributeWithLocalName("id");
								Data.Concept = FormatConcept.EnsuranceIntermediate;
								return;
							}
						}
						else
						{
							XmlSkip();
						}
						break;
					case XmlScannerNodeType.ElementEnd:
						return;
				} // switch
			} // while
		}

		private void ScanPfrFileRoot()
		{
			// The concept is fixed by the root name alone, before any child is read.
			Data.Concept = FormatConcept.PfrFile;
			while (XmlRead())
			{
				switch (fXml.NodeType)
				{
					case XmlScannerNodeType.ElementStart:
						if (fXml.LocalName == "ЗаголовокФайла")
						{
							// After the header, the loop goes on to later siblings; only reaching
							// the sheaf ends the root scan.
							ScanPfr_FileHeader();
						}
						else if (fXml.LocalName == "ПачкаВходящихДокументов")
						{
							ScanPfr_Sheaf();
							return;
						}
						else
						{
							XmlSkip();
						}
						break;
					case XmlScannerNodeType.ElementEnd:
						return;
				}
			} // while
		}

		private void ScanPfr_FileHeader()
		{
			// Stops once an end tag reports a Level lower than the header's own start level.
			int depth = fXml.Level;
			while (XmlRead())
			{
				switch (fXml.NodeType)
				{
					case XmlScannerNodeType.ElementStart:
						if (fXml.LocalName == "ВерсияФормата")
						{
							// Takes the element's value; the element is not skipped, so the loop
							// goes on into what follows it.
							Data.Version = fXml.Value;
						}
						else
						{
							XmlSkip();
						}
						break;
					case XmlScannerNodeType.ElementEnd:
						if (fXml.Level < depth)
						{
							return;
						}
						break;
				}
			} // while
		}

		private void ScanPfr_Sheaf()
		{
			// The sheaf's direct children sit one level deeper. The first child's name is recorded
			// and searched at any depth for the first ТипДокумента. The second child's name is
			// recorded and its direct children are scanned for ВидФормы. A third child ends the
			// scan.
			int sheafDepth = fXml.Level + 1;
			int passedNodes = 0;
			int formNodeNum = 0;
			while (XmlRead())
			{
				switch (fXml.NodeType)
				{
					case XmlScannerNodeType.ElementStart:
						if (fXml.Level == sheafDepth)
						{
							passedNodes++;
							if (passedNodes == 1)
							{
								Data.PfrFirstNodeName = fXml.LocalName;
							}
							else if (passedNodes == 2)
							{
								Data.PfrSecondNodeName = fXml.LocalName;
								// The second child's direct children are counted from zero.
								formNodeNum = 0;
							}
							else
							{
								return;
							}
						}
						else if (passedNodes == 1)
						{
							if (Data.PfrDocType.IsNullOrEmpty() && fXml.LocalName == "ТипДокумента")
							{
								Data.PfrDocType = fXml.Value;
							}
						}
						else if (passedNodes == 2 && fXml.Level == sheafDepth + 1)
						{
							formNodeNum++;
							if (fXml.LocalName == "ВидФормы")
							{
								Data.PfrFormKind = fXml.Value;
								return;
							}
							// Gives up after five direct children without ВидФормы, leaving
							// PfrFormKind unset.
							if (formNodeNum >= 5)
							{
								return;
							}
						}
						break;
					case XmlScannerNodeType.ElementEnd:
						// An end tag below sheafDepth - 1 ends the scan at once. One at sheafDepth
						// - 1 ends it only after two children have been seen.
						if (fXml.Level < sheafDepth - 1)
						{
							return;
						}
						if (fXml.Level == sheafDepth - 1 && passedNodes >= 2)
						{
							return;
						}
						break;
				}
			} // while
		}

		private void ScanEdPfrRoot(FormatConcept aConcept)
		{
			// The caller chooses EdPfr or EdSfr by the root name; the rest of the scan is the
			// same.
			Data.Concept = aConcept;
			while (XmlRead())
			{
				switch (fXml.NodeType)
				{
					case XmlScannerNodeType.ElementStart:
						if (fXml.LocalName == "СлужебнаяИнформация")
						{
							XmlSkip();
							continue;
						}
						if (fXml.LocalName == "ЭлектроннаяПодпись")
						{
							XmlSkip();
							continue;
						}
						if (fXml.LocalName == "Signature")
						{
							XmlSkip();
							continue;
						}
						// ОДВ-1 is recorded but skipped, and scanning goes on, so a later ЕФС-1,
						// АДВ- or СЗВ- element overwrites FormToken.
						if (fXml.LocalName == "ОДВ-1")
						{
							Data.FormToken = "ОДВ-1";
							XmlSkip();
							continue;
						}
						if (fXml.LocalName == "ЕФС-1")
						{
							Data.FormToken = fXml.LocalName;
							return;
						}

						if (fXml.LocalName.StartsWith("АДВ-"))
						{
							Data.FormToken = fXml.LocalName;
							return;
						}

						if (fXml.LocalName.StartsWith("СЗВ-"))
						{
							Data.FormToken = fXml.LocalName;
						}
						// Any other element ends the scan; FormToken keeps "ОДВ-1" if one was seen
						// before.
						return;
					case XmlScannerNodeType.ElementEnd:
						return;
				}
			} // while
		}

		private void ScanFatcaOecdRoot(FatcaConceptForm aFatcaForm)
		{
			Data.Concept = FormatConcept.Fatca;
			Data.FatcaForm = aFatcaForm;
			// FatcaOecd reads only the lowercase version attribute. The CRS forms and any other
			// value fall back to "Version".
			switch (aFatcaForm)
			{
				case FatcaConceptForm.FatcaOecd:
					Data.Version = GetAttributeWithLocalName("version");
					break;
				case FatcaConceptForm.CrsOecd:
				case FatcaConceptForm.CrsUv250:
					Data.Version = GetAttributeWithLocalName("version");
					if (Data.Version.IsNullOrEmpty())
					{
						Data.Version = GetAttributeWithLocalName("Version");
					}
					break;
				default:
					Data.Version = GetAttributeWithLocalName("version");
					if (Data.Version.IsNullOrEmpty())
					{
						Data.Version = GetAttributeWithLocalName("Version");
					}
					break;
			}
			// Only FATCA_OECD files are read past the root; for the CRS forms, the root attributes
			// are all that is taken.
			if (aFatcaForm == FatcaConceptForm.FatcaOecd)
			{
				while (XmlRead())
				{
					switch (fXml.NodeType)
					{
						case XmlScannerNodeType.ElementStart:
							if (fXml.LocalName == "MessageSpec")
							{
								// After MessageSpec, the loop goes on through later siblings until
								// the root ends.
								ScanFatcaOecd_MessageSpec();
							}
							else
							{
								XmlSkip();
							}
							break;
						case XmlScannerNodeType.ElementEnd:
							return;
					}
				} // while
			}
		}

		private void ScanFatcaOecd_MessageSpec()
		{
			while (XmlRead())
			{
				switch (fXml.NodeType)
				{
					case XmlScannerNodeType.ElementStart:
						if (fXml.LocalName == "ReportingPeriod")
						{
							// The element's value is taken, then the element is skipped whole.
							Data.FatcaReportingPeriod = fXml.Value;
							XmlSkip();
						}
						else
						{
							XmlSkip();
						}
						break;
					case XmlScannerNodeType.ElementEnd:
						return;
				}
			} // while
		}

		private void ScanRfmRoot()
		{
			Data.Concept = FormatConcept.Rfm;
			while (XmlRead())
			{
				switch (fXml.NodeType)
				{
					case XmlScannerNodeType.ElementStart:
						// The root's children must begin with СлужЧасть elements; the first other
						// element ends the scan. Several СлужЧасть elements are each read in turn.
						if (fXml.LocalName != "СлужЧасть")
						{
							return;
						}
						ScanRfm_ServicePartTag();
						break;
					case XmlScannerNodeType.ElementEnd:
						return;
				}
			} // while
		}

		/// <summary>
		/// Прочитали 'СлужЧасть'.
		/// Определяем версию формата.
		/// </summary>
		private void ScanRfm_ServicePartTag()
		{
			Data.Concept = FormatConcept.Rfm;
			while (XmlRead())
			{
				switch (fXml.NodeType)
				{
					case XmlScannerNodeType.ElementStart:
						if (fXml.LocalName == "ВерсияФормата")
						{
							// A later ВерсияФормата within the same part overwrites an earlier
							// one.
							Data.Version = fXml.Value;
							XmlSkip();
						}
						else
						{
							XmlSkip();
						}
						break;
					case XmlScannerNodeType.ElementEnd:
						return;
				}
			} // while
		}

		private void ScanFssSysInfoRoot()
		{
			// Формат системной информации ФСС
			Data.Concept = FormatConcept.FssSysInfo;
			while (XmlRead())
			{
				switch (fXml.NodeType)
				{
					case XmlScannerNodeType.ElementStart:
						// дочерние теги корневого тага <OKVEDConfirmationRequest>:
						// <systemInfo> и <insurerInfo>
						if (fXml.LocalName == "systemInfo")
						{
							ScanFssSysInfo_SystemInfoTag();
						}
						else if (fXml.LocalName == "insurerInfo")
						{
							ScanFssSysInfo_InsurerInfoTag();
						}
						else
						{
							return;
						}
						break;
					case XmlScannerNodeType.ElementEnd:
						return;
				}
			} // while
		}

		private void ScanFssSysInfo_SystemInfoTag()
		{
			// Формат системной информации ФСС
			Data.Concept = FormatConcept.FssSysInfo;
			while (XmlRead())
			{
				switch (fXml.NodeType)
				{
					case XmlScannerNodeType.ElementStart:
						if (fXml.LocalName == "specVersion")
						{
							// The version is the text value of specVersion.
							Data.Version = fXml.Value;
							XmlSkip();
						}
						else
						{
							XmlSkip();
						}
						break;
					case XmlScannerNodeType.ElementEnd:
						return;
				}
			} // while
		}

		private void ScanFssSysInfo_InsurerInfoTag()
		{
			// Формат системной информации ФСС
			Data.Concept = FormatConcept.FssSysInfo;
			while (XmlRead())
			{
				switch (fXml.NodeType)
				{
					case XmlScannerNodeType.ElementStart:
						if (fXml.LocalName == "year")
						{
							// A non-numeric year gives 0.
							Data.Year = fXml.Value.StableToInt(0);
							XmlSkip();
						}
						else
						{
							XmlSkip();
						}
						break;
					case XmlScannerNodeType.ElementEnd:
						return;
				}
			} // while
		}

		private void ScanTinCheckRoot()
		{
			// Формат Запроса и ответов по идентификации ИНН-ФЛ.
			Data.Concept = FormatConcept.TinCheck;
			// Only root attributes are read; no child element is examined.
			Data.FileID = GetAttributeWithLocalName("ИдФайл");
			Data.Version = GetAttributeWithLocalName("ВерсФорм");
			Data.Knd = GetAttributeWithLocalName("КНД");
			if (HasAttributeWithLocalName("ДатаДок"))
			{
				Data.DocDate = GetAttributeWithLocalName("ДатаДок").StableToDate();
				if (Data.DocDate != null)
				{
					// Year and period come from the document date; a date in March gives
					// PeriodCode 3.
					Data.Year = Data.DocDate.Value.Year;
					Data.PeriodCode = Data.DocDate.Value.Month;
				}
			}
		}

		private void ScanFnsDocument_1110355()
		{
			while (XmlRead())
			{
				switch (fXml.NodeType)
				{
					case XmlScannerNodeType.ElementStart:
						if (fXml.LocalName == "УвИсчСумНалог")
						{
							// Reads the first УвИсчСумНалог child of Документ; a missing or bad
							// НомерМесКварт gives 0.
							Data.EnsMonth = GetAttributeWithLocalName("НомерМесКварт").StableToInt(0);
							return;
						}
						XmlSkip();
						break;
					case XmlScannerNodeType.ElementEnd:
						return;
				} // switch
			} // while
		}

		private void ScanFnsDocument_VersForm000()
		{
			while (XmlRead())
			{
				switch (fXml.NodeType)
				{
					case XmlScannerNodeType.ElementStart:
						if (fXml.LocalName == "СвЗаяв")
						{
							// The SvZayav concept applies only if СвЗаяв is a direct child; other
							// children are skipped, and the document's end tag stops the search.
							Data.Concept = FormatConcept.SvZayav;
							return;
						}
						XmlSkip();
						break;
					case XmlScannerNodeType.ElementEnd:
						return;
				} // switch
			} // while
		}

		private bool XmlRead()
		{
			// Every scan loop ends when this returns false at the end of input.
			return fXml.Read();
		}

		private void XmlSkip()
		{
			fXml.Skip();
		}

		/// <summary>
		/// A linear search by local name, ignoring prefix and namespace. It returns the first
		/// match, or null when there is none, so callers may store null in Data.
		/// </summary>
		private string GetAttributeWithLocalName(string aLocalName)
		{
			if (fXml.HasAttributes)
			{
				for (int i = 0, icnt = fXml.Attributes.Count; i < icnt; i++)
				{
					if (fXml.Attributes[i].LocalName == aLocalName)
					{
						return fXml.Attributes[i].Value;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Matches by local name, as GetAttributeWithLocalName does.
		/// </summary>
		private bool HasAttributeWithLocalName(string aLocalName)
		{
			if (fXml.HasAttributes)
			{
				for (int i = 0, icnt = fXml.Attributes.Count; i < icnt; i++)
				{
					if (fXml.Attributes[i].LocalName == aLocalName)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Instances are created only by RecognizeFile.
		/// </summary>
		private Recognizer()
		{
		}

		public static RecognizedData RecognizeFile(string aFileName)
		{
			// A new instance per call, so fXml and Data are never shared between files.
			var recognizer = new Recognizer();
			recognizer.IntRecognizeFile(aFileName);
			return recognizer.Data;
		}

		private void IntRecognizeFile(string aFileName)
		{
			// Data is created before any check, so callers always get an object, carrying
			// LastError on failure.
			Data = new RecognizedData();
			if (aFileName.IsNullOrEmpty())
			{
				Data.LastError = "Не указано имя загружаемого файла.";
				return;
			}
			if (!File.Exists(aFileName))
			{
				Data.LastError = string.Format("Файл {0} не найден.", aFileName);
				return;
			}

			// TXT files go to the Form3 reader first. If that reader yields no importer, the file
			// is still tried as XML.
			if (TryRecognizeFormat3(aFileName))
			{
				return;
			}

			// Either attempt reports through Data: ImportEngine is set on success, and LastError
			// explains a failure found during the XML attempt.
			if (TryRecognizeKpr(aFileName))
			{
				return;
			}
		}

		/// <summary>Попытка распознать:
		/// <list type="bullet">
		/// <item><description>Формат 3ФСС: txt-файл.</description></item>
		/// </list></summary>
		private bool TryRecognizeFormat3(string aFileName)
		{
			// The extension is upper-cased after Denull, so "report.txt" gives "TXT".
			var ext = Stuff.XToUpperInvariant(aFileName.SplitFileName(EnSplitFilePart.Ext).Denull());
			if (ext != "TXT")
			{
				return false;
			}
			return ReadForm3Data(aFileName);
		}

		/// <summary>
		/// Попытка распознать:
		/// <list type="bullet">
		/// <item><description>ЭД ПФР</description></item>
		/// <item><description>ФАТКА OECD</description></item>
		/// <item><description>Форматы документов Росстата</description></item>
		/// </list></summary>
		private bool TryRecognizeKpr(string aFileName)
		{
			// Reading and XML errors appear only as LastError, so it is checked before the
			// collected fields are interpreted.
			ReadFileData(aFileName);
			if (!Data.LastError.IsNullOrEmpty())
			{
				return false;
			}
			if (!RecognizeReadedData())
			{
				return false;
			}
			// The Kpr engine is chosen only after schema and templates were resolved.
			Data.ImportEngine = EnImportEngine.Kpr;
			return true;
		}
	}
}
