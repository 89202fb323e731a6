
/*
 * Declares a dialog service whose ShowDialog takes memo text with size and read-only options and
 * returns a MemoDialogServiceResult.
 */
namespace DrasaVex.Client.Main.Module.Interface.MemoDialog
{
    public interface IMemoDialogService
    {
        MemoDialogServiceResult ShowDialog(string text, int maxSize, bool isX, bool isReadOnly = false, string caption = null, string lastKey = null);
    }
}
