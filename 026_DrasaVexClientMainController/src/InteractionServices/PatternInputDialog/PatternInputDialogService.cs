/*
 * Shows a pattern input dialog for a B2PatternInput and returns the entered value. It returns null
 * for a null model or a cancelled dialog. Table models get a grid dialog built from their first
 * control, and other models get a form hosting the control built by B2PatternInputController.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Controller.UserInterface.Dialog.PatternInputDialog;
using DrasaVex.Client.Main.Module.Interface.PatternInputDialog;
using DrasaVex.Client.Main.ViewModel.Pattern;

namespace DrasaVex.Client.Main.Controller.InteractionServices.PatternInputDialog
{
    public class PatternInputDialogService : IPatternInputDialogService
    {
        public PatternInputDialogServiceResult ShowDialog(B2PatternInput model, List<string> values = null)
        {
            PatternInputDialogServiceResult result = null;

            if (model == null) return null;

            if (model.IsTable)
            {
                var aDlg = new PaternGridInputDialogForm();
                var gridController = new B2PatternGridInputController();
                // The first entry of Controls must be a B2PatternGridInput or this cast throws.
                // The values list is used only on this branch.
                var cc=(B2PatternGridInput) model.Controls[0];
                var gridControl = gridController.Execute(cc, model.ReportId, values);
                aDlg.AddDataGridControl(model.Caption, gridControl,model.IsReadOnly, model.Delimeter,model.RowLimit,cc);
                if (aDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    result = aDlg.GetResult();
                }
            }
            else
            {
                var aDlg = new PatternInputDialogForm(model);
                var patternController = new B2PatternInputController();
                var userControl = patternController.Execute(model, null);
                aDlg.InjectUserControl(userControl);
                aDlg.SetProperties(model);

                if (aDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The value comes from model.ToString() after the dialog closes, not from the
                    // form. When OnlyOne equals 1, commas at either end are trimmed, so "A,B,"
                    // becomes "A,B".
                    string val = model.ToString();
                   
                    if (model.OnlyOne ==1)
                    {
                        val = val.Trim(',');
                    }
                    result = new PatternInputDialogServiceResult { Value = val };
                }
            }

            return result;
        }
    }
}
