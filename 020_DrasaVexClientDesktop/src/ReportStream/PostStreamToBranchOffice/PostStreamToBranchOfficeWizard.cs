/*
 * Runs a three-page wizard that turns a head organization's report document into report streams
 * for its branch offices. Leaving the About page loads an XML template named after
 * _criteria.DocFormNum, copies the scattering settings from it into _criteria, and runs
 * ValidateBeforePostStreamsCommand; the list that command returns is bound to the grid. On the
 * selection page the user ticks rows, but rows with any of the three Nothing_ actions cannot be
 * toggled, either in the grid or through the batch buttons. Entering the Finish page processes the
 * ticked rows one by one, creating or updating branch streams and reporting progress in logBox and
 * progressBar. _docStream, _branches and _headTp are loaded once at the start of that run, and
 * every per-row method reads them.
 */
using DevExpress.XtraWizard;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.BranchOffice.Info;
using DrasaVex.Domain.Employee.Edit;
using DrasaVex.Domain.ReportStream.Info;
using DrasaVex.Domain.ReportStreamInBranch.Criteria;
using DrasaVex.Domain.ReportStreamInBranch.Edit;
using DrasaVex.Domain.TaxPayer.Info;
using System.Xml.Linq;
using System.Xml.XPath;
using DrasaVex.Domain.ReportStreamInBranch.Command;
using Csla;
using System.Threading.Tasks;
using DrasaVex.Domain.TaxPayer.Load;
using DrasaVex.Domain.ReportStream.Edit;
using DrasaVex.Domain.BranchOffice.Command;
using DrasaVex.Domain.LegalPerson.Edit;
using DrasaVex.Domain.Interfaces;
using DevExpress.XtraEditors;
using DrasaVex.Domain.StateAgencyOffice.Info;
using DrasaVex.Domain.ReportStreamType.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Envoy.Edit;

namespace DrasaVex.Client.Desktop.ReportStream.PostStreamToBranchOffice
{
	public partial class PostStreamToBranchOfficeWizard : XtraForm
	{
		/// <summary>
		/// Becomes true as soon as ProcessCheckedItems starts, before any row succeeds. It
		/// therefore means a run was attempted, not that it succeeded, and it stays false when no
		/// row was ticked.
		/// </summary>
		private bool _wizardResult;
		public bool WizardResult { get { return _wizardResult; } }
		private readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();
		/// <summary>
		/// Passed in by the caller and changed here: FindAndParseScatteringNode writes the template
		/// keys into it, and ValidateBeforePostStreamsCommand then reads them. The order of those
		/// two calls must not change.
		/// </summary>
		private readonly PostStreamsToBranchCriteria _criteria;
		/// <summary>
		/// All three counters are reset for each run. A ticked row whose action is neither Create
		/// nor Update counts toward _totalCount but toward neither of the other two, so the success
		/// and error counts may not add up to the total.
		/// </summary>
		private int _totalCount;
		private int _successCount;
		private int _errorCount;

		/// <summary>
		/// These stay null until ProcessCheckedItems loads them, so the per-row methods below must
		/// only run after that load.
		/// </summary>
		ReportStreamInfo _docStream;
		BranchOfficeInfoList _branches;
		TaxPayerInfo _headTp;

		public PostStreamToBranchOfficeWizard(PostStreamsToBranchCriteria criteria)
		{
			InitializeComponent();

			this._criteria = criteria;
		}

