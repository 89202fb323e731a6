/*
 * Mass-imports annual 2-НДФЛ XML files into accounting documents. It works in two passes, each run
 * under a progress window: first every chosen file is parsed and checked, and its taxpayer details
 * are read; then the checked files are grouped by accounting stream and loaded group by group. The
 * recognizer methods all write into the shared fRecognInfo, which RecognizeFile replaces for each
 * file, so they must run in that order and for one file at a time. For each group, the code finds
 * or replaces the single document in the stream's Q4 period and passes the files to
 * Import_Ndfl_2015.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Client.Main.Pfr.Import.Common;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using DrasaVex.Domain.Util;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Pfr.Import.Ndfl.MassImport
{
	internal class MassImport_Ndfl2 : MassImport_Base
	{
		/// <summary>
		/// When true, each file's people are matched against the person dictionary, and
		/// UnlinkableAction decides what happens to those that can't be matched; it also turns off
		/// appending in DoAskAndMassImport.
		/// </summary>
		public bool UsePDLinking;

		public ImMassPDUnlinkableAction UnlinkableAction;

		protected override string cFormName
		{
			get
			{
				return "2-НДФЛ";
			}
		}

		protected override PmiFormType GetFormType()
		{
			return PmiFormType.Ndfl2;
		}

		public static void AskAndMassImport()
		{
			MassImport_Ndfl2 massImport_Ndfl = new MassImport_Ndfl2();
			massImport_Ndfl.DoAskAndMassImport();
		}

		public MassImport_Ndfl2()
		{
			fDocTypeID = new Guid?(B2DocForms.Ndfl2.Type_Guid);
		}

		private void DoAskAndMassImport()
		{
			// A null result from the options dialog means the user cancelled, so nothing is
			// imported and no result form is shown.
			NdflMassImportOptionsForm.Data data = NdflMassImportOptionsForm.Execute();
			if (data == null)
			{
				return;
			}
			List<string> fileNames = data.FileNames;
			this.UsePDLinking = data.UsePDLinking;
			this.UnlinkableAction = data.UnlinkableAction;
			// Appending is only allowed without person linking, so enabling linking always makes
			// the import replace existing documents.
			this.IsAppendingImport = (data.IsAppendingImport && !data.UsePDLinking);
			this.UseInnRestriction = data.UseInnRestriction;
			this.RestrictInn = data.RestrictInn;
			this.UsePeriodRestriction = data.UsePeriodRestriction;
			this.RestrictYear = data.RestrictYear;
			this.ManualMultiLinking = data.ManualMultiLinking;
			ImportResult importResult = this.ImportFiles(fileNames);
			if (importResult == null)
			{
				return;
			}
			MassImportResultForm.Execute(importResult);
		}

		/// <summary>
		/// Runs recognition and linking, then lets the user review the linking. A refusal there
		/// returns null before any document is touched. Otherwise files sharing a stream are
		/// collated into groups, and only after that does the loading pass run. FileNames and
		/// ImResult are reset first because both passes read them.
		/// </summary>
		public ImportResult ImportFiles(List<string> aFileNames)
		{
			this.FileNames = aFileNames;
			this.ImResult = new ImportResult();
			ProgressManager.Execute(delegate(IProgressBlock x)
			{
				this.ImportStep1(x);
			}, "Распознавание файлов...", null, true);
			if (!this.AskAboutLinking())
			{
				return null;
			}
			this.CollateFilesWithSameAccStreams();
			ProgressManager.Execute(delegate(IProgressBlock x)
			{
				this.ImportStep2(x);
			}, "Загрузка файлов...", null, true);
			return this.ImResult;
		}

		private void ImportStep1(IProgressBlock aProgress)
		{
			// If recognition fails (fatal I/O error or user stop), linking to accounting streams
			// is skipped entirely.
			bool flag = false;
			flag = this.IntRecognizeFiles(aProgress);
			if (!flag)
			{
				return;
			}
			flag = this.LinkFilesToAccStreams(aProgress);
		}

		private void ImportStep2(IProgressBlock aProgress)
		{
			aProgress.SetAppearance(true, 1, 0);
			aProgress.Caption = "Загрузка файлов...";
			aProgress.StopEnabled = true;
			this.fFilesWithoutRefreshingCount = 0;
			// Each group is imported in turn; the iterator drives the progress bar and honours the
			// Stop button enabled just above.
			foreach (TFileGroup current in ProgressManager.IterateWithProgress<TFileGroup>(this.fAllFileGroups, aProgress, null))
			{
				Stuff.Sleep(50);
				this.ImportFileGroup(current);
				Stuff.Sleep(50);
			}
			if (aProgress.IsStopPressed(true))
			{
				this.ImResult.CommonErrors.Add(ErrorLevel.Info, "Загрузка файлов была остановлена пользователем.", "", ErrorFlags.None, null, 0, 0);
			}
			// A full refresh is sent once after all groups, in addition to the lighter per-group
			// refresh in ImportFileGroup.
			base.SendTotalRefreshEvent(true);
			if (this.ImResult != null)
			{
				this.ImResult.AddErrorsEpilogue();
			}
		}

		private void ImportFileGroup(TFileGroup aGroup)
		{
			// A result unit is added and counted before any check, so every group, including
			// rejected ones, appears in the report with its own reason.
			this.fImUnit = this.ImResult.AddUnit();
			this.ImResult.TaskFilesCount++;
			if (!aGroup.IsGoodFile)
			{
				base.MakeupAsNonImportable(aGroup, aGroup.FileBadMessage);
				return;
			}
			if (!aGroup.IsGoodLinking)
			{
				base.MakeupAsNonImportable(aGroup, aGroup.LinkingBadMessage);
				return;
			}
			if (aGroup.AccStream == null)
			{
				base.MakeupAsNonImportable(aGroup, "Отсутствует подходящий комплект отчетности.");
				return;
			}
			// With manual multi-linking on, a group matching several streams is rejected unless
			// the user picked one; a group that has already passed the stream check above still
			// fails here.
			if (this.ManualMultiLinking && aGroup.IsManualLinkingRequired)
			{
				base.MakeupAsNonImportable(aGroup, "Имеется несколько подходящих комплектов отчетности. Пользователь не сделал требуемый выбор.");
				return;
			}
			if (!this.PrepareDocumentForImport(aGroup))
			{
				return;
			}
			this.PerformImportOfFileGroup(aGroup);
			if (this.fMoveImportedFiles)
			{
				base.MoveImportedFilesToFolder(this.fImUnit, this.fMoveImportedFolder);
			}
			base.SendTotalRefreshEvent(false);
		}

		private bool PrepareDocumentForImport(TFileGroup aGroup)
		{
			Guid? guid;
			// Year is 0 when the ОтчетГод attribute couldn't be parsed or was never read, which is
			// caught here before the period lookup.
			if (aGroup.Year <= 0)
			{
				base.MakeupAsNonImportable(aGroup, "Не определен или указан неверно отчетный период.");
				return false;
			}
			// The annual form is stored against the fourth-quarter period of its year, matching
			// the Month set during recognition.
			Period period = Period.LoadRecord(aGroup.Year, B2WMonth.Quartal4);
			if (period == null)
			{
				base.MakeupAsNonImportable(aGroup, "Отчетный период (" + aGroup.Year.ToString() + ") не найден в справочнике. Возможно, в импортируемом файле указано некорректное значение или год, в данный момент не поддерживаемый программой.");
				return false;
			}
			if (!this.InspectPeriodSituation(aGroup, period, out guid))
			{
				return false;
			}
			Guid form_2015_Guid = B2DocForms.Ndfl2.Form_2015_Guid;
			DocSlot docSlot;
			// A non-empty guid means InspectPeriodSituation found exactly one existing document in
			// the period, and it is in status 1.
			if (Stuff.NotNullOrEmpty(guid))
			{
				DocSlot docSlot2 = DocSlot.LoadRecord(guid.Value);
				// The instance number is read before any deletion so that the replacement document
				// can reuse it.
				int instanceNumber = docSlot2.InstanceNumber;
				if (!this.UsePDLinking && this.IsAppendingImport)
				{
					docSlot = docSlot2;
					this.fImUnit.CommonErrors.Add(ErrorLevel.Info, "Сведения дозагружаются в существующий документ (в дополнение к уже имевшимся там). " + this.GetAccStreamAndPeriodInfoForReport(aGroup), "", ErrorFlags.None, null, 0, 0);
				}
				else
				{
					// Replacing deletes the old document before creating the new one; if creation
					// then fails, the period is left with no document.
					if (!base.DeleteDocument(aGroup, guid.Value))
					{
						return false;
					}
					if (!base.CreateNewDocument(aGroup, aGroup.AccStream.Id, period.ID, form_2015_Guid, instanceNumber, 0, 3, DocumentStatus.InProgress, out docSlot))
					{
						return false;
					}
					this.fImUnit.CommonErrors.Add(ErrorLevel.Info, "Новый документ загружается на место существующего (старый документ был удален). " + this.GetAccStreamAndPeriodInfoForReport(aGroup), "", ErrorFlags.None, null, 0, 0);
				}
			}
			else
			{
				// With no existing document, a new one is created with instance number 1.
				if (!base.CreateNewDocument(aGroup, aGroup.AccStream.Id, period.ID, form_2015_Guid, 1, 0, 3, DocumentStatus.InProgress, out docSlot))
				{
					return false;
				}
				this.fImUnit.CommonErrors.Add(ErrorLevel.Info, "Для загружаемых сведений создан новый документ. " + this.GetAccStreamAndPeriodInfoForReport(aGroup), "", ErrorFlags.None, null, 0, 0);
			}
			// Binding the slot to the group gives PerformImportOfFileGroup its target document and
			// DocID.
			aGroup.SetDoc(docSlot, EnDocVersion.None);
			return true;
		}

		/// <summary>
		/// Looks up the stream's 2-НДФЛ documents in the period. It returns true with a null id
		/// when there are none, and true with the id when there is exactly one row and it has
		/// status 1. Otherwise it rejects the group. For example, statuses [1] yield that row's
		/// DocID; [1, 2] sets flag and reports a status other than in-progress; [1, 1] leaves flag
		/// false but num is 2, so it reports more than one document.
		/// </summary>
		private bool InspectPeriodSituation(TFileGroup aGroup, Period aPeriod, out Guid? aDocID)
		{
			aDocID = null;
			OiDataTable docsInfoInPeriodForImport_Solo = WcfDocQueries.GetDocsInfoInPeriodForImport_Solo(aGroup.AccStream.Id, aPeriod.ID, B2DocForms.Ndfl2.Type_Guid);
			if (docsInfoInPeriodForImport_Solo == null)
			{
				base.MakeupAsNonImportable(aGroup, "Ошибка получения списка документов из существующего комплекта отчетности.");
				return false;
			}
			OiDataColumn oiDataColumn = docsInfoInPeriodForImport_Solo.FindColumn("DocID");
			OiDataColumn oiDataColumn2 = docsInfoInPeriodForImport_Solo.FindColumn("Status");
			docsInfoInPeriodForImport_Solo.FindColumn("DbNo");
			int num = 0;
			Guid? guid = null;
			bool flag = false;
			// Every row is counted, but only a status-1 row stores its id; a later status-1 row
			// overwrites an earlier one, which the num check below then rejects.
			foreach (OiDataRow oiDataRow in docsInfoInPeriodForImport_Solo.Rows)
			{
				num++;
				int status = oiDataRow.GetInt32(oiDataColumn2);
				if (status != 1)
				{
					flag = true;
				}
				else
				{
					guid = new Guid?(oiDataRow.GetGuid(oiDataColumn));
				}
			}
			if (num == 0)
			{
				aDocID = null;
				return true;
			}
			if (num != 1 || flag || !guid.HasValue)
			{
				string accStreamAndPeriodInfoForReport = this.GetAccStreamAndPeriodInfoForReport(aGroup);
				string text;
				// The status problem is reported in preference to the count problem when both
				// apply.
				if (flag)
				{
					text = "Загрузка невозможна: в имеющемся комплекте и периоде отчетности присутствуют документы " + this.cFormName + " в состоянии, отличном от \"В работе\". " + accStreamAndPeriodInfoForReport;
				}
				else
				{
					if (num > 1)
					{
						text = "Загрузка невозможна: в имеющемся комплекте и периоде отчетности присутствует более одного документа " + this.cFormName + ". " + accStreamAndPeriodInfoForReport;
					}
					else
					{
						text = "Загрузка невозможна. " + accStreamAndPeriodInfoForReport;
					}
				}
				base.MakeupAsNonImportable(aGroup, text);
				return false;
			}
			aDocID = guid;
			return true;
		}

		/// <summary>
		/// Builds the stream and period description appended to the report messages; the
		/// head-organisation part is added only when ParentSubjectId is set.
		/// </summary>
		private string GetAccStreamAndPeriodInfoForReport(TFileGroup aGroup)
		{
			return string.Concat(new string[]
			{
				"Комплект отчетности: ",
				aGroup.AccStream.AccStreamName,
				", КПП ",
				aGroup.AccStream.AccStreamKpp,
				", ",
				Stuff.Combine(aGroup.AccStream.ReceiverCode, ", ", aGroup.AccStream.Receiver2Code),
				", налогоплательщик [",
				Stuff.Combine(aGroup.AccStream.TpInn, "/", aGroup.AccStream.TpKpp),
				" ] ",
				aGroup.AccStream.TpName,
				Stuff.NotNullOrEmpty(aGroup.AccStream.ParentSubjectId) ? (", головная организация " + aGroup.AccStream.ParentOrg) : "",
				"; период: ",
				aGroup.Year.ToString(),
				"."
			});
		}

		private void PerformImportOfFileGroup(TFileGroup aGroup)
		{
			List<string> files = (from x in aGroup.Files
			select x.FileName).ToList<string>();
			Import_Ndfl_2015 import_Ndfl_ = new Import_Ndfl_2015();
			// Each UnlinkableAction choice maps to one ImUsePersonDict mode on the importer.
			if (this.UsePDLinking)
			{
				switch (this.UnlinkableAction)
				{
				case ImMassPDUnlinkableAction.LoadUnlinkableUnlinked:
					import_Ndfl_.UseLinking = ImUsePersonDict.DontLinkNonLinked;
					break;
				case ImMassPDUnlinkableAction.LoadAllUnlinked:
					import_Ndfl_.UseLinking = ImUsePersonDict.DontLinkAll;
					break;
				case ImMassPDUnlinkableAction.DontLoadUnlinkable:
					import_Ndfl_.UseLinking = ImUsePersonDict.DontLoadNonLinked;
					break;
				case ImMassPDUnlinkableAction.DontLoadAllDocument:
					import_Ndfl_.UseLinking = ImUsePersonDict.CancelOnBadLinking;
					break;
				}
			}
			else
			{
				import_Ndfl_.UseLinking = ImUsePersonDict.DontLinkAll;
				import_Ndfl_.IsAppendingImport = this.IsAppendingImport;
			}
			// A stub progress block is passed to the importer, so per-file progress is not shown
			// and only the outer group progress moves.
			using (IProgressBlock progressBlock = ProgressManager.CreateStubProgressBlock(null))
			{
				import_Ndfl_.ImportFilesForMassImport(aGroup.Doc, files, this.fImUnit, progressBlock);
				// Checking flags are reset only when the group actually has a document id.
				if (Stuff.NotEmpty(aGroup.DocID))
				{
					MassImport_Base.ResetDocumentCheckingFlags(aGroup.DocID);
				}
			}
		}

		/// <summary>
		/// Runs IntRecognizeFiles on its own under a progress window and returns its success flag,
		/// without the linking step that ImportStep1 adds.
		/// </summary>
		private bool RecognizeFiles()
		{
			bool dRes = false;
			ProgressManager.Execute(delegate(IProgressBlock x)
			{
				dRes = this.IntRecognizeFiles(x);
			}, "Распознавание файлов...", null, true);
			return dRes;
		}

		private bool IntRecognizeFiles(IProgressBlock aProgress)
		{
			bool result;
			aProgress.SetAppearance(true, 1, 0);
			aProgress.StopEnabled = true;
			aProgress.Caption = "Распознавание файлов...";
			try
			{
				// A Stop press ends the loop with an OiUserBreakException, which is caught below
				// and marks the whole result as aborted by the user.
				foreach (string current in ProgressManager.IterateWithProgress<string>(this.FileNames, aProgress, new OiUserBreakException()))
				{
					RecognizedInfo recognizedInfo = this.RecognizeFile(current);
					// Every file gets a non-null RecognizedInfo from RecognizeFile, bad or not, so
					// all files are registered and bad ones are reported later as non-importable.
					if (recognizedInfo != null)
					{
						this.ApplyRestrictionsToFile(recognizedInfo);
						this.RegisterRecognizedFile(recognizedInfo);
					}
				}
			}
			catch (OiFatalErrorException ex)
			{
				this.ImResult.CommonErrors.Add(ErrorLevel.Error, ex.Message, "", ErrorFlags.None, null, 0, 0);
				result = false;
				return result;
			}
			catch (OiUserBreakException)
			{
				this.ImResult.AbortedByUser = true;
				result = false;
				return result;
			}
			result = true;
			return result;
		}

		private RecognizedInfo RecognizeFile(string aFileName)
		{
			RecognizedInfo recognizedInfo = new RecognizedInfo
			{
				FileName = aFileName,
				IsGood = false,
				BadMessage = null
			};
			// The new info becomes the shared target that OpenXDocumentForRecognizing,
			// RecognizeXDoc and LoadTaxpayer_506 write into; the same object is returned to the
			// caller.
			this.fRecognInfo = recognizedInfo;
			XDocument xDocument = this.OpenXDocumentForRecognizing(aFileName);
			if (xDocument == null)
			{
				return recognizedInfo;
			}
			this.RecognizeXDoc(xDocument);
			return recognizedInfo;
		}

		private XDocument OpenXDocumentForRecognizing(string aFileName)
		{
			XDocument result;
			try
			{
				string text = null;
				XDocument dXDoc = null;
				if (!Stuff.SafeIO(delegate
				{
					// DTDs are ignored and the resolver is null, so no external entities or
					// resources are fetched while the file is loaded.
					XmlReaderSettings settings = new XmlReaderSettings
					{
						DtdProcessing = DtdProcessing.Ignore,
						XmlResolver = null
					};
					using (XmlReader reader = XmlReader.Create(aFileName, settings))
					{
						dXDoc = XDocument.Load(reader);
					}
				}, out text))
				{
					throw new OiFatalErrorException(text);
				}
				result = dXDoc;
			}
			catch (XmlException ex)
			{
				this.fRecognInfo.MarkBad("Ошибка XML: " + ex.Message);
				result = null;
			}
			return result;
		}

		private void RecognizeXDoc(XDocument aXml)
		{
			// Each check below stops at the first problem and leaves IsGood false; IsGood is set
			// to true only after all checks and the taxpayer load have passed.
			if (aXml.Root == null)
			{
				this.fRecognInfo.MarkBad("Не найден корневой узел xml-файла.");
				return;
			}
			if (aXml.Root.Name != "Файл")
			{
				this.fRecognInfo.MarkBad(this.PossiblyFormatMismatchMessage("Корневой узел должен иметь имя \"Файл\"."));
				return;
			}
			XElement root = aXml.Root;
			string nonEmptyAtribute = this.GetNonEmptyAtribute(root, "ИдФайл");
			if (Stuff.IsNullOrEmpty(nonEmptyAtribute))
			{
				return;
			}
			// The check compares the first 9 characters, the exact length of the NO_NDFL2_ prefix;
			// an ИдФайл shorter than the prefix fails as well.
			if (Stuff.Left(nonEmptyAtribute, 9) != "NO_NDFL2_")
			{
				this.fRecognInfo.MarkBad(this.PossiblyFormatMismatchMessage("Неверное значение атрибута ИдФайл (" + nonEmptyAtribute + ")."));
				return;
			}
			string nonEmptyAtribute2 = this.GetNonEmptyAtribute(root, "ВерсФорм");
			if (Stuff.IsNullOrEmpty(nonEmptyAtribute2))
			{
				return;
			}
			// Only format versions 5.05 and 5.06 are accepted; both are read by the same
			// LoadTaxpayer_506.
			switch (nonEmptyAtribute2)
			{
			case "5.05":
				this.fRecognInfo.FileVersion = FileVersion.f505;
				break;
			case "5.06":
				this.fRecognInfo.FileVersion = FileVersion.f506;
				break;
			default:
				this.fRecognInfo.MarkBad("Неизвестная или не поддерживаемая версия формата файла (ВерсФорм=\"" + nonEmptyAtribute2 + "\").");
				return;
			}
			if (this.LoadTaxpayer_506(aXml))
			{
				this.fRecognInfo.IsGood = true;
			}
		}

		/// <summary>
		/// Reads the Документ element's form code, year, tax office code, location codes and the
		/// taxpayer block, then validates the codes. It returns false at the first missing or
		/// invalid value, and all results go into fRecognInfo.
		/// </summary>
		private bool LoadTaxpayer_506(XDocument aXml)
		{
			string text;
			XElement xElement = aXml.Root.XPathSelectElement("Документ");
			if (xElement == null)
			{
				this.fRecognInfo.MarkBad(this.PossiblyFormatMismatchMessage("Отсутствует узел \"Документ\"."));
				return false;
			}
			this.fRecognInfo.Knd = this.GetNonEmptyAtribute(xElement, "КНД");
			if (Stuff.IsNullOrEmpty(this.fRecognInfo.Knd))
			{
				return false;
			}
			// The КНД value must match the expected constant exactly, including all its digits.
			if (this.fRecognInfo.Knd != "1151078")
			{
				this.fRecognInfo.MarkBad(this.PossiblyFormatMismatchMessage("КНД в файле (" + this.fRecognInfo.Knd + ") не соответствует ожидаемому (1151078)."));
				return false;
			}
			string nonEmptyAtribute = this.GetNonEmptyAtribute(xElement, "ОтчетГод");
			if (Stuff.IsNullOrEmpty(nonEmptyAtribute))
			{
				return false;
			}
			// A year that can't be parsed becomes 0 and is rejected by the lower bound below, as
			// is any value before 2015.
			this.fRecognInfo.Year = Stable.StableToInt(nonEmptyAtribute, 0);
			if (this.fRecognInfo.Year < 2015)
			{
				this.fRecognInfo.MarkBad(this.PossiblyFormatMismatchMessage("Некорректный отчетный период загружаемого файла (" + nonEmptyAtribute + ")."));
				return false;
			}
			this.fRecognInfo.Month = B2WMonth.Quartal4;
			this.fRecognInfo.ImnsCode = this.GetNonEmptyAtribute(xElement, "КодНО");
			if (Stuff.IsNullOrEmpty(this.fRecognInfo.ImnsCode))
			{
				return false;
			}
			// The location codes are optional; if СвНА is missing they keep their previous values
			// and recognition goes on.
			XElement xElement2 = xElement.XPathSelectElement("СвНА");
			if (xElement2 != null)
			{
				this.fRecognInfo.Oktmo = xElement2.StringAttribute("ОКТМО", "");
				this.fRecognInfo.Okato = xElement2.StringAttribute("ОКАТО", "");
			}
			// The legal-person block takes precedence; the individual block is looked at only when
			// СвНАЮЛ is absent.
			XElement xElement3 = xElement.XPathSelectElement("СвНА/СвНАЮЛ");
			if (xElement3 != null)
			{
				this.fRecognInfo.Nature = PersonNature.LegalPerson;
				this.fRecognInfo.OrgName = xElement3.StringAttribute("НаимОрг", "");
				this.fRecognInfo.Inn = this.GetNonEmptyAtribute(xElement3, "ИННЮЛ");
				if (Stuff.IsNullOrEmpty(this.fRecognInfo.Inn))
				{
					return false;
				}
				this.fRecognInfo.Kpp = this.GetNonEmptyAtribute(xElement3, "КПП");
				if (Stuff.IsNullOrEmpty(this.fRecognInfo.Kpp))
				{
					return false;
				}
			}
			else
			{
				xElement3 = xElement.XPathSelectElement("СвНА/СвНАФЛ");
				if (xElement3 != null)
				{
					this.fRecognInfo.Nature = PersonNature.PrivatePerson;
					this.fRecognInfo.Inn = this.GetNonEmptyAtribute(xElement3, "ИННФЛ");
					if (Stuff.IsNullOrEmpty(this.fRecognInfo.Inn))
					{
						return false;
					}
					// For an individual, the ФИО element is optional, and when present the
					// combined full name takes the place of the organization name.
					XElement xElement4 = xElement3.XPathSelectElement("ФИО");
					if (xElement4 != null)
					{
						this.fRecognInfo.FioSurname = xElement4.StringAttribute("Фамилия", "");
						this.fRecognInfo.FioName = xElement4.StringAttribute("Имя", "");
						this.fRecognInfo.FioPatronymic = xElement4.StringAttribute("Отчество", "");
						this.fRecognInfo.OrgName = Stuff.Fio(this.fRecognInfo.FioSurname, this.fRecognInfo.FioName, this.fRecognInfo.FioPatronymic);
					}
				}
				else
				{
					this.fRecognInfo.MarkBad(this.PossiblyFormatMismatchMessage("Ожидается узел Файл/Документ/СвНА/СвНАЮЛ или Файл/Документ/СвНА/СвНАФЛ."));
					return false;
				}
			}
			// Validation runs only after all parsing has succeeded; the INN and KPP checks below
			// are picked by the nature found above, and individuals have no KPP check.
			if (!B2Validators.ValidateImnsCode(this.fRecognInfo.ImnsCode, out text, null, false, true))
			{
				this.fRecognInfo.MarkBad(string.Concat(new string[]
				{
					"Ошибка кода ИФНС (\"",
					this.fRecognInfo.ImnsCode,
					"\"): ",
					text
				}));
				return false;
			}
			switch (this.fRecognInfo.Nature)
			{
			case PersonNature.LegalPerson:
				if (!B2Validators.ValidateInn(this.fRecognInfo.Inn, out text, B2Validators.InnType.LegalPerson, null, false, true, true))
				{
					this.fRecognInfo.MarkBad(string.Concat(new string[]
					{
						"Ошибка ИНН (\"",
						this.fRecognInfo.Inn,
						"\"): ",
						text
					}));
					return false;
				}
				if (!B2Validators.ValidateKpp(this.fRecognInfo.Kpp, out text, null, false, true))
				{
					this.fRecognInfo.MarkBad(string.Concat(new string[]
					{
						"Ошибка КПП (\"",
						this.fRecognInfo.Kpp,
						"\"): ",
						text
					}));
					return false;
				}
				break;
			case PersonNature.PrivatePerson:
				if (!B2Validators.ValidateInn(this.fRecognInfo.Inn, out text, B2Validators.InnType.PrivatePerson, null, false, true, true))
				{
					this.fRecognInfo.MarkBad(string.Concat(new string[]
					{
						"Ошибка ИНН (\"",
						this.fRecognInfo.Inn,
						"\"): ",
						text
					}));
					return false;
				}
				break;
			}
			return true;
		}

		/// <summary>
		/// Applies the user's INN and year filters to files that passed recognition. Both filters
		/// are checked, so both reasons can be reported: a file with a mismatched INN and year 2016
		/// under a 2017 restriction gets the INN message followed by the year message, joined by a
		/// space.
		/// </summary>
		private void ApplyRestrictionsToFile(RecognizedInfo aInfo)
		{
			if (!aInfo.IsGood)
			{
				return;
			}
			// The INN filter overwrites BadMessage, which is safe because only files with IsGood
			// true, and so without an earlier error message, reach this point.
			if (this.UseInnRestriction && !Stuff.AreEqual(aInfo.Inn, this.RestrictInn))
			{
				aInfo.IsGood = false;
				aInfo.BadMessage = "ИНН из файла (" + aInfo.Inn + ") не соответствует выставленному ограничению (" + this.RestrictInn + ").";
			}
			if (this.UsePeriodRestriction && aInfo.Year != this.RestrictYear)
			{
				aInfo.IsGood = false;
				aInfo.BadMessage = Stuff.Combine(aInfo.BadMessage, " ", "Год периода из файла (" + aInfo.Year.ToString() + ") не соответствует выставленному ограничению (" + this.RestrictYear.ToString() + ").");
			}
		}
	}
}
