/*
 * Routes PFR import requests from the document editor and from the mass-import command to
 * form-specific importers. Capability checks and internal-format imports look up an implementer
 * for the form number through ImplementersProvider, while Excel and mass import are tied directly
 * to form numbers 822, 903 and 993. Both interactive editor imports follow the same sequence: run
 * the importer, ask the host to reload the document if at least one document was imported, process
 * pending window messages, then show the results form.
 */
using System.Windows.Forms;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Client.Main.Export.Interfaces;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.Import.Ndfl;
using DrasaVex.Client.Main.Pfr.Import.Ndfl.MassImport;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Main.Pfr.Import
{
	public class PfrImporter : IPfrImporter, IStaticPfrImporter
	{
		#region IStaticPfrImporter

		/// <summary>
		/// Returns false when no implementer is registered for the template number, so callers need
		/// no null check.
		/// </summary>
		bool IStaticPfrImporter.CanImportToDocument(int aTemplateNum)
		{
			IPfrDocImplementer impl = ImplementersProvider.GetDocImplementer(aTemplateNum);
			return impl != null && impl.CanImportToDocument();
		}

		bool IStaticPfrImporter.CanRawImportToDocument(int aTemplateNum)
		{
			IPfrDocImplementer impl = ImplementersProvider.GetDocImplementer(aTemplateNum);
			return impl != null && impl.CanRawImportToDocument();
		}

		bool IStaticPfrImporter.CanExcelImportToDocument(int aTemplateNum)
		{
			// Only 903 and 993 pass here, the same pair that
			// AskAndExcelImportToDocumentFromDocEditor accepts, so the two checks must be changed
			// together.
			switch (aTemplateNum)
			{
				case 903 : //2-НДФЛ (расчеты с бюджетом)
				case 993 : //6-НДФЛ
					return true;
			}

			return false;
		}

		bool IStaticPfrImporter.CanMassImportToDocument(int aTemplateNum)
		{
			switch (aTemplateNum)
			{
				case 822 : //РСВ Ежемесячная
				case 903 : //2-НДФЛ (расчеты с бюджетом)
				case 993 : //6-НДФЛ
					return true;
			}

			return false;
		}

		#endregion

		/// <summary>
		/// Returns true only when at least one document was imported. The results form is shown
		/// even when nothing was imported, but not when there is no implementer or importer, or the
		/// importer returns null.
		/// </summary>
		bool IPfrImporter.AskAndImportToDocumentFromDocEditor(DocSlot aDoc, IImportToEditorHost aHost, IWin32Window aOwner)
		{
			IPfrDocImplementer impl = ImplementersProvider.GetDocImplementer(aDoc.DocForm.FormNum);
			if (impl == null)
				return false;

			IPfrImportBase importer = impl.GetImporterToDocument();
			if (importer == null)
				return false;

			ImportResult importResult = importer.AskAndImportFilesToDocument(aDoc, aOwner);
			if (importResult == null)
				return false;

			bool res = importResult != null && importResult.ImportedDocsCount() > 0;
			if (res && aHost != null)
			{
				aHost.ReloadDocumentNeeded();
				// Handles queued window messages, such as any the reload requests, before the
				// results form is shown.
				Application.DoEvents();
			}

			ImportResultsForm.ExecuteFromDocEditor(importResult);

			return res;
		}

		void IPfrImporter.AskAndMassImportFromNdflFiles()
		{
			// Any choice other than the three listed cases does nothing.
			PfrMassImportDocType dt = ChooseDocTypeForm.Execute();

			switch (dt)
			{
				case PfrMassImportDocType.Ndfl6m:
					MassImport_Ndfl6m.AskAndMassImport();
					break;

				case PfrMassImportDocType.Ndfl6y:
					MassImport_Ndfl6y.AskAndMassImport();
					break;

				case PfrMassImportDocType.Ndfl2:
					MassImport_Ndfl2.AskAndMassImport();
					break;
			}
		}

		bool IPfrImporter.AskAndMassImportToDocumentFromDocEditor(DocSlot aDoc, IImportToEditorHost aHost, IWin32Window aOwner)
		{
			// All three form numbers go to the editor import of MassImport_Ndfl6m. Every path
			// returns false, so callers cannot rely on the return value to trigger a reload.
			switch (aDoc.DocForm.FormNum)
			{
				case 822 : //РСВ Ежемесячная
				case 903 : //2-НДФЛ (расчеты с бюджетом)
				case 993 : //6-НДФЛ
					MassImport_Ndfl6m.AskAndMassImportToDocInEditor(aDoc, aHost, aOwner);
					return false;
			}

			return false;
		}

		RawImportResult IPfrImporter.RawImportFileToDocument(DocSlot aDoc, string aFileName, IProgressBlock aProgress)
		{
			// Failures come back as a RawImportResult carrying a message rather than as
			// exceptions. The importer's own result is passed through unchanged.
			IPfrDocImplementer impl = ImplementersProvider.GetDocImplementer(aDoc.DocForm.FormNum);
			if (impl == null)
				return RawImportResult.CreateBadImportResult("Данный модуль не может импортировать в этот документ.");

			IPfrRawImportBase importer = impl.GetRawImporterToDocument();
			if (importer == null)
				return RawImportResult.CreateBadImportResult("Загрузка данной отчетной формы во внутреннем формате не реализована.");

			RawImportResult importResult = importer.ImportRawFileToDocument(aDoc, aFileName, aProgress);

			return importResult;
		}

		bool IPfrImporter.AskAndExcelImportToDocumentFromDocEditor(DocSlot aDoc, IImportToEditorHost aHost, IWin32Window aOwner)
		{
			if (aDoc.DocForm.FormNum != 903 && aDoc.DocForm.FormNum != 993)
			{
				OiDialogs.InfoMsgBox("Импорт в данную отчётную форму из Excel не предусмотрен.", "Импорт из Excel");
				return false;
			}

			IExcelImport_Ndfl importer = null;
			
			// The importer is chosen by the period year: 2025 uses the 2024 importer, 2023 uses
			// the 2023 one, and 2021 falls back to the 2022 one.
			if (aDoc.Period.Year >= 2024)
				importer = new ExcelImport_Ndfl_2024();
			else if (aDoc.Period.Year >= 2023)
				importer = new ExcelImport_Ndfl_2023();
			else
				importer = new ExcelImport_Ndfl_2022();

			ImportResult importResult = importer.AskAndImportFileToDocument_Q13(aDoc, aOwner);
			if (importResult == null)
				return false;

			bool res = importResult != null && importResult.ImportedDocsCount() > 0;
			if (res && aHost != null)
			{
				aHost.ReloadDocumentNeeded();
				Application.DoEvents();
			}

			ImportResultsForm.ExecuteFromDocEditor(importResult);

			return res;
		}
	}
}
