// Stand-in for DevExpress WinForms (XtraBars): the bar managers' item shortcuts. A key pressed in a manager's form clicks
// the enabled, linked item whose ItemShortcut it is, whether or not a menu holding the item was ever opened; the manager of
// the innermost form (an MDI child's before its parent's) answers first, and a text box keeps its own editing keys.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    internal sealed class BarShortcuts : IMessageFilter
    {
        const int WM_KEYDOWN = 0x100, WM_SYSKEYDOWN = 0x104;
        static readonly List<WeakReference<BarManager>> Managers = new List<WeakReference<BarManager>>();
        static readonly Keys[] TextKeys = { Keys.Control | Keys.C, Keys.Control | Keys.V, Keys.Control | Keys.X, Keys.Control | Keys.A,
            Keys.Control | Keys.Z, Keys.Control | Keys.Insert, Keys.Shift | Keys.Insert, Keys.Shift | Keys.Delete, Keys.Delete };

        internal static void Register(BarManager manager)
        {
            lock (Managers)
            {
                if (Managers.Count == 0) Application.AddMessageFilter(new BarShortcuts());
                Managers.RemoveAll(w => !w.TryGetTarget(out var m) || m == manager);
                Managers.Add(new WeakReference<BarManager>(manager));
            }
        }

        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN) return false;
            var keys = (Keys)((int)m.WParam.ToInt64() & 0xFFFF) | Control.ModifierKeys;
            // Without a window manager Mono has no active form (the X focus stays PointerRoot), and its own focus may stay on a window
            // that closed (keys then come with none) or on a control taken out of its form (a grid's editor), since selecting a control
            // (a click in the navigator's tree) focuses it only while its form holds the focus: the innermost active control of the
            // last open top-level form then stands for the focused one.
            var focused = Control.FromChildHandle(m.HWnd);
            if (focused?.TopLevelControl?.Visible != true)
                for (Control c = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.TopLevel); c != null; c = (c as ContainerControl)?.ActiveControl) focused = c;
            if (focused == null || focused is TextBoxBase && TextKeys.Contains(keys)) return false;
            List<BarManager> live;
            lock (Managers) live = Managers.Select(w => w.TryGetTarget(out var bm) ? bm : null).Where(bm => bm != null).ToList();
            for (var c = focused; c != null; c = c.Parent)
                foreach (var manager in live.Where(bm => bm.Form == c))
                {
                    var item = manager.Items.FirstOrDefault(i => i.ItemShortcut != null && i.ItemShortcut.IsExist && i.ItemShortcut.Key == keys
                        && i.Enabled && i.IsVisible && i.Links.Any(l => l.Visible));
                    if (item == null) continue;
                    item.PerformClick(item.Links.First(l => l.Visible));
                    return true;
                }
            return false;
        }
    }
}
