/*
 * Binds a legal-entity warrant subject and its address to the designer's binding sources, fills
 * the region lookup and can disable all editors. Person type 6 hides the head group, and type 8
 * also hides the address group. The KLADR button edits a copy of the address and applies it only
 * on OK.
 */
#region

using System;
using System.Linq;
using System.Windows.Forms;
using Csla;
using DevExpress.XtraEditors;
using DrasaVex.Client.Desktop.Forms.Kladr;
using DrasaVex.Domain.Address.Edit;
using DrasaVex.Domain.NsiRegion.Info;
using DrasaVex.Domain.Warrant.Edit;

#endregion

namespace DrasaVex.Client.Desktop.Warrant {
  public partial class LegalPersonWarrantControl : DevExpress.XtraEditors.XtraUserControl {
    #region Properties

    /// <summary>
    /// Set once by InitData and used as the region lookup's data source.
    /// </summary>
    private RegionInfoList Regional { get; set; }

    #endregion

    #region Fields

    private readonly WarrantSubjectEdit _warrant;

    #endregion

    #region Constructor

    public LegalPersonWarrantControl(WarrantSubjectEdit warrant, bool isReadOnly) {
      _warrant = warrant;
      InitializeComponent();
      // Both binding sources exist only after InitializeComponent, so they must be given data
      // after it.
      addressEditBindingSource.DataSource = warrant.Address;
      bindingWrntSubject.DataSource = warrant;
      labelCaption.Text = warrant.ControlCaption;

      InitData();
      if (isReadOnly) {
        SetReadOnly();
      }

      // The designer heights are gcHead 99 and gcAddress 106 in a 310-high control. Type 6 shrinks
      // it to 211, and type 8 shrinks it to 105, which leaves only gcMain.
      if (warrant.PersonType == 6) {
        gcHead.Visible = false;
        gcAddress.Dock = DockStyle.Fill;
        gcAddress.BringToFront();
        Height -= gcHead.Height;
      }
      else if (warrant.PersonType == 8) {
        gcHead.Visible = false;
        gcAddress.Visible = false;
        gcMain.Dock = DockStyle.Fill;
        gcMain.BringToFront();
        Height -= gcHead.Height + gcAddress.Height;
      }
    }

    #endregion

    #region Methods

    private void SetReadOnly() {
      // Walks only the direct children of each top-level group, so the KLADR button is disabled
      // along with the editors.
      foreach (var container in from object c in Controls select (Control) c) {
        foreach(var control in container.Controls) {
          if (control is TextEdit || control is SearchLookUpEdit ||
            control is DevExpress.XtraEditors.SimpleButton) {
            ((Control)control).Enabled = false;
          }
        }
      }
    }

    private void InitData() {
      Regional = DataPortal.Fetch<RegionInfoList>();
      RegionLookUp.Properties.DataSource = Regional;
      RegionLookUp.Properties.DisplayMember = "FullName";
      RegionLookUp.Properties.ValueMember = "Id";
    }

    private void labelControl8_Click(object sender, EventArgs e) {
    }

    private void labelControl9_Click(object sender, EventArgs e) {
    }

    private void teKpp_EditValueChanged(object sender, EventArgs e) {
    }

    private void RegionLookUp_KeyDown(object sender, KeyEventArgs e) {
      // The RegionId binding updates on property change, so clearing here writes null to the
      // address straight away.
      if (e.KeyCode == Keys.Delete) {
        var edit = (DevExpress.XtraEditors.SearchLookUpEdit) sender;
        edit.EditValue = null;
      }
    }

    private void sbuttonKladr_Click(object sender, EventArgs e) {
      // Edits a clone so that a cancelled dialog leaves the bound address unchanged. On OK the
      // clone replaces Address, and the binding source is pointed at the new instance.
      var edit = ((AddressEdit) addressEditBindingSource.DataSource).Clone();

      var form = new KladrForm(edit, false);
      if (form.ShowDialog() == DialogResult.OK) {
        _warrant.Address = edit;
        addressEditBindingSource.DataSource = _warrant.Address;
      }
    }

    #endregion
  }
}
