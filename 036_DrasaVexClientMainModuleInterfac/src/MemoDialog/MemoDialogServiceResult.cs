/*
 * Carries the memo text returned by a memo dialog.
 */
using System;
namespace DrasaVex.Client.Main.Module.Interface.MemoDialog
{
    public class MemoDialogServiceResult
    {
        public String MemoText { get; set; }
    }
}
