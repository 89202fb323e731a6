/*
 * Editor panel for one record of the form: the designer part builds the editors and binds them
 * through two binding sources, one to the record and one to the panel's IsReadOnly flag.
 * RefreshControls shows the cancel checkbox only for correction documents and hides the income
 * editor for a cancelling record. It runs when controls are prepared, when the record is replaced
 * and when the checkbox is toggled.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Domain.Enums;
using DrasaVex.CoreLib.Crypto;
using DevExpress.XtraEditors;

namespace DrasaVex.Client.Main.Pfr.Concrete.SzvM.SzvM_2023
  {
  // ******************** Класс RootBox ******************************************
  internal partial class RootBox : RootBox_Base
    {
    public RootBox()
      {
      InitializeComponent();

      // Both calls come after InitializeComponent, because the binding sources they take are
      // created there.
      CorrectDataBindingMode();
      RegisterBindSources(theControlBS, theRecordBS);
      }

    protected override void Dispose(bool aDisposing)
      {
      if (aDisposing 
        && (components != null)) 
        
        components.Dispose();

      base.Dispose(aDisposing);
      }

    protected override void PrepareSelfControls()
      {
      RefreshControls();
      }

    protected override void OnRecordChanged(RootRec aValue)
      {
      RefreshControls();

      // В последнюю очередь!!!
      base.OnRecordChanged(aValue);
      }

    protected override void OnRecordPropertyChanged(PropertyChangedEventArgs e)
      {
      // В первую очередь!!!
      base.OnRecordPropertyChanged(e);
      }

    private void RefreshControls()
      {
      // With no record yet, visibility is left as it was.
      if (Record == null) return;

      bool isCorr = IsCorrection();
      theIsCancelling.Visible = isCorr;
      // Income is hidden only when both hold: a cancel flag set on a record of a non-correction
      // document still shows the amount, since the checkbox is hidden then.
      bool IsCanc = isCorr && IsCancelling();
      
      // В аннулирующей справке сумма не отображается
      if (IsCanc)
        theIncome.Visible = false;
      else
        theIncome.Visible = true;
      }

    private bool IsCorrection()
      {
      return Record != null
        && Record.Doc != null
        && Record.Doc.IsCorrection();
      }

    private bool IsCancelling()
      {
      return Record != null
        && Record.Doc != null
        && Record.Doc.IsCorrection()
        && Record.IsCancelling;
      }
    
    private void theIsCancelling_CheckedChanged(object sender, System.EventArgs e)
    {
      // Re-evaluates visibility as soon as the box is toggled, not only on record change.
      RefreshControls();
    }
    }
  }
