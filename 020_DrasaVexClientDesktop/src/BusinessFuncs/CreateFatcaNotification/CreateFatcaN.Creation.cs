/*
 * Creates one FATCA notification document per call. It runs four background steps in order (create
 * or instantiate, fill, calculate, save) and logs each step's start and result to the form. The
 * form fields _isCreatedDoc, _firstDoc and _newSlot are shared across calls: the first call
 * creates a brand-new document, and later calls add another instance to the slot of the first
 * saved document. Outcomes are tallied in _successCount and _errorCount.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Csla;
using DevExpress.Data.Filtering;
using DevExpress.Printing;
using DevExpress.Utils.Frames;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraSplashScreen;
using Unity;
using NLog;
using DrasaVex.Client.Main.Controller;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using System;
using System.Threading.Tasks;
using System.Data.SqlClient;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Export;

namespace DrasaVex.Client.Desktop.BusinessFuncs.CreateFatcaNotification
{
    /// <summary>
    /// Создание уведомлений по FATCA
    /// </summary>
    public partial class CreateFatcaN : XtraForm
    {
        #region
        /// <summary>
        /// Задача создания уведомления по FATCA
        /// </summary>
        /// <returns>Ид созданного документа</returns>

        public async Task<Guid> StartTaskFatcaN(bool isNull, int? numSheetPersU, int? numSheetNonPersU, AccountGroup groupAccount)
        {
            string step = "";

            // Both IDs stay Guid.Empty if a step throws, so a failed run returns Guid.Empty to the
            // caller.
            Guid reportId = Guid.Empty;
            Guid docId = Guid.Empty;

            // Set here only on the instantiate branch; on the create branch it stays null until
            // the save step looks it up.
            B2StandardReport obj = null;
            try
            {
                var dm = _container.Resolve<IB2DocumentManager>();

                WriteToLog("    Создание нового экземпляра документа ... ", Color.Black, false);
                // формирование нового документа
                await Task.Run(() =>
                {
                    // Taken on the first call, or when no first document has been saved yet; the
                    // new document then counts as instance 1.
                    if (!_isCreatedDoc || _firstDoc == Guid.Empty) // если документ не создавался вообще
                    {
                        reportId = dm.CreateNewDocument(Slot.ReportStreamId, Slot.PeriodId, _newDocForm,
                            (Guid)Slot.TaxPayerId, _newDocFormNum, _newDocType);
                        _instanceNo = 1;
                        _isCreatedDoc = true;
                    }
                    else
                    {
                        // The slot is fetched once, by the first document's ID, and reused by
                        // every later call in the series.
                        if (_newSlot == null) // ссылка на выбранный слот
                        {
                            _newSlot = DataPortal.Fetch<NavigatorReportSlotInfo>(
                                new NavigatorReportSlotByIdCriteria(_firstDoc));
                        }
                        reportId = dm.InstantiateReport(_newSlot);
                        var rp = new ReportParams(reportId.ToString(), reportId.ToString(), false);
                        // Report parameters built from the new report ID supply the instance
                        // number, narrowed to short.
                        _instanceNo = (short)rp.InstanceNumber;
                        obj = new B2StandardReport(rp);
                    }
                });
                WriteToLog("[выполнено]", Color.Green, true);

                WriteToLog("    Заполнение документа ...", Color.Black, false);

                // заполнение документа указанными параметрами
                await Task.Run(() =>
                {
                    // Filling runs only after creation has set reportId; the fill and calculate
                    // steps both work on that ID.
                    FillReport(reportId, isNull, numSheetPersU, numSheetNonPersU, groupAccount);
                });
                WriteToLog("[выполнено]", Color.Green, true);

                string step20 = "    Расчет документа ...";
                WriteToLog(step20, Color.Black, false);

                // расчет документа
                await Task.Run(() =>
                {
                    CalculateDocument(reportId);
                });

                WriteToLog("[выполнено]", Color.Green, true);

                WriteToLog("    Сохранение ...", Color.Black, false);

                // сохранение документа
                await Task.Run(() =>
                {
                    // On the create branch, the loaded report is found in
                    // B2StandardReport.ListReport by its report ID string.
                    if (obj == null)
                    {
                        obj = B2StandardReport.ListReport.FirstOrDefault(r => r.ReportPar.ReportId == reportId.ToString());
                    }
                    // If no loaded report is found, nothing is saved, docId stays Guid.Empty, and
                    // the run is still counted as a success.
                    if (obj != null)
                    {
                        // The report's binding container has its edit flags cleared before
                        // SaveReport.
                        var cont = B2KeyBindingContainer.GetContainer(reportId.ToString(), -1, null);
                        cont.ClearIsEdited(false);
                        obj.CalcStatus = DocCheckStatus.No;
                        obj.SaveReport(true, true, true, true, true);
                        // The saved document's ID comes from the report parameters after saving,
                        // not from reportId.
                        docId = new Guid(obj.ReportPar.DocId);
                        SetCheckStatusCommand.Execute(docId, DocCheckStatus.No);

                        // _firstDoc is set only once, so every later call instantiates into this
                        // document's slot.
                        if (_firstDoc == Guid.Empty) // ID самого первого документа из серии (для генерации на основе существующего документа)
                        {
                            _firstDoc = docId;
                        }
                        // The report is dropped from the loaded-report list after saving.
                        B2StandardReport.ClearReport(obj.ReportPar.ReportId);
                    }
                });
                WriteToLog("[выполнено]", Color.Green, true);
                _successCount++;
            }
            catch (Exception e)
            {
                // step is never reassigned, so nothing extra is appended to this message.
                _logger.Error(e, "Ошибка при создании уведомлений по FATCA. " + step);
                this.WriteToLog("[ошибка] " + e.Message, Color.DarkRed, true);
                _errorCount++;
            }
            return docId;
        }

        /// <summary>
        /// Forwards to StartTaskFatcaN, defaulting the sheet numbers and account group to null.
        /// </summary>
        private Task<Guid> DoCreate(bool isNull, int? numSheetPersU = null, int? numSheetNonPersU = null, AccountGroup groupAccount = null)
        {
            return StartTaskFatcaN(isNull, numSheetPersU, numSheetNonPersU, groupAccount);
        }

        private void CalculateDocument(Guid reportId)
        {
            // Runs the "algorithms" calculation for the report identified by its ID string.
            new DrasaVex.Client.Main.Controller.Calculate.DocCalc.B2ProcessCalculate(reportId.ToString()).Process("algorithms", null, true);
        }
        #endregion
    }
}
