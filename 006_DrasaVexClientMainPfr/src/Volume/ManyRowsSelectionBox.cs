/*
 * A placeholder box for a volume's lower panel that shows only a centred message filling the
 * control. Its two factories choose the message for an empty list or for a multiple selection.
 * Every ISDRootBox member does nothing, so the volume can swap it in and out like any other box.
 */
using System.Drawing;
using System.Windows.Forms;
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Volume
{
    /// <summary>The box shown in a volume's lower panel when no row or several rows are selected: a message only.</summary>
    internal class ManyRowsSelectionBox : UserControl, ISDRootBox
    {
        private readonly Label fLabel = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };

        private ManyRowsSelectionBox(string aText)
        {
            fLabel.Text = aText;
            Controls.Add(fLabel);
        }

        public static ISDRootBox CreateNoPersonsInList() { return new ManyRowsSelectionBox("В списке нет ни одной записи."); }
        public static ISDRootBox CreateManyRecordsSelected() { return new ManyRowsSelectionBox("Выделено несколько записей."); }

        public bool ReadOnly { get; set; }
        public void CommitEditing() { }
        public void SetRecord(ISDRootRecord aRecord, IVolumeContext aVolume) { }
        public void UnsetRecord() { }
        public void Activated() { }
        public void Deactivated() { }
    }
}
