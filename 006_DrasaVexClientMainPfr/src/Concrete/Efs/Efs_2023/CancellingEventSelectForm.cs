/*
 * Shows a modal list of a registry's non-cancelling events and returns the one the user picks.
 * Execute builds the form inside OiDialogs.ExecuteDialogSafe, reads the selection only on OK and
 * then disposes the form. The constructor fills and formats the list and wires OK, Cancel and
 * double-click to close it.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Client.Main.Pfr.Concrete.Efs.TdReg;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023
{
  /// <summary>
  /// Modal picker over a registry's events that are not themselves cancellations; returns the chosen
  /// event, or null when cancelled.
  /// </summary>
  internal class CancellingEventSelectForm : XtraForm
  {
    private readonly ListBox theList = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };

    public static TdRegEvent Execute(TdRegistry aTdRegistry)
    {
      return OiDialogs.ExecuteDialogSafe(() =>
      {
        // The selection is read before the using block disposes the form; any result other than OK
        // gives null.
        using (var form = new CancellingEventSelectForm(aTdRegistry))
          return form.ShowDialog() == DialogResult.OK ? form.theList.SelectedItem as TdRegEvent : null;
      });
    }

    private CancellingEventSelectForm(TdRegistry aTdRegistry)
    {
      Text = "Выбор отменяемого мероприятия";
      StartPosition = FormStartPosition.CenterParent;
      Width = 640;
      Height = 400;
      var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
      var cancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
      var bottom = new Panel { Dock = DockStyle.Bottom, Height = 30 };
      bottom.Controls.Add(ok);
      bottom.Controls.Add(cancel);
      // Each row shows the date as dd.MM.yyyy or blank, then the kind name and post, plus a
      // cancelled mark when IsCancelled is set.
      theList.Format += (s, e) =>
      {
        var ev = (TdRegEvent)e.ListItem;
        e.Value = (ev.EvDate.HasValue ? ev.EvDate.Value.ToString("dd.MM.yyyy") : "") + "  "
          + EfsDicts.GetSzvTdEventKindName(ev.Kind, false) + "  " + ev.Post + (ev.IsCancelled ? "  (отменено)" : "");
      };
      theList.Items.AddRange(aTdRegistry.NonCancellingEvents.Cast<object>().ToArray());
      // Preselects the last event, so OK without a click returns it; with an empty registry
      // nothing is selected and OK returns null.
      if (theList.Items.Count > 0) theList.SelectedIndex = theList.Items.Count - 1;
      // A double-click while nothing is selected leaves the dialog open.
      theList.DoubleClick += (s, e) => { if (theList.SelectedItem != null) DialogResult = DialogResult.OK; };
      Controls.Add(theList);
      Controls.Add(bottom);
      AcceptButton = ok;
      CancelButton = cancel;
    }
  }
}
