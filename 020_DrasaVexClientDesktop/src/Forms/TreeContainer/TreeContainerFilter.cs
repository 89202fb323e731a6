/*
 * Holds a tree-container window's document filter between dialogs. ViewFilter edits it in place
 * through a dialog built in code. GetServerFilter copies the server-side fields into a
 * DocumentGroupFilter, and TreeContainerFilterDefault clears them. PeriodName, ReportStreamId and
 * Period are kept on the client and never passed to the server filter. A document type and period
 * set elsewhere survive ViewFilter only while the user keeps the first-row option checked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Domain.DocumentGroup.Criteria;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Desktop.Forms.TreeContainer
{
    /// <summary>The document filter of a tree-container window; sent to the server as a DocumentGroupFilter.</summary>
    public class TreeContainerFilter
    {
        public DateTime? PeriodBegin { get; set; }
        public DateTime? PeriodEnd { get; set; }
        /// <summary>Documents without a signing date are listed too (AddDocToList on the server drops them otherwise).</summary>
        public bool IncludeEmptyDate { get; set; } = true;
        public string Description { get; set; }
        public bool ShowUtoch { get; set; }
        /// <summary>
        /// Null after a reset; passed to the server as it is.
        /// </summary>
        public List<DocumentStatus> DocStatuss { get; set; }
        /// <summary>
        /// Zero is both the reset default and the dialog's "all rows" value.
        /// </summary>
        public int RowCount { get; set; }
        public Guid? PeriodId { get; set; }
        public Guid? DocTypeId { get; set; }
        public string PeriodName { get; set; }
        public Guid? ReportStreamId { get; set; }
        /// <summary>End date of the period chosen in FormFilter.</summary>
        public DateTime? Period { get; set; }

        public DocumentGroupFilter GetServerFilter()
        {
            // The two dates go by position; everything else is named, so each value is pinned to
            // its parameter.
            return new DocumentGroupFilter(PeriodBegin, PeriodEnd, rowCount: RowCount, docStatuss: DocStatuss,
                includeEmptyDate: IncludeEmptyDate, description: Description, showUtoch: ShowUtoch,
                periodId: PeriodId, docTypeId: DocTypeId);
        }

        /// <summary>Back to no filtering (the report stream the window belongs to stays).</summary>
        public void TreeContainerFilterDefault()
        {
            // Period, the end date taken from FormFilter, is not cleared either.
            PeriodBegin = PeriodEnd = null;
            IncludeEmptyDate = true;
            ShowUtoch = false;
            Description = PeriodName = null;
            DocStatuss = null;
            RowCount = 0;
            PeriodId = DocTypeId = null;
        }

        /// <summary>
        /// Shows the filter of a document list (dates, name, corrections, row limit; document type and period of the
        /// first row if kept) and writes the choice into filter. False when cancelled.
        /// </summary>
        public static bool ViewFilter(TreeContainerFilter filter, Guid? taxPayerId, TreeContainerNodeTypes formType)
        {
            // The dialog is disposed when the using block ends, including on the early return
            // after cancel.
            using (var form = new XtraForm { Text = "Фильтр списка документов", FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent,
                MaximizeBox = false, MinimizeBox = false, ShowInTaskbar = false, ClientSize = new Size(420, 250) })
            {
                var db = new DateEdit { Location = new Point(150, 12), Size = new Size(110, 20), EditValue = filter.PeriodBegin };
                var de = new DateEdit { Location = new Point(290, 12), Size = new Size(110, 20), EditValue = filter.PeriodEnd };
                var emptyDate = new CheckEdit { Location = new Point(12, 40), Size = new Size(390, 20), Text = "Включать документы без даты", Checked = filter.IncludeEmptyDate };
                var desc = new TextEdit { Location = new Point(150, 68), Size = new Size(250, 20), Text = filter.Description };
                var utoch = new CheckEdit { Location = new Point(12, 96), Size = new Size(390, 20), Text = "Показывать уточняющие документы", Checked = filter.ShowUtoch };
                // The option can only be turned off here. It starts checked, and is enabled, only
                // when a document type is already set; with none it stays off and disabled.
                var sameForm = new CheckEdit { Location = new Point(12, 124), Size = new Size(390, 20), Text = "Только документы вида и периода первой строки списка",
                    Checked = filter.DocTypeId != null, Enabled = filter.DocTypeId != null };
                // The spin editor holds a decimal, hence the cast.
                var rows = new SpinEdit { Location = new Point(150, 152), Size = new Size(110, 20), EditValue = (decimal)filter.RowCount };
                var ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(232, 212), Size = new Size(80, 25) };
                var cancel = new SimpleButton { Text = "Отмена", DialogResult = DialogResult.Cancel, Location = new Point(320, 212), Size = new Size(80, 25) };
                form.Controls.AddRange(new Control[] { new LabelControl { Text = "Дата сдачи с", Location = new Point(12, 15) }, db,
                    new LabelControl { Text = "по", Location = new Point(270, 15) }, de, emptyDate,
                    new LabelControl { Text = "Наименование содержит", Location = new Point(12, 71) }, desc, utoch, sameForm,
                    new LabelControl { Text = "Не более строк (0 - все)", Location = new Point(12, 155) }, rows, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                // On cancel nothing is written, so the filter keeps its old values.
                if (form.ShowDialog() != DialogResult.OK)
                    return false;
                // A cleared date editor gives null, which removes that bound.
                filter.PeriodBegin = db.EditValue as DateTime?;
                filter.PeriodEnd = de.EditValue as DateTime?;
                filter.IncludeEmptyDate = emptyDate.Checked;
                // Blank or whitespace-only text is stored as null so that no name condition is
                // sent.
                filter.Description = string.IsNullOrWhiteSpace(desc.Text) ? null : desc.Text;
                filter.ShowUtoch = utoch.Checked;
                // Unchecking drops the document type and the period id together.
                if (!sameForm.Checked)
                    filter.DocTypeId = filter.PeriodId = null;
                // Convert.ToInt32 rounds the decimal to the nearest even integer (2.5 gives 2, 3.5
                // gives 4); a null editor value counts as 0.
                filter.RowCount = Convert.ToInt32(rows.EditValue ?? 0);
                return true;
            }
        }
    }
}
