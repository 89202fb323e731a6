/*
 * Connects the navigator form's buttons and menu items to command objects held by the form: each
 * handler calls one command's Execute and awaits it, or calls ShowDocs. Because the handlers are
 * async void, control returns to the event source at the first await that is not yet complete. An
 * exception from an awaited command is raised on the form's synchronization context, not returned
 * to the caller.
 */
using System;
using DevExpress.XtraEditors;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Desktop.Navigator
{
	public partial class NavigatorForm : XtraForm
	{
		private async void ImportWorkflowFunc(object sender, EventArgs e)
		{
			await ImportWorkflowCommand.Execute();
		}

		private async void ExportEnvelopFunc(object sender, EventArgs e)
		{
			await ExportWorkflowCommand.Execute();
        }

		private async void ExportChequeListFunc(object sender, EventArgs e)
		{
			await ExportExcelList.Execute();
        }

		private async void CreateNotification1114702_ItemClick(object sender, EventArgs e)
		{
			await this.CreateNotification1114702.Execute();
        }

		private async void B2ApiPdf_ItemClick(object sender, EventArgs e)
		{
			await this.B2ApiPdfCommand.Execute();
        }

		private async void KELite_Send_SFR_Command_ItemClick(object sender, EventArgs e)
		{
			await this.KELite_Send_SFR_Command.Execute();
		}

		private async void ShowDocsItemClick(object sender, EventArgs e)
		{
			ShowDocs();
		}

		public async void OperationGroupCommandItemClickPodr()
		{
			// Wraps one fixed OperationGroupTypeEnum value in a nullable argument, so the command
			// runs for that single group type.
			await this.OperationGroupCommand.Execute(new OperationGroupTypeEnum?(OperationGroupTypeEnum.КвартальнаяОтчетностьПоПОДР));
		}

		public async void CheckConsumption()
		{
			await this.CheckByPoPdCommand.Execute();
		}

		public async void ViewWorkflow()
		{
			await this.ViewWorkflowCommand.Execute();
		}

		public async void DeleteBranchs_Click(object sender, EventArgs e)
		{
			await this.DeleteBranchsCommand.Execute();
		}

		public async void DeleteRS_Click(object sender, EventArgs e)
		{
			await this.DeleteRSCommand.Execute();
		}

		public async void CheckByGnivcTester_ItemClick(object sender, EventArgs e)
		{
			await this.CheckByGnivcTester.Execute();
		}

		public async void ShowReportStreamDocsItemClick(object sender, EventArgs e)
		{
			await this.ShowReportStreamDocsCommand.Execute();
		}

		/// <summary>
		/// Takes the DevExpress bar ItemClickEventArgs, so it fits a bar item's ItemClick event;
		/// its arguments are not read.
		/// </summary>
		public async void BarButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			await this.SearchInNavCommand.Execute();
		}
	}
}
