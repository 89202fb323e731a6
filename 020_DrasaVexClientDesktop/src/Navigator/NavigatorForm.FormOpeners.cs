/*
 * Holds navigator-form handlers that either toggle collaborative editing for the selected report
 * slot's document or run a prepared dialog command. The collaboration handlers resolve the
 * document-collaboration manager from the Unity container on each call, pass it the selected
 * document's identifier, then confirm the change with an information box. The other handlers only
 * await a command's Execute, some with a fixed enum argument.
 */
using System;
using DevExpress.XtraEditors;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Security.Context.User;
using Unity;

namespace DrasaVex.Client.Desktop.Navigator {
	public partial class NavigatorForm : XtraForm {

		#region Структуры

		struct slotAttributes {
			public Guid docFormID;

			public Guid taxPayerID;
			public Guid reportStreamID;
			public Guid reportPeriodID;

			public string reportPeriodLevelName;
			public int reportPeriodIndex;

			public string slotName;
			public int docNumber;
		}

		#endregion

        #region Info

        private async void DocCollaborationSetBlock()
        {
            // Reads DocumentId.Value, so a report slot with a document must be selected first; the
            // current user's ID is recorded as the one holding the block.
            _container.Resolve<IDocCollabManager>().BlockAndSetRespose(SelectedReportSlot.DocumentId.Value, SC.Obj.User.UserId);
            OiDialogs.InfoMsgBox("Для данного документа установлен совместный режим работы.");
        }

        private async void DocCollaborationUnBlock()
        {
            _container.Resolve<IDocCollabManager>().UnBlock(SelectedReportSlot.DocumentId.Value);
            OiDialogs.InfoMsgBox("Совместный режим работы для данного документа отключен.");
        }

        private async void ShowOperationGroup()
        {
            await OperationGroupCommand.Execute(OperationGroupTypeEnum.Common);
        }

        private async void CreateFatcaAccountForm()
        {
            await CreateFatcaAccount.Execute();
        }

        private async void FnsWarrantMcdFormView()
        {
            await FnsWarrantMcdView.Execute();
        }
		/// <summary>
		/// Runs the same command as ShowAnalog, so both entry points behave identically.
		/// </summary>
		private async void OpenAnalog()
		{
			await ShowAnalogCommand.Execute();
		}

		private async void ShowAnalog()
		{
			await ShowAnalogCommand.Execute();
		}

		#endregion

		private async void WarrantForm() {
            await WarrantListCommand.Execute(WarrantContoraType.Organ);
        }

		private async void ShowTaxPayerMchdForm()
		{
			await ShowTaxPayerMchdCommand.Execute();
		}

	}

}
