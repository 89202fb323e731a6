/*
 * Lets the user pick which report streams a permission block applies to. On load the role's
 * streams are fetched through the CSLA data portal, wrapped in ReportStreamData rows sorted by
 * name, pre-checked where the block's PermObjects already point at them, and bound to the grid.
 * Rows whose IsUseInRole is true are drawn in lilac, and the two batch buttons set or clear every
 * check at once. The Next/OK button validates the checks, then SetReportStreams brings PermObjects
 * in line with the grid before the dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Csla;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Domain.Security.PermBlock.Edit;
using DrasaVex.Domain.Security.ReportStream.Criteria;
using DrasaVex.Client.Security.Properties;

namespace DrasaVex.Client.Security.Admin.Dialog
{
  public partial class SelectReportStreamsDialog : XtraForm
  {
    #region constructor

    public SelectReportStreamsDialog(PermBlockEdit permBlock)
    {
      _edit = permBlock;

      InitializeComponent();

      // A block that already has objects shows OK instead of the next-step caption; the click
      // handler is the same either way.
      if (_edit.PermObjects.Any())
        btnNext.Text = "OK";

      Text = "Выбор комплектов отчетности роли " + _edit.RoleName;
      labelControl2.Text = "* Сиреневым цветом выделены комплекты отчетности, которые уже встречаются в других правах роли " + _edit.RoleName;
    }

    #endregion constructor

    #region member

    private readonly PermBlockEdit _edit;

    #endregion member

    #region events

    #region form

    void SelectReportStreamsDialog_Load(object sender, EventArgs e)
    {
      var criteria = new SelectForCheckBoxCriteria(_edit.RoleId, _edit.Id);
      var databaseStreams = Csla.DataPortal.Fetch<Domain.Security.ReportStream.Info.ReportStreamInfoList>(criteria);

      var list2 = databaseStreams.Select(t => new ReportStreamData
                                              {
                                                Id = t.Id,
                                                Name = t.Name,
                                                OwnerName = t.OwnerName,
                                                IsUseInRole = t.IsUseInRole
                                              }).OrderBy(t => t.Name).ToList();

      // PermObjects whose ObjectId matches no fetched stream yield null here and are skipped
      // below, so they leave no check in the grid.
      var checkedDataStreams = _edit.PermObjects.Select(p => list2.FirstOrDefault(l => l.Id == p.ObjectId));

      foreach (var obj in checkedDataStreams.Where(obj => obj != null))
        obj.Check = true;

      // btnNext_Click and SetReportStreams cast DataSource back to this List, so the bound object
      // must stay a List<ReportStreamData>.
      gcReportStreams.DataSource = list2;
      gcReportStreams.Focus();
    }

    #endregion form

    #region grid

    void gvReportStreams_RowStyle(object sender, RowStyleEventArgs e)
    {
      // Only non-negative handles are data rows; other rows carry no cell values to read.
      if (e.RowHandle >= 0)
      {
        var val = (bool) gvReportStreams.GetRowCellValue(e.RowHandle, gvReportStreams.Columns[colIsUseInRole.FieldName]);
        if (val)
        {
          e.Appearance.ForeColor = Color.FromArgb(200, 162, 200);
        }
      }
    }

    void gvReportStreams_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
    {
      // colPic is an unbound Object column, so the grid asks for its value per row; every row gets
      // the same book image, and written values are ignored.
      if (e.Column.FieldName == colPic.FieldName && e.IsGetData)
        e.Value = Resources.book;
    }

    #endregion grid

    #region buttons

    void btnNext_Click(object sender, EventArgs e)
    {
      var list = (List<ReportStreamData>) gcReportStreams.DataSource;
      if (list.Count(l => l.Check) == 0)
      {
        XtraMessageBox.Show("Необходимо указать (отметить галочкой) хотя бы один комплект отчетности",
                                 "Выбор комплектов отчетности",
                                 MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }
      // The Yes/No prompt appears only when at least one checked row is already used in the role;
      // answering No leaves the dialog open with the checks unchanged.
      if (list.Count(l => l.Check && l.IsUseInRole) > 0 && XtraMessageBox.Show(
        "Среди помеченных комплектов отчетности имеются те, которые уже\n" +
        "присутствуют в других записях о правах роли.\n\n" +
        "Принимать такой список комплектов отчетности?",
        "Выбор комплектов отчетности",
        MessageBoxButtons.YesNo, MessageBoxIcon.Question)
        == DialogResult.No)
        return;

      SetReportStreams();
      DialogResult = DialogResult.OK;
    }

    void SetReportStreams()
    {
      var list = (IEnumerable<ReportStreamData>) gcReportStreams.DataSource;
      var listToAdd = new List<ReportStreamData>();
      var listToDelete = new List<ReportStreamData>();

      // Example: PermObjects link A and B, the grid checks B and C; A goes to the delete list, C
      // to the add list, B is left as it is.
      foreach (var item in list)
      {
        var permObject = _edit.PermObjects.FirstOrDefault(p => p.ObjectId == item.Id);
        if (item.Check)
        {
          if (permObject == null)
          {
            listToAdd.Add(item);
          }
        }
        else
        {
          if (permObject != null)
          {
            listToDelete.Add(item);
          }
        }
      }

      // First cannot miss, because each item here was found in PermObjects during the loop above.
      foreach (var del in listToDelete)
        _edit.PermObjects.Remove(_edit.PermObjects.First(p => p.ObjectId == del.Id));

      foreach (var add in listToAdd)
      {
        var newItem = DataPortal.CreateChild<Domain.Security.PermObject.Edit.PermObjectEdit>();
        newItem.Id = Guid.NewGuid();
        newItem.ObjectId = add.Id;
        newItem.PermBlockId = _edit.Id;
        _edit.PermObjects.Add(newItem);
      }
    }

    void btnCheckAll_Click(object sender, EventArgs e)
    {
      BatchCheckChange(true);
    }

    void BatchCheckChange(bool val)
    {
      // Before Load binds the list, DataSource is not a List<ReportStreamData> and the call does
      // nothing.
      var list = gcReportStreams.DataSource as List<ReportStreamData>;
      if (list != null)
      {
        foreach (var l in list)
          l.Check = val;

        // ReportStreamData raises no change notifications, so the grid only shows the new checks
        // after this refresh.
        gcReportStreams.RefreshDataSource();
      }
    }

    void btnUncheckAll_Click(object sender, EventArgs e)
    {
      BatchCheckChange(false);
    }

    #endregion buttons

    #endregion events

    #region inner class

    /// <summary>
    /// One grid row; Check is the field the check column edits, while the Name and OwnerName
    /// columns are read-only.
    /// </summary>
    public class ReportStreamData
    {
      public Guid Id { get; set; }
      public bool Check { get; set; }
      public string Name { get; set; }
      public string OwnerName { get; set; }
      public bool IsUseInRole { get; set; }
    }

    #endregion inner class
  }
}
