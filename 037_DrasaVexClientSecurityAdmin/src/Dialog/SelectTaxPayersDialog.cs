/*
 * Lets the user tick which tax payers a permission block applies to, then applies the ticks to the
 * block's PermObjects. Load fetches the tax payers for the block's role and block, wraps each in a
 * TaxPayerData row sorted by name, and ticks those already linked. The grid edits the Check flags
 * on those rows directly. btnNext_Click checks the selection and calls SetTaxPayers, which adds
 * and removes PermObjects to match the ticks before the dialog closes with OK.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Csla;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Client.Security.Properties;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Security.PermBlock.Edit;
using DrasaVex.Domain.Security.PermObject.Edit;
using DrasaVex.Domain.Security.TaxPayer.Criteria;
using DrasaVex.Domain.Security.TaxPayer.Info;

namespace DrasaVex.Client.Security.Admin.Dialog
{
    public partial class SelectTaxPayersDialog : XtraForm
    {
        private readonly PermBlockEdit _edit;

        public SelectTaxPayersDialog(PermBlockEdit permBlock)
        {
            _edit = permBlock;
            InitializeComponent();

            // When the block already has objects, the button reads OK instead of "Далее >";
            // btnNext_Click does the same thing either way.
            if (_edit.PermObjects.Any())
            {
                btnNext.Text = "OK";
            }

            Text = "Выбор налогоплательщиков роли " + _edit.RoleName;
            labelControl2.Text = "* Сиреневым цветом выделены налогоплательщики, которые уже встречаются в других правах роли " + _edit.RoleName;
        }

        private void SelectTaxPayersDialog_Load(object sender, EventArgs e)
        {
            var taxPayerList = DataPortal.Fetch<TaxPayerInfoList>(
                new FetchListCriteria(_edit.RoleId, _edit.Id));

            var list = taxPayerList
                .Select(t => new TaxPayerData
                                 {
                                     Id = t.Id,
                                     Name = t.ComplexName,
                                     IsUseInRole = t.IsUseInRole,
                                     TaxPayerType = t.TaxPayerTypeValue
                                 })
                .OrderBy(t => t.Name).ToList();

            // A PermObject whose ObjectId is not in the fetched list gets no row and is skipped,
            // so it stays unticked and unseen.
            foreach (var taxPayerData in _edit.PermObjects
                .Select(p => list.FirstOrDefault(l => l.Id == p.ObjectId))
                .Where(obj => obj != null))
            {
                taxPayerData.Check = true;
            }

            gcTaxPayers.DataSource = list;
            gcTaxPayers.Focus();
        }

        private void gvTaxPayers_RowStyle(object sender, RowStyleEventArgs e)
        {
            // Negative handles are not data rows, so they have no IsUseInRole value to read.
            if (e.RowHandle >= 0)
            {
                // The cast is safe for data rows because IsUseInRole is a non-nullable bool on
                // TaxPayerData.
                var useInRole = (bool)gvTaxPayers.GetRowCellValue(e.RowHandle, gvTaxPayers.Columns[colIsUseInRole.FieldName]);
                if (useInRole)
                {
                    e.Appearance.ForeColor = Color.FromArgb(200, 162, 200);
                }
            }
        }

        private void gvTaxPayers_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // colPic is an unbound Object column, so its picture is supplied here from the row's
            // TaxPayerType. Individual gets the people icon and every other type gets the building
            // icon.
            if (e.Column.FieldName == colPic.FieldName && e.IsGetData)
            {
                var taxPayerData = e.Row as TaxPayerData;
                if (taxPayerData != null)
                {
                    e.Value = taxPayerData.TaxPayerType == TaxPayerTypeEnum.Individual ? Resources.people : Resources.building;
                }
            }
        }

        /// <summary>
        /// Row model bound to the grid by the column FieldNames. It has plain auto-properties and
        /// raises no change events, so code that changes rows must refresh the grid itself.
        /// </summary>
        public class TaxPayerData
        {
            public Guid Id { get; set; }
            public bool Check { get; set; }
            public string Name { get; set; }
            public bool IsUseInRole { get; set; }
            public TaxPayerTypeEnum TaxPayerType { get; set; }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            var list = (gcTaxPayers.DataSource as System.Collections.Generic.List<TaxPayerData>);

            if (list.Count(l => l.Check) == 0)
            {
                XtraMessageBox.Show("Необходимо указать (отметить галочкой) хотя бы одного налогоплательщика", "Выбор налогоплательщиков", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // A ticked tax payer that is also used elsewhere in the role is allowed, but only
            // after the user agrees. Answering No returns without changing anything and leaves the
            // dialog open.
            if (list.Count(l => (l.Check && l.IsUseInRole)) > 0)
            {
                if (XtraMessageBox.Show("Среди помеченных налогоплательщиков имеются те, которые уже\nприсутствуют в других записях о правах роли.\n\nПринимать такой список налогоплательщиков?",
                    "Выбор налогоплательщиков", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
            }

            SetTaxPayers();

            // Setting DialogResult closes the modal dialog, so the block must already be updated
            // by this point.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Обновление привязки перечисленных налогоплательщиков к правам доступа
        /// </summary>
        private void SetTaxPayers()
        {
            // Only rows in the grid are compared. PermObjects with no matching row are neither
            // added nor removed.
            var taxPayerList = (gcTaxPayers.DataSource as System.Collections.Generic.List<TaxPayerData>);

            // определение того, кого необходимо добавить и кого удалить
            var toadd = new System.Collections.Generic.List<TaxPayerData>();
            var todel = new System.Collections.Generic.List<TaxPayerData>();
            foreach (var taxPayer in taxPayerList)
            {
                var po = _edit.PermObjects.FirstOrDefault(p => p.ObjectId == taxPayer.Id);
                // Ticked rows with a PermObject and unticked rows without one are already in step
                // and are left alone. For example, with PermObjects {A, B} and ticks on B and C, A
                // is deleted, C is added and B stays.
                if (taxPayer.Check && po == null)
                {
                    toadd.Add(taxPayer);
                }
                else if (!taxPayer.Check && po != null)
                {
                    todel.Add(taxPayer);
                }
            }

            // удаление налогоплательщиков, которых необходимо удалить
            foreach (var t in todel)
            {
                var del = t;
                _edit.PermObjects.Remove(_edit.PermObjects.First(p => p.ObjectId == del.Id));
            }

            // добавление массива перечисленных налогоплательщиков
            foreach (var t in toadd)
            {
                // Each new child gets a fresh Id and is tied to this block through PermBlockId.
                var po = DataPortal.CreateChild<PermObjectEdit>();
                po.Id = Guid.NewGuid();
                po.ObjectId = t.Id;
                po.PermBlockId = _edit.Id;

                _edit.PermObjects.Add(po);
            }
        }

        private void btnCheckAll_Click(object sender, EventArgs e)
        {
            BatchCheckChange(true);
        }

        private void BatchCheckChange(bool val)
        {
            var list = gcTaxPayers.DataSource as System.Collections.Generic.List<TaxPayerData>;
            // Before Load binds the list, DataSource is null and the buttons do nothing.
            if (list != null)
            {
                foreach (var taxPayerData in list)
                {
                    taxPayerData.Check = val;
                }

                // The rows raise no change notifications, so the grid is refreshed here to show
                // the new tick state.
                gcTaxPayers.RefreshDataSource();
            }
        }

        private void btnUncheckAll_Click(object sender, EventArgs e)
        {
            BatchCheckChange(false);
        }
    }
}
