/*
 * Lays out the options editor at fixed pixel positions: a form-type lookup on top and a frame
 * below it that holds year and month. Every editor binds EditValue to a RootRec member and
 * ReadOnly to IsReadOnly. RefreshFrame runs when a record is set and on every record property
 * change, so switching the type back to the source form hides year and month at once.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.SzvM.SzvMOpt_2016
{
    /// <summary>Editor of the report options: the form type; the period it corrects only for a supplementing or cancelling form.</summary>
    internal class RootBox : SDRootBox<RootRec>
    {
        private readonly BindingSource theRecordBS = new BindingSource();
        private readonly BindingSource theControlBS = new BindingSource();
        private readonly LookUpEdit theCorrType = new LookUpEdit();
        private readonly SpinEdit theCorrYear = new SpinEdit();
        private readonly SpinEdit theCorrMonth = new SpinEdit();
        private readonly PanelControl theCorrFrame = new PanelControl();

        public RootBox()
        {
            theCorrType.Properties.DataSource = new List<KeyValuePair<PfrCorrType, string>>
            {
                new KeyValuePair<PfrCorrType, string>(PfrCorrType.Source, "исходная"),
                new KeyValuePair<PfrCorrType, string>(PfrCorrType.Additional, "дополняющая"),
                new KeyValuePair<PfrCorrType, string>(PfrCorrType.Cancelling, "отменяющая")
            };
            // Key is the value member, so EditValue is the PfrCorrType itself and matches CorrType
            // directly.
            theCorrType.Properties.ValueMember = "Key";
            theCorrType.Properties.DisplayMember = "Value";
            theCorrType.SetBounds(110, 8, 160, 20);
            // Year and month positions are relative to the frame, which sits 32 pixels down under
            // the type row.
            theCorrYear.SetBounds(110, 4, 70, 20);
            theCorrMonth.SetBounds(110, 28, 70, 20);
            theCorrFrame.SetBounds(0, 32, 300, 56);
            theCorrFrame.Controls.AddRange(new Control[] { Caption("Год:", 4), Caption("Месяц:", 28), theCorrYear, theCorrMonth });
            Controls.AddRange(new Control[] { Caption("Тип формы:", 8), theCorrType, theCorrFrame });
            Size = new System.Drawing.Size(300, 96);

            theCorrType.DataBindings.Add(new Binding("EditValue", theRecordBS, "CorrType", true));
            theCorrYear.DataBindings.Add(new Binding("EditValue", theRecordBS, "CorrYear", true));
            theCorrMonth.DataBindings.Add(new Binding("EditValue", theRecordBS, "CorrMonth", true));
            foreach (var edit in new BaseEdit[] { theCorrType, theCorrYear, theCorrMonth })
                edit.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            RegisterBindSources(theControlBS, theRecordBS);
            NeedPropertyChangedEvent = true;
        }

        /// <summary>
        /// Each label starts 3 pixels below aTop to line up with a 20-pixel editor placed at the
        /// same top; for example, Caption("Месяц:", 28) lands at 31.
        /// </summary>
        private static LabelControl Caption(string aText, int aTop)
        {
            var label = new LabelControl { Text = aText };
            label.SetBounds(8, aTop + 3, 100, 16);
            return label;
        }

        protected override void OnSetRecord()
        {
            RefreshFrame();
        }

        protected override void OnRecordPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Any property change refreshes the frame, not only a CorrType change.
            RefreshFrame();
        }

        private void RefreshFrame()
        {
            // The frame is hidden when no record is set.
            theCorrFrame.Visible = Record != null && Record.CorrType != PfrCorrType.Source;
        }
    }
}
