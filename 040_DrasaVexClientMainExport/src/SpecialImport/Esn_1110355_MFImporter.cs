using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Security.Policy;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Client.Main.Export.Interfaces;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Export.SpecialImport
{
    // Импорт в моноформу 1110355 "Увед. об исчисл. суммы налога (авансовых платежей по налогу) , сумм налога (суммы авансовых платежей)."
	internal class Esn_1110355_MFImporter
	{
		public List<String> FileNames;
		public Boolean IsAppendingImport;
		public DocSlot Doc;
		public IImportToEditorHost Host;
		public IWin32Window Owner;
		public Boolean Changed;
		protected ImpCellsStorage fKpr;
		protected Int32 fRowsCount;
		protected Dictionary<String, Int32> fRowNumByDataKey;

		public ImportResult ImResult  {get; private set;}
		public ImportedUnit ImUnit    {get; private set;}
		protected ImportedFile fImFile {get; private set;}

		internal Boolean AskAndImportToDocumentFromManyXmlFromDocEditor(
			DocSlot aDoc,
			IImportToEditorHost aHost = null,
			IWin32Window aOwner = null)
		{
			if (aHost == null) aHost = new ImportToEditorHostStub();
			Esn_1110355_MFIOptionsForm.Data d = Esn_1110355_MFIOptionsForm.Execute();
			// Returns false without touching the document when the options dialog yields no data.
			if (d == null) return false;
			FileNames = d.FileNames;
			IsAppendingImport = d.IsAppendingImport;
			Doc = aDoc;
			Host = aHost;
			Owner = aOwner;
			Boolean res = ImportToDocumentFromManyXmlFromDocEditor();

			// Если есть уведомления, то отчитаемся об успешном выполнении или выведем ведомость об ошибках
			if (ImResult != null) {
				// Warnings and errors take priority over the success message; the success message
				// appears only when something changed.
				if (ImResult.MaxErrorLevel() >= ErrorLevel.Warning) {
					String errHtml = ImResult.BuildErrorsOnlyLogReportText(ExchangeReportFormat.Html, ErrorLevel.Warning);
					String errText = ImResult.BuildErrorsOnlyLogReportText(ExchangeReportFormat.Text, ErrorLevel.Warning);
					LogBrowserForm.Execute(errHtml, errText, "Ошибки и замечания массового импорта");
				} else if (res) {
					OiDialogs.InfoMsgBox("Импорт произведен. Ошибок и замечаний нет.", "Массовый импорт");
				}
			}

			return res;
		}

		protected Boolean ImportToDocumentFromManyXmlFromDocEditor()
		{
			Changed = false;
			ImResult = new ImportResult();
			ImUnit = ImResult.AddUnit();
			ImUnit.CreateDocWithSubjects(Doc);

			if (IsAppendingImport) {
				// Appending starts from the rows already saved in the document; otherwise an empty
				// storage is used and saving overwrites the form's data.
				fKpr = ImpCellsStorage.CreateAndLoadExistingDoc(Doc.ID);
			} else {
				fKpr = new ImpCellsStorage();
			}

			// The index must be built after storage is chosen, since it reads the existing rows
			// and sets the row count used for appending.
			BuildIndexes();

			ProgressManager.Execute((IProgressBlock x) =>
				{
					// Для каждого файла...
					foreach (String fileName in ProgressManager.IterateWithProgress(FileNames, x)) {
						ImportFile(fileName);
					}

				}, "Загрузка файлов...", null, false);

			// Сохраняем, только если были изменения. Иначе всегда много лишней работы с отменами, перезагрузка документа и пр.
			if (Changed) {
				SaveDocument();
				// Перезагрузим даже при наличии ошибок, чтобы хоть что-то было в документе
				if (Host != null) Host.ReloadDocumentNeeded();
			}

			return Changed;
		}

		// Готовим индекс для быстрого поиска позиции данных по ключу
		private void BuildIndexes()
		{
			fRowNumByDataKey = new Dictionary<String, Int32>(StringComparer.OrdinalIgnoreCase);

			fRowsCount = fKpr.GetRowsCount(70, 0, 1);
			for (Int32 i = 0; i < fRowsCount; i++) {
				// В отличие от КПР-20, E-XML-то Esn_1110355 содержит несколько строк, в которых стоят одни и те же значения полей, идентифицирующих строку!??
				// Такие строки мы будем начислять на найденную строку с этими значениями полей
				String rowDataKey = BuildDataKey(
					fKpr.GetString(70, 1, 1, 0, i),
					fKpr.GetString(70, 1, 2, 0, i),
					fKpr.GetString(70, 1, 3, 0, i),
					fKpr.GetString(70, 1, 6, 0, i),
					fKpr.GetString(70, 1, 5, 0, i));

				// Duplicate keys already on the form resolve to one row index, so later imported
				// amounts all accrue to that single row.
				fRowNumByDataKey.Enrich(rowDataKey, i);
			}
		}

		private static String BuildDataKey(String aKpp, String aOktmo, String aKbk, String aYearStr, String aPeriod)
		{
			// Только ради этого ключа мы еще и год храним в отдельной ячейке, а не только в поле Period
			return "_" + aKpp.XTrim() + "|" + aOktmo.XTrim() + "|" + aKbk.XTrim() + "|" + aYearStr.XTrim() + "|" + aPeriod.XTrim();
		}

		protected void ImportFile(String aFileName)
		{
			String encError = null;
			fImFile = ImUnit.AddFile(aFileName, EnImportedFileType.MainFile);
			XDocument xDoc = XmlTools.OpenXDocument(aFileName, out encError);
			if (xDoc == null) {
				// A file that fails to open or has a wrong header is logged and skipped, and the
				// remaining files are still imported.
				fImFile.Errors.Add(ErrorLevel.Error, encError.CaseNullOrEmpty("Ошибка открытия XML-файла."), "");
				return;
			}

			// Сначала проверим шапку нашего файла
			XmlHeaderChecker xhc = new XmlHeaderChecker(xDoc);
			// Only files whose id starts with this prefix and whose KND is 1110355 are accepted.
			var xph = new XmlImnsHeaderParser {RequiredIdFilePrefix = "UT_UVISCHSUMNAL_", RequiredKnd = "1110355"};

			if (!xph.Parse(xhc)) {
				fImFile.Errors.Add(ErrorLevel.Error, xph.ErrorMessage.CaseNullOrEmpty("Ошибочный формат файла."), "");
				return;
			}

			LoadData(xph.DocNode);
		}

		protected void LoadData(XElement aDocNode)
		{
			String kpp = null;
			String okt = null;
			String kbk = null;
			String pe  = null;
			String qt  = null;
			String yrs = null;
			String yr  = null;
			String rdk = null;
			Decimal newColVal = 0;
			Decimal oldColVal = 0;
			Int32 rowNum = 0;

			foreach (var node in aDocNode.Elements(XName.Get("УвИсчСумНалог"))) {
				// ПК 20:
				kpp = node.StringAttribute("КППДекл", "");
				// 21:
				okt = node.StringAttribute("ОКТМО", "");
				// 22:
				kbk = node.StringAttribute("КБК", "");
				// Не загружается! 23: Код вида документа
				// 24:
				pe = node.StringAttribute("Период", "");
				qt = node.StringAttribute("НомерМесКварт", "");
				// 25:
				yrs = node.StringAttribute("Год", "");
				// 26:
				newColVal = node.DecimalAttribute("СумНалогАванс", 0);

				// 24, 25:
				yr = pe + "/" + qt;

				// Теперь найдем позицию, куда зачислить этот показатель
				rdk = BuildDataKey(kpp, okt, kbk, yrs, yr);
				// The key joins KPP, OKTMO, KBK, year and "period/month-or-quarter" after
				// trimming, compared case-insensitively; e.g. period "21" with quarter "03" gives
				// "21/03" in the last slot.
				rowNum = fRowNumByDataKey.GetValueDef(rdk, -1);
				if (rowNum >= 0) {
					// Строка есть - зачислим на нее сумму
					oldColVal = fKpr.GetMoney(70, 1, 4, 0, rowNum, 0);
					// Matching notices are summed into the existing amount instead of overwriting
					// it; a missing amount attribute adds 0 but still marks the form changed.
					oldColVal = oldColVal + newColVal;
					fKpr.SetValue(70, 1, 4, oldColVal, 0, rowNum);
				} else {
					// Строки нет - создадим ее и занесем в индекс
					rowNum = fRowsCount;
					fRowsCount ++;
					fRowNumByDataKey.Enrich(rdk, rowNum);
					fKpr.SetValue(70, 1, 1, kpp, 0, rowNum);
					fKpr.SetValue(70, 1, 2, okt, 0, rowNum);
					fKpr.SetValue(70, 1, 3, kbk, 0, rowNum);
					fKpr.SetValue(70, 1, 5, yr,  0, rowNum);
					// The year cell is written as a number but read back as a string for the key,
					// so its text form must trim to the same value as the attribute.
					fKpr.SetValue(70, 1, 6, yrs.StableToNuInt(), 0, rowNum);
					fKpr.SetValue(70, 1, 4, newColVal, 0, rowNum);
				}

				Changed = true;
			}
		}

		// Сохраняет документ с перезаписью заполняемых данных
		private Boolean SaveDocument()
		{
			String errorText;
			if (!fKpr.SaveToExistingDoc(Doc.ID, Doc.DocForm.FormNum, out errorText)) {
				ImResult.CommonErrors.Add(ErrorLevel.Fatal, "Ошибка сохранения импортированных данных: " + errorText.EndWith("."), "");
				return false;
			}
			return true;
		}
	}
}
