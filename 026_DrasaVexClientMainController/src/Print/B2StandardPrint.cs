/*
 * Prints a document identified by its id. It first loads the document's report slot, then follows
 * one of two routes. Form types that ExtraReport handles are passed to it directly. Any other
 * document is exported by Exporter into a new temp location, and the first exported file is
 * printed: a 32-bit process uses a COM print component, while a 64-bit process runs
 * Pdf417Print.exe and waits for it. Export and print failures are caught and shown as error
 * dialogs, but a failure while loading the slot is not caught here.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.Desktop.UnconventionalReport;
using DrasaVex.Client.Main.Export;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;
using Csla;

namespace DrasaVex.Client.Main.Controller.Print
{
    public class B2StandardPrint : IB2StandardPrint
    {
        public void StandardPrint(Guid docId)
        {
            // The slot comes from a CSLA DataPortal fetch by id, and its agency short name is
            // later passed to both print routes.
            var reportSlot = DataPortal.Fetch<Domain.NavigatorReportSlot.Info.NavigatorReportSlotInfo>(new NavigatorReportSlotByIdCriteria(docId));

            // A slot with no DocumentId ends the call silently, with no message.
            if (reportSlot.DocumentId != null)
            {
                // The form type name is upper-cased before the check, so the check does not depend
                // on its casing.
                if (ExtraReport.isPrintFor(reportSlot.DocFormTypeName.ToUpper()))
                {
                    ExtraReport.print(reportSlot);
                    return;
                }

                // A new Guid gives each call its own export path under the system temp directory.
                var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
                var fileName = "";
                var exp = new Exporter();

                try
                {
                    // A successful export takes the first exported file. If the export throws, or
                    // reports no file names, an error is shown and printing does not go ahead.
                    if (exp.ExportDocument(docId, path))
                        fileName = exp.ExportResult.AllFileNames()[0];
                    else
                    {
                        String error;
                        
                        if (exp.ExportResult.HasErrorToShow())
                            error = exp.ExportResult.GetErrorToShow();
                        else
                            error = "При подготовке данных для печати произошла ошибка.\nБолее подробную информацию можно просмотреть в протоколе работы программы.";

                        XtraMessageBox.Show(error, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return;
                    }
                }
                catch
                {
                    XtraMessageBox.Show("При подготовке данных для печати произошла ошибка.\nБолее подробную информацию можно просмотреть в протоколе работы программы.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                try
                {
                    // GetTypeFromProgID with true throws if the ProgID is not registered; the
                    // catch below turns that into the install hint.
                    if (!Environment.Is64BitProcess)
                    {
                        var type = Type.GetTypeFromProgID("TAXDOCPrt.TAXDOCPrint", true);
                        dynamic pr = Activator.CreateInstance(type);
                        // Print templates are read from the TGD folder beside the running
                        // executable.
                        pr.PrintTiffFolder = System.Windows.Forms.Application.StartupPath + @"\TGD";
                        pr.SetPrintTiffParam("Наименование налогового органа-получателя",
                            reportSlot.StateAgencyOfficeShortName);
                        pr.PreviewFile(fileName, 0);
                    }
                    else
                    {
                        // для 64-битного приложения надо использовать 32-битную версию
                        var process = Process.Start("Pdf417Print.exe", $"/printfile \"{reportSlot.StateAgencyOfficeShortName}\" \"{fileName}\"");
                        try
                        {
                            // Polls every 300 ms until the child exits, which blocks the calling
                            // thread while it waits.
                            do { } while (!process.WaitForExit(300));
                            // A nonzero exit code is turned into an exception, so it reaches the
                            // same dialog as a COM failure.
                            if (process.ExitCode != 0)
                                throw new Exception("Ошибка печати в 64-битовом процессе");
                        }
                        finally
                        {
                            process?.Dispose();
                        }
                    }
                }
                catch (Exception ex)
                {

                    // Both print routes end up here on failure, and the dialog appends the
                    // exception text to the install hint.
                    XtraMessageBox.Show(
                        @"Проверьте, установлен ли у Вас модуль печати машиноориентированных форм налоговых деклараций с двумерным штрих-кодом (PDF417) и шаблоны печати." +
                        Environment.NewLine + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
