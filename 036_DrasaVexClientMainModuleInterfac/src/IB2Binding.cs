/*
 * Declares a disposable link between one UI control and its IB2Control wrapper. The link is
 * identified by id, report id and report part id, and can detach its event handlers.
 */
using System;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;

namespace DrasaVex.Client.Main.Module.Interface
{
	public interface IB2Binding : IDisposable
	{
		string Id { get; set; }
		string ReportId { get; set; }
		string ReportPartId { get; set; }
		string UiControlType { get; set; }
		ControlTypeEnum B2ControlType { get; set; }

		// содержит UI control
		object UiControl { get; }

		// содержит наш B2-объект, инкапсулирующий UI control
		IB2Control B2Control { get; }

		void UnsubscribeFromEvents();
	}
}
