/*
 * Navigator-form handlers that start document operations by handing them to the form's command
 * objects. Most handlers check the command's CanExecute and then await Execute, so an operation
 * that is not available is skipped without any message. Some handlers try a group operation first
 * and fall back to a single-document command when the group operation cannot run. The handlers
 * keep no state of their own and only read the form's command properties.
 */
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Desktop.Navigator {
	public partial class NavigatorForm {

		#region Command handlers

		/// <summary>Групповая операция "Пройден", иначе смена статуса на "Пройден".</summary>
		private async void RunPassedOperation() {
			// The group check goes through the form's helper rather than
			// OperationGroupCommand.CanExecute directly. The group status change uses the same
			// ChangeStatusSend type as RunSendOperation; the single-document status command runs
			// only when no group operation is possible.
			if (OperationGroupCommandCanExecute(OperationGroupTypeEnum.ChangeStatusSend))
				await OperationGroupCommand.Execute(OperationGroupTypeEnum.ChangeStatusSend);
			else if (PassedStatusCommand.CanExecute())
				await PassedStatusCommand.Execute();
		}

		/// <summary>Корректировка отчета.</summary>
		private async void RunCorrectReport() {
			if (CorrectReportCommand.CanExecute())
				await CorrectReportCommand.Execute();
		}

		/// <summary>Групповая операция подписания.</summary>
		private async void RunSignOperation() {
			// With no fallback, a Sign request that cannot execute does nothing.
			if (OperationGroupCommand.CanExecute(OperationGroupTypeEnum.Sign))
				await OperationGroupCommand.Execute(OperationGroupTypeEnum.Sign);
		}

		/// <summary>Групповая операция отправки.</summary>
		private async void RunSendOperation() {
			if (OperationGroupCommand.CanExecute(OperationGroupTypeEnum.ChangeStatusSend))
				await OperationGroupCommand.Execute(OperationGroupTypeEnum.ChangeStatusSend);
		}

		/// <summary>Проверка внешним тестером.</summary>
		private async void RunCheckByGnivcTester() {
			if (CheckByGnivcTester.CanExecute())
				await CheckByGnivcTester.Execute();
		}

		/// <summary>Проверка программой подготовки документов.</summary>
		private async void RunCheckByPoPd() {
			if (CheckByPoPdCommand.CanExecute())
				await CheckByPoPdCommand.Execute();
		}

		/// <summary>Групповая операция выгрузки, иначе выгрузка документа.</summary>
		private async void RunExportOperation() {
			// The group export to disk takes priority, and the single-document export runs only if
			// the group export is unavailable.
			if (OperationGroupCommand.CanExecute(OperationGroupTypeEnum.ExportToDisk))
				await OperationGroupCommand.Execute(OperationGroupTypeEnum.ExportToDisk);
			else if (ExportDocCommand.CanExecute())
				await ExportDocCommand.Execute();
		}

		/// <summary>Выгрузка за период.</summary>
		private async void RunExportPeriod() {
			if (ExportPeriodCommand.CanExecute())
				await ExportPeriodCommand.Execute();
		}

		/// <summary>Передача потока в подразделение.</summary>
		private async void RunPostStreamToBranch() {
			if (PostStreamToBranchCommand.CanExecute())
				await PostStreamToBranchCommand.Execute();
		}

		/// <summary>Передача документа в подразделение.</summary>
		private async void RunPostDocToBranch() {
			if (PostDocToBranchCommand.CanExecute())
				await PostDocToBranchCommand.Execute();
		}

		/// <summary>Выгрузка списка в Excel.</summary>
		private async void RunExportExcelList() {
			if (ExportExcelList.CanExecute())
				await ExportExcelList.Execute();
		}

		/// <summary>Формирование пакета FATCA, иначе транспортного контейнера CRS.</summary>
		private async void RunCreateFatcaPack() {
			// When the FATCA pack cannot be built, the CRS transport container is created instead,
			// so this handler always tries one of the two.
			if (CreateFatcaPack.CanExecute())
				await CreateFatcaPack.Execute();
			else
				CreateCRSTransportContainer();
		}

		/// <summary>Доверенность.</summary>
		private async void RunFnsTrustB2B() {
			// Unlike the guarded handlers, this one executes with no CanExecute check.
			await FnsTrustB2B.Execute();
		}

		/// <summary>Доверенность (версия).</summary>
		private async void RunFnsTrustB2BVer() {
			await FnsTrustB2BVer.Execute();
		}

		/// <summary>Просмотр документа события.</summary>
		private async void RunShowEventDoc() {
			// This also runs without a CanExecute check, so any availability rule must be kept by
			// the command itself.
			await ShowEventDoc.Execute();
		}

		#endregion
	}
}
