/*
 * Shows a modal wait window while an ExcelConnector runs its converter. Execute creates the form
 * and calls IntExecute, which enables the timer and opens the dialog. The first timer tick starts
 * the converter and then polls it. Between polls, Application.DoEvents keeps the Cancel button
 * responsive. Polling ends when WaitForConverterFinished reports true or when the cancel handler
 * sets fCancelPressed. The cancel path first calls RegisterUserBreak on the connector, and both
 * paths close the form.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Client.UserInterface;

// Ожидание работы коннектора

namespace DrasaVex.Client.Main.Export.ExcelConnectors
{
	partial class ExconWaitForm : XtraForm
	{
		private const string cFormName = "ExconWaitForm";
		private const string cStdTitle = "Загрузка из Excel";

		private ExcelConnector fConnector;
		private bool fCancelPressed;


		internal static void Execute(ExcelConnector aConnector)
		{
			OiDialogs.ExecuteDialogSafe(() =>
			{
				using (var Frm = new ExconWaitForm())
				{
					Frm.IntExecute(aConnector);
				}
			});
		}

		private void IntExecute(ExcelConnector aConnector)
		{
			fConnector = aConnector;
			fCancelPressed = false;
			SetCaption("Запуск конвертера ...");
			SetInfo("");
			SetCancelEnabled(false);

			// The timer must run before ShowDialog, which blocks until Close, so the converter
			// work starts from the first tick once the dialog's message loop is running.
			theTimer.Enabled = true;
			ShowDialog();
			theTimer.Enabled = false;
		}


		private ExconWaitForm()
		{
			InitializeComponent();
		}

		private void theTimer_Tick(object sender, EventArgs e)
		{
			// Disabling first keeps the 50 ms timer from firing again during the long loop below.
			theTimer.Enabled = false;
			SetCaption("Запуск конвертера ...");
			SetInfo("");
			SetCancelEnabled(false);
			

			// If the converter fails to start, the form closes without waiting.
			if (!fConnector.StartConverter())
			{
				CloseForm();
				return;
			}

			// ожидание результата
			SetCaption("Ожидание окончания работы конвертера ...");
			SetInfo("Баланс-2Н ожидает, когда конвертер завершит работу. Нажмите \"Прервать ожидание\", чтобы отказаться от загрузки и проигнорировать результат работы конвертера.");
			fCancelPressed = false;
			SetCancelEnabled(true);
			// Each pass processes pending UI events, including a cancel click, and then waits up
			// to 200 ms for the converter.
			do
			{
				Application.DoEvents();
				if (fCancelPressed)
				{
					fConnector.RegisterUserBreak();
					CloseForm();
					return;
				}
			}
			while (!fConnector.WaitForConverterFinished(200));

			CloseForm();
		}

		#region ==================== STATUS DISPLAY ROUTINES ====================

		private void SetCaption(string aText)
		{
			theCaption.Text = aText;
			theCaption.Refresh();
		}

		private void SetInfo(string aText)
		{
			theInfo.Text = aText;
			theInfo.Refresh();
		}

		private void SetCancelEnabled(bool aValue)
		{
			theCancel.Enabled = aValue;
			theCancel.Refresh();
		}

		#endregion ==================== STATUS DISPLAY ROUTINES ====================


		private void CloseForm()
		{
			theTimer.Enabled = false;
			Close();
		}

		private void theCancel_Click(object sender, EventArgs e)
		{
			if (OiDialogs.YesNoMsgBox("Прервать ожидание завершения работы конвертера и проигнорировать результат его работы?", cStdTitle, MessageBoxDefaultButton.Button1))
			{
				fCancelPressed = true;
				SetCancelEnabled(false);
				SetCaption("Прерывание ожидания...");
				SetInfo("");
			}
		}
	}
}
