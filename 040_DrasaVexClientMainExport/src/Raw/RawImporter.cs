using System;
using System.Xml;
using System.Xml.Linq;
using System.IO;
using System.Windows.Forms;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Client.Main.Export.SpecialImport.Nds;
using DrasaVex.Client.Main.Export.SpecialImport.Nds.BigNds;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Export.Raw
{
	/// <summary>
	/// Загрузчик документов СЧНа из внутреннего формата Баланса-2
	/// <para>Может быть полезно также и для загрузки всех остальных типов данных (не только КПР)</para>
	/// </summary>
	internal class RawImporter
	{
		/// <summary>
		/// When set, a form or period mismatch fails the import instead of being reported or asked
		/// about.
		/// </summary>
		public bool StrictMode;
		/// <summary>
		/// When set, a form mismatch fails the import without asking the user; a period mismatch is
		/// still allowed unless StrictMode is set.
		/// </summary>
		public bool SilentMode;

		private ImpCellsStorage fCells;
		private XDocument fXml;
		private DocSlot fDoc;
		private RawFileHeader fHeader;
		private int fTemplateNum;
		private EnRawFileSource fFileSource;
		/// <summary>
		/// Scale exponent read from the Doc node; 0 when absent, and any value above 0 makes
		/// RescaleValue divide money and numeric cells from a B2W file back down.
		/// </summary>
		private int fSrcScale;
		private MainTemplate fTemplate;

		private string fFileName;
		private RawImportResult fImResult;

		/// <summary>
		/// Returns a result whose IsCompleted is true only after the cells are saved; every earlier
		/// failure leaves the message in ErrorMessage and NeedReload false.
		/// </summary>
		public RawImportResult ImportFileToDocument(DocSlot aDoc, string aFileName)
		{
			fImResult = new RawImportResult
			            	{
			            		IsCompleted = false,
			            		NeedReload = false,
			            		AbortedByUser = false,
			            	};

			fDoc = aDoc;
			fTemplateNum = fDoc.DocForm.FormNum;
			// fTemplate may come back null; RescaleValue then relies only on the type attribute of
			// each cell.
			fTemplate = MainTemplate.CreateFromTemplateNum(fTemplateNum);
			fFileName = aFileName;

			string error;
			MainTemplate template = TemplateProvider.GetMainTemplate(fTemplateNum, out error, true);
			if (template == null)
			{
				MarkError("Ошибка описания отчетной формы: " + error);
				return fImResult;
			}

			if (!OpenXmlFile(aFileName)) { return fImResult; }
			if (!CheckFileSignature()) { return fImResult; }
			if (!ReadHeader()) { return fImResult; }
			// Every check must pass before fCells is created, so a rejected file never touches the
			// document.
			if (!IsFileMatchesDestinationDoc()) { return fImResult; }

			fCells = new ImpCellsStorage();
			LoadKprCells();

			// загрузка файла раздела с большим объёмом данных
			if (HasBigPartFile())
			{
				// Checked before saving so that a missing or unsupported large-section file stops
				// the import while the document is still unchanged.
				if (!CheckAboutBigPartFile()) { return fImResult; }
			}

			// сохранение ячеек КПР в существующий документ
			// - без изменения статуса документа РФО (остается таким, каким был в БД)
			// - без полной перезаливки данных (ИПС, некоторые КПР) [Ticket #97297]
			fCells.SaveToExistingDoc(fDoc.ID, template);

			// Set before the large-section file is loaded, so its result does not affect
			// IsCompleted.
			fImResult.IsCompleted = true; // *** Загрузка прошла успешно ***
			fImResult.NeedReload = true;

			// ну а теперь подгрузка файла раздела с большим объёмом данных (если есть)
			if (HasBigPartFile()) { LoadBigPartFile(); }

			return fImResult;
		}

		private bool OpenXmlFile(string aFileName)
		{
			if (!File.Exists(aFileName))
			{
				MarkError("Файл " + aFileName + " не найден.");
				return false;
			}

			try
			{
				fXml = XDocument.Load(aFileName);
			}
			catch (XmlException e)
			{
				MarkError("Ошибка формата XML, строка " + e.LineNumber + ", позиция " + e.LinePosition + ": " + e.Message);
				return false;
			}
			catch (Exception e)
			{
				MarkError("Ошибка загрузки файла " + aFileName + "\n\n: " + e.Message);
				return false;
			}

			return true;
		}

		private bool CheckFileSignature()
		{
			// Throws if the document has no root; XDocument.Load only succeeds on XML that has
			// one, and this runs after OpenXmlFile.
			if (fXml.Root.Name != "B2RawDoc")
			{
				MarkError("Не найден корневой узел B2RawDoc. Вероятно, загружаемый файл не является файлом внутреннего формата документов Баланса-2.");
				return false;
			}

			// Left as None when the Source node or its app attribute is missing or unknown; None
			// is neither B2N nor B2W, so RescaleValue does nothing for it.
			fFileSource = EnRawFileSource.None;

			// здесь нет ничего страшного, если определение источника не состоится
			// считаем тогда, что файл создан B2N
			XElement srcNode = fXml.Root.Element("Source");
			if (srcNode != null)
			{
				switch (srcNode.XStringAttribute("app", ""))
				{
					case "B2W": fFileSource = EnRawFileSource.B2W; break;
					case "B2N": fFileSource = EnRawFileSource.B2N; break;
				}
			}

			// и с масштабом при загрузке документа B2W - тоже если не определился,
			// то считаем, что файл B2N 
			srcNode = fXml.Root.Element("Doc");
			if (srcNode != null)
			{
				// A missing Doc node leaves the value from the previous call on this instance,
				// since fSrcScale is not reset here.
				fSrcScale = srcNode.XIntAttribute("scale", 0);
			}

			return true;
		}

		private bool ReadHeader()
		{
			string error = null;
			var header = new RawFileHeader();
			if (!header.ReadFromXml(fXml, out error))
			{
				MarkError(error);
				return false;
			}

			fHeader = header;
			return true;
		}

		//*** заголовок не используется
		private bool IsHeaderMatchesDestinationDoc()
		{
			int fileFormNum = fHeader.Template.TemplateNum;
			if (fHeader.Source.App == EnRawFileSource.B2W)
			{
				fileFormNum = TemplateProvider.ConvertTemplateNumFromB2WToB2N(fileFormNum);
			}

			if (fileFormNum != fTemplateNum)
			{
				string s = "Отчетная форма загружаемого файла не соответствует текущему документу.\n\n"
				           + "Отчетная форма загружаемого файла: " + fHeader.Template.Name + " (" + fileFormNum + ").\n"
				           + "Отчетная форма текущего документа: " + fDoc.DocForm.NavigatorName + " (" + fTemplateNum + ").";

				if (StrictMode || SilentMode)
				{
					// если режим - строгий и тихий, то никогда не пропускаем это сообщение
					MarkError(s);
					return false;
				}

				// если режим не строгий, сообщаем
				if (!OiDialogs.YesNoMsgBox(s + "\n\nЗагрузка не рекомендуется. Продолжение загрузки возможно только при полном понимании, что именно делается.\n\nПродолжать загрузку? (Не рекомендуется)", "Загрузка", MessageBoxDefaultButton.Button2))
				{
					fImResult.AbortedByUser = true;
					return false;
				}
			}

			// период доверяем только то случаю, если он определен
			bool monthisValid = false;
			
			if (fHeader.TimePeriod.MonthID == B2WMonth.None)
			{
				MarkError("Не найдена информация о типе периода загружаемого документа. Загрузка невозможна.");
				return false;
			}

			if (fHeader.TimePeriod.MonthID == B2WMonth.OtherInYear)
			{
				monthisValid = fDoc.Period.Month == B2WMonth.OtherInYear;
			}
			else
			{
				if (fHeader.TimePeriod.Year == 0)
				{
					MarkError("Не найдена информация о годе загружаемого документа. Загрузка невозможна.");
					return false;
				}

				monthisValid = fHeader.TimePeriod.Year == fDoc.Period.Year && fHeader.TimePeriod.MonthID == fDoc.Period.Month;
			}

			if (!monthisValid)
			{
				string s = "Период отчетности загружаемого файла не соответствует текущему документу.\n\n"
				           + "Период отчетности загружаемого файла: " + PeriodsDict.YearAndMonthToString(fHeader.TimePeriod.Year, fHeader.TimePeriod.MonthID) + ".\n"
				           + "Период отчетности текущего документа: " + fDoc.Period.Caption() + ".";
				if (StrictMode)
				{
					MarkError(s);
					return false;
				}
			}

			return true;
		}
		//*** а используется это
		private bool IsFileMatchesDestinationDoc()
		{
			int fileFormNum;
			string fileFormName;

			XElement tmpNode = fXml.Root.Element("Template");
			if (tmpNode == null)
			{
				MarkError("Не найден узел Template. Загрузка невозможна.");
				return false;
			}

			// номер отчетной формы
			fileFormNum = tmpNode.XIntAttribute("template_num", 0);
			if (fileFormNum == 0)
			{
				MarkError("Не найдена информация об отчетной форме загружаемого документа (template_num). Загрузка невозможна.");
				return false;
			}

			// имя отчетной формы (для диагностического сообщения)
			fileFormName = tmpNode.XStringAttribute("name", "");

			if (fileFormNum != fTemplateNum)
			{
				string s = "Отчетная форма загружаемого файла не соответствует текущему документу.\n\n"
				           + "Отчетная форма загружаемого файла: " + fileFormName + " (" + fileFormNum + ").\n"
				           + "Отчетная форма текущего документа: " + fDoc.DocForm.NavigatorName + " (" + fTemplateNum + ").";

				// The user is asked only when neither StrictMode nor SilentMode is set; declining
				// sets AbortedByUser.
				if (StrictMode || SilentMode)
				{
					// если режим - строгий и тихий, то никогда не пропускаем это сообщение
					MarkError(s);
					return false;
				}

				// если режим не строгий, сообщаем
				if (!OiDialogs.YesNoMsgBox(s + "\n\nЗагрузка не рекомендуется. Продолжение загрузки возможно только при полном понимании, что именно делается.\n\nПродолжать загрузку? (Не рекомендуется)", "Загрузка", MessageBoxDefaultButton.Button2))
				{
					fImResult.AbortedByUser = true;
					return false;
				}
			}

			//*** ПЕРИОД ***

			tmpNode = fXml.Root.Element("TimePeriod");
			if (tmpNode == null)
			{
				MarkError("Не найден узел TimePeriod. Загрузка невозможна.");
				return false;
			}

			// -1 marks a missing attribute, so a year of 0 passes this check.
			int fileYear = tmpNode.XIntAttribute("year", -1);
			if (fileYear == -1)
			{
				MarkError("Не найдена информация о годе загружаемого документа. Загрузка невозможна.");
				return false;
			}

			int fileMonth = tmpNode.XIntAttribute("month", -1);
			if (fileMonth == -1)
			{
				MarkError("Не найдена информация о типе периода загружаемого документа. Загрузка невозможна.");
				return false;
			}

			bool monthIsValid = false;
			// An annual document accepts any year in the file as long as its month code is 18;
			// other periods must match both year and month.
			if (fDoc.Period.Month == B2WMonth.OtherInYear)
			{
				monthIsValid = fileMonth == 18;
			}
			else
			{
				monthIsValid = fileYear == fDoc.Period.Year && fileMonth == (int) fDoc.Period.Month;
			}

			// A period mismatch only fails in StrictMode; otherwise it is ignored without asking.
			if (!monthIsValid)
			{
				string s = "Период отчетности загружаемого файла не соответствует текущему документу.\n\n"
				           + "Период отчетности загружаемого файла: " + PeriodsDict.YearAndMonthToString(fileYear, fileMonth) + ".\n"
				           + "Период отчетности текущего документа: " + fDoc.Period.Caption() + ".";

				if (StrictMode)
				{
					MarkError(s);
					return false;
				}
			}

			return true;
		}

		private void LoadKprCells()
		{
			XElement xKprCellsNode = fXml.Root.Element("KprCells");
			if (xKprCellsNode == null) { return; }

			// Cells whose key does not parse are skipped silently.
			CellKey key;			
			foreach (XElement xCell in xKprCellsNode.Elements("c"))
			{
				string keyStr = xCell.XStringAttribute("k", "");
				string valueStr = xCell.XStringAttribute("v", "");
				string srcStyleType = xCell.XStringAttribute("t", "");

				key = ParseUniKey(keyStr);
				if (key != null)
				{
					// The key is adjusted before rescaling so the template lookup in RescaleValue
					// uses the corrected key.
					TransformKeyForSomeNastyCases(key);
					RescaleValue(ref valueStr, key, srcStyleType);

					fCells.SetString(key, valueStr);
				}
			}
		}

		private static char[] cUniKeyDelimiter = new char[] {':'};

		/// <summary>
		/// Expects exactly five colon-separated parts in the order
		/// Sheet:Row:RowIndex:Column:SheetIndex; parts that don't parse become 0, and any other
		/// count of parts returns null. For example, "71:1:1:3:0" gives Sheet 71, Row 1, RowIndex
		/// 1, Column 3, SheetIndex 0.
		/// </summary>
		private static CellKey ParseUniKey(string aKeyStr)
		{
			string[] s = aKeyStr.Split(cUniKeyDelimiter);
			if (s == null || s.Length != 5) { return null; }

			var key = new CellKey(s[0].StableToInt(0), // Sheet
			                      s[1].StableToInt(0), // Row
			                      s[2].StableToInt(0), // RowIndex
			                      s[3].StableToInt(0), // Column
			                      s[4].StableToInt(0)); // SheetIndex
			return key;
		}

		// ключ ячейки Кпр надо, бывает, подправить из-за некоторых особенностей "исторической миграции" В2-W/Б2-W => Б2-N
		private void TransformKeyForSomeNastyCases(CellKey aKey)
		{
			// Only keys from B2W files are changed; B2N and unknown sources are used as they are.
			if (fFileSource != EnRawFileSource.B2W) { return; }

			// эти случаи одинаковые для КПР-о-прибыли и КПР-о-БАСЕ
			if (fTemplateNum == 569 || fTemplateNum == 633 || fTemplateNum == 571 || fTemplateNum == 635)
			{
				// Only row 1 with index 1 moves to index 0 on these sheets; other sheets of these
				// forms fall through to the later checks, which don't match these form numbers.
				if (aKey.Sheet == 71 || aKey.Sheet == 73)
				{
					if (aKey.Row == 1 && aKey.RowIndex == 1)
					{
						aKey.RowIndex = 0;
					}

					return;
				}
			}

			if (fTemplateNum == 675 || fTemplateNum == 676 || fTemplateNum == 747 || fTemplateNum == 748 || fTemplateNum == 773)
			{
				if (aKey.Sheet == 2)
				{
					// надо просто переставить местами SheetIndex и RowIndex
					int swapTemp = aKey.SheetIndex;
					aKey.SheetIndex = aKey.RowIndex;
					aKey.RowIndex = swapTemp;
				}

				return;
			}

			if (fTemplateNum == 733)
			{
				if (aKey.Sheet == 4)
				{
					// надо просто переставить местами SheetIndex и RowIndex
					int swapTemp = aKey.SheetIndex;
					aKey.SheetIndex = aKey.RowIndex;
					aKey.RowIndex = swapTemp;
				}

				return;
			}
		}

		//*** все это - штопка ACCESS-ской бажины, которая проявилась в часто задаваемом вопросе:
		//*** "Почему я вижу в файле данные, не соответствующие тем, которые загрузил"
		private void RescaleValue(ref string aValue, CellKey aKey, string aSrcType)
		{
			// Files with unknown source still reach the B2W check below and are left unscaled.
			if (fFileSource == EnRawFileSource.B2N) { return; } // если исходный файл Б2-N, то туда выгружается все оригинально

			if (fFileSource == EnRawFileSource.B2W && fSrcScale > 0) // а если Б2-W и цифры уже масштабированы, то масштиабируем из обратно в точные
			{
				string t = aSrcType;

				// The t attribute takes precedence; the template's value type is used only when
				// the attribute is empty.
				if (t.IsNullOrEmpty() && fTemplate != null)
				{
					MainTemplate.Cell templCell = fTemplate.FindCellByKey(aKey);
					if (templCell != null) { t = templCell.ValueTypeStr; }
				}

				if (t.NotNullOrEmpty())
				{
					switch (t[0])
					{
						case 'M': // money
						case 'N': // numeric
							// The negated scale turns scaled figures back into roubles, for
							// example with scale 1 a value of 12.5 becomes 0.0125.
							ScaleValue(ref aValue, -fSrcScale);
							break;

						default:
							return;
					}
				}
			}
		}

		/// <summary>
		/// Only scales ±1 (thousands) and ±2 (millions) change the value; empty, unparseable, zero
		/// or other-scale values are left as they are.
		/// </summary>
		private void ScaleValue(ref string aValue, int aScale)
		{
			if (aValue.IsNullOrEmpty()) { return; }

			decimal decVal;
			if (aValue.TryStrToDecimal(out decVal, 0.0m))
			{
				if (decVal != 0)
				{
					bool must = true;
					switch (aScale)
					{
						case 1: decVal *= 1000; break; // масштабируем в тыс. руб.
						case -1: decVal /= 1000; break; // в руб. из тыс. руб.
						
						case 2: decVal *= 1000000; break; // масштабируем в млн. руб.
						case -2: decVal /= 1000000; break; // в руб. из млн. руб.
						
						default: must = false; break;
					}

					// The rescaled value is written back without trailing zeros, so 5000 / 1000 is
					// stored as "5".
					if (must) { aValue = decVal.StableToStringWithoutTrailingZeroes(); }
				}
			}
		}

		private void MarkError(string aErrorMessage)
		{
			// Only the last message is kept; a later MarkError overwrites an earlier one.
			if (fImResult != null) { fImResult.ErrorMessage = aErrorMessage; }
		}

		private bool HasBigPartFile()
		{
			// An empty name attribute counts as no large-section file.
			return GetBigPartFileBaseName().NotNullOrEmpty();
		}

		private string GetBigPartFileBaseName()
		{
			XElement tmpNode = fXml.Root.Element("BigPartFile");
			if (tmpNode == null) { return null; }

			return tmpNode.XStringAttribute("name", "");
		}

		private string GetBigPartFileFullName()
		{
			string resultFName;

			string baseFName = GetBigPartFileBaseName();
			if (baseFName.IsNullOrEmpty()) { return null; }

			// The large-section file is looked for next to the main file; a file name without a
			// path gives null, and CheckAboutBigPartFile then fails the import.
			string pathFromMainFile = fFileName.SplitFileName(EnSplitFilePart.Path);
			if (pathFromMainFile.IsNullOrEmpty()) { return null; }
				
			resultFName = Path.Combine(pathFromMainFile, baseFName);
			return resultFName;
		}

		private bool CanLoadBigPartToDestinationDoc()
		{
			// в этой форме !!!должен!!! быть раздел для больших объёмов данных (инд. [42, 44]):
			if (fDoc.DocForm.ID == B2DocForms.NdsBig.Form_2025_Guid) { return true; }
			if (fDoc.DocForm.ID == B2DocForms.NdsBig.Form_2019_Guid) { return true; }

			// в этой форме раздел для больших объёмов данных (инд. [42, 44]) может быть,
			// может не быть, зависит от типа документа согласно приказу ФНС
			if (fDoc.DocForm.ID == B2DocForms.NdsBig.Form_2017_Guid) { return true; }

			// этот код устарел, но пусть останется, вдруг кто-то его где-то использует
			if (fDoc.DocForm.ID == B2DocForms.NdsBig.Form_2015_Guid) { return true; }

			return false;
		}

		private bool CheckAboutBigPartFile()
		{
			if (!CanLoadBigPartToDestinationDoc())
			{
				MarkError("Загрузка разделов, оптимизированных под большие объёмы данных, не предсумотрена для данной отчетной формы.");
				return false;
			}

			string fName = GetBigPartFileFullName();
			if (fName.IsNullOrEmpty())
			{
				MarkError("Отсутствует имя файла с разделами больших объёмов данных.");
				return false;
			}

			if (!File.Exists(fName))
			{
				MarkError("Не найден файл " + fName + ", содержащий часть сведений документа из разделов больших объёмов данных.");
				return false;
			}

			return true;
		}

		private void LoadBigPartFile()
		{
			string fName = GetBigPartFileFullName();
			if (fName.IsNullOrEmpty()) { return; }

			if (!File.Exists(fName)) { return; }

			if (fDoc.DocForm.ID == B2DocForms.NdsBig.Form_2025_Guid
			    || fDoc.DocForm.ID == B2DocForms.NdsBig.Form_2019_Guid
			    ||fDoc.DocForm.ID == B2DocForms.NdsBig.Form_2017_Guid 
			    || fDoc.DocForm.ID == B2DocForms.NdsBig.Form_2015_Guid) // проверять так не канонично, но быстро
			{
				var rawImp = new Client.Main.Export.SpecialImport.Nds.BigNds.RawImp
				             	{
				             		CollisionsAction = RawImp.EnCollisionsAction.ClearAll
				             	};
				rawImp.ImportFileToDocument(fDoc, fName);
			}
		}
	}
}
