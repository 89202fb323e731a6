/*
 * Imports 2-НДФЛ XML files into a PFR document and supports three format versions: 5.04 and 5.05
 * share one layout, and 5.06 has another. CheckHeader validates the root and sets fFormatVersion.
 * LoadAndCheckTaxpayer, LoadPersonsFromCurrentFile and LoadPaymentIndicator switch on that field,
 * so they depend on CheckHeader having run for the same file. In 5.04/5.05 each person's
 * certificate is a separate Документ element under Файл. In 5.06 there is one Документ holding
 * НДФЛ-2 children. For each certificate, LoadDataFromCurrentFile links the recipient to a person
 * by the node's bookmark, then builds a RootRec with one SheetRec per СведДох and saves it as a
 * subdocument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Forms;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015;
using DrasaVex.Client.Main.Pfr.Concrete.Common;
using DrasaVex.Client.Main.Pfr.Import.Common;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export;
using System.Xml.XPath;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Interface;
using DrasaVex.Client.Main.Common;
using DrasaVex.Enums;
using DevExpress.XtraEditors;
using ReorgRootRec = DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2017.RootRec;
using EnReorgType = DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2017.EnReorgType;
using PfrAddress = DrasaVex.Client.Main.Pfr.Concrete.Common.PfrAddress;
using AddressSource = DrasaVex.Client.Main.Pfr.Concrete.Common.AddressSource;

namespace DrasaVex.Client.Main.Pfr.Import.Ndfl
{
	/// <summary>
	/// Import stages overridden from the base class; the fields below carry state between stages
	/// and across the files of one import.
	/// </summary>
	internal class Import_Ndfl_2015: PfrDomImportBase
	{		
		protected const string cFormName = "2-НДФЛ";
		/// <summary>
		/// Template number written into the document subjects only when their period year is still
		/// 0.
		/// </summary>
		protected const Int32 cTemplateNum = 605;
		/// <summary>
		/// Subdocument type under which every parsed certificate is saved.
		/// </summary>
		protected const PfrSubDocType cSubDocType = PfrSubDocType.Ndfl2Data2015;

		/// <summary>
		/// Each value matches the ВерсФорм string's digits, so "5.05" maps to f505. None is the
		/// state before CheckHeader runs; with None the dispatching switches match no case and do
		/// nothing, and LoadPaymentIndicator returns Taken.
		/// </summary>
		protected enum EnFormatVersion
		{
			None = 0,
			f504 = 504,
			f505 = 505,
			f506 = 506
		}
		
		protected DateTime       fRepDate            = default(DateTime);
		/// <summary>
		/// File-level indicator. For 5.06 it is copied to every certificate; for 5.04/5.05 each
		/// certificate reads its own Признак instead.
		/// </summary>
		protected EnPaymentIndicator fPaymentIndicator = EnPaymentIndicator.Taken;
		/// <summary>
		/// Derived from the target document's year, not the file's. When true, ParseIncomerNode
		/// skips both addresses.
		/// </summary>
		protected Boolean        fIs2018OrLater       = false;
		protected Int32          fRepYear            = 0;
		/// <summary>
		/// Lets LoadReorgData run for the first processed file only, so later files in the same
		/// import cannot overwrite the reorganization options.
		/// </summary>
		protected Boolean        fIsReorgLoaded      = false;
		protected EnFormatVersion fFormatVersion     = EnFormatVersion.None;

		protected override String FormName()
		{
			return cFormName;
		}

		/// <summary>
		/// Recipients are matched to the persons dictionary by INN.
		/// </summary>
		protected override PfrImportBase.EnPersonLinkingSpecifics GetPersonLinkingSpecifics()
		{
			return EnPersonLinkingSpecifics.Inn;
		}

		/// <summary>
		/// Returns null, which cancels the import, if either the file dialog or the options dialog
		/// is dismissed.
		/// </summary>
		protected override IReadOnlyList<String> AskFilesForImportToDocument(DocSlot aDoc, IWin32Window aOwner)
		{
			IReadOnlyList<String> fileNames = CommonAskFileNames(aDoc, aOwner);
			if (fileNames == null)
				return null;

			PfrImportOptionsForm.Data data = new PfrImportOptionsForm.Data { RequireLinking = false, AllowAppendingImport = true } ;
			if (PfrImportOptionsForm.Execute(data) == false)
				return null;
			fUseLinking = data.UsePersonsDict;
			// Appending is honoured only when linking is not LinkAll; with LinkAll the import
			// never appends, even if the user ticked the option.
			fIsAppendingImport = fUseLinking != ImUsePersonDict.LinkAll && data.IsAppendingImport;
			
			return fileNames;
		}

		/// <summary>
		/// Example: a document period in 2017 gives fRepYear 2017 and fIs2018OrLater false, so
		/// recipient addresses will be loaded.
		/// </summary>
		protected override void PrepareImport()
		{
			fRepYear = fDoc.Period.Year;
			fRepDate = fDoc.Period.BeginDate.Denull();
			fIs2018OrLater = (fRepYear >= 2018);
		}

		/// <summary>
		/// The root must be Файл, and the first nine characters of ИдФайл must equal "NO_NDFL2_";
		/// any other prefix is a critical error. The version is read last so the stages after this
		/// one can dispatch on it.
		/// </summary>
		protected override void CheckHeader()
		{
			HeaderCheck_RootNameRequired("Файл");
			XElement xFile = fXml.Root;
			String id = HeaderCheck_AttributeNotEmptyRequired(xFile, "ИдФайл");
			if (id.Left(9) != "NO_NDFL2_")
				throw CriticalError(PossiblyFormatMismatchMessage("Неверное значение атрибута ИдФайл (" + id + ")."));

			fFormatVersion = LoadFormatVersion();
		}

		/// <summary>
		/// Exact string match on ВерсФорм. Anything other than "5.04", "5.05" or "5.06", such as
		/// "5.4" or "5.07", throws a critical error, so an unsupported file never reaches the
		/// parsers.
		/// </summary>
		private EnFormatVersion LoadFormatVersion()
		{
			XElement xFile = fXml.Root;
			String verForm = HeaderCheck_AttributeNotEmptyRequired(xFile, "ВерсФорм");
			switch (verForm)
			{
				case "5.04": return EnFormatVersion.f504;
				case "5.05": return EnFormatVersion.f505;
				case "5.06": return EnFormatVersion.f506;
				default: throw CriticalError(PossiblyFormatMismatchMessage("Неизвестная или не поддерживаемая версия формата файла (ВерсФорм=\"" + verForm + "\")."));
			}
		}

		/// <summary>
		/// 5.04 and 5.05 share one reader because their header layout is the same.
		/// </summary>
		protected override void LoadAndCheckTaxpayer()
		{
			switch (fFormatVersion)
			{
				case EnFormatVersion.f504:
				case EnFormatVersion.f505:
					LoadAndCheckTaxpayer_504();
					break;
				case EnFormatVersion.f506:
					LoadAndCheckTaxpayer_506();
					break;
			}
		}

		/// <summary>
		/// Reads the reporting year and tax agent from Файл/СвРекв. A year that differs from the
		/// document's raises a breaking warning with the continue question rather than failing
		/// outright.
		/// </summary>
		private void LoadAndCheckTaxpayer_504()
		{
			XElement xFile = fXml.Root;
			XElement xInfo = HeaderCheck_NodeByXPathRequired(xFile, "СвРекв");

			// Проверяем соответствие года оотчетного периода в документе и файле
			Int32 rYear = HeaderCheck_AttributeNotEmptyRequired(xInfo, "ОтчетГод").StableToInt(0);
			if (fDoc.Period.Year != rYear)
			{
				String s = "Отчетный период загружаемого файла (" + rYear.ToString() + ") отличается от отчетного периода документа, в "
					+ "который идет загрузка (" + fDoc.Period.Year.ToString() + ").";
				AskBreakingWarning(s, cContunieImportStrongQuestion);
			}


			PersonNature taxPayerNature = PersonNature.None;
			String taxPayerInn = null;
			String taxPayerKpp = null;

			// A legal person (СвЮЛ) is checked first. Its KPP defaults to an empty string, while a
			// private person (СвФЛ) leaves KPP null. If neither node exists the import stops.
			XElement xazTp = xInfo.XPathSelectElement("СвЮЛ");
			if (xazTp != null)
			{
				taxPayerNature = PersonNature.LegalPerson;
				taxPayerInn = HeaderCheck_AttributeNotEmptyRequired(xazTp, "ИННЮЛ");
				taxPayerKpp = xazTp.StringAttribute("КПП", "");
			}
			else
			{
				xazTp = xInfo.XPathSelectElement("СвФЛ");
				if (xazTp != null)
				{
					taxPayerNature = PersonNature.PrivatePerson;
					taxPayerInn = HeaderCheck_AttributeNotEmptyRequired(xazTp, "ИННФЛ");
				}
				else
					throw CriticalError(PossiblyFormatMismatchMessage("Ожидается узел \"Файл/СвРекв/СвЮЛ\" или \"Файл/СвРекв/СвФЛ\"."));
			}

			fPaymentIndicator = LoadPaymentIndicator();

			XElement xDoc = HeaderCheck_NodeByXPathRequired(fXml.Root, "Документ");
			// КНД must equal "1151078"; that value is copied into the document only when its
			// period is filled below.
			String fileKnd = HeaderCheck_AttributeValueRequired(xDoc, "КНД", "1151078");

			// The target document and its subjects are created on first need.
			if (fImUnit.Doc == null)
				fImUnit.CreateDocWithSubjects();

			// Очередность заполнения ИНН/КПП в документе: сначала заполняется новый документ из шаблона -> ИНН заполняется
			// из СПС, но поскольку докуент идет просто из шаблона, ИНН у него пуст и данные ИНН/КПП берутся сразу из файла
			// Заполняется неактивный допвид "Налоговый агент (заполняем по СПС если в документе пусто)" и при следующей
			// загрузке в одни и тот же ИНН/КПП мы уж точно попадаем
			if (fImUnit.Doc.Subjects.Tp.Inn.IsNullOrEmpty())
			{
				fImUnit.Doc.Subjects.Tp.Nature = taxPayerNature;
				fImUnit.Doc.Subjects.Tp.Inn = taxPayerInn;
				fImUnit.Doc.Subjects.Tp.Kpp = taxPayerKpp;
			}

			// Period, template and КНД are filled only when the year is still 0. The period gets
			// the file's year with Quartal4.
			if (fImUnit.Doc.Subjects.Doc.Period.Year == 0)
			{
				fImUnit.Doc.Subjects.Doc.Period.Year = rYear;
				fImUnit.Doc.Subjects.Doc.Period.Month = B2WMonth.Quartal4;
				fImUnit.Doc.Subjects.Doc.MainTemplateNum = cTemplateNum;
				fImUnit.Doc.Subjects.Doc.Knd = fileKnd;
			}
		}

		/// <summary>
		/// Same outcome as the 5.04 reader, but the year and КНД come from Документ attributes and
		/// the agent from Документ/СвНА. The year is checked before the agent node is looked up.
		/// </summary>
		private void LoadAndCheckTaxpayer_506()
		{
			XElement xDoc = HeaderCheck_NodeByXPathRequired(fXml.Root, "Документ");

			String fileKnd = HeaderCheck_AttributeValueRequired(xDoc, "КНД", "1151078");
			Int32 rYear = HeaderCheck_AttributeNotEmptyRequired(xDoc, "ОтчетГод").StableToInt(0);

			// Проверяем соответствие года оотчетного периода в документе и файле
			if (fDoc.Period.Year != rYear)
			{
				String s = "Отчетный период загружаемого файла (" + rYear.ToString() + ") отличается от отчетного периода документа, в "
					+ "который идет загрузка (" + fDoc.Period.Year.ToString() + ").";
				AskBreakingWarning(s, cContunieImportStrongQuestion);
			}

			fPaymentIndicator = LoadPaymentIndicator();

			PersonNature taxPayerNature = PersonNature.None;
			String taxPayerInn = null;
			String taxPayerKpp = null;

			XElement xazTp = xDoc.XPathSelectElement("СвНА/СвНАЮЛ");
			if (xazTp != null)
			{
				taxPayerNature = PersonNature.LegalPerson;
				taxPayerInn = HeaderCheck_AttributeNotEmptyRequired(xazTp, "ИННЮЛ");
				taxPayerKpp = xazTp.StringAttribute("КПП", "");
			}
			else
			{
				xazTp = xDoc.XPathSelectElement("СвНА/СвНАФЛ");
				if (xazTp != null)
				{
					taxPayerNature = PersonNature.PrivatePerson;
					taxPayerInn = HeaderCheck_AttributeNotEmptyRequired(xazTp, "ИННФЛ");
				}
				else
					throw CriticalError(PossiblyFormatMismatchMessage("Ожидается узел Файл/Документ/СвНА/СвНАЮЛ или Файл/Документ/СвНА/СвНАФЛ."));
			}

			// Очередность заполнения ИНН/КПП в документе: сначала заполняется новый документ из шаблона -> ИНН заполняется
			// из СПС, но поскольку докуент идет просто из шаблона, ИНН у него пуст и данные ИНН/КПП берутся сразу из файла
			// Заполняется неактивный допвид "Налоговый агент (заполняем по СПС если в документе пусто)" и при следующей
			// загрузке в одни и тот же ИНН/КПП мы уж точно попадаем
			if (fImUnit.Doc == null)
				fImUnit.CreateDocWithSubjects();

			if (fImUnit.Doc.Subjects.Tp.Inn.IsNullOrEmpty())
			{
				fImUnit.Doc.Subjects.Tp.Nature = taxPayerNature;
				fImUnit.Doc.Subjects.Tp.Inn = taxPayerInn;
				fImUnit.Doc.Subjects.Tp.Kpp = taxPayerKpp;
			}

			if (fImUnit.Doc.Subjects.Doc.Period.Year == 0)
			{
				fImUnit.Doc.Subjects.Doc.Period.Year = rYear;
				fImUnit.Doc.Subjects.Doc.Period.Month = B2WMonth.Quartal4;
				fImUnit.Doc.Subjects.Doc.MainTemplateNum = cTemplateNum;
				fImUnit.Doc.Subjects.Doc.Knd = fileKnd;
			}
		}

		private EnPaymentIndicator LoadPaymentIndicator()
		{
			XElement xInfo = null;
			switch (fFormatVersion)
			{
				case EnFormatVersion.f504:
				case EnFormatVersion.f505:
					xInfo = HeaderCheck_NodeByXPathRequired(fXml.Root, "СвРекв");
					if (xInfo != null)
					{
						Int32 paymentIndicator = HeaderCheck_AttributeNotEmptyRequired(xInfo, "ПризнакФ").StableToInt(0);
						switch (paymentIndicator)
						{
							case 1: return EnPaymentIndicator.Taken;
							case 2: return EnPaymentIndicator.NonTaken;
							case 3: return EnPaymentIndicator.ReorgTaken;
							case 4: return EnPaymentIndicator.ReorgNonTaken;
							default: return EnPaymentIndicator.Taken;
						}
					}
					break;
				case EnFormatVersion.f506:
					xInfo = HeaderCheck_NodeByXPathRequired(fXml.Root, "Документ");
					if (xInfo != null)
					{
						Int32 paymentIndicator = HeaderCheck_AttributeNotEmptyRequired(xInfo, "Признак").StableToInt(0);
						switch (paymentIndicator)
						{
							case 1: return EnPaymentIndicator.Taken;
							case 2: return EnPaymentIndicator.NonTaken;
							case 3: return EnPaymentIndicator.ReorgTaken;
							case 4: return EnPaymentIndicator.ReorgNonTaken;
							default: return EnPaymentIndicator.Taken;
						}
					}
					break;
			}
			return EnPaymentIndicator.Taken;
		}

		protected override void LoadPersonsFromCurrentFile(IProgressBlock aProgress)
		{
			switch(fFormatVersion)
			{
				case EnFormatVersion.f504:
				case EnFormatVersion.f505:
					LoadPersonsFromCurrentFile_504(aProgress);
					break;
				case EnFormatVersion.f506:
					LoadPersonsFromCurrentFile_506(aProgress);
					break;
			}
		}

		/// <summary>
		/// Registers one person per Документ that has a ПолучДох node. The bookmark is taken from
		/// the certificate node, which is the same node LoadDataFromCurrentFile_504 uses to look
		/// the person up again.
		/// </summary>
		private void LoadPersonsFromCurrentFile_504(IProgressBlock aProgress)
		{
			XElement xFile = fXml.Root;
			foreach (XElement xNdfl2 in ProgressManager.IterateWithProgress(xFile.Elements("Документ"), aProgress))
			{
				String bookmark = GetXmlNodeBookmark(xNdfl2);
				XElement xPerson = xNdfl2.Element("ПолучДох");
				if (xPerson != null)
				{
					ImPfrPerson person = LoadPersonFrom2NdflIncomerNode_2010(xPerson, false);
					if (person != null)
						RegisterImportedPerson(person, bookmark);
				}
			}
		}

		/// <summary>
		/// If there is no Документ the method returns with nothing registered; otherwise it
		/// registers persons from the НДФЛ-2 children.
		/// </summary>
		private void LoadPersonsFromCurrentFile_506(IProgressBlock aProgress)
		{
			XElement xFile = fXml.Root;
			XElement xDoc = xFile.Element("Документ");
			if (xDoc == null)
				return;

			foreach (XElement xNdfl2 in ProgressManager.IterateWithProgress(xDoc.Elements("НДФЛ-2"), aProgress))
			{
				String bookmark = GetXmlNodeBookmark(xNdfl2);
				XElement xPerson = xNdfl2.Element("ПолучДох");
				if (xPerson != null)
				{
					ImPfrPerson person = LoadPersonFrom2NdflIncomerNode_2010(xPerson, false);
					if (person != null)
						RegisterImportedPerson(person, bookmark);
				}
			}
		}

		/// <summary>
		/// Version and indicator are read again because each file in a multi-file import can
		/// differ, and both fields are overwritten per file. Reorganization data is loaded once for
		/// the whole import.
		/// </summary>
		protected override void LoadDataFromCurrentFile(IProgressBlock aProgress)
		{
			fFormatVersion = LoadFormatVersion();
			fPaymentIndicator = LoadPaymentIndicator();
			if (!fIsReorgLoaded)
			{
				LoadReorgData();
				fIsReorgLoaded = true;
			}

			switch (fFormatVersion)
			{
				case EnFormatVersion.f504:
				case EnFormatVersion.f505:
					LoadDataFromCurrentFile_504(aProgress);
					break;
				case EnFormatVersion.f506:
					LoadDataFromCurrentFile_506(aProgress);
					break;
			}
		}

		/// <summary>
		/// pfrPerson is declared outside the loop. Each iteration either replaces it through the
		/// lookup or, under DontLinkAll, resets it to null.
		/// </summary>
		private void LoadDataFromCurrentFile_504(IProgressBlock aProgress)
		{
			ImPfrPerson pfrPerson = null;

			XElement xFile = fXml.Root;
			foreach (XElement xNdfl2 in ProgressManager.IterateWithProgress(xFile.Elements("Документ"), aProgress))
			{
				Boolean needImport = false;
				Boolean personIsLinked = false;
				// No lookup is done under DontLinkAll, since the switch below discards its result
				// anyway.
				if (fUseLinking != ImUsePersonDict.DontLinkAll)
				{
					String bookmark = GetXmlNodeBookmark(xNdfl2);
					personIsLinked = FindAndSaveImportedPerson(bookmark, out pfrPerson);
				}

				// Смотрим на опции загрузки
				switch (fUseLinking)
				{
					case ImUsePersonDict.LinkAll:
					case ImUsePersonDict.DontLoadNonLinked:
						needImport = personIsLinked;
						break;
					case ImUsePersonDict.DontLinkNonLinked:
						needImport = true;
						break;
					case ImUsePersonDict.DontLinkAll:
						personIsLinked = false;
						pfrPerson = null;
						needImport = true;
						break;
					case ImUsePersonDict.CancelOnBadLinking:
						needImport = personIsLinked;
						break;
				}
				if (needImport)
				{
					var rootRec2 = Parse2NdflDocumentNode_2015_2018(xNdfl2, pfrPerson);
					if (rootRec2 != null)
						SaveImportedSubdoc(cSubDocType, rootRec2, pfrPerson, fMainVolumeID);
				}
			}
		}

		/// <summary>
		/// Same linking rules as the 5.04 loop, applied to НДФЛ-2 nodes under the single Документ.
		/// </summary>
		private void LoadDataFromCurrentFile_506(IProgressBlock aProgress)
		{
			ImPfrPerson pfrPerson = null;
			XElement xDoc = fXml.Root.XPathSelectElement("Документ");
			foreach (XElement xNdfl2 in ProgressManager.IterateWithProgress(xDoc.Elements("НДФЛ-2"), aProgress))
			{
				Boolean needImport = false;
				Boolean personIsLinked = false;
				if (fUseLinking != ImUsePersonDict.DontLinkAll)
				{
					String bookmark = GetXmlNodeBookmark(xNdfl2);
					personIsLinked = FindAndSaveImportedPerson(bookmark, out pfrPerson);
				}

				// Смотрим на опции загрузки
				switch (fUseLinking)
				{
					case ImUsePersonDict.LinkAll:
					case ImUsePersonDict.DontLoadNonLinked:
						needImport = personIsLinked;
						break;
					case ImUsePersonDict.DontLinkNonLinked:
						needImport = true;
						break;
					case ImUsePersonDict.DontLinkAll:
						personIsLinked = false;
						pfrPerson = null;
						needImport = true;
						break;
					case ImUsePersonDict.CancelOnBadLinking:
						needImport = personIsLinked;
						break;
				}
				if (needImport)
				{
					var rootRec2 = Parse2NdflDocumentNode_2015_2018(xNdfl2, pfrPerson);
					if (rootRec2 != null)
						SaveImportedSubdoc(cSubDocType, rootRec2, pfrPerson, fMainVolumeID);
				}
			}
		}

		/// <summary>
		/// Reads the agent's reorganization node for the file's version into the static
		/// Ndfl2Options2017 subdocument and stores it back. The node is only looked for under the
		/// legal-person branch.
		/// </summary>
		private void LoadReorgData()
		{
			Boolean isReorganized = false;
			ReorgRootRec OptRootRec = GetSpecialSubdocForEditing("static", PfrSubDocType.Ndfl2Options2017) as ReorgRootRec;
			XElement xIfnsReorg = null;
			switch (fFormatVersion)
			{
				case EnFormatVersion.f504:
				case EnFormatVersion.f505:
					xIfnsReorg = fXml.Root.XPathSelectElement("/Файл/СвРекв/СвЮЛ/СвРеоргЮЛ");
					break;
				case EnFormatVersion.f506:
					xIfnsReorg = fXml.Root.XPathSelectElement("/Файл/Документ/СвНА/СвНАЮЛ/СвРеоргЮЛ");
					break;
			}
			// Reorganization counts only when ФормРеорг is present and non-empty. Otherwise
			// IsReorg is set to false below, clearing any earlier flag.
			if ((xIfnsReorg != null) && Stuff.NotNullOrEmpty(xIfnsReorg.StringAttribute("ФормРеорг", "")))
			{
				// В исходном файле блока 2-НДФЛ/НДФЛ-3 есть данные о реорганизации ИФНС, загружаем их в настройки
				OptRootRec.IsReorg = true;
				// Unlisted codes such as 4 or 7 fall back to Liquidation.
				OptRootRec.ReorgType = xIfnsReorg.IntAttribute("ФормРеорг", 0).SwitchConvert<EnReorgType>(
						0, EnReorgType.Liquidation,
						1, EnReorgType.Reform,
						2, EnReorgType.Merger,
						3, EnReorgType.Separation,
						5, EnReorgType.Join,
						6, EnReorgType.SeparationAndJoin,
						9, EnReorgType.AuthorityDeprivation,
						// На случай некорректных/нестандартных данных
						EnReorgType.Liquidation
						);
				OptRootRec.ReorgInn = xIfnsReorg.StringAttribute("ИННЮЛ", "");
				OptRootRec.ReorgKpp = xIfnsReorg.StringAttribute("КПП", "");
				isReorganized = true;
			}
			if (!isReorganized)
			{
				OptRootRec.IsReorg = false;
			}
			SetSpecialSubdoc("static", PfrSubDocType.Ndfl2Options2017, OptRootRec);
		}

		/// <summary>
		/// Builds one certificate record. Property-changed events stay suspended while the fields
		/// are set and are resumed with true before returning.
		/// </summary>
		private RootRec Parse2NdflDocumentNode_2015_2018(XElement aDocNode, ImPfrPerson aLinkedPerson)
		{
			ImPfrPerson imPerson = null;

			var rootRec2 = new RootRec();

			rootRec2.SuspendPropertyChangedEvents();
			rootRec2.Doc = fDoc;
			rootRec2.SubDocType = cSubDocType;
			rootRec2.SubDocID = 0;
			// The stored person ID comes from the link's Candidate2, so an unlinked certificate
			// keeps the record's default ID.
			if ((aLinkedPerson != null) && (aLinkedPerson.Candidate2 != null))
			{
				rootRec2.PfrPersonID = aLinkedPerson.Candidate2.ID;
			}

			XElement xn = aDocNode.Element("ПолучДох");
			if (xn != null)
			{
				imPerson = ParseIncomerNode(rootRec2, xn);
			}
			else
			{
				// Without ПолучДох an empty person is used, so later warnings from ParseSheetNode
				// still have a person to refer to.
				imPerson = new ImPfrPerson();
			}
			rootRec2.SheetNum = aDocNode.IntAttribute("НомСпр", 0);
			// 5.04/5.05 read Признак per certificate, with the same 1–4 mapping and Taken fallback
			// as LoadPaymentIndicator. 5.06 uses the file-level value.
			switch (fFormatVersion)
			{
				case EnFormatVersion.f504:
				case EnFormatVersion.f505:
					switch (aDocNode.StringAttribute("Признак", ""))
					{
						case "1":
							rootRec2.PaymentIndicator = EnPaymentIndicator.Taken;
							break;
						case "2":
							rootRec2.PaymentIndicator = EnPaymentIndicator.NonTaken;
							break;
						case "3":
							rootRec2.PaymentIndicator = EnPaymentIndicator.ReorgTaken;
							break;
						case "4":
							rootRec2.PaymentIndicator = EnPaymentIndicator.ReorgNonTaken;
							break;
						default:
							rootRec2.PaymentIndicator = EnPaymentIndicator.Taken;
							break;
					}
					break;
				case EnFormatVersion.f506:
					rootRec2.PaymentIndicator = fPaymentIndicator;
					break;
			}
			// Example: "" or "00" gives None, "99" also gives None, and "02" gives Correcting with
			// CorrNum 2.
			String corrNum = aDocNode.StringAttribute("НомКорр", "").Denull();
			switch (corrNum)
			{
				case "":
				case "0":
				case "00":
					rootRec2.CorrType = PfrCorrType.None;
					break;
				case "99":
					rootRec2.CorrType = PfrCorrType.None; // Отмена корректировки
					break;
				default:
					rootRec2.CorrType = PfrCorrType.Correcting; // Корректировка с указанием номера
					rootRec2.CorrNum = corrNum.StableToInt(0);
					break;
			}
			if (rootRec2.CorrType != PfrCorrType.None)
			{
				foreach (XElement xns in aDocNode.Elements("СведДох"))
				{
				    SheetRec sheetRec = ParseSheetNode(xns, rootRec2, imPerson);
					if (sheetRec != null)
						rootRec2.Sheets.Add(sheetRec);
				}
			}
			rootRec2.ResumePropertyChangedEvents(true);

			return rootRec2;
		}

		/// <summary>
		/// Copies the recipient parsed by LoadPersonFrom2NdflIncomerNode_2010 into the record.
		/// ZeroToNull turns zero IDs, such as an absent citizenship or document type, into null.
		/// </summary>
		private ImPfrPerson ParseIncomerNode(RootRec aRec, XElement aNode)
		{
			RootRec rootRec = aRec;
			ImPfrPerson imPerson = LoadPersonFrom2NdflIncomerNode_2010(aNode, true);
			rootRec.Surname = imPerson.Surname;
			rootRec.Name = imPerson.Name;
			rootRec.Patronymic = imPerson.Patronymic;
			rootRec.Inn = imPerson.Inn;
			rootRec.ForeignInn = imPerson.ForeignInn;
			rootRec.BirthDate = imPerson.BirthDate;
			rootRec.CitizenshipID = imPerson.CitizenshipCountryId.ZeroToNull();
			rootRec.ResidentStatus = imPerson.ResidentStatus.ZeroToNull(PfrResidentStatus.None);
			// Passport fields are copied only when the file had an identity document.
			if (imPerson.Passport != null)
			{
				rootRec.PassportCertType = imPerson.Passport.DocType.ZeroToNull();
				rootRec.PassportSeries = imPerson.Passport.Series;
				rootRec.PassportNumber = imPerson.Passport.Number;
			}
			if (!fIs2018OrLater)
			{
				// Начиная с отчетности 2018 года поле "Адрес места жительства (места пребывания) в Российской Федерации" в файлеустарело;
				// Поэтому, во избежание проблем он игнорируется 6.76-62098
				ImPfrAddress sa = imPerson.RegAddress;
				PfrAddress.Rec da = rootRec.RusAddress.CustomAddress;
				// The Russian address is always switched to a custom source, even when the address
				// type matches none of the cases below.
				rootRec.RusAddress.SourceType = AddressSource.AddrSource.Custom;
				switch (sa.AddressType)
				{
					// A KLADR address is copied part by part, including the abbreviation fields
					// and the free-text line.
					case PfrAddressType.Kladr:
						da.AddressType = PfrAddress.AddrType.Kladr;
						da.CountryID = sa.CountryId.ZeroToNull();
						da.ZipCode = sa.ZipCode;
						da.RegionID = sa.RegionId.ZeroToNull();
						da.Area = sa.Area;
						da.City = sa.City;
						da.Locality = sa.Locality;
						da.Street = sa.Street;
						da.House = sa.House;
						da.Build = sa.Build;
						da.Apartment = sa.Apartment;
						da.AbArea = sa.AbArea;
						da.AbCity = sa.AbCity;
						da.AbLocality = sa.AbLocality;
						da.AbStreet = sa.AbStreet;
						da.AbHouse = sa.AbHouse;
						da.AbBuild = sa.AbBuild;
						da.AbApartment = sa.AbApartment;
						da.NonStruct = sa.NonStruct;
						break;
					// Foreign and unstructured addresses both become Structured. Foreign also
					// keeps the country; unstructured keeps only the postcode and free text.
					case PfrAddressType.Foreign:
						da.AddressType = PfrAddress.AddrType.Structured;
						da.CountryID = sa.CountryId.ZeroToNull();
						da.ZipCode = sa.ZipCode;
						da.NonStruct = sa.NonStruct;
						break;
					case PfrAddressType.NonStruct:
						da.AddressType = PfrAddress.AddrType.Structured;
						da.ZipCode = sa.ZipCode;
						da.NonStruct = sa.NonStruct;
						break;
				}
				// A foreign address is written when either a nonzero country or non-empty text is
				// present.
				if ((imPerson.ForeignCountryId != 0) || (imPerson.ForeignAddress.NotNullOrEmpty()))
				{
					rootRec.ForeignAddress.SourceType = AddressSource.AddrSource.Custom;
					rootRec.ForeignAddress.CountryID = imPerson.ForeignCountryId.ZeroToNull();
					rootRec.ForeignAddress.NonStruct = imPerson.ForeignAddress;
				}
			}
			return imPerson;
		}

		/// <summary>
		/// Parses one СведДох (one tax rate) into a sheet. Automatic tax calculation and both "same
		/// as" links are switched off before any sums are assigned.
		/// </summary>
		private SheetRec ParseSheetNode(XElement aSheetNode, RootRec aRootRec, ImPfrPerson aFilePerson)
		{
			SheetRec sheetRec = new SheetRec();
			sheetRec.SuspendPropertyChangedEvents();
			sheetRec.AutoCalcTax = false;
			sheetRec.TakenTaxSameAsCalc = false;
			sheetRec.TransferredSameAsTaken = false;
			Decimal taxRate = aSheetNode.DecimalAttribute("Ставка", 0);
			sheetRec.Rate = taxRate;

			// BeginUpdate and EndUpdate bracket all income additions.
			sheetRec.StructuredIncomes.BeginUpdate();
			XElement xDohVich = aSheetNode.Element("ДохВыч");
			if (xDohVich != null)
			{
			    foreach (XElement x_incomesMonth in xDohVich.Elements("СвСумДох"))
				{
					Int32 month = x_incomesMonth.IntAttribute("Месяц", 0);
					String incomeCodeString = x_incomesMonth.StringAttribute("КодДоход", "");
					Int32 incomeCodeID = NdflDicts.IncomeCodeToID(incomeCodeString);
					// A missing month reads as 0. Example: Месяц="13" or no Месяц gives a warning
					// tied to the person, and that income with its deductions is skipped.
					if ((month < 1) || (month > 12))
					{
						AddPersonalError(ErrorLevel.Warning, "Месяц отсутствует или указан неверно: ("
							+ x_incomesMonth.StringAttribute("Месяц", "") + ").", aFilePerson, ErrorFlags.None);
					}
					else
					{
						StructuredIncomes.TIncome incomeRec = sheetRec.StructuredIncomes.AddIncome(month);
						incomeRec.ID = incomeCodeID;
						incomeRec.Sum = x_incomesMonth.DecimalAttribute("СумДоход", 0);
						foreach (XElement x_sumDeduct in x_incomesMonth.Elements("СвСумВыч"))
						{
							StructuredIncomes.TDeduct sumDeductRec = incomeRec.AddDeduct();

							// Each СвСумВыч becomes a deduction of the income just added; codes
							// are converted to dictionary IDs.
							sumDeductRec.ID = NdflDicts.DeductCodeToID(x_sumDeduct.StringAttribute("КодВычет", ""));
							sumDeductRec.Sum = x_sumDeduct.MoneyAttribute("СумВычет", 0);
						}
					}
				}
			}
			sheetRec.StructuredIncomes.EndUpdate();

			// Deductions granted under НалВычССИ are appended to YDeducts for every version. The
			// notification layout inside that node differs by version.
			XElement xn = aSheetNode.Element("НалВычССИ");
			if (xn != null)
			{
			    foreach (XElement x2 in xn.Elements("ПредВычССИ"))
				{
					sheetRec.YDeducts.Add(new YDeductRec
					    {
					        DeductID = NdflDicts.DeductCodeToID(x2.StringAttribute("КодВычет", "")),
					        Sum = x2.MoneyAttribute("СумВычет", 0)
					    });
				}
				switch (fFormatVersion)
				{
					case EnFormatVersion.f504:
					case EnFormatVersion.f505:
					    // В версиях формата 5.04 и 5.05 тег УведИмущВыч документированно есть, но встретить его не пришлось.
					    // И по тем, и по тем из имеющихся у нас файлов это не используется. Поэтому пока с УведИмущВыч не проверялась,
					    // но должно работать
					    foreach (XElement xnSocial in xn.Elements("УведСоцВыч"))
					    {
					        sheetRec.Notifs.Add(new NotifRec
					            {
					                DocType = EnNdflNotifType.SocialNotif,
					                Number = xnSocial.StringAttribute("НомерУвед", ""),
					                IssueDate = xnSocial.DateAttribute("ДатаУвед"),
					                ImnsNum = xnSocial.StringAttribute("ИФНСУвед", "")
					            });
					    }
					    foreach (XElement xnProperty in xn.Elements("УведИмущВыч"))
					    {
					        sheetRec.Notifs.Add(new NotifRec
					            {
					                DocType = EnNdflNotifType.PropertyNotif,
					                Number = xnProperty.StringAttribute("НомерУвед", ""),
					                IssueDate = xnProperty.DateAttribute("ДатаУвед"),
					                ImnsNum = xnProperty.StringAttribute("ИФНСУвед", "")
					            });
					    }
					    break;
					case EnFormatVersion.f506:
					    // В версии формата 5.06 УведИмущВыч не документированно, а тег с типом уведомления плоский - атрибут КодВидУвед;
					    // Код типа уведомления: 1 – «Об имущественных налоговых вычетах», 2 – «О социальных налоговых вычетах», 3 – «Об авансовых платежах»
					    foreach (XElement xn506 in xn.Elements("УведВыч"))
					    {
					        EnNdflNotifType docType = EnNdflNotifType.None;
					        // An unknown or missing КодВидУвед leaves the type as None, but the
					        // notification is still added.
					        switch (xn506.StringAttribute("КодВидУвед", "").StableToInt(0))
					        {
					            case 1: docType = EnNdflNotifType.PropertyNotif; break;
					            case 2: docType = EnNdflNotifType.SocialNotif; break;
					            case 3: docType = EnNdflNotifType.AdvancesNotif; break;
					        }
					        sheetRec.Notifs.Add(new NotifRec
					            {
					                DocType = docType,
					                Number = xn506.StringAttribute("НомерУвед", ""),
					                IssueDate = xn506.DateAttribute("ДатаУвед"),
					                // Это не опечатка - в версии 5.06 имя атрибута другое!!!
					                ImnsNum = xn506.StringAttribute("НОУвед", "")
					            });
					    }
					    break;
				}
			}

			// Totals come from СумИтНалПер; any missing sum attribute defaults to 0.
			XElement xnTax = aSheetNode.Element("СумИтНалПер");
			if (xnTax != null)
			{
				sheetRec.TaxingIncome = xnTax.MoneyAttribute("НалБаза", 0);
				sheetRec.CalculTax = xnTax.MoneyAttribute("НалИсчисл", 0);
				sheetRec.AdvancePayemnt = xnTax.MoneyAttribute("АвансПлатФикс", 0);
                
				sheetRec.TakenTax = xnTax.MoneyAttribute("НалУдерж", 0);
				sheetRec.TransferredTax = xnTax.MoneyAttribute("НалПеречисл", 0);
				sheetRec.OvertakenTax = xnTax.MoneyAttribute("НалУдержЛиш", 0);
				sheetRec.NonTakenTax = xnTax.MoneyAttribute("НалНеУдерж", 0);
				switch (fFormatVersion)
				{
					case EnFormatVersion.f504:
					case EnFormatVersion.f505:
						// In 5.04/5.05 the fixed-advances notification sits under the totals node,
						// not under НалВычССИ.
						XElement xnAdvances = xnTax.Element("УведФиксПлат");
						if (xnAdvances != null)
						{
							sheetRec.Notifs.Add(new NotifRec
							{
								DocType = EnNdflNotifType.AdvancesNotif,
								Number = xnAdvances.StringAttribute("НомерУвед", ""),
								IssueDate = xnAdvances.DateAttribute("ДатаУвед"),
								ImnsNum = xnAdvances.StringAttribute("ИФНСУвед", "")
							});
						}
						break;
					case EnFormatVersion.f506:
						// Непредусмотренное условиями задачи CR6.76-80852 уведомление о фиксированных авансовых платежах
						// в 6.76-17571 напрочь исчезло из отчетности, здесь его загружать нет смысла
						break;
				}
			}

			// Caches are committed before events resume, so listeners see the completed sheet.
			sheetRec.CommitCaches();
			sheetRec.ResumePropertyChangedEvents(true);

			return sheetRec;
		}
	}
}
