/*
 * Shows a row of radio-style options for picking one percentage rate from a configured set, plus
 * an optional "other" option whose value is entered through NdflRateForm. A rate set can come from
 * RatesString, SetRatesList or Rates, and each of them passes it to ChangeRatesSet, which lays out
 * the options and then re-applies the previous selection through IntSetRate. Value reads the
 * selection back from fRates and the check states. User clicks go through CheckedChanged, which
 * lets OnValueChanging subscribers veto a change before PropertyChanged reports it.
 * fChangedEventsLockCount is raised around the programmatic check changes in IntSetRate and
 * ChangeRatesSet, so the handlers ignore those changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl
{
  /// <summary>
  /// Binding uses Value, and PropertyChanged is raised with the name "Value" so bound sources see
  /// both user picks and programmatic changes.
  /// </summary>
  [DefaultBindingProperty("Value")]
  public class NdflRateControl : XtraUserControl, INotifyPropertyChanged
  {
    /// <summary>
    /// The order of fChecks fixes the mapping from fixed-rate index to check, so fMaxRates is 7.
    /// The no-rates label is moved to the left edge because the designer places it at x 775.
    /// </summary>
    public NdflRateControl()
    {
      fChangedEventsLockCount = 0;
      InitializeComponent();
      fChecks = new CheckEdit[] { theCheck1, theCheck2, theCheck3, theCheck4, theCheck5, theCheck6, theCheck7 };
      fMaxRates = fChecks.Length;
      theNoRatesText.Left = 0;
    }
    /// <summary>
    /// Positive entries are fixed rates shown on the checks in order, and -1 marks the other
    /// option.
    /// </summary>
    private decimal[] fRates = new decimal[0];
    private bool fHasOtherRate;
    private decimal fOtherRateValue;
    /// <summary>
    /// Last value announced through PropertyChanged, used as the old value when asking
    /// OnValueChanging; -1000 makes the first OnMaybeRateChanged call always notify.
    /// </summary>
    private decimal fLastRate = -1000;
    private const decimal cOtherRateFlag = -1;
    private readonly CheckEdit[] fChecks;
    /// <summary>
    /// CheckedChanged ignores check indexes at or above this count.
    /// </summary>
    private int fUsedChecksCount;
    private readonly int fMaxRates;
    /// <summary>
    /// Above zero while code changes check states, so the change handlers return early instead of
    /// treating those changes as user input.
    /// </summary>
    private int fChangedEventsLockCount;
    /// <summary>
    /// A requested rate the current set cannot show, kept so a later ChangeRatesSet can select it;
    /// 0 means nothing pending.
    /// </summary>
    private decimal fSavedRate;
    private bool fCompact;
    private bool fReadOnly;

    [DefaultValue(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool ReadOnly
    {
      get { return fReadOnly; }
      // RefreshControls hides the other-rate edit button while read-only.
      set {
        if (fReadOnly != value)
        {
          fReadOnly = value;
          foreach ( CheckEdit check in fChecks )
          {
            check.ReadOnly = fReadOnly; 
          }
          theOtherCheck.ReadOnly = fReadOnly;
          RefreshControls();
        }
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string RatesString
    {
      // The -1 entry is written too, so the text can be read back: a compact set of 13, 15 and
      // other gives "c|13; 15; -1".
      get { return (fCompact ? "c|" : "") + string.Join( "; ", fRates.Select(x => x.ToString()).ToArray() ); }
      set {
        if (value != null)
        {
          fCompact = value.StartsWith("c|");
          if (fCompact)
          {
            value = value.XSubstring(2);
          }
          // Blank pieces are dropped, so "13;;15; " gives 13 and 15. A non-number, zero or a
          // negative other than -1 throws and leaves the rate set unchanged.
          var list = value.Split(new char[]{';'});
          var strValues = list.Where(x => !x.IsNullOrWhiteSpace()).Select(x => x.Trim()).ToArray();
          var rates = new List<decimal>();
          bool hasOtherRate = false;
          foreach (var str in strValues)
          {
            decimal rate;
            var ok = str.TryStrToDecimal( out rate );
            if (!ok)
            {
              throw new ArgumentException("Value " + str + " is not a number." );
            }
            if (rate > 0)
            {
              rates.Add(rate);
            }
            else if (rate == -1)
            {
              hasOtherRate = true;
            }
            else
            {
              throw new ArgumentException("Value " + str + " should be positive number or exactly -1." );
            }
          }
          // The limit counts fixed rates only. However often -1 appears, one marker is appended
          // after all fixed rates, so the other option is laid out last.
          if (rates.Count > fMaxRates)
          {
            throw new ArgumentException("Too many rates." );
          }
          if (hasOtherRate)
          {
            rates.Add(-1);
          }
          ChangeRatesSet( rates.ToArray(), hasOtherRate);
        }
        else
        {
          ChangeRatesSet( new decimal[0], false );
        }
      }
    }

    /// <summary>
    /// Unlike Rates, this also sets compact mode, before layout so the widths use it. Entries are
    /// not checked for sign or order here; the limit ignores -1 entries, and null clears the set.
    /// </summary>
    public void SetRatesList( decimal[] aRates, bool aIsCompact = false )
    {
      fCompact = aIsCompact;
      if (aRates != null)
      {
        if (aRates.Count(x => x != -1) > fMaxRates)
        {
          throw new ArgumentException("Too many rates." );
        }
        ChangeRatesSet( aRates, aRates.Any(x => x == -1) );
      }
      else
      {
        ChangeRatesSet( new decimal[0], false );
      }
    }

    /// <summary>
    /// Write-only; keeps the current compact mode, with the same limit and null handling as
    /// SetRatesList.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public decimal[] Rates
    {
      set {
        if (value != null)
        {
          if (value.Count(x => x != -1) > fMaxRates)
          {
            throw new ArgumentException("Too many rates." );
          }
          ChangeRatesSet( value, value.Any(x => x == -1) );
        }
        else
        {
          ChangeRatesSet( new decimal[0], false );
        }
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public decimal Value
    {
      // Walks fRates in step with fChecks: the first checked fixed rate wins, and reaching the -1
      // entry returns fOtherRateValue. Returns 0 when no fixed check is selected and there is no
      // -1 entry, or when the set is empty.
      get {
        for (int i = 0; i < fRates.Length; i++)
        {
          if (fRates[i] != -1)
          {
            if (fChecks[i].Checked)
            {
              return fRates[i];
            }
          }
          else
          {
            return fOtherRateValue;
          }
        }
        return 0;
      }
      set {
        // External request: a rate the set cannot show is kept pending, and PropertyChanged is
        // forced unless nothing differs.
        IntSetRate( value, true );
      }
    }


    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string NoRatesMessage
    {
      get { return theNoRatesText.Text; }
      set { theNoRatesText.Text = value; }
    }

    /// <summary>
    /// Selects aValue without triggering the check handlers. A positive value walks fRates,
    /// clearing checked fixed options until one matches; at -1 it selects the other option and
    /// stores the value there. Later checks are left to the shared radio group. Zero or negative
    /// clears everything. Example: with set 13, 15, -1, value 20 selects the other option with 20;
    /// with set 13, 15, nothing matches and Value reads 0.
    /// </summary>
    private void IntSetRate( decimal aValue, bool aExternalDemand )
    {
      decimal oldRate = Value;
      var isKnown = false;
      fChangedEventsLockCount++;
      try
      {
        if (aValue > 0)
        {
          for (int i = 0; i < fRates.Length; i++)
          {
            if (fRates[i] != -1)
            {
              if (aValue == fRates[i])
              {
                fChecks[i].Checked = true;
                isKnown = true;
                break;
              }
              else if (fChecks[i].Checked)
              {
                fChecks[i].Checked = false;
              }
            }
            else
            {
              theOtherCheck.Checked = true;
              fOtherRateValue = aValue;
              isKnown = true;
              break;
            }
          }
        }
        else
        {
          foreach (var check in fChecks)
          {
            check.Checked = false;            
          }
          theOtherCheck.Checked = false;
          fOtherRateValue = 0;
        }
      }
      finally
      {
        fChangedEventsLockCount--;
      }
      RefreshControls();
      // A match clears any pending rate. An unmatched internal re-apply keeps the pending rate as
      // it was.
      if (!isKnown && aExternalDemand != false)
      {
        fSavedRate = aValue;
      }
      else if (isKnown)
      {
        fSavedRate = 0;
      }
      var newRate = Value;
      // Notifies unless the old value, the new value and the request are all equal.
      if (oldRate != newRate || oldRate != aValue || newRate != aValue)
      {
        OnMaybeRateChanged( aExternalDemand );
      }
    }

    /// <summary>
    /// Lays out the options left to right from x 0 in the order of aRates, then commits the set and
    /// re-applies a selection. Example, not compact, 13, 15, -1: checks at 0 and 81, the other
    /// check at 162 with width 106, and the edit button at 268. RefreshControls, reached through
    /// IntSetRate, settles the button's final visibility.
    /// </summary>
    private void ChangeRatesSet( decimal[] aRates, bool aHasOtherRate )
    {
      decimal oldRate = Value;
      var x = 0;
      var i = -1;
      var hasOtherRate = false;
      var usedChecks = 0;
      fChangedEventsLockCount++;
      try
      {
        if (aRates.Length > 0)
        {
          theNoRatesText.Visible = false;
          foreach (var r in aRates)
          {
            if (r != -1)
            {
              i++;
              // Callers limit fixed rates to fMaxRates, so i stays within fChecks.
              var check = fChecks[i];
              check.Text = r.ToString() + " %";
              check.Location = new Point(x, check.Location.Y);
              check.Width = 81 - (fCompact ? 22 : 0);
              x += check.Width;
              check.Visible = true;
              usedChecks++;
            }
            else
            {
              theOtherCheck.Location = new Point(x, theOtherCheck.Location.Y);
              theOtherCheck.Width = 106 - (fCompact ? 24 : 0);
              x += theOtherCheck.Width;
              theOtherCheck.Visible = true;

              theEditOtherRate.Location = new Point(x, 0);
              x += theEditOtherRate.Width;
              theEditOtherRate.Visible = true;

              hasOtherRate = true;
            }
          }
          // Moves past the last used check so every remaining one is hidden.
          i++;
          for (; i < fChecks.Length; i++)
          {
            fChecks[i].Visible = false;
          }
          if (!hasOtherRate)
          {
            theOtherCheck.Visible = false;
            theEditOtherRate.Visible = false;
          }
        }
        else
        {
          foreach (var check in fChecks)
          {
            check.Visible = false;
          }
          theOtherCheck.Visible = false;
          theEditOtherRate.Visible = false;
          theNoRatesText.Visible = true;
        }
      }
      finally
      {
        fChangedEventsLockCount--;
      }
      // Committed after layout; oldRate was read against the previous set, and IntSetRate below
      // must see the new one.
      fRates = aRates;
      fHasOtherRate = aHasOtherRate;
      fUsedChecksCount = usedChecks;
      // If nothing was selected and a rate is pending, try the pending rate; otherwise re-apply
      // the old value. If the new set drops it, it is kept pending: 13 selected, then set 15,
      // gives Value 0 and pending 13; a later set 13, 15 selects 13 again.
      if (oldRate == 0 && fSavedRate > 0)
      {
        IntSetRate( fSavedRate, false );
      }
      else
      {
        IntSetRate( oldRate, false );
        if (oldRate > 0 && Value == 0)
        {
          fSavedRate = oldRate;
        }
      }
    }

    private void RefreshControls()
    {
      if (fHasOtherRate && theOtherCheck.Checked && fOtherRateValue > 0)
      {
        theOtherCheck.Text = "Иная: " + fOtherRateValue.ToString() + " %";
      }
      else
      {
        theOtherCheck.Text = "Иная";
      }
      theEditOtherRate.Visible = fHasOtherRate && theOtherCheck.Checked && !fReadOnly;
    }

    public event PropertyChangedEventHandler PropertyChanged;
    public event ChangingEventHandler OnValueChanging;

    private static PropertyChangedEventArgs fValueChangedArgs = new PropertyChangedEventArgs("Value");

    /// <summary>
    /// Forced for external requests; otherwise announces only when Value differs from fLastRate.
    /// </summary>
    private void OnMaybeRateChanged( bool aForceNotify )
    {
      var newRate = Value;
      if (aForceNotify || fLastRate != newRate)
      {
        fLastRate = newRate;
        OnNotifyPropertyChanged( fValueChangedArgs );
      }
    }

    /// <summary>
    /// aIndex is the fixed check index, or -1 for the other option. Only a check turning on is
    /// acted on, and hidden checks are ignored. A veto restores the last announced rate.
    /// </summary>
    private void CheckedChanged( int aIndex )
    {
      if (fChangedEventsLockCount > 0)
      {
        return;
      }
      if (aIndex >= 0 && aIndex < fUsedChecksCount && fChecks[aIndex].Checked)
      {
        var oldRate = fLastRate;
        var newRate = Value;
        if (RaiseOnValueChanging( oldRate, newRate ))
        {
          IntSetRate( oldRate, false );
        }
        else
        {
          // If the selection differs from the clicked rate after OnValueChanging, the clicked rate
          // is re-applied as an external request; otherwise only the caption and the notification
          // are refreshed.
          if (Value != newRate)
          {
            IntSetRate( newRate, true );
          }
          else
          {
            RefreshControls();
            OnMaybeRateChanged( false );
          }
        }
      }
      else if (aIndex < 0 && fHasOtherRate && theOtherCheck.Checked)
      {
        // The dialog starts from the stored other value; cancelling it or a veto reverts to the
        // last announced rate.
        var oldRate = fLastRate;
        var newRate = fOtherRateValue;
        if (!EditOtherRate( ref newRate ))
        {
          IntSetRate( oldRate, false );
        }
        else
        {
          if (RaiseOnValueChanging( oldRate, newRate ))
          {
            IntSetRate( oldRate, false );
          }
          else
          {
            IntSetRate( newRate, true );
          }
        }
      }
    }

    private bool EditOtherRate( ref decimal aRate )
    {
      return NdflRateForm.Execute( ref aRate );
    }

    private void theCheck1_CheckedChanged( object sender, EventArgs e )
    {
      CheckedChanged( 0 );
    }

    private void theCheck2_CheckedChanged( object sender, EventArgs e )
    {
      CheckedChanged( 1 );
    }

    private void theCheck3_CheckedChanged( object sender, EventArgs e )
    {
      CheckedChanged( 2 );
    }

    private void theCheck4_CheckedChanged( object sender, EventArgs e )
    {
      CheckedChanged( 3 );
    }

    private void theCheck5_CheckedChanged( object sender, EventArgs e )
    {
      CheckedChanged( 4 );
    }

    private void theCheck6_CheckedChanged( object sender, EventArgs e )
    {
      CheckedChanged( 5 );
    }

    private void theCheck7_CheckedChanged( object sender, EventArgs e )
    {
      CheckedChanged( 6 );
    }

    private void theOtherCheck_CheckedChanged( object sender, EventArgs e )
    {
      CheckedChanged( -1 );
    }

    private void theOtherValue_EditValueChanged( object sender, EventArgs e )
    {
      if (fChangedEventsLockCount > 0)
      {
        return;
      }
      OnMaybeRateChanged( false );
    }

    /// <summary>
    /// Re-enters the other rate while it is selected. Cancel or veto leaves everything unchanged,
    /// and the result is applied as an internal request.
    /// </summary>
    private void theEditOtherRate_Click( object sender, EventArgs e )
    {
      if (!theOtherCheck.Checked)
      {
        return;
      }
      var oldRate = Value;
      var newRate = oldRate;
      if (!EditOtherRate( ref newRate ))
      {
        return;
      }
      if (RaiseOnValueChanging( oldRate, newRate ))
      {
        return;
      }
      IntSetRate( newRate, false );
    }

    private void OnNotifyPropertyChanged( PropertyChangedEventArgs aArgs )
    {
      PropertyChangedEventHandler eventHandler = PropertyChanged;
      if (eventHandler != null)
      {
        eventHandler( this, aArgs );
      }
    }

    /// <summary>
    /// True means a subscriber set Cancel and the change is vetoed; with no subscribers nothing is
    /// vetoed.
    /// </summary>
    private bool RaiseOnValueChanging( decimal aOldValue, decimal aNewValue )
    {
      var changingHandler = OnValueChanging;
      if (changingHandler != null)
      {
        var args = new ChangingEventArgs(aOldValue, aNewValue);
        changingHandler( this, args );
        return args.Cancel;
      }
      return false;
    }

    private IContainer components = null;
    private CheckEdit theCheck1;
    private CheckEdit theCheck2;
    private CheckEdit theCheck3;
    private CheckEdit theCheck4;
    private CheckEdit theCheck5;
    private CheckEdit theCheck6;
    private CheckEdit theOtherCheck;
    private LabelControl theNoRatesText;
    private SimpleButton theEditOtherRate;
    private CheckEdit theCheck7;

    protected override void Dispose( bool disposing )
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Every option starts hidden and shares radio group 1. ChangeRatesSet later sets their x
    /// positions and visibility.
    /// </summary>
    private void InitializeComponent()
    {
      this.theCheck1 = new CheckEdit();
      this.theCheck2 = new CheckEdit();
      this.theCheck3 = new CheckEdit();
      this.theCheck4 = new CheckEdit();
      this.theCheck5 = new CheckEdit();
      this.theCheck6 = new CheckEdit();
      this.theOtherCheck = new CheckEdit();
      this.theNoRatesText = new LabelControl();
      this.theEditOtherRate = new SimpleButton();
      this.theCheck7 = new CheckEdit();
      ((ISupportInitialize)(this.theCheck1.Properties)).BeginInit();
      ((ISupportInitialize)(this.theCheck2.Properties)).BeginInit();
      ((ISupportInitialize)(this.theCheck3.Properties)).BeginInit();
      ((ISupportInitialize)(this.theCheck4.Properties)).BeginInit();
      ((ISupportInitialize)(this.theCheck5.Properties)).BeginInit();
      ((ISupportInitialize)(this.theCheck6.Properties)).BeginInit();
      ((ISupportInitialize)(this.theOtherCheck.Properties)).BeginInit();
      ((ISupportInitialize)(this.theCheck7.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // theCheck1
      // 
      this.theCheck1.Location = new Point(1, 3);
      this.theCheck1.Name = "theCheck1";
      this.theCheck1.Properties.Caption = "";
      this.theCheck1.Properties.CheckStyle = CheckStyles.Radio;
      this.theCheck1.Properties.RadioGroupIndex = 1;
      this.theCheck1.Size = new Size(81, 19);
      this.theCheck1.TabIndex = 0;
      this.theCheck1.TabStop = false;
      this.theCheck1.Visible = false;
      this.theCheck1.CheckedChanged += new EventHandler(this.theCheck1_CheckedChanged);
      // 
      // theCheck2
      // 
      this.theCheck2.Location = new Point(88, 3);
      this.theCheck2.Name = "theCheck2";
      this.theCheck2.Properties.Caption = "";
      this.theCheck2.Properties.CheckStyle = CheckStyles.Radio;
      this.theCheck2.Properties.RadioGroupIndex = 1;
      this.theCheck2.Size = new Size(81, 19);
      this.theCheck2.TabIndex = 1;
      this.theCheck2.TabStop = false;
      this.theCheck2.Visible = false;
      this.theCheck2.CheckedChanged += new EventHandler(this.theCheck2_CheckedChanged);
      // 
      // theCheck3
      // 
      this.theCheck3.Location = new Point(175, 3);
      this.theCheck3.Name = "theCheck3";
      this.theCheck3.Properties.Caption = "";
      this.theCheck3.Properties.CheckStyle = CheckStyles.Radio;
      this.theCheck3.Properties.RadioGroupIndex = 1;
      this.theCheck3.Size = new Size(81, 19);
      this.theCheck3.TabIndex = 2;
      this.theCheck3.TabStop = false;
      this.theCheck3.Visible = false;
      this.theCheck3.CheckedChanged += new EventHandler(this.theCheck3_CheckedChanged);
      // 
      // theCheck4
      // 
      this.theCheck4.Location = new Point(262, 3);
      this.theCheck4.Name = "theCheck4";
      this.theCheck4.Properties.Caption = "";
      this.theCheck4.Properties.CheckStyle = CheckStyles.Radio;
      this.theCheck4.Properties.RadioGroupIndex = 1;
      this.theCheck4.Size = new Size(81, 19);
      this.theCheck4.TabIndex = 3;
      this.theCheck4.TabStop = false;
      this.theCheck4.Visible = false;
      this.theCheck4.CheckedChanged += new EventHandler(this.theCheck4_CheckedChanged);
      // 
      // theCheck5
      // 
      this.theCheck5.Location = new Point(349, 3);
      this.theCheck5.Name = "theCheck5";
      this.theCheck5.Properties.Caption = "";
      this.theCheck5.Properties.CheckStyle = CheckStyles.Radio;
      this.theCheck5.Properties.RadioGroupIndex = 1;
      this.theCheck5.Size = new Size(81, 19);
      this.theCheck5.TabIndex = 4;
      this.theCheck5.TabStop = false;
      this.theCheck5.Visible = false;
      this.theCheck5.CheckedChanged += new EventHandler(this.theCheck5_CheckedChanged);
      // 
      // theCheck6
      // 
      this.theCheck6.Location = new Point(436, 3);
      this.theCheck6.Name = "theCheck6";
      this.theCheck6.Properties.Caption = "";
      this.theCheck6.Properties.CheckStyle = CheckStyles.Radio;
      this.theCheck6.Properties.RadioGroupIndex = 1;
      this.theCheck6.Size = new Size(81, 19);
      this.theCheck6.TabIndex = 5;
      this.theCheck6.TabStop = false;
      this.theCheck6.Visible = false;
      this.theCheck6.CheckedChanged += new EventHandler(this.theCheck6_CheckedChanged);
      // 
      // theOtherCheck
      // 
      this.theOtherCheck.Location = new Point(610, 3);
      this.theOtherCheck.Name = "theOtherCheck";
      this.theOtherCheck.Properties.Caption = "Иная:";
      this.theOtherCheck.Properties.CheckStyle = CheckStyles.Radio;
      this.theOtherCheck.Properties.RadioGroupIndex = 1;
      this.theOtherCheck.Size = new Size(106, 19);
      this.theOtherCheck.TabIndex = 7;
      this.theOtherCheck.TabStop = false;
      this.theOtherCheck.Visible = false;
      this.theOtherCheck.CheckedChanged += new EventHandler(this.theOtherCheck_CheckedChanged);
      // 
      // theNoRatesText
      // 
      this.theNoRatesText.Location = new Point(775, 6);
      this.theNoRatesText.Name = "theNoRatesText";
      this.theNoRatesText.Size = new Size(180, 13);
      this.theNoRatesText.TabIndex = 10;
      this.theNoRatesText.Text = "<доступные ставки отсутствуют>";
      this.theNoRatesText.Visible = false;
      // 
      // theEditOtherRate
      // 
      this.theEditOtherRate.Image = global::DrasaVex.Client.Main.Pfr.Properties.Resources.Edit_Pen4_16;
      this.theEditOtherRate.Location = new Point(722, 0);
      this.theEditOtherRate.Name = "theEditOtherRate";
      this.theEditOtherRate.Size = new Size(42, 25);
      this.theEditOtherRate.TabIndex = 8;
      this.theEditOtherRate.Text = "…";
      this.theEditOtherRate.Visible = false;
      this.theEditOtherRate.Click += new EventHandler(this.theEditOtherRate_Click);
      // 
      // theCheck7
      // 
      this.theCheck7.Location = new Point(523, 3);
      this.theCheck7.Name = "theCheck7";
      this.theCheck7.Properties.Caption = "";
      this.theCheck7.Properties.CheckStyle = CheckStyles.Radio;
      this.theCheck7.Properties.RadioGroupIndex = 1;
      this.theCheck7.Size = new Size(81, 19);
      this.theCheck7.TabIndex = 6;
      this.theCheck7.TabStop = false;
      this.theCheck7.Visible = false;
      this.theCheck7.CheckedChanged += new EventHandler(this.theCheck7_CheckedChanged);
      // 
      // NdflRateControl
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.theCheck7);
      this.Controls.Add(this.theEditOtherRate);
      this.Controls.Add(this.theOtherCheck);
      this.Controls.Add(this.theCheck6);
      this.Controls.Add(this.theCheck5);
      this.Controls.Add(this.theCheck4);
      this.Controls.Add(this.theCheck3);
      this.Controls.Add(this.theCheck2);
      this.Controls.Add(this.theCheck1);
      this.Controls.Add(this.theNoRatesText);
      this.Name = "NdflRateControl";
      this.Size = new Size(1227, 230);
      ((ISupportInitialize)(this.theCheck1.Properties)).EndInit();
      ((ISupportInitialize)(this.theCheck2.Properties)).EndInit();
      ((ISupportInitialize)(this.theCheck3.Properties)).EndInit();
      ((ISupportInitialize)(this.theCheck4.Properties)).EndInit();
      ((ISupportInitialize)(this.theCheck5.Properties)).EndInit();
      ((ISupportInitialize)(this.theCheck6.Properties)).EndInit();
      ((ISupportInitialize)(this.theOtherCheck.Properties)).EndInit();
      ((ISupportInitialize)(this.theCheck7.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
