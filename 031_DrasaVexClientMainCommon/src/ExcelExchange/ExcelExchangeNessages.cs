/*
 * Enumerates the message identifiers for the Excel exchange: wait cursor and wait form control,
 * followed by processing stages.
 */
namespace DrasaVex.Client.Main.Common.ExcelExchange
{
	public enum ExcelExchangeNessages
	{
		setWaitCursor,
		resetWaitCursor,
		runWaitForm,
		closeWaitForm,
		setCaptionWaitForm,
		updateWaitForm,
		initial, formatIsValid, documentContent, importCompleted, startPage, rowsSaved,
	}
}
