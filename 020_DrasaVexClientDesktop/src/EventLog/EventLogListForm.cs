/*
 * Shows server event-log entries between two dates in a read-only grid, for one document or for
 * all. Entries load when the form first loads and again on Обновить. Each load calls
 * GetEventListCommand with the dates from the pickers. It flattens every entry into columns with
 * Russian names, newest first.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Domain.EventLog.Command;

namespace DrasaVex.Client.Desktop.EventLog
{
    /// <summary>Журнал событий: the server's event log for a period, of one document when docId is given.</summary>
    public class EventLogListForm : XtraForm
    {
        /// <summary>
        /// Null means the whole log; a value limits the query to that document.
        /// </summary>
        private readonly Guid? _docId;
        private readonly DateTimePicker _from = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(70, 10), Width = 110 };
        private readonly DateTimePicker _to = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(220, 10), Width = 110 };
        private readonly DataGridView _grid = new DataGridView
        {
            Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect
        };

        public EventLogListForm(Guid? docId)
        {
            _docId = docId;
            Text = docId.HasValue ? "Действия с документом" : "Журнал событий";
            Size = new Size(900, 500);
            StartPosition = FormStartPosition.CenterParent;
            // The default range goes back five years for a single document and one month for the
            // whole log. _to keeps its default, the current date.
            _from.Value = docId.HasValue ? DateTime.Today.AddYears(-5) : DateTime.Today.AddMonths(-1);
            var top = new PanelControl { Dock = DockStyle.Top, Height = 40 };
            var refresh = new SimpleButton { Text = "Обновить", Location = new Point(350, 8), Size = new Size(90, 25) };
            refresh.Click += (s, e) => LoadEvents();
            top.Controls.AddRange(new Control[] { new LabelControl { Text = "Период с", Location = new Point(10, 14) }, _from,
                new LabelControl { Text = "по", Location = new Point(195, 14) }, _to, refresh });
            Controls.Add(_grid);
            Controls.Add(top);
            Load += (s, e) => LoadEvents();
        }

        public static void ShowForm(Guid? docId)
        {
            using (var form = new EventLogListForm(docId))
                form.ShowDialog();
        }

        private void LoadEvents()
        {
            // The upper bound is the day after _to, so the whole last day is covered: 01.03 to
            // 31.03 is queried as 01.03 00:00 to 01.04 00:00.
            var list = GetEventListCommand.Execute(_from.Value.Date, _to.Value.Date.AddDays(1), _docId);
            // The property names of the anonymous type become the grid's column headers. Объект
            // joins only the non-empty ObjectName1 to ObjectName4 with " / ", so missing levels
            // leave no empty separators.
            _grid.DataSource = list.OrderByDescending(x => x.EventTime)
                .Select(x => new { Дата = x.EventTime, Событие = x.EventName, Пользователь = x.UserName, Компьютер = x.HostInfo,
                                   Объект = string.Join(" / ", new[] { x.ObjectName1, x.ObjectName2, x.ObjectName3, x.ObjectName4 }.Where(n => !string.IsNullOrEmpty(n))),
                                   Сведения = x.OthersInfo }).ToList();
        }
    }
}
