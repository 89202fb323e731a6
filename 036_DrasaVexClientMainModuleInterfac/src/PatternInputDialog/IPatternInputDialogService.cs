/*
 * Declares a dialog service that takes a B2PatternInput model and an optional list of values, and
 * returns a PatternInputDialogServiceResult.
 */
using System.Collections.Generic;
using DrasaVex.Client.Main.ViewModel.Pattern;

namespace DrasaVex.Client.Main.Module.Interface.PatternInputDialog
{
    public interface IPatternInputDialogService
    {
        PatternInputDialogServiceResult ShowDialog(B2PatternInput model, List<string> values = null);
    }
}
