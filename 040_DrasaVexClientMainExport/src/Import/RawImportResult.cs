/*
 * Flattened import outcome carrying only completion, reload need, an error text and a user-abort
 * flag.
 */
namespace DrasaVex.Client.Main.Export.Import
{
    /// <summary>
    /// Упрощенный результат загрузки
    /// </summary>
    public class RawImportResult
    {
        public bool IsCompleted;

        public bool NeedReload;

        public string ErrorMessage;

        public bool AbortedByUser;

        public RawImportResult()
        {
        }

        /// <summary>
        /// Builds a failed result where only the message is set and every flag is false.
        /// </summary>
        public static RawImportResult CreateBadImportResult(string aMessage)
        {
            return new RawImportResult { ErrorMessage = aMessage, IsCompleted = false, NeedReload = false, AbortedByUser = false };
        }
    }
}
