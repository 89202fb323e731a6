/*
 * Shows the four RootRec flags as bound check boxes. The designer part binds each box's value to a
 * record property through theRecordBS, and its read-only state to IsReadOnly through theControlBS.
 * The constructor hands both sources to the base class.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2021
{
    internal partial class RootBox : RootBox_Base
    {
        public RootBox()
        {
            // Must come first: it creates theControlBS and theRecordBS, which the next two calls
            // work on.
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
            // components owns both binding sources, since the designer created them with it, so
            // disposing it releases them.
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
