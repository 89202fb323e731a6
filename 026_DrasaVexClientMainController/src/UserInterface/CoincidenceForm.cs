/*
 * Lists sheets with coinciding names. When the user clicks a row, it publishes that row's sheet
 * number, with the document and part ids, through the Prism event aggregator. Building a new form
 * first closes every open form named "CoincidenceForm", so at most one stays open. Rows are
 * CoincidenceRow objects bound to the grid; NumSheet is bound but not shown.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CommonServiceLocator;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DrasaVex.Client.Main.Controller.Event;

namespace DrasaVex.Client.Main.Controller.UserInterface
{
    public partial class CoincidenceForm : XtraForm
    {
        /// <summary>
        /// Resolved from the service locator when the form is created; Go uses it to publish the
        /// click.
        /// </summary>
        private EventAggregator ea = ServiceLocator.Current.GetInstance<EventAggregator>();

        private string _docId;
        private string _partId;

        public CoincidenceForm(string docId, string partId, List<CoincidenceRow> data)
        {
            CloseAllForm();
            InitializeComponent();

            bindingSource1.DataSource = data;
            _docId = docId;
            _partId = partId;

            gv.RefreshData();
        }

        private void gv_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
        }

        private void Go()
        {
            // A negative handle means no row is focused, so nothing is published.
            if (gv.FocusedRowHandle < 0)
                return;
            var ev = ea.GetEvent<B2CoincidenceFocusedRowEvent>();
            ev.Publish(new B2CoincidenceFocusedRowEventArgs()
            {
                DocId = _docId,
                NumSheet = Convert.ToInt32(gv.GetRowCellValue(gv.FocusedRowHandle, "NumSheet")),
                PartId = _partId
            });
            gv.MakeRowVisible(gv.FocusedRowHandle);
        }

        public static void CloseAllForm()
        {
            // Forms are matched by Name. The list is copied first because closing a form removes
            // it from Application.OpenForms while the loop runs.
            var coincidenceForms = Application.OpenForms.Cast<Form>().Where(form => form.Name == "CoincidenceForm").ToList();
            foreach (var form in coincidenceForms)
                try
                {
                    form.Close();
                }
                catch (Exception)
                {
                    // ignored
                }
        }

        private void gv_Click(object sender, EventArgs e) => Go();
    }

    /// <summary>
    /// Property names match the grid columns' FieldName values.
    /// </summary>
    public class CoincidenceRow
    {
        public int NumSheet { get; set; }
        public string NameSheet { get; set; }
        public int OrderNumSheet { get; set; }
    }
}
