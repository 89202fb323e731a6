/*
 * Presents the 2022 RootRec flags as four check boxes. The designer part binds each value to the
 * record via theRecordBS and each read-only state to IsReadOnly via theControlBS. The constructor
 * registers both sources with the base box.
 */
using System.ComponentModel;
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2022
{
    internal partial class RootBox : RootBox_Base
    {
        public RootBox()
        {
            // Creates both binding sources, so it has to precede CorrectDataBindingMode and
            // RegisterBindSources.
            InitializeComponent();

            CorrectDataBindingMode();

            RegisterBindSources(theControlBS, theRecordBS);


            NeedPropertyChangedEvent = true;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="aDisposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(aDisposing);
        }

        protected override void PrepareSelfControls()
        {
            RefreshControls();
        }

        protected override void OnRecordChanged(RootRec aValue)
        {
            // RefreshControls runs before the base handler and returns at once while Record is
            // null.
            RefreshControls();

            base.OnRecordChanged(aValue);
        }


        /// <summary>
        /// Извещение о том, что свойство записи изменилось
        /// </summary>
        protected override void OnRecordPropertyChanged(PropertyChangedEventArgs e)
        {
            base.OnRecordPropertyChanged(e);
        }

        private void RefreshControls()
        {
            RootRec aRec = Record;

            if (aRec == null) return;
        }
    }
}