		/// <summary>
		/// Back is hidden on the Finish page because the saves made there cannot be undone from the
		/// wizard. It is hidden on the About page because that page has nothing before it.
		/// </summary>
		private void wizardControl_CustomizeCommandButtons(object sender, CustomizeCommandButtonsEventArgs e)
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
		/// Because this handler is async void, the wizard reads e.Cancel as soon as the handler
		/// reaches its first pending await. All cancelling therefore happens synchronously in the
		/// About branch. In the Finish branch, the page switch completes while the rows are still
		/// being processed.
		/// </summary>
		private async void Wizard_SelectedPageChanging(object sender, WizardPageChangingEventArgs e)
		{
			if (e.Direction == Direction.Forward)
			{
				if (e.PrevPage == AboutPage)
				{
					XElement templ = null;
					try
					{
						// The template path is built as <StartupPath>\<MainTemplatePath>\N.xml,
						// where N is DocFormNum. If the file is missing or malformed, the error is
						// logged, shown, and the wizard closes without moving on.
						string templPath = Application.StartupPath + @"\" + DrasaVex.Core.Properties.Settings.Default.MainTemplatePath + @"\" + _criteria.DocFormNum + ".xml";
						templ = XDocument.Load(templPath).Root;
					}
					catch (Exception ex)
					{
						var message = "Ошибка при загрузке шаблона №" + _criteria.DocFormNum + ".";
						_logger.Error(ex, message);
						XtraMessageBox.Show(message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
						e.Cancel = true;
						Close();
						return;
					}

					// When the template has no scattering node, e.Cancel is already true at this
					// point. The empty-list warning below is then skipped, and the return stops
					// before anything is bound.
					if (!FindAndParseScatteringNode(templ))
					{
						e.Cancel = true;
						Close();
					}

					// The command's Result is the ReportStreamInBranchEditList that the grid
					// shows. The Finish branch and the grid handlers cast the binding source's
					// DataSource back to that type.
					var cmd = ValidateBeforePostStreamsCommand.Execute(_criteria);

					if (!e.Cancel && !cmd.Result.Any())
					{
						XtraMessageBox.Show("В соответствующих разделах документа не найдена информация об обособленных подразделениях.", "Построение списка обособленных подразделений", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						e.Cancel = true;
						Close();
					}
					if (e.Cancel) return;
					reportStreamInBranchEditListBindingSource.DataSource = cmd.Result;
				}
				else if (e.Page == FinishPage)
				{
					// Reaching the Finish page always passes through the About branch, which
					// either binds this list or cancels, so the cast has a list to work on.
					var list = (ReportStreamInBranchEditList)reportStreamInBranchEditListBindingSource.DataSource;
					// Only the rows ticked at the moment Next is pressed are processed. Later
					// edits to the grid are not seen.
					var checkedItems = list.Where(i => i.Checked).ToList();

					// Back, Next and Cancel stay disabled for the rest of the wizard's life, and
					// only Finish is re-enabled after the run. This keeps the user from leaving
					// while saves are in progress.
					e.Page.AllowBack = false;
					e.Page.AllowNext = false;
					e.Page.AllowCancel = false;
					e.Page.AllowFinish = false;

					// With nothing ticked, only this message is written, and WizardResult stays
					// false.
					if (!checkedItems.Any())
					{
						WriteToLog("Не выбрано ни одного комплекта для обработки.", Color.Black);
					}
					else
					{
						await ProcessCheckedItems(checkedItems);
					}

					e.Page.AllowFinish = true;
				}
			}
		}

		/// <summary>
		/// The head taxpayer, head stream and branch list are loaded once per run, and every item
		/// reads them. _branches is reloaded after CreateBranchIfNeeded adds a branch, so a later
		/// row with the same new KPP reuses that branch.
		/// </summary>
		private async Task ProcessCheckedItems(List<ReportStreamInBranchEdit> list)
		{
			// The flag is set before any work starts, so an exception or an early return below
			// still leaves WizardResult true.
			_wizardResult = true;
			logBox.Clear();
			int counter = 0;
			_totalCount = list.Count;
			_successCount = 0;
			_errorCount = 0;

			// The bar's maximum is the number of ticked rows. It advances once per row whatever
			// the outcome, so it reaches Maximum only when the loop ends.
			progressBar.Properties.Maximum = _totalCount;
			progressBar.Position = 0;
			// These three loads run synchronously on the UI thread before any await. Every row
			// reads their results.
			_headTp = DataPortal.Fetch<TaxPayerInfo>(_criteria.HeadTaxPayerId);
			_docStream = ReportStreamInfo.GetReportStream(_criteria.ReportStreamId);
			_branches = BranchOfficeInfoList.Select(_criteria.HeadTaxPayerId);

			// The signers of the head stream are made visible in branches before any branch stream
			// that refers to them is created or updated. If this returns false, the run stops with
			// no per-row work and no summary.
			if (!ModifyEmployees())
			{
				return;
			}

			foreach (var item in list)
			{
				// counter starts at 0. For the first row there is no blank separator line, and the
				// heading reads "1 из N". From the second row on, a blank line comes first.
				if (counter++ >= 1)
				{
					WriteToLog(" ", Color.Black, true);
				}
				WriteToLog(string.Format("Комплект отчетности {0} из {1} ", counter, _totalCount), Color.Blue, true);
				// Each row is awaited before the next one starts, so rows never run at the same
				// time. This matters because CreateBranchIfNeeded replaces _branches.
				switch (item.Action)
				{
				case ScatterStreamAction.Create:
					await DoCreate(item);
					break;
				case ScatterStreamAction.Update:
					await DoReplace(item);
					break;
				default:
					break;
				}
				progressBar.Position++;
			}

			// The summary is written only when the loop finishes.
			WriteToLog(" ", Color.Black, true);
			WriteToLog("Обработано документов:", Color.Blue);
			WriteToLog("\n    Успешно:\t" + _successCount, Color.Green);
			WriteToLog("\n    С ошибками:\t" + _errorCount, Color.DarkRed);
			WriteToLog("\n    Всего:\t" + _totalCount, Color.Blue);
			WriteToLog("\n\nМастер завершил работу. Нажмите кнопку \"Готово\".", Color.Blue);
		}

		/// <summary>
		/// Each of the four signature roles is checked in turn: head, accountant, envoy, executor.
		/// A role is handled only when its flag is set and its id is present, and the checks stop
		/// at the first false result.
		/// </summary>
		private bool ModifyEmployees()
		{
			// есть ли подпись от имени организации и задана ли она
			if (_docStream.IsHeadSigned && _docStream.HeadSignEmployeeID != null)
			{
				// действительно ли сохранение произойдет
				if (!ModifyEmployee(_docStream.HeadSignEmployeeID.Value))
				{
					return false;
				}
			}

			// есть ли подпись от лица, осуществляющего бухгалтерский учет, и задана ли она
			if (_docStream.IsAccountantSigned && _docStream.AccountantSignEmployeeID != null)
			{
				// действительно ли сохранение произойдет
				if (!ModifyEmployee(_docStream.AccountantSignEmployeeID.Value))
				{
					return false;
				}
			}

			// есть ли подпись от имени представителя и задана ли она
			if (_docStream.IsAgentSigned && _docStream.AgentSignEnvoyID != null)
			{
				// действительно ли сохранение произойдет
				if (!ModifyEnvoy(_docStream.AgentSignEnvoyID.Value))
				{
					return false;
				}
			}

			// есть ли подпись от имени сотрудника организации и задана ли она
			if (_docStream.IsExecutorSigned && _docStream.ExecutorSignEmployeeID != null)
			{
				// действительно ли сохранение произойдет
				if (!ModifyEmployee(_docStream.ExecutorSignEmployeeID.Value))
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// The method returns true without saving when the id is Guid.Empty, when no employee is
		/// found, or when the employee is already flagged. Otherwise it sets the flag and saves.
		/// </summary>
		private bool ModifyEmployee(Guid signerId)
		{
			// есть ли необходимость сохранения изменений
			if (signerId == Guid.Empty)
			{
				return true;
			}

			// теперь загрузить редактируемую сущнность
			var emp = EmployeeEdit.Get(signerId);
			if (emp == null)
			{
				return true;
			}

			//просматриваемый сотрудник в ФНС должен быть отмечен как виден в обособленных подразделениях по умолчанию
			if (emp.ShowInBranches)
			{
				return true;
			}

			emp.ShowInBranches = true;
			emp = emp.Save();


			return true;
		}

		/// <summary>
		/// This follows the same rules as ModifyEmployee but works on an envoy record.
		/// </summary>
		private bool ModifyEnvoy(Guid envoyId)
		{
			// есть ли необходимость сохранения изменений
			if (envoyId == Guid.Empty)
			{
				return true;
			}

			// теперь загрузить редактируемую сущнность
			var env = EnvoyEdit.Get(envoyId);
			if (env == null)
			{
				return true;
			}

			//просматриваемый представитель должен быть отмечен как виден в обособленных подразделениях по умолчанию
			if (env.ShowInBranches)
			{
				return true;
			}

			env.ShowInBranches = true;
			env = env.Save();

			return true;
		}

		/// <summary>
		/// The method finds or creates the branch, then builds a new stream for the branch
		/// taxpayer. The stream type and all four signature flags and ids are copied from the head
		/// stream, while OKTMO, delivery KPP and receiver come from the row. Any exception,
		/// including one from branch creation, is logged and counted as a single error. A branch
		/// created before the failure stays in place.
		/// </summary>
		private async Task DoCreate(ReportStreamInBranchEdit item)
		{
			// This stays empty if the failure comes before the log text is built, so the logger
			// message then has no detail about the stream.
			string action = string.Empty;
			try
			{
				var branchTaxPayerId = await CreateBranchIfNeeded(item.NewBranchKpp, item.EffectiveBranchName, item.NewOktmo);

				var newStream = ReportStreamEdit.NewReportStream(branchTaxPayerId);
				newStream.ReportStreamTypeValue = _docStream.ReportStreamTypeValue;
				// Подписи переносятся из головного комплекта
				newStream.IsHeadSign = _docStream.IsHeadSigned;
				newStream.HeadSignId = _docStream.HeadSignEmployeeID;
				newStream.IsAccGeneralSign = _docStream.IsAccountantSigned;
				newStream.AccGeneralSignId = _docStream.AccountantSignEmployeeID;
				newStream.IsEnvoySign = _docStream.IsAgentSigned;
				newStream.EnvoySignId = _docStream.AgentSignEnvoyID;
				newStream.IsExecutorSign = _docStream.IsExecutorSigned;
				newStream.ExecutorSignId = _docStream.ExecutorSignEmployeeID;
				newStream.Oktmo = item.NewOktmo;
				// Привязка к ФНС из документа
				newStream.DeliveryKpp = item.NewBranchKpp;
				// The row's effective receiver code is looked up as a tax office (Fns type), and
				// its id, code and name are copied onto the stream.
				var stateAgency = StateAgencyOfficeInfo.GetByCodeAndType(item.EffectiveReceiverCode, StateAgencyType.Fns);
				newStream.ReceiverId = stateAgency.Id;
				newStream.ReceiverCode = stateAgency.Code;
				newStream.ReceiverName = stateAgency.Name;
				// The display name is refreshed before the log text below reads ReportStreamName.
				newStream.RefreshDisplayName();

				action = string.Format("    Добавление комплекта отчетности \"{0}\", КПП {1}, ОКТМО {2} ... ", newStream.ReportStreamName, newStream.DeliveryKpp, newStream.Oktmo);
				WriteToLog(action, Color.Black, false);
				// Save returns the saved instance, and the lambda assigns it back to newStream.
				// The await resumes on the UI thread before logging continues.
				await Task.Run(() => newStream = newStream.Save());
				WriteToLog("[выполнено]", Color.Green, true);
				++_successCount;
			}
			catch (Exception exc)
			{
				_logger.Error(exc, "Ошибка при создании комплекта отчетности обособленного подразделения. " + action);
				WriteToLog("[ошибка] " + exc.Message, Color.DarkRed, true);
				++_errorCount;
			}
		}

		/// <summary>
		/// KPP values are compared by exact string equality against the cached list. branchName and
		/// oktmo are used only when a new branch is made through InheritBranchFromHeadCommand,
		/// which takes the head taxpayer's id and type.
		/// </summary>
		private async Task<Guid> CreateBranchIfNeeded(string branchKpp, string branchName, string oktmo)
		{
			var branch = _branches.FirstOrDefault(b => b.Kpp == branchKpp);
			if (branch == null)
			{
				WriteToLog(string.Format("    Добавление обособленного подразделения \"{0}\" \"{1}\" ... ", branchName, branchKpp), Color.Black, false);
				InheritBranchFromHeadCommand cmd = null;
				await Task.Run(() => cmd = InheritBranchFromHeadCommand.Execute(branchKpp, branchName, _headTp.Id, _headTp.Type, oktmo));
				_branches = BranchOfficeInfoList.Select(_criteria.HeadTaxPayerId);
				WriteToLog("[выполнено]", Color.Green, true);
				return cmd.BranchTaxPayerId;
			}
			return branch.ChildTaxPayerId;
		}

		/// <summary>
		/// The method loads the existing stream by the row's ReportStreamId and applies the
		/// receiver, OKTMO and name changes, then the signature changes. It saves only if the
		/// stream is dirty. Both helpers return true whenever they finish, so any row that raises
		/// no exception counts as a success, whether or not anything was saved.
		/// </summary>
		private async Task DoReplace(ReportStreamInBranchEdit item)
		{
			String action = string.Empty;
			try
			{
				var stream = ReportStreamEdit.GetReportStreamEdit(item.ReportStreamId);
				bool mods = false;
				if (await ModifyReportStream(item, stream)) mods = true;
				if (mods) mods = await ModifyDefaultSignatures(item, stream);
				if (mods)
				{
					if (stream.IsDirty)
					{
						WriteToLog("    Сохранение комплекта отчетности ... ", Color.Black, false);
						stream = await stream.SaveAsync();
						WriteToLog("[выполнено]", Color.Green, true);
					}
					++_successCount;
				}
			}
			catch (Exception exc)
			{
				_logger.Error(exc, "Ошибка при изменении комплекта отчетности обособленного подразделения. " + action);
				WriteToLog("[ошибка] " + exc.Message, Color.DarkRed, true);
				++_errorCount;
			}
		}

		/// <summary>
		/// A branch name change is saved to the branch taxpayer right away, separately from the
		/// stream. Receiver and OKTMO are changed only on the stream in memory, and DoReplace saves
		/// them. An empty NewOktmo or NewBranchName never clears the current value.
		/// </summary>
		private async Task<bool> ModifyReportStream(ReportStreamInBranchEdit item, ReportStreamEdit stream)
		{
			// For example, if ShortBranchNameStream is "A" and NewBranchName is "B", both
			// ShortName and FullName of the legal person become "B". If TaxPayerTypeStream has no
			// value, .Value throws, and DoReplace logs the row as an error.
			var hasNewBranchName = !string.IsNullOrEmpty(item.NewBranchName) && (item.ShortBranchNameStream != item.NewBranchName);
			if (hasNewBranchName)
			{
				var branchTaxPayer = TaxPayerLoader.GetLegalPersonTaxPayerEdit(item.TaxPayerIdStream, item.TaxPayerTypeStream.Value);
				var action = string.Format("     Модификация сведений об обособленном подразделении \"{0}\" КПП {1} ... ", item.ShortBranchNameStream, item.BranchKpp);
				WriteToLog(action, Color.Black, false);
				await Task.Run(() =>
				{
					branchTaxPayer.GetLegalPerson().ShortName = branchTaxPayer.GetLegalPerson().FullName = item.NewBranchName;
					((Csla.Core.ISavable)branchTaxPayer).Save();
				});
				WriteToLog("[выполнено]", Color.Green, true);
			}
			else
			{
				var action = string.Format("     Модификация сведений об обособленном подразделении \"{0}\" КПП {1} не требуется.", item.ShortBranchNameStream, item.BranchKpp);
				WriteToLog(action, Color.Black, false);
			}

			bool streamChanged = false;
			await Task.Run(() =>
			{
				// The receiver is replaced whenever its code differs from the row's effective
				// code. The new id, code and name all come from one tax office lookup.
				if (stream.ReceiverCode != item.EffectiveReceiverCode)
				{
					streamChanged = true;
					var stateAgency = StateAgencyOfficeInfo.GetByCodeAndType(item.EffectiveReceiverCode, StateAgencyType.Fns);
					stream.ReceiverId = stateAgency.Id;
					stream.ReceiverCode = stateAgency.Code;
					stream.ReceiverName = stateAgency.Name;
				}
				if (!string.IsNullOrEmpty(item.NewOktmo) && (item.NewOktmo != stream.Oktmo))
				{
					streamChanged = true;
					stream.Oktmo = item.NewOktmo;
				}
			});

			if (streamChanged)
			{
				// "[выполнено]" here marks the in-memory change only. The stream is written later,
				// by SaveAsync in DoReplace.
				var action = string.Format("     Модификация сведений о комплекте отчетности \"{0}\" КПП {1}, {2}, ОКТМО {3} ... ", stream.ReportStreamName, stream.DeliveryKpp, ReportStreamTypeInfo.GetStateOfficeNameAndCode(stream.ReportStreamTypeValue.Value, stream.ReceiverCode), stream.Oktmo);
				WriteToLog(action, Color.Black, false);
				WriteToLog("[выполнено]", Color.Green, true);
			}
			else
			{
				var action = string.Format("     Модификация сведений о комплекте отчетности \"{0}\" КПП {1}, {2}, ОКТМО {3} не требуется.", stream.ReportStreamName, stream.DeliveryKpp, ReportStreamTypeInfo.GetStateOfficeNameAndCode(stream.ReportStreamTypeValue.Value, stream.ReceiverCode), stream.Oktmo);
				WriteToLog(action, Color.Black, true);
			}

			return true;
		}

		/// <summary>
		/// For each of the four roles, the branch stream's flag and id are brought in line with the
		/// head stream. A role is touched when the flags differ, or when the head is signed and the
		/// ids differ. For example, head signed by X and branch unsigned with Y gives signed by X.
		/// Head unsigned and branch signed by Y clears only the flag and keeps Y.
		/// </summary>
		private async Task<bool> ModifyDefaultSignatures(ReportStreamInBranchEdit item, ReportStreamEdit stream)
		{
			bool isModified = false;
			await Task.Run(() =>
			{
				#region Подпись от имени организации
				// If the head flag is set but its id is null, .Value throws inside Task.Run. The
				// await rethrows that exception into DoReplace's catch.
				if (_docStream.IsHeadSigned != stream.IsHeadSign || 
					(_docStream.IsHeadSigned && (_docStream.HeadSignEmployeeID != stream.HeadSignId)))
				{
					if (_docStream.IsHeadSigned)
					{
						stream.HeadSignId = _docStream.HeadSignEmployeeID.Value;
					}
					stream.IsHeadSign = _docStream.IsHeadSigned;
					isModified = true;
				}
				#endregion // Подпись от имени организации

				#region Подпись от лица, осуществляющего бухгалтерский учет
				if (_docStream.IsAccountantSigned != stream.IsAccGeneralSign || 
					(_docStream.IsAccountantSigned && (_docStream.AccountantSignEmployeeID != stream.AccGeneralSignId)))
				{
					if (_docStream.IsAccountantSigned)
					{
						stream.AccGeneralSignId = _docStream.AccountantSignEmployeeID.Value;
					}
					stream.IsAccGeneralSign = _docStream.IsAccountantSigned;
					isModified = true;
				}
				#endregion // Подпись от лица, осуществляющего бухгалтерский учет

				#region Подпись от имени физического лица (представителя)
				if (_docStream.IsAgentSigned != stream.IsEnvoySign || 
					(_docStream.IsAgentSigned &&(_docStream.AgentSignEnvoyID != stream.EnvoySignId)))
				{
					if (_docStream.IsAgentSigned)
					{
						stream.EnvoySignId = _docStream.AgentSignEnvoyID.Value;
					}
					stream.IsEnvoySign = _docStream.IsAgentSigned;
					isModified = true;
				}
				#endregion // Подпись от имени физического лица (представителя)

				#region Подпись от имени физического лица (сотрудника организации)
				if (_docStream.IsExecutorSigned != stream.IsExecutorSign || 
					(_docStream.IsExecutorSigned && (_docStream.ExecutorSignEmployeeID != stream.ExecutorSignId)))
				{
					if (_docStream.IsExecutorSigned)
					{
						stream.ExecutorSignId = _docStream.ExecutorSignEmployeeID;
					}
					stream.IsExecutorSign = _docStream.IsExecutorSigned;
					isModified = true;
				}
				#endregion // Подпись от имени физического лица (сотрудника организации)
			});

			if (isModified)
			{
				var action = string.Format("     Модификация сведений о лицах, подписывающих документы по умолчанию, в комплекте отчетности \"{0}\" КПП {1}, {2}, ОКТМО {3} ... ", stream.ReportStreamName, stream.DeliveryKpp, ReportStreamTypeInfo.GetStateOfficeNameAndCode(stream.ReportStreamTypeValue.Value, stream.ReceiverCode), stream.Oktmo);
				WriteToLog(action, Color.Black, false);
				WriteToLog("[выполнено]", Color.Green, true);
			}
			else
			{
				var action = string.Format("     Модификация сведений о лицах, подписывающих документы по умолчанию, в комплекте отчетности \"{0}\" КПП {1}, {2}, ОКТМО {3} не требуется.", stream.ReportStreamName, stream.DeliveryKpp, ReportStreamTypeInfo.GetStateOfficeNameAndCode(stream.ReportStreamTypeValue.Value, stream.ReceiverCode), stream.Oktmo);
				WriteToLog(action, Color.Black, true);
			}
			return true;
		}

		/// <summary>
		/// The color is set on the selection before appending, so the new text takes that color.
		/// Without addNewLine, the next call continues the same line, which is how an action and
		/// its result marker end up together. This method touches the control, so calls must stay
		/// outside Task.Run lambdas.
		/// </summary>
		void WriteToLog(string text, Color color, bool addNewLine = false)
		{
			logBox.SuspendLayout();
			logBox.SelectionColor = color;
			logBox.AppendText(addNewLine ? string.Format("{0}{1}", text, Environment.NewLine) : text);
			logBox.ScrollToCaret();
			logBox.ResumeLayout();
		}

		/// <summary>
		/// The XPath is absolute, so it is evaluated from the template's document root. Each
		/// attribute is read with a fallback argument: an empty string, or 0 for MainOrgMethod.
		/// Returning false tells the caller to cancel and close.
		/// </summary>
		private bool FindAndParseScatteringNode(XElement templ)
		{
			var el = templ.XPathSelectElement("/package/group_operations/scattering");
			if (el == null)
			{
				XtraMessageBox.Show("Для этого документа не предусмотрена возможность построения списка обособленных подразделений.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			_criteria.ReportPartKeyTmpl = el.StringAttribute("ScanMask", string.Empty);
			_criteria.BranchKppKeyTmpl = el.StringAttribute("BranchKpp", string.Empty);
			_criteria.BranchNameKeyTmpl = el.StringAttribute("BranchName", string.Empty);
			_criteria.ReceiverCodeKeyTmpl = el.StringAttribute("AccStreamImns", string.Empty);
			_criteria.OktmoKeyTmpl = el.StringAttribute("AccStreamOkato", string.Empty);
			_criteria.MainOrgMethod = (ScatterMainOrgMethod)el.IntAttribute("MainOrgMethod", 0);
			_criteria.CalcFlag = el.StringAttribute("CalcFlag", string.Empty);

			return true;
		}

		private void Wizard_Click(object sender, EventArgs e)
		{

		}

		#region Отображение таблицы

		/// <summary>
		/// This fills the colActionStr unbound column from the row's Action and Checked values. The
		/// two receiver-code Nothing_ actions fall to the default branch and show empty text here,
		/// although RowCellStyle still colors that cell red.
		/// </summary>
		private void DocGridView_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
		{
			var obj = e.Row as ReportStreamInBranchEdit;
			if (obj == null) return;

			if (e.IsGetData)
			{
				switch (obj.Action)
				{
					case ScatterStreamAction.Create:
						e.Value = obj.Checked ? "Создать новый комплект отчетности" : "НЕ создавать новый комплект отчетности";
						break;
					case ScatterStreamAction.Update:
						e.Value = obj.Checked ? "Перезаписать данные существующего комплекта отчетности" : "НЕ изменять существующий комплект отчетности";
						break;
					case ScatterStreamAction.Nothing_NotEnoughData:
						e.Value = "Недостаточно данных (нет КПП и/или кода ИФНС)";
						break;
					default:
						e.Value = string.Empty;
						break;
				}
			}
		}

		/// <summary>
		/// Only the action column is colored. Green means create, blue means update, and red means
		/// any of the three Nothing_ actions.
		/// </summary>
		private void DocGridView_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
		{
			if (e.Column == colActionStr)
			{
				var dataObj = GetObjectFromDs(e.RowHandle);
				switch (dataObj.Action)
				{
					case ScatterStreamAction.Create:
						e.Appearance.ForeColor = Color.Green;
						break;
					case ScatterStreamAction.Update:
						e.Appearance.ForeColor = Color.Blue;
						break;
					case ScatterStreamAction.Nothing_NotEnoughData:
					case ScatterStreamAction.Nothing_ReceiverCodeIsNotValid:
					case ScatterStreamAction.Nothing_ReceiverCodeIsNotRecognizableAsUinOfStateAgency:
						e.Appearance.ForeColor = Color.Red;
						break;
				}
			}
		}

		/// <summary>
		/// Posting the editor right away writes Checked to the row as soon as the box is clicked.
		/// The action text then updates without waiting for the cell to lose focus.
		/// </summary>
		private void repositoryItemCheckEdit1_EditValueChanged(object sender, EventArgs e)
		{
			DocGridView.PostEditor();
		}

		private void checkAllButton_Click(object sender, EventArgs e)
		{
			BatchCheckedUnchecked(true);
		}

		private void clearChecksButton_Click(object sender, EventArgs e)
		{
			BatchCheckedUnchecked(false);
		}

		/// <summary>
		/// Rows with the three Nothing_ actions are skipped and keep their current state.
		/// RefreshDataSource repaints the grid, because the items were changed outside it. Nothing
		/// is changed if no list is bound yet.
		/// </summary>
		private void BatchCheckedUnchecked(bool isCheck)
		{
			var items = reportStreamInBranchEditListBindingSource.DataSource as ReportStreamInBranchEditList;
			if (items != null)
			{
				foreach (var i in items.Where(l => l.Action != ScatterStreamAction.Nothing_ReceiverCodeIsNotRecognizableAsUinOfStateAgency && l.Action != ScatterStreamAction.Nothing_NotEnoughData && l.Action != ScatterStreamAction.Nothing_ReceiverCodeIsNotValid))
				{
					i.Checked = isCheck;
				}
			}

			DocGrid.RefreshDataSource();
		}

		private ReportStreamInBranchEdit GetObjectFromDs(int rowHandle)
		{
			// The view's row handle is converted to a list index, because the row handle and the
			// list position are not always the same number.
			return (reportStreamInBranchEditListBindingSource.DataSource as ReportStreamInBranchEditList)[DocGridView.GetDataSourceRowIndex(rowHandle)];
		}

		private void DocGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			// Moving the focus to a row shows that row's explanation in the read-only memo below
			// the grid.
			var dataObj = GetObjectFromDs(e.FocusedRowHandle);
			descriptionMemo.Text = GetDetailsText(dataObj);
		}

		private string GetDetailsText(ReportStreamInBranchEdit obj)
		{
			// A null row gives empty text, and so does any action not listed below.
			if (obj == null)
				return string.Empty;

			string retval;
			switch (obj.Action)
			{
				case ScatterStreamAction.Create:
					var sb = new StringBuilder("Этот комплект отчетности еще не присутствует в базе данных в качестве комплекта отчетности одного из обособленных подразделений данной организации.");
					sb.AppendLine();
					sb.AppendLine();
					sb.AppendFormat("Если Вы оставите флажок установленным, в список обособленных подразделений данной организации будет добавлено подразделение \"{0}\" с КПП {1}, а в нем - комплект отчетности со сдачей в ФНС {2} и ОКТМО {3}.", obj.EffectiveBranchName, obj.NewBranchKpp, obj.EffectiveReceiverCode, obj.NewOktmo);
					sb.AppendLine();
					sb.AppendLine();
					sb.AppendLine("Если флажок будет сброшен, данный комплект отчетности добавлен НЕ будет.");
					retval = sb.ToString();
					break;
				case ScatterStreamAction.Update:
					retval = "Среди комплектов отчетности обособленных подразделений данной организации уже присутствует комплект с указанными КПП и ИФНС.\r\n\r\nЕсли Вы оставите флажок сброшенным, в базу данных НЕ будет внесено никаких изменений.\r\n\r\nЕсли Вы установите флажок, в сведения о существующем комплекте отчетности будут внесены изменения в соответствии с той информацией, которая имеется в анализируемом отчетном документе. Кроме того, в данный комплект отчетности из комплекта отчетности головной организации будут перенесены сведения о лицах, подписывающих документы по умолчанию.";
					break;
				case ScatterStreamAction.Nothing_NotEnoughData:
					retval = @"В сведениях, представленных по этому обособленному подразделению в документе, не хватает некоторых ключевых данных (КПП и/или код ИФНС)." + Environment.NewLine + Environment.NewLine +
@"Это обстоятельство не позволяет создать полноценную запись о новом комплекте отчетности или привязать ее к уже существующей." + Environment.NewLine + Environment.NewLine +
@"Также с этого листа декларации будет невозможна разноска данных по декларациям обособленных подразделений." + Environment.NewLine + Environment.NewLine +
@"Если Вы хотите работать с этим листом, внесите необходимые сведения в декларацию и повторите операцию.";
					break;
				case ScatterStreamAction.Nothing_ReceiverCodeIsNotRecognizableAsUinOfStateAgency:
					retval = @"В сведениях, представленных по этому обособленному подразделению в документе, графа ""ИФНС"" заполнена значением, которое не может быть распознано как код ИФНС (" + obj.EffectiveReceiverCode + @")." + Environment.NewLine + Environment.NewLine +
@"Также с этого листа декларации будет невозможна разноска данных по декларациям обособленных подразделений." + Environment.NewLine + Environment.NewLine +
@"Если Вы хотите работать с этим листом, исправьте нужные сведения в декларации и повторите операцию.";
					break;
				case ScatterStreamAction.Nothing_ReceiverCodeIsNotValid:
					retval = @"В сведениях, представленных по этому обособленному подразделению в документе, в графе ""ИФНС"" находится код несуществующей или неизвестной программе инспекции (" + obj.EffectiveReceiverCode + @")." + Environment.NewLine + Environment.NewLine +
@"Это обстоятельство не позволяет создать полноценную запись о новом комплекте отчетности или привязать ее к уже существующей." + Environment.NewLine + Environment.NewLine +
@"Также с этого листа декларации будет невозможна разноска данных по декларациям обособленных подразделений." + Environment.NewLine + Environment.NewLine +
@"Если Вы хотите работать с этим листом, исправьте нужные сведения в декларации и повторите операцию.";
					break;
				default:
					retval = string.Empty;
					break;
			}
			return retval;
		}

		#endregion

		/// <summary>
		/// The grid gets focus only when the wizard arrives at the selection page with a non-empty
		/// list.
		/// </summary>
		private void Wizard_SelectedPageChanged(object sender, WizardPageChangedEventArgs e)
		{
			if (e.Direction == Direction.Forward && e.Page == PreProcessPage)
			{
				var list = reportStreamInBranchEditListBindingSource.DataSource as ReportStreamInBranchEditList;
				if (list == null || !list.Any()) return;

				DocGrid.Focus();
			}
		}


		private void DocGridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Editing is cancelled for the same three Nothing_ actions that BatchCheckedUnchecked
			// skips, so their check boxes cannot be changed by hand either.
			var dataObj = GetObjectFromDs(DocGridView.FocusedRowHandle);
			if (dataObj.Action == ScatterStreamAction.Nothing_ReceiverCodeIsNotValid || dataObj.Action == ScatterStreamAction.Nothing_NotEnoughData || dataObj.Action == ScatterStreamAction.Nothing_ReceiverCodeIsNotRecognizableAsUinOfStateAgency)
			{
				e.Cancel = true;
			}
		}
	}
}
