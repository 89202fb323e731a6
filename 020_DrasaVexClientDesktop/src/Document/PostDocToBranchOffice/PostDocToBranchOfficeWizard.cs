/*
 * A wizard copies values from a head document into the matching documents of branch-office report
 * streams. Going forward from AboutPage loads the form's XML template, reads its scattering node
 * into `_criteria` and `_copyCellList`, and fills the grid from
 * `DocumentToPostEditEditList.GetList`. Going forward to FinishPage loads the head document into
 * `_headBc` once, then handles each checked row in turn. Each row is replaced, created or
 * corrected according to its `ScatterActionValue`. Heavy steps run in `Task.Run`, while log
 * writes, progress and the shared counters are updated back on the UI thread after each await.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.XPath;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraSplashScreen;
using Unity;
using NLog;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate.Dynamic;
using DrasaVex.Client.Main.Controller.Calculate.DocCalc;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.BranchOffice.DocumentToPost.Criteria;
using DrasaVex.Domain.BranchOffice.DocumentToPost.Edit;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.DocumentLight.Command;
using DrasaVex.Domain.DocumentLock.Command;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Util;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;

namespace DrasaVex.Client.Desktop.Document.PostDocToBranchOffice
{
	public partial class PostDocToBranchOfficeWizard: XtraForm
	{
		#region Поля
		/// <summary>
		/// Resolved once per form and used by each Do* method to obtain the `IB2DocumentManager`
		/// that creates, closes and clears documents.
		/// </summary>
		private readonly IUnityContainer _container = CommonServiceLocator.ServiceLocator.Current.GetInstance<IUnityContainer>();

        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

		private const bool CreateNewEmpInBranch = false;

		/// <summary>
		/// Reset at the start of each processing run and incremented by the Do* methods; a row
		/// whose lock fails is counted in neither `_successCount` nor `_errorCount`, so their sum
		/// can be below `_totalCount`.
		/// </summary>
		private int _totalCount;
		private int _successCount;
		private int _errorCount;

		/// <summary>
		/// Built by `FindAndParseScatteringNode`: Item1 is the target cell key, Item2 is either a
		/// head-document cell key (Item3 true, from copy_cell) or a literal value (Item3 false,
		/// from set_cell). Entries are applied in template order, so a later entry for the same
		/// target overwrites an earlier one.
		/// </summary>
		private List<Tuple<string, string, bool>> _copyCellList;

		/// <summary>
		/// Holds the head document's report parameters; its ReportId keys `_headBc`.
		/// </summary>
		private ReportParams _reportParams;

        private string _okatoKey;

	    private readonly PostProfitToBranchCriteria _criteria;

		/// <summary>
		/// Binding container of the head document, loaded in `ProcessCheckedItems` and read from
		/// worker threads by every Do* method through `GetValue`; it must be set before any row is
		/// processed.
		/// </summary>
		private B2KeyBindingContainer _headBc;
		#endregion

		#region Конструктор
		/// <summary>
		/// Only the reference to the criteria is readonly: `FindAndParseScatteringNode` writes the
		/// template's key templates into this same object, so the caller's instance is changed too.
		/// </summary>
		public PostDocToBranchOfficeWizard(PostProfitToBranchCriteria criteria)
		{
			InitializeComponent();

            _criteria = criteria;
		}
		#endregion

		#region Обработчики событий от мастера


		/// <summary>
		/// Hiding Prev on FinishPage keeps the user from going back to the selection after
		/// documents have been written; AboutPage is first, so it has no previous page.
		/// </summary>
		private void wizardControl_CustomizeCommandButtons(object sender, DevExpress.XtraWizard.CustomizeCommandButtonsEventArgs e)
		{
			if (e.Page == FinishPage)
			{
				e.PrevButton.Visible = false;
				e.FinishButton.Text = "Готово";
			}
			else if (e.Page == AboutPage)
			{
                e.PrevButton.Visible = false;
			}
		}

		/// <summary>
		/// An async void handler: every `e.Cancel` assignment happens before the first await,
		/// because once `ProcessCheckedItems` is awaited the handler has already returned control
		/// to the wizard and the move to FinishPage goes ahead while processing runs.
		/// </summary>
		private async void Wizard_SelectedPageChanging(object sender, DevExpress.XtraWizard.WizardPageChangingEventArgs e)
		{
			if (e.Direction == DevExpress.XtraWizard.Direction.Forward)
			{
				// Leaving AboutPage for the selection page: template parsing must finish before
				// `GetList` runs, because `GetList` receives `_criteria` with the key templates
				// just read from the template.
				if (e.PrevPage == AboutPage)
				{
					// Загрузка структуры файла
                    XElement templ = null;
                    try
                    {
                        // For DocFormNum 42 the path is StartupPath\<MainTemplatePath>\42.xml; a
                        // missing or malformed file lands in the catch below.
                        string path = Application.StartupPath + "\\" + DrasaVex.Core.Properties.Settings.Default.MainTemplatePath + "\\" + _criteria.DocFormNum + ".xml";
                        templ = XDocument.Load(path).Root;
                    }
                    catch (Exception ex)
                    {
                        string msg = "Ошибка при загрузке шаблона №" + _criteria.DocFormNum + ".";
						_logger.Error(ex, msg);
                        DevExpress.XtraEditors.XtraMessageBox.Show(msg, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Cancel stops the page change and `Close` ends the wizard, since nothing
                        // can be listed without a template.
                        e.Cancel = true;
                        Close();
                        return;
                    }

					if (!FindAndParseScatteringNode(templ))
					{
						e.Cancel = true;
						Close();
					}

                    // Replaces the designer's type-only data source with a loaded list, which is
                    // what the later `as` casts rely on.
                    documentInBranchEditListBindingSource.DataSource = DocumentToPostEditEditList.GetList(_criteria);
				}
				else if (e.Page == FinishPage)
				{
					// The cast gives null if the list was never loaded, and then the move to
					// FinishPage proceeds with nothing processed.
					var list = documentInBranchEditListBindingSource.DataSource as DocumentToPostEditEditList;
					if (list != null)
					{
						var toProcess = list.Where(i => i.Checked).ToList();
						if (toProcess.Any())
						{
							// Cancel and Finish are disabled so the form can't be closed mid-run;
							// only Finish is turned back on, so Cancel stays off afterwards.
							e.Page.AllowCancel = false;
							e.Page.AllowFinish = false;

							await ProcessCheckedItems(toProcess);

							e.Page.AllowFinish = true;
						}
						else
						{
							// Written into logBox on FinishPage while the page change is
							// cancelled, so the user stays on the selection page; a later
							// successful run clears it.
							WriteToLog("Не выбрано ни одного документа для обработки.", Color.Black, false);
							e.Cancel = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Loads the head document under a fresh session id, then runs each row through the Do*
		/// method for its action. The loop is sequential: each row is awaited before the next
		/// starts.
		/// </summary>
		private async Task ProcessCheckedItems(List<DocumentToPostEdit> list)
		{
			try
			{
				// The second argument is a new GUID rather than the document id, so the loaded
				// copy gets its own session key.
				_reportParams = B2StandardReport.LoadReport(_criteria.DocumentId.ToString(), Guid.NewGuid().ToString());
                _headBc = B2KeyBindingContainer.GetContainer(_reportParams.ReportId);
			}
			catch (Exception ex)
			{
				var msg = "Ошибка при загрузке документа головного подразделения." + "\n" + ex.Message;
				_logger.Error(ex, msg);
                // On failure no row is processed and the counters are not reset; the log is not
                // cleared, so earlier text stays above this message.
                WriteToLog("\n" + msg, Color.DarkRed, false);
                WriteToLog("\n\nМастер завершил работу. Нажмите кнопку \"Готово\".", Color.Blue, false);
				return;
			}

			// Cleared only after the head document loads, which removes any earlier message such
			// as the empty-selection note.
			logBox.Clear();
			int num = 0;

			_totalCount = list.Count;
			_successCount = 0;
			_errorCount = 0;
			// The bar advances by one per row whatever the outcome. For example, 3 rows give
			// Maximum 3 and positions 1, 2, 3.
			progressBar.Properties.Maximum = _totalCount;
			progressBar.Position = 0;
			// DocumentDataTurnMode is forced to 0 for the whole run and restored in finally, so an
			// exception inside the loop still leaves the user's setting as it was.
			int currentDataTurnMode = LocalSettings.Instance.DocumentDataTurnMode;

			try
			{
				if (currentDataTurnMode != 0)
					LocalSettings.Instance.DocumentDataTurnMode = 0;

				foreach (var item1 in list)
				{
					var item = item1;
					// From the second row on, a newline separates rows in the log.
					if (num >= 1)
						WriteToLog(" ", Color.Black, true);
					// The pre-increment makes the count 1-based: with 3 rows the headers read 1 из
					// 3, 2 из 3, 3 из 3.
					WriteToLog(string.Format("Документ {0} из {1} ", ++num, _totalCount), Color.Blue, false);
					// Any other value, such as Error, does nothing for the row but still advances
					// the progress bar below.
					switch (item.ScatterActionValue)
					{
						case ScatterAction.Replace:
							await DoReplace(item);
							break;
						case ScatterAction.Create:
							await DoCreate(item);
							break;
						case ScatterAction.CreateCorrectAndReplace:
							await DoCreateCorrectAndReplace(item);
							break;
					}
					progressBar.Position += 1;
				}
			}
			finally
			{
				LocalSettings.Instance.DocumentDataTurnMode = currentDataTurnMode;
			}

			// Summary figures come from the counters the Do* methods updated during the loop.
			WriteToLog("\nОбработано документов:", Color.Blue, false);
			WriteToLog("\n    Успешно:\t" + _successCount, Color.Green, false);
			WriteToLog("\n    С ошибками:\t" + _errorCount, Color.DarkRed, false);
			WriteToLog("\n    Всего:\t" + _totalCount, Color.Blue, false);
			WriteToLog("\n\nМастер завершил работу. Нажмите кнопку \"Готово\".", Color.Blue, false);
		}

		/// <summary>
		/// Locks the existing branch document, creates a correction of it, fills and calculates the
		/// correction, and saves it. The original document's lock is released in finally whatever
		/// happened.
		/// </summary>
		private async Task DoCreateCorrectAndReplace(DocumentToPostEdit item1)
		{
            var info = "комплекте отчетности \"" + item1.ReportStreamName + "\", подразделение \"" + item1.BranchName +
                       "\", КПП " + item1.BranchKpp + ", ИФНС " + item1.ReceiverCode;
		    // Stays Guid.Empty unless the lock succeeds; the finally block passes whatever value
		    // it holds to `UnlockDocumentCommand`.
		    var lockId = new Guid?(Guid.Empty);
		    try
			{
                var item = item1;
				
				WriteToLog("Документ в " + info, Color.Black, true);

                var dm = global::Unity.UnityContainerExtensions.Resolve<IB2DocumentManager>(_container);
				
				WriteToLog("    Подготовка к переносу данных ... ", Color.Black, false);
				LockDocumentCommand cmd = null;
				// The document is force-closed before locking so an open copy in this client does
				// not block the AccessToEdit lock.
				await Task.Run(() => {
					dm.ForceCloseDocument(item.DocId);
					cmd =
						LockDocumentCommand.Execute(item.DocId,
							LockDocumentCommand.LockDocumentType.AccessToEdit);
				});

				// Lock failures are reported with their reason and the row is counted in neither
				// counter.
				if (cmd != null && cmd.LockResult != LockDocumentCommand.LockDocumentResult.Ok)
				{
					switch (cmd.LockResult)
					{
						case LockDocumentCommand.LockDocumentResult.NotExist:
							WriteToLog("[документ не найден, возможно он удален другим пользователем]", Color.DarkRed, true);
							break;
						case LockDocumentCommand.LockDocumentResult.Locked:
							WriteToLog("[" + LockDocumentCommand.GetLockMessageCorrect(cmd.LockInfo) + "]",
								Color.DarkRed, true);
							break;
					}
				}
				else
				{
				    lockId = cmd.Id;
					WriteToLog("[выполнено]", Color.Green, true);

					WriteToLog("    Создание уточнения ... ", Color.Black, false);
					// Returns the new correction's id; Guid.Empty means no correction was made,
					// which the else branch counts as an error.
					var reportId = CorrectReportCommand.Execute(item.DocId, true);
					WriteToLog("[выполнено]", Color.Green, true);

					if (reportId != Guid.Empty)
					{
						WriteToLog("    Перенос данных в документ ...", Color.Black, false);
						// The correction starts from the original's content, so it is cleared
						// first; the document then holds only what the copy list and calculation
						// write.
						dm.ClearDocumentContent(reportId);

                        // A new session id keys the binding container, dynamic sheets, calculation
                        // and save for the correction, separately from its document id.
                        var reportId2 = Guid.NewGuid().ToString();
                        var reportParam = new ReportParams(reportId.ToString(), reportId2, false);
                        var sr = new B2StandardReport(reportParam);

                        await Task.Run(() =>
                        {
                            var bc = B2KeyBindingContainer.GetContainer(reportId2);
                            // Single-page row: target cells use page -1, and source keys with ##
                            // at characters 3–4 take the head page from `item.PageNum`; a source
                            // key shorter than four characters makes `Substring` throw, and the
                            // catch counts the row as an error.
                            if (item.PageCount == 1)
                            {
                                foreach (Tuple<string, string, bool> tuple in _copyCellList)
                                {
                                    var targetKey = CellKey.SimpleConvertCellNumber(tuple.Item1, -1, -1);
                                    if (tuple.Item3)
                                    {
                                        string headKey = tuple.Item2.Substring(2, 2) == "##"
                                                             ? CellKey.SimpleConvertCellNumber(tuple.Item2, item.PageNum, -1)
                                                             : CellKey.SimpleConvertCellNumber(tuple.Item2, -1, -1);

                                        bc.SetValue(targetKey, _headBc.GetValue(headKey), iscreate: true);
                                    }
                                    else
                                    {
                                        bc.SetValue(targetKey, tuple.Item2, iscreate: true);
                                    }
                                }
                            }
                            else
                            {
                                // Multi-page row: index numbers the target sheets from 0 while n
                                // is the head page number. For PageNumbers {4, 7}, head page 4
                                // fills sheet 0 and head page 7 fills sheet 1.
                                var index = -1;

                                foreach (var n in item.PageNumbers)
                                {
                                    index++;
                                    foreach (Tuple<string, string, bool> tuple in _copyCellList)
                                    {
                                        var targetKey = CellKey.SimpleConvertCellNumber(tuple.Item1, index, -1);
                                        var elem =
                                            B2DynamicContainer.Instance.GetElement(reportId2,
                                                                                   CellKey.SimpleConvertCellNumber(
                                                                                       tuple.Item1,
                                                                                       index, -1));
                                        // Adds a sheet when the dynamic element has fewer than
                                        // index+1 sheets; one addition per check is enough because
                                        // index rises by exactly one per page.
                                        if (elem != null && elem.ElemCount < (index + 1))
                                            B2DynamicContainer.Instance.AddSheet(reportId2,
                                                                                 CellKey.SimpleConvertCellNumber(
                                                                                     tuple.Item1, index, -1));
                                        if (tuple.Item3)
                                        {
                                            string headKey = tuple.Item2.Substring(2, 2) == "##"
                                                                 ? CellKey.SimpleConvertCellNumber(tuple.Item2, n, -1)
                                                                 : CellKey.SimpleConvertCellNumber(tuple.Item2, -1, -1);

                                            bc.SetValue(targetKey, _headBc.GetValue(headKey), iscreate: true);
                                        }
                                        else
                                        {
                                            bc.SetValue(targetKey, tuple.Item2, iscreate: true);
                                        }
                                    }
                                }
                            }
                            // Resets the edited flags that `SetValue` left on the filled cells.
                            bc.ClearIsEdited(false);
                        });

					    WriteToLog("[выполнено]", Color.Green, true);
					    WriteToLog("    Расчет документа ...", Color.Black, false);

					    await Task.Run(() =>
					                       {
					                           // Sets the pool thread's culture to the
					                           // application's client culture so the calculation
					                           // does not run under whatever culture that thread
					                           // already has.
					                           System.Threading.Thread.CurrentThread.CurrentCulture =
					                               DrasaVex.Core.B2Culture.GetAppClientCulture();

					                           var pc = new B2ProcessCalculate(reportId2);

					                           // The result only picks the check status; the row is
					                           // still counted as a success when the calculation
					                           // returns false.
					                           var ret = pc.Process("algorithms");

					                           B2StandardReport.SetCheckStatus(reportId2,
					                                                           ret
					                                                               ? DocCheckStatus.YesOk
					                                                               : DocCheckStatus.YesError);
					                       });

					    WriteToLog("[выполнено]", Color.Green, true);
					    WriteToLog("    Сохранение ...", Color.Black, false);

					    await Task.Run(() =>
					                       {
					                           // Saving clears the edited flags once more, then
					                           // `ClearReport` drops the in-memory report for this
					                           // session id.
					                           var bc = B2KeyBindingContainer.GetContainer(reportId2);
					                           bc.ClearIsEdited(false);
					                           sr.SaveReport(true, true, true, true, true);
					                           B2StandardReport.ClearReport(sr.ReportPar.ReportId);
					                       });
                        
                        WriteToLog("[выполнено]", Color.Green, true);
                        
                        _successCount++;
					}
					else
					{
						WriteToLog("[уточнение не создано]", Color.DarkRed, true);
						_errorCount++;
					}
				}
			}
			catch (Exception ex)
			{
                _logger.Error(ex, "Ошибка при разнесении данных по обособленным подразделениям. " + info);
				WriteToLog("[ошибка] " + ex.Message, Color.DarkRed, true);
				_errorCount++;
			}
		    finally
		    {
		        //Unlock doc
		        if(item1.DocId!=null)
                    UnlockDocumentCommand.Execute(item1.DocId, Environment.UserName, Environment.MachineName,
                                                  lockId);
		    }
		}

        /// <summary>
        /// Creates a new document in the branch report stream, fills it from the copy list,
        /// calculates and saves it. No lock is taken, because the document did not exist before
        /// this call.
        /// </summary>
        private async Task DoCreate(DocumentToPostEdit item1)
        {
            var info = "комплекте отчетности \"" + item1.ReportStreamName + "\", подразделение \"" + item1.BranchName +
                       "\", КПП " + item1.BranchKpp + ", ИФНС " + item1.ReceiverCode;
            try
            {
                var item = item1;

                WriteToLog("Документ в " + info, Color.Black, true);
                
				var reportId = Guid.Empty;
                var dm = global::Unity.UnityContainerExtensions.Resolve<IB2DocumentManager>(_container);

                WriteToLog("    Создание нового документа в комплекте отчетности ... ", Color.Black, false);

                // The new document's id serves directly as its session key below, with no separate
                // ReportParams.
                await Task.Run(() => reportId = dm.CreateNewDocument(item.ReportStreamId, item.PeriodId, item.DocFormId, item.TaxPayerId, item.DocFormNum, item.DocTypeId));

                WriteToLog("[выполнено]", Color.Green, true);
                WriteToLog("    Перенос данных в документ ...", Color.Black, false);

                // The cells are set with iscreate: a report without a window has no bindings for the
                // cells of its dynamic sheets (a grid registers them when it shows a sheet).
                await Task.Run(() =>
                                   {
                                       var bc = B2KeyBindingContainer.GetContainer(reportId.ToString());
                                       if (item.PageCount == 1)
                                       {
                                           foreach (Tuple<string, string, bool> tuple in _copyCellList)
                                           {
                                               var targetKey = CellKey.SimpleConvertCellNumber(tuple.Item1, -1, -1);
                                               if (tuple.Item3)
                                               {
                                                   string headKey = tuple.Item2.Substring(2, 2) == "##"
                                                                        ? CellKey.SimpleConvertCellNumber(tuple.Item2,
                                                                                                          item.PageNum, -1)
                                                                        : CellKey.SimpleConvertCellNumber(tuple.Item2, -1,
                                                                                                          -1);
                                            
                                                   bc.SetValue(targetKey, _headBc.GetValue(headKey), iscreate: true);
                                               }
                                               else
                                               {
                                                   bc.SetValue(targetKey, tuple.Item2, iscreate: true);
                                               }
                                           }
                                       }
                                       else
                                       {
                                           var index = -1;

                                           foreach (var n in item.PageNumbers)
                                           {
                                               index++;
                                               foreach (Tuple<string, string, bool> tuple in _copyCellList)
                                               {
                                                   var targetKey = CellKey.SimpleConvertCellNumber(tuple.Item1, index, -1);
                                                   var elem =
                                                       B2DynamicContainer.Instance.GetElement(reportId.ToString(),
                                                                                              CellKey.
                                                                                                  SimpleConvertCellNumber(
                                                                                                      tuple.Item1,
                                                                                                      index, -1));
                                                   if (elem != null && elem.ElemCount < (index + 1))
                                                       B2DynamicContainer.Instance.AddSheet(reportId.ToString(),
                                                                                            CellKey.SimpleConvertCellNumber
                                                                                                (tuple.Item1, index, -1));
                                                   if (tuple.Item3)
                                                   {
                                                       string headKey = tuple.Item2.Substring(2, 2) == "##"
                                                                            ? CellKey.SimpleConvertCellNumber(
                                                                                tuple.Item2, n, -1)
                                                                            : CellKey.SimpleConvertCellNumber(
                                                                                tuple.Item2, -1, -1);

                                                       bc.SetValue(targetKey, _headBc.GetValue(headKey), iscreate: true);
                                                   }
                                                   else
                                                   {
                                                       bc.SetValue(targetKey, tuple.Item2, iscreate: true);
                                                   }
                                               }
                                           }
                                       }
                                       bc.ClearIsEdited(false);
                                   });

                WriteToLog("[выполнено]", Color.Green, true);
                WriteToLog("    Расчет документа ...", Color.Black, false);

				await Task.Run(() =>
				{
					System.Threading.Thread.CurrentThread.CurrentCulture =
						DrasaVex.Core.B2Culture.GetAppClientCulture();

					var pc = new B2ProcessCalculate(reportId.ToString());

					var ret = pc.Process("algorithms");

					B2StandardReport.SetCheckStatus(reportId.ToString(), ret ? DocCheckStatus.YesOk : DocCheckStatus.YesError);
				});

				WriteToLog("[выполнено]", Color.Green, true);
				WriteToLog("    Сохранение ...", Color.Black, false);
                
                await Task.Run(() =>
                                   {
                                       // Saves only if a loaded report with the new id is found;
                                       // otherwise the save is skipped and the row still counts as
                                       // a success.
                                       var sr = B2StandardReport.ListReport.FirstOrDefault(r => r.ReportPar.ReportId == reportId.ToString());
                                       if (sr != null)
                                       {
                                           var bc = B2KeyBindingContainer.GetContainer(reportId.ToString());
                                           bc.ClearIsEdited(false);
                                           sr.SaveReport(true, true, true, true, true);
                                           B2StandardReport.ClearReport(sr.ReportPar.ReportId);
                                       }
                                   });

                WriteToLog("[выполнено]", Color.Green, true);

                _successCount++;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Ошибка при разнесении данных по обособленным подразделениям. " + info);
                WriteToLog("[ошибка] " + ex.Message, Color.DarkRed, true);
                _errorCount++;
            }
        }

		/// <summary>
		/// Overwrites an existing branch document in place: it locks the document, moves it to
		/// InProgress if needed, clears it, then fills, calculates and saves it. The lock is
		/// released in finally.
		/// </summary>
		private async Task DoReplace(DocumentToPostEdit item1)
		{
            var info = "комплекте отчетности \"" + item1.ReportStreamName + "\", подразделение \"" + item1.BranchName +
                       "\", КПП " + item1.BranchKpp + ", ИФНС " + item1.ReceiverCode;
            // Starts as Guid.Empty and is set inside the worker lambda only when the lock
            // succeeds.
            Guid? lockId = Guid.Empty;

			try
			{
				var item = item1;
                WriteToLog("в " + info, Color.Black, true);
                // The session id and parameters are built before locking; the report itself is
                // opened only after the lock succeeds.
                string reportId = Guid.NewGuid().ToString();
                ReportParams reportParam = new ReportParams(item.DocId.ToString(),reportId , false);

				var dm = global::Unity.UnityContainerExtensions.Resolve<IB2DocumentManager>(_container);

				WriteToLog("    Подготовка к переносу данных ... ", Color.Black, false);
				LockDocumentCommand cmd = null;
				// Close, lock, status change and clearing run in one worker step, so the document
				// is never cleared unless the lock succeeded.
				await Task.Run(() =>
									{
										dm.ForceCloseDocument(item.DocId);
										cmd =
											LockDocumentCommand.Execute(item.DocId,
												LockDocumentCommand.LockDocumentType.AccessToEdit);
                                        if (cmd.LockResult == LockDocumentCommand.LockDocumentResult.Ok)
                                        {
                                            lockId = cmd.Id;
                                            // Passes both the current and the new status;
                                            // documents already InProgress are left as they are.
                                            if (item.DocStatus != DocumentStatus.InProgress)
                                                    UpdateDocStatusCommand.Execute(item.DocId, item.DocStatus,
                                                                                   DocumentStatus.InProgress);
                                            // The document is emptied before the fill, so it ends
                                            // up holding only copied, constant and calculated
                                            // values.
                                            dm.ClearDocumentContent(item.DocId);
                                        }
									});

                if (cmd != null && cmd.LockResult != LockDocumentCommand.LockDocumentResult.Ok)
                {
                    switch (cmd.LockResult)
                    {
                        case LockDocumentCommand.LockDocumentResult.NotExist:
                            WriteToLog("[документ не найден, возможно он удален другим пользователем]", Color.DarkRed, true);
                            break;
                        case LockDocumentCommand.LockDocumentResult.Locked:
                            WriteToLog("[" + LockDocumentCommand.GetLockMessageCorrect(cmd.LockInfo) + "]",
                                Color.DarkRed, true);
                            break;
                    }
                }
                else{
                    WriteToLog("[выполнено]", Color.Green, true);
                    WriteToLog("    Перенос данных в документ ...", Color.Black, false);



                    var sr = new B2StandardReport(reportParam);

                    // The same fill as in the other actions, keyed by this row's session id.
                    Action action3 = () =>
                        {
                            var bc = B2KeyBindingContainer.GetContainer(reportId);
                            if (item.PageCount == 1)
                            {
                                foreach (Tuple<string, string, bool> tuple in _copyCellList)
                                {
                                    var targetKey = CellKey.SimpleConvertCellNumber(tuple.Item1, -1, -1);
                                    if (tuple.Item3)
                                    {
                                        string headKey = tuple.Item2.Substring(2, 2) == "##"
                                                             ? CellKey.SimpleConvertCellNumber(tuple.Item2, item.PageNum, -1)
                                                             : CellKey.SimpleConvertCellNumber(tuple.Item2, -1, -1);

                                        bc.SetValue(targetKey, _headBc.GetValue(headKey), iscreate: true);
                                    }
                                    else
                                    {
                                        bc.SetValue(targetKey, tuple.Item2, iscreate: true);
                                    }
                                }
                            }
                            else
                            {
                                var index = -1;

                                foreach (var n in item.PageNumbers)
                                {
                                    index++;
                                    foreach (Tuple<string, string, bool> tuple in _copyCellList)
                                    {
                                        var targetKey = CellKey.SimpleConvertCellNumber(tuple.Item1, index, -1);
                                        var elem =
                                            B2DynamicContainer.Instance.GetElement(reportId,
                                                                                   CellKey.SimpleConvertCellNumber(
                                                                                       tuple.Item1,
                                                                                       index, -1));
                                        if (elem != null && elem.ElemCount < (index + 1))
                                            B2DynamicContainer.Instance.AddSheet(reportId,
                                                                                 CellKey.SimpleConvertCellNumber(
                                                                                     tuple.Item1, index, -1));
                                        if (tuple.Item3)
                                        {
                                            string headKey = tuple.Item2.Substring(2, 2) == "##"
                                                                 ? CellKey.SimpleConvertCellNumber(tuple.Item2, n, -1)
                                                                 : CellKey.SimpleConvertCellNumber(tuple.Item2, -1, -1);

                                            bc.SetValue(targetKey, _headBc.GetValue(headKey), iscreate: true);
                                        }
                                        else
                                        {
                                            bc.SetValue(targetKey, tuple.Item2, iscreate: true);
                                        }
                                    }
                                }
                            }
                            bc.ClearIsEdited(false);
                        };

                    await Task.Run(action3);

                    WriteToLog("[выполнено]", Color.Green, true);
                    WriteToLog("    Расчет документа ...", Color.Black, false);


                    Action action = () =>
                        {
                                           System.Threading.Thread.CurrentThread.CurrentCulture =
                                               DrasaVex.Core.B2Culture.GetAppClientCulture();

                                           var pc = new B2ProcessCalculate(reportId);

                                           var ret = pc.Process("algorithms");

                                           B2StandardReport.SetCheckStatus(reportId,
                                                                           ret
                                                                               ? DocCheckStatus.YesOk
                                                                               : DocCheckStatus.YesError);
                                       };
                    await Task.Run(action);

                    WriteToLog("[выполнено]", Color.Green, true);
                    WriteToLog("    Сохранение ...", Color.Black, false);

                    await Task.Run(() =>
                                       {
                                           var bc = B2KeyBindingContainer.GetContainer(reportId);
                                           bc.ClearIsEdited(false);
                                           sr.SaveReport(true, true, true, true, true);
                                           B2StandardReport.ClearReport(sr.ReportPar.ReportId);
                                       });

                    WriteToLog("[выполнено]", Color.Green, true);

                    _successCount++;
                }
			}
			catch (Exception ex)
			{
                _logger.Error(ex, "Ошибка при разнесении данных по обособленным подразделениям. " + info);
				WriteToLog("[ошибка] " + ex.Message, Color.DarkRed, true);
				_errorCount++;
			}
            finally
            {
                //Unlock doc
                UnlockDocumentCommand.Execute(item1.DocId, Environment.UserName, Environment.MachineName,lockId);
            }
		}

		/// <summary>
		/// Returns false when the template has no scattering node, after showing a warning, or no
		/// dest_template child, with no message. The XPath is absolute, so it is evaluated from the
		/// document root and requires a package root element.
		/// </summary>
		private bool FindAndParseScatteringNode(XElement templ)
		{
			var scn = templ.XPathSelectElement("/package/group_operations/scattering");
			
			if (scn == null)
			{
				DevExpress.XtraEditors.XtraMessageBox.Show("Для этого документа не предусмотрена возможность построения списка обособленных подразделений.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

            // Missing attributes default to "" or 0, so a template may omit any of them.
            _criteria.ReportPartKeyTmpl = XmlTools.StringAttribute(scn, "ScanMask", "");
            _criteria.BranchKppKeyTmpl = XmlTools.StringAttribute(scn, "BranchKpp", "");
			_criteria.BranchNameKeyTmpl = XmlTools.StringAttribute(scn, "BranchName", "");
			_criteria.ReceiverCodeKeyTmpl = XmlTools.StringAttribute(scn, "AccStreamImns", "");
			_criteria.MainOrgMethod = (ScatterMainOrgMethod)XmlTools.IntAttribute(scn, "MainOrgMethod", 0);
			_criteria.CalcFlag = XmlTools.StringAttribute(scn, "CalcFlag", "");
			_okatoKey = XmlTools.StringAttribute(scn, "AccStreamOkato", "");

			var copyNode = scn.Element("dest_template");
			if (copyNode == null)
				return false;

			_copyCellList = new List<Tuple<string, string, bool>>();
			// `Descendants` finds copy_cell and set_cell elements at any depth, and elements
			// lacking either attribute are skipped. An empty dest_template gives an empty list,
			// and rows are then calculated and saved with no values copied.
			foreach (var node in copyNode.Descendants())
			{
				if (node.Name == "copy_cell")
				{
					var src_key = node.Attribute("src_key");
					var dest_key = node.Attribute("dest_key");
					if (src_key != null && dest_key != null)
						_copyCellList.Add(new Tuple<string, string, bool>(dest_key.Value, src_key.Value, true));
				}
				else if (node.Name  == "set_cell")
				{
					var @const = node.Attribute("const");
					var dest_key = node.Attribute("dest_key");
					if (@const != null && dest_key != null)
						_copyCellList.Add(new Tuple<string, string, bool>(dest_key.Value, @const.Value, false));
				}
				
			}
			return true;
		}

		#endregion
		#region Обработчики событий от компонентов страницы выбора документа

		private void checkAllButton_Click(object sender, EventArgs e)
		{
			BatchCheckedUnchecked(true);
		}

		/// <summary>
		/// Error rows are skipped, and the Action text of every other row is rebuilt to match its
		/// new check. `RefreshDataSource` repaints the grid after these direct object changes.
		/// </summary>
		private void BatchCheckedUnchecked(bool isCheck)
		{
            var dataSource = documentInBranchEditListBindingSource.DataSource as DocumentToPostEditEditList;
			if (dataSource != null)
				foreach (var obj in dataSource)
				{
					if (obj.ScatterActionValue != ScatterAction.Error)
					{
						obj.Checked = isCheck;
						obj.Action = GetActionString(obj);
					}
				}

			DocGrid.RefreshDataSource();
		}

		/// <summary>
		/// For Error the text depends on ReportStreamId, while the memo in
		/// `DocGridView_FocusedRowChanged` tests DocId. Any ScatterAction value not listed throws.
		/// </summary>
		private string GetActionString(DocumentToPostEdit obj)
		{
			string action;

			switch (obj.ScatterActionValue)
			{
				case ScatterAction.Error:
					action = obj.ReportStreamId == Guid.Empty ? "Нет комплекта отчетности" : "Невозможно перезаписать документ";
					break;
				case ScatterAction.Create:
					action = obj.Checked ? "Создать новый документ" : "НЕ создавать новый документ";
					break;
				case ScatterAction.Replace:
					action = obj.Checked ? "Перезаписать документ" : "НЕ перезаписывать документ";
					break;
				case ScatterAction.CreateCorrectAndReplace:
					action = obj.Checked ? "Создать новое уточнение" : "Не предпринимать никаких действий";
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
			return action;
		}

		private void clearChecksButton_Click(object sender, EventArgs e)
		{
			BatchCheckedUnchecked(false);
		}

		/// <summary>
		/// Maps a view row handle to the list index; handles with no data row give a negative index
		/// and return null.
		/// </summary>
		private DocumentToPostEdit GetObjectFromDs(int rowHandle)
		{
			var index = DocGridView.GetDataSourceRowIndex(rowHandle);
			if (index < 0)
				return null;
			return ((DocumentToPostEditEditList)documentInBranchEditListBindingSource.DataSource)[index];
		}

		/// <summary>
		/// The memo explains the selected row's action. For CreateCorrectAndReplace the integer
		/// DocKonStatus test comes first, then Approved, then Passed, and any other status leaves
		/// the memo empty.
		/// </summary>
		private void DocGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			var obj = GetObjectFromDs(e.FocusedRowHandle);
			if (obj == null)
			{
				descriptionMemo.Text = String.Empty;
				return;
			}
			switch (obj.ScatterActionValue)
			{
				case ScatterAction.Create:
					descriptionMemo.Text =
						"Будет создан новый документ в соответствующем комплекте отчетности обособленного подразделения. Если Вы не желаете создавать документ в этом комплекте, уберите флажок в нужной строке в списке выше.";
					break;
				case ScatterAction.Replace:
				    if (obj.DocStatus == DocumentStatus.InProgress)
				        descriptionMemo.Text =
				            "В комплекте отчетности обособленного подразделения уже существует аналогичный документ, находящийся в состоянии \"В работе\".\r\n\r\n" +
				            "Уберите флажок в нужной строке, если Вы не желаете производить разноску в этот документ.";
				    else
				        descriptionMemo.Text =
				            "В комплекте отчетности обособленного подразделения уже существует аналогичный документ.\r\n\r\n" +
				            "Уберите флажок в нужной строке, если Вы не желаете производить разноску в этот документ.";
				    break;
				case ScatterAction.Error:
					if (obj.DocId == Guid.Empty)
						descriptionMemo.Text = "Этот лист декларации не удалось связать ни с одним из имеющихся комплектов отчетности обособленных подразделений.";
					else
						descriptionMemo.Text = "Разноска в данный комплект отчетности невозможна.";
					break;
				case ScatterAction.CreateCorrectAndReplace:
				    if ((int)obj.DocKonStatus >= 6)
				        descriptionMemo.Text =
				            "В комплекте отчетности обособленного подразделения уже существует аналогичный документ, и этот документ имеет статус отправленного в ФНС по открытым каналам связи.\r\n\r\n" +
				            "Модификация такого документа невозможна. По умолчанию разноска в такие документы не производится. " +
				            "Имеется возможность создать уточнение по данному документу и произвести разноску в это уточнение; для этого поставьте флажок в нужной строке.";
				    else if (obj.DocStatus == DocumentStatus.Approved)
				        descriptionMemo.Text =
				            "В комплекте отчетности обособленного подразделения уже существует аналогичный документ, и этот документ имеет статус утвержденного (готового к отправке в ФНС).\r\n\r\n" +
				            "По умолчанию разноска в такие документы не производится. " +
				            "Имеется возможность автоматически создать уточнение по данному документу и произвести разноску в это уточнение; для этого поставьте флажок в нужной строке. " +
				            "Если Вы желаете перенести данные в этот документ без создания уточнения, Вам необходимо вручную перевести документ в состояние \"В работе\".";
				    else if (obj.DocStatus == DocumentStatus.Passed)
				        descriptionMemo.Text =
				            "В комплекте отчетности обособленного подразделения уже существует аналогичный документ, и этот документ имеет статус отправленного в ФНС.\r\n\r\n" +
				            "По умолчанию по данному документу будет создан уточненный документ. Если Вы не желаете ничего делать с этим документом, уберите флажок в нужной строке. " +
				            "Если Вы желаете перенести данные в этот документ без создания уточнения, Вам необходимо вручную перевести документ в состояние \"В работе\".";
				    else
				        descriptionMemo.Text = String.Empty;
				    break;
				default:
					descriptionMemo.Text = String.Empty;
					break;
			}
		}

		/// <summary>
		/// Only the Action cell of Error rows is colored; all other cells keep the view's default
		/// appearance.
		/// </summary>
		private void DocGridView_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
		{
			if (e.Column == colAction)
			{
				var obj = GetObjectFromDs(e.RowHandle);
				if (obj != null && obj.ScatterActionValue == ScatterAction.Error)
					e.Appearance.ForeColor = Color.DarkRed;
			}
		}

		/// <summary>
		/// Runs on every change of the check box, before the edit is committed, so Checked and the
		/// Action text update at once.
		/// </summary>
		private void DocGridView_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			if (e.Column == colChecked)
			{
				var obj = GetObjectFromDs(e.RowHandle);
				obj.Checked = (bool) e.Value;
				obj.Action = GetActionString(obj);
			}
		}

		/// <summary>
		/// Reads the hidden ScatterActionValue column of the focused row, so no editor opens on
		/// Error rows and their check can't be changed by hand.
		/// </summary>
		private void DocGridView_ShowingEditor(object sender, CancelEventArgs e)
		{
			var scatterActionValue = (ScatterAction) DocGridView.GetFocusedRowCellValue(colScatterActionValue);
			if (scatterActionValue == ScatterAction.Error)
				e.Cancel = true;
		}
		#endregion

        #region Компоненты четвертой страницы

        #region Методы

        /// <summary>
        /// Sets the selection color before appending so the new text takes that color, then scrolls
        /// to keep the latest line in view. Every call in this class is made on the UI thread,
        /// outside the `Task.Run` bodies.
        /// </summary>
        private void WriteToLog(string text, Color color, bool addNewLine = false)
        {
            logBox.SuspendLayout();
            logBox.SelectionColor = color;
            logBox.AppendText(addNewLine ? String.Format("{0}{1}", text, Environment.NewLine) : text);
            logBox.ScrollToCaret();
            logBox.ResumeLayout();

        }

        #endregion


        #endregion


    }
}
