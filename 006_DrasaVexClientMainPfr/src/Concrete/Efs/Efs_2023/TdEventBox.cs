/*
 * Edits one TdEventRec on a WinForms user control. The designer part binds each editor's EditValue
 * to a record property through theRecordBS, and its ReadOnly state to IsReadOnly through
 * theControlBS. The constructor hands both binding sources to the base class. PrepareSelfControls
 * fills the lookup lists and sets which fields are enabled. When the record is replaced, or its
 * Kind or DismBType changes, RefreshControls re-enables fields for the event kind, and a WorkCodex
 * dismissal basis fills in the standard code name. The UUID box is read-only, so the UUID changes
 * only through the button that opens TdEditUuidForm.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Dicts;

namespace DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023
{
  [ToolboxItem(true)]
  internal partial class TdEventBox : TdEventBox_Base
  {
    /// <summary>
    /// When true, the UUID edit button stays disabled even on an editable record.
    /// </summary>
    protected bool fIsOptions = false;

    public TdEventBox()
      : this(false) 
    {
    }
    
    public TdEventBox(bool aIsOptions)
      : base()
    {
      this.fIsOptions = aIsOptions;
      // This must run first: it creates theControlBS and theRecordBS, which would still be null
      // when passed to RegisterBindSources.
      InitializeComponent();
      CorrectDataBindingMode();
      RegisterBindSources(theControlBS, theRecordBS);
      NeedPropertyChangedEvent = true;
    }

    internal bool IsOptions
    {
      get { return fIsOptions; }
      set { fIsOptions = value; }
    }

    public event PropertyChangedEventHandler ListingPropertyChanged;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    protected override void PrepareSelfControls()
    {
      // The lookup lists are filled before RefreshControls so that the editors have data sources
      // before enabling is decided.
      PopulateKind();
      PopulateNorthCode();
      PopulatePartTime();
      PopulateFuncCodeGpc();
      PopulateDismBType();
      PopulateDismReasonCode();
      RefreshControls();
    }

    protected override void OnRecordChanged(TdEventRec aValue)
    {
      // The basis name is filled in before enabling is recomputed, so a newly loaded WorkCodex
      // record already shows the standard name.
      OnDismBTypeChanged();
      RefreshControls();
      base.OnRecordChanged(aValue);
    }

    protected override void OnIsReadOnlyChanged()
    {
      base.OnIsReadOnlyChanged();
    }

    protected override void OnRecordPropertyChanged(PropertyChangedEventArgs e)
    {
      // Only Kind and DismBType affect enabling, so other property changes skip the refresh.
      if (e.PropertyName == TdEventRec.PKind.Name)
      {
        RefreshControls();
      }
      else if (e.PropertyName == TdEventRec.PDismBType.Name)
      {
        OnDismBTypeChanged();
        RefreshControls();
      }
      base.OnRecordPropertyChanged(e);
    }

    #region populate

    private void RefreshControls()
    {
      // With no record there is no kind to decide from, so the controls keep their current enabled
      // state.
      if (Record == null)
        return;
      EnWjEventKind kind = Record.Kind;
      EnWjDismBaseType dismBType = Record.DismBType;
      theEditGuid.Enabled = !IsReadOnly && !fIsOptions;
      // For example, Kind = Dismiss with DismBType = WorkCodex enables every dismissal field
      // except theDismBasisName, which is filled automatically. Kind = Ban enables only the begin
      // and end dates out of these fields.
      theDismBType.Enabled = kind == EnWjEventKind.Dismiss;
      theDismBasisName.Enabled = kind == EnWjEventKind.Dismiss && dismBType == EnWjDismBaseType.Other;
      theDismBSect.Enabled = kind == EnWjEventKind.Dismiss;
      theDismBPart.Enabled = kind == EnWjEventKind.Dismiss;
      theDismBPara.Enabled = kind == EnWjEventKind.Dismiss;
      theDismBSubPara.Enabled = kind == EnWjEventKind.Dismiss;
      theDismBMiniPara.Enabled = kind == EnWjEventKind.Dismiss;
      theDismReason.Enabled = kind == EnWjEventKind.Dismiss;
      theDismReasonCode.Enabled = kind == EnWjEventKind.Dismiss;
      theBegDate.Enabled = kind == EnWjEventKind.Ban;
      theEndDate.Enabled = kind == EnWjEventKind.Ban;
    }

    void RaiseListingPropertyChanged(PropertyChangedEventArgs aArgs)
    {
      // The handler is copied to a local, so the null check and the call use the same delegate
      // even if a subscriber detaches in between.
      PropertyChangedEventHandler o = ListingPropertyChanged;
      if (o != null)
        o(this, aArgs);
    }

    private void PopulateKind()
    {
      var list = new List<KeyValuePair<EnWjEventKind, string>> 
      {
        new KeyValuePair<EnWjEventKind, string>(EnWjEventKind.Recruit,  EfsDicts.GetSzvTdEventKindName(EnWjEventKind.Recruit, true)),
        new KeyValuePair<EnWjEventKind, string>(EnWjEventKind.Transfer, EfsDicts.GetSzvTdEventKindName(EnWjEventKind.Transfer, true)),
        new KeyValuePair<EnWjEventKind, string>(EnWjEventKind.Rename,   EfsDicts.GetSzvTdEventKindName(EnWjEventKind.Rename, true)),
        new KeyValuePair<EnWjEventKind, string>(EnWjEventKind.Assign,   EfsDicts.GetSzvTdEventKindName(EnWjEventKind.Assign, true)),
        new KeyValuePair<EnWjEventKind, string>(EnWjEventKind.Dismiss,  EfsDicts.GetSzvTdEventKindName(EnWjEventKind.Dismiss, true)), 
        new KeyValuePair<EnWjEventKind, string>(EnWjEventKind.Ban,      EfsDicts.GetSzvTdEventKindName(EnWjEventKind.Ban, true)), 
        new KeyValuePair<EnWjEventKind, string>(EnWjEventKind.Suspend,  EfsDicts.GetSzvTdEventKindName(EnWjEventKind.Suspend, true)), 
        new KeyValuePair<EnWjEventKind, string>(EnWjEventKind.Resume,   EfsDicts.GetSzvTdEventKindName(EnWjEventKind.Resume, true)), 
        new KeyValuePair<EnWjEventKind, string>(EnWjEventKind.GpcStart, EfsDicts.GetSzvTdEventKindName(EnWjEventKind.GpcStart, true)), 
        new KeyValuePair<EnWjEventKind, string>(EnWjEventKind.GpcEnd,   EfsDicts.GetSzvTdEventKindName(EnWjEventKind.GpcEnd, true))
      };
      theKind.Properties.DataSource = list;
      theKind.Properties.ValueMember = "Key";
      theKind.Properties.DisplayMember = "Value";
    }

    private void PopulateNorthCode()
    {
      // The null key with empty text lets the user choose "no value", which the editor shows as
      // blank because its NullText is "".
      var list = new List<KeyValuePair<string, string>>
      {
        new KeyValuePair<string, string>(null, ""),
        new KeyValuePair<string, string>("РКС", "Районы Крайнего Севера"),
        new KeyValuePair<string, string>("МКС", "Местность, приравненная к РКС")
      };
      theNorthCode.Properties.DataSource = list;
      theNorthCode.Properties.ValueMember = "Key";
      theNorthCode.Properties.DisplayMember = "Value";
    }

    private void PopulatePartTime()
    {
      // The keys are strings such as "0.1", not numbers, so they are stored in the record exactly
      // as listed.
      var list = new List<KeyValuePair<string, string>> 
      {
        new KeyValuePair<string, string>(null, ""),
        new KeyValuePair<string, string>("0", "бессрочный трудовой договор"),
        new KeyValuePair<string, string>("0.1", "срочный трудовой договор до 6 месяцев"),
        new KeyValuePair<string, string>("0.2", "срочный трудовой договор более 6 месяцев"),
        new KeyValuePair<string, string>("1", "трудовой договор по совместительству"),
        new KeyValuePair<string, string>("1.1", "ТД по совместительству до 6 месяцев"),
        new KeyValuePair<string, string>("1.2", "ТД по совместительству более 6 месяцев")
      };
      thePartTime.Properties.DataSource = list;
      thePartTime.Properties.ValueMember = "Key";
      thePartTime.Properties.DisplayMember = "Value";
    }

    private void PopulateFuncCodeGpc()
    {
      var list = new List<KeyValuePair<string, string>> 
      {
        new KeyValuePair<string, string>(null, ""),
        new KeyValuePair<string, string>("ДГПХ", "ДГПХ"),
        new KeyValuePair<string, string>("ДАВТ", "ДАВТ"),
        new KeyValuePair<string, string>("ДОИП", "ДОИП"),
        new KeyValuePair<string, string>("ИЗЛД", "ИЗЛД"),
        new KeyValuePair<string, string>("ЛДПИ", "ЛДПИ"),
        new KeyValuePair<string, string>("ДГПХФЛНС", "ДГПХФЛНС"),
        new KeyValuePair<string, string>("ДАВТФЛНС", "ДАВТФЛНС"),
        new KeyValuePair<string, string>("ОСОБ", "ОСОБ"),
        new KeyValuePair<string, string>("ДИСТ", "ДИСТ"),
        new KeyValuePair<string, string>("НЕПД", "НЕПД"),
        new KeyValuePair<string, string>("НЕПН", "НЕПН"),
        new KeyValuePair<string, string>("НДОМ", "НДОМ")
      };
      theFuncCodeGpc.Properties.DataSource = list;
      theFuncCodeGpc.Properties.ValueMember = "Key";
      theFuncCodeGpc.Properties.DisplayMember = "Value";
    }

    private void PopulateDismBType()
    {
      // None maps to an empty caption, so an unset basis shows blank rather than a name.
      var list = new List<KeyValuePair<EnWjDismBaseType, string>>()
      {
        new KeyValuePair<EnWjDismBaseType, string>(EnWjDismBaseType.None, ""),
        new KeyValuePair<EnWjDismBaseType, string>(EnWjDismBaseType.WorkCodex, "ТК РФ"),
        new KeyValuePair<EnWjDismBaseType, string>(EnWjDismBaseType.Other, "иное")
      };
      theDismBType.Properties.DataSource = list;
      theDismBType.Properties.ValueMember = "Key";
      theDismBType.Properties.DisplayMember = "Value";
    }

    private void PopulateDismReasonCode()
    {
      var list = EfsDicts.GetDismReasonCodesList();
      // Items are added only when the list is empty, so a repeated PrepareSelfControls call does
      // not duplicate the codes.
      if ((theDismReasonCode.Properties.Items == null) || (theDismReasonCode.Properties.Items.Count == 0))
      {
        theDismReasonCode.Properties.Items.AddRange(list);
      }
    }
    #endregion

    #region events

    private void theEditGuid_Click(object sender, EventArgs e)
    {
      if (IsReadOnly || Record == null)
        return;
      // The dialog starts from the UUID text currently shown. An empty or null result counts as
      // cancel and leaves Record.Uuid unchanged.
      string s = TdEditUuidForm.Execute(theUuid.Text, false);
      if (Stuff.NotNullOrEmpty(s))
      {
        Record.Uuid = s;
      }
    }

    #endregion

    private void OnDismBTypeChanged()
    {
      if (IsReadOnly || Record == null)
        return;
      // Only WorkCodex forces the name. Other and None keep whatever the user typed. The
      // comparison skips the write when the text already matches.
      if ((Record.DismBType == EnWjDismBaseType.WorkCodex) && (Record.DismBasisName != "Трудовой кодекс Российской Федерации"))
        Record.DismBasisName = "Трудовой кодекс Российской Федерации";
    }

  }
}
