/*
 * Numbers import-limit messages: None is 0 and the four limits are 1 to 4, which the CanNot and
 * DynamicExceeded_ members alias.
 */
namespace DrasaVex.Domain.Enums
{
    public enum SolvMessage
    {
        None = 0,
        OnImport_RowsExceeded = 1,
        OnImport_SheetsExceeded = 2,
        OnImport_SheetsAndRowsExceeded = 3,
        OnImport_DynamicItemsExceeded = 4,
        CanNotRows = OnImport_RowsExceeded, CanNotSheets = OnImport_SheetsExceeded,
        /// <summary>
        /// CanNotRowsOrSheets is 4, OnImport_DynamicItemsExceeded, not 3.
        /// </summary>
        CanNotRowsAndSheets = OnImport_SheetsAndRowsExceeded, CanNotRowsOrSheets = OnImport_DynamicItemsExceeded,
        DynamicExceeded_Rows = OnImport_RowsExceeded, DynamicExceeded_SheetsCount = OnImport_SheetsExceeded, DynamicExceeded_SheetsAndRows = OnImport_SheetsAndRowsExceeded,
    }
}
