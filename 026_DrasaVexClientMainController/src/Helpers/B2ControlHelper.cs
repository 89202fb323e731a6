/*
 * Extension methods that move editing focus through a tree of IB2Control nodes, where only
 * ButtonEdit and DataGrid types count as editors. GetNextEditorControl and GetPrevEditorControl
 * scan the siblings after or before the starting control, then the parent's later or earlier
 * siblings, each through a depth-first helper that returns the first editor met in that direction.
 * FocusUiControl takes a found control, looks up its binding in the shared B2BindingContainer
 * instance, focuses the DevExpress control and has the binding scroll its container.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;

namespace DrasaVex.Client.Main.Controller.Helpers
{
    public static class B2ControlHelper
    {
        /// <summary>
        /// pokusa se najit dalsi datove prvky k editovani
        /// </summary>
        /// <param name="currControl"> vyhledavani zacina od tohoto prvku</param>
        /// <param name="nextControl"> vraci nalezeny datovy prvek</param>
        /// <returns>false pokud jsou prohledany vsechny pvky a neni co dal upravovat</returns>
        public static bool GetNextEditorControl(this IB2Control currControl, out IB2Control nextControl)
        {
            // Assigned up front because an out parameter must be set on every path; it stays null
            // whenever false is returned.
            nextControl = null;
            IB2Control found = null;
            // The search climbs at most two levels, the parent's children and then the
            // grandparent's children; a control with no parent yields false at once.
            IB2Control currentControlParent = currControl.Parent;

            if (currentControlParent != null && currentControlParent.Controls != null)
            {
                // Only siblings after the current control are scanned, so the current control is
                // never a candidate; if IndexOf gives -1 the loop starts at index 0 and scans
                // every sibling.
                int actualLayoutIdx = currentControlParent.Controls.IndexOf(currControl);
                for (int i = actualLayoutIdx + 1; i < currentControlParent.Controls.Count; i++)
                {
                    IB2Control nextEditor = GetNextEditorControlRecursive(currentControlParent.Controls[i]);
                    if (nextEditor != null)
                    {
                        found = nextEditor;
                        break;
                    }
                }

                // Fallback when nothing follows in the parent: e.g. for tree G[A[x, y], B[grid]]
                // starting at y, A has nothing after y, so B is searched and grid is returned.
                if (found == null && currentControlParent.Parent != null && currentControlParent.Parent.Controls != null)
                {
                    int actualParentLayoutIdx = currentControlParent.Parent.Controls.IndexOf(currentControlParent);
                    for (int i = actualParentLayoutIdx + 1; i < currentControlParent.Parent.Controls.Count; i++)
                    {
                        IB2Control nextEditor = GetNextEditorControlRecursive(currentControlParent.Parent.Controls[i]);
                        if (nextEditor != null)
                        {
                            found = nextEditor;
                            break;
                        }
                    }
                }
            }

            if (found != null)
            {
                nextControl = found;
            }
            return found != null;
        }

        /// <summary>
        /// Depth-first with children in order; a node that is itself an editor is returned without
        /// visiting its children, so controls inside a DataGrid are never reached, and null means
        /// the subtree holds no editor.
        /// </summary>
        private static IB2Control GetNextEditorControlRecursive(IB2Control currControl)
        {
            if (IsEditorControl(currControl))
            {
                return currControl;
            }

            if (currControl.Controls != null)
            {
                foreach (var b2Control in currControl.Controls)
                {
                    var nextEditor = GetNextEditorControlRecursive(b2Control);
                    if (nextEditor != null)
                    {
                        return nextEditor;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// pokusa se najit predchozi datove prvky k editovani
        /// </summary>
        /// <param name="currControl"> vyhledavani zacina od tohoto prvku</param>
        /// <param name="prevControl"> vraci nalezeny datovy prvek</param>
        /// <returns>false pokud jsou prohledany vsechny pvky a neni co dal upravovat</returns>
        public static bool GetPrevEditorControl(this IB2Control currControl, out IB2Control prevControl)
        {
            prevControl = null;
            IB2Control found = null;
            IB2Control currentControlParent = currControl.Parent;

            if (currentControlParent != null && currentControlParent.Controls != null)
            {
                int actualLayoutIdx = currentControlParent.Controls.IndexOf(currControl);
                // Mirror of the forward search: earlier siblings nearest first, then the parent's
                // earlier siblings.
                for (int i = actualLayoutIdx - 1; i >= 0; i--)
                {
                    IB2Control nextEditor = GetPrevEditorControlRecursive(currentControlParent.Controls[i]);
                    if (nextEditor != null)
                    {
                        found = nextEditor;
                        break;
                    }
                }

                if (found == null && currentControlParent.Parent != null && currentControlParent.Parent.Controls != null)
                {
                    int actualParentLayoutIdx = currentControlParent.Parent.Controls.IndexOf(currentControlParent);
                    for (int i = actualParentLayoutIdx - 1; i >= 0; i--)
                    {
                        IB2Control nextEditor = GetPrevEditorControlRecursive(currentControlParent.Parent.Controls[i]);
                        if (nextEditor != null)
                        {
                            found = nextEditor;
                            break;
                        }
                    }
                }
            }

            if (found != null)
            {
                prevControl = found;
            }
            return found != null;
        }

        /// <summary>
        /// Like the forward helper but visits children last to first, favouring the last child at
        /// every level.
        /// </summary>
        private static IB2Control GetPrevEditorControlRecursive(IB2Control currControl)
        {
            if (IsEditorControl(currControl))
            {
                return currControl;
            }
            if (currControl.Controls != null)
            {
                for (int i = currControl.Controls.Count - 1; i >= 0; i--)
                {
                    IB2Control nextEditor = GetPrevEditorControlRecursive(currControl.Controls[i]);
                    if (nextEditor != null)
                    {
                        return nextEditor;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Any other type is not a target and is only searched through via its Controls.
        /// </summary>
        private static bool IsEditorControl(IB2Control ctrl)
        {
            return
                ctrl.Type == ControlTypeEnum.ButtonEdit ||
                ctrl.Type == ControlTypeEnum.DataGrid;
        }

        /// <summary>
        /// Does nothing when ctrl has no binding or its binding type is neither editor type;
        /// oldView is the grid focus came from, isDown the direction of travel.
        /// </summary>
        public static void FocusUiControl(IB2Control ctrl, DevExpress.XtraGrid.Views.Grid.GridView oldView = null, bool isDown = true)
        {
            var binding = B2BindingContainer.Instance.GetBinding(ctrl);
            if (binding != null)
            {
                switch (binding.B2ControlType)
                {
                    case ControlTypeEnum.DataGrid:
                        DevExpress.XtraGrid.GridControl gridControl = ((DevExpress.XtraGrid.GridControl)binding.UiControl);
                        DevExpress.XtraGrid.Views.Grid.GridView gridView = (DevExpress.XtraGrid.Views.Grid.GridView)(gridControl.DefaultView);

                        // Keeps the column position: leaving visible column 4 for a grid with 3
                        // visible columns gives min(2, 4) = 2, the last column; without oldView
                        // the first column is used.
                        int col = oldView != null && oldView.FocusedColumn != null ? oldView.FocusedColumn.VisibleIndex : 0;
                        int fcVI = Convert.ToInt32(Math.Min(gridView.VisibleColumns.Count - 1, col));
                        
                        gridControl.Focus();                            
                        // Moving down lands on the first row, moving up on the last, matching the
                        // direction of travel.
                        if (isDown)
                        {
                            gridView.MoveFirst();
                        }
                        else
                        {
                            gridView.MoveLast();
                        }

                        gridView.FocusedColumn = gridView.VisibleColumns[fcVI];
                        // Done after the row move and column change so the selection marks the new
                        // row and column before the container is scrolled.
                        gridView.SelectCell(gridView.FocusedRowHandle, gridView.FocusedColumn);

                        ((B2GridBinding)binding).ChangeContainerScrollPosition();
                        break;
                    case ControlTypeEnum.ButtonEdit:
                        ((ButtonEdit)binding.UiControl).Focus();
                        ((B2ButtonEditBinding)binding).ChangeContainerScrollPosition();
                        break;
                }
            }
        }

    }

}
