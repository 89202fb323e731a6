/*
 * A dialog that fills a grid of ItemOneEdit rows and saves each valid row as a new object. Rows
 * come from typing into the grid or from Paste, which maps tab-separated cells onto properties in
 * column order. CreateAll runs Check on each row, then CreateStream or CreateBranch, and writes
 * the outcome back into that row's Messages and HasError. The _created flag carries across clicks
 * and decides whether closing returns OK or Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Domain.BranchOffice.Edit;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.GroupCreation;
using DrasaVex.Domain.Interfaces;
using DrasaVex.Domain.ReportStream.Edit;
using DrasaVex.Domain.StateAgencyOffice.Info;
using DrasaVex.Domain.TaxPayer.Command;
using TaxPayerInfo = DrasaVex.Domain.TaxPayer.Info.TaxPayerInfo;

namespace DrasaVex.Client.Desktop.TaxPayer
{
    /// <summary>
    /// Creation of several report streams of a tax payer (FNS, one a row: inspection code, KPP, OKTMO, optional name)
    /// or of several branches of a head tax payer (name, KPP, OKTMO; with an inspection code also the branch's FNS stream).
    /// Rows are typed in or pasted from a spreadsheet (tab-separated, in the column order); each row gets its result.
    /// OK means something was created.
    /// </summary>
    public class GroupCreationReportStream : XtraForm
    {
        private readonly Guid _taxPayerId;
        private readonly bool _isReportStreams;
        /// <summary>
        /// AllowNew lets the grid's bottom new-item row append fresh ItemOneEdit objects to this
        /// list.
        /// </summary>
        private readonly BindingList<ItemOneEdit> _rows = new BindingList<ItemOneEdit> { AllowNew = true };
        private readonly GridControl _grid = new GridControl { Dock = DockStyle.Fill };
        private readonly GridView _view = new GridView();
        private readonly string[] _fields;
        private bool _created;

        public GroupCreationReportStream(Guid taxPayerId, bool isReportStreams)
        {
            _taxPayerId = taxPayerId;
            _isReportStreams = isReportStreams;
            Text = isReportStreams ? "Добавление нескольких комплектов отчетности" : "Добавление нескольких обособленных подразделений";
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(820, 480);
            var columns = isReportStreams
                ? new[] { "TaxCode", "Код ИФНС", "Kpp", "КПП", "OKTMO", "ОКТМО", "NameStream", "Наименование комплекта (необязательно)" }
                : new[] { "Name", "Наименование подразделения", "Kpp", "КПП", "OKTMO", "ОКТМО", "TaxCode", "Код ИФНС (комплект ФНС)" };
            // Keeps the even-indexed entries, the property names, in column order. For report
            // streams this gives TaxCode, Kpp, OKTMO and NameStream, which Paste uses to map
            // cells.
            _fields = columns.Where((s, i) => i % 2 == 0).ToArray();
            _grid.MainView = _view;
            _grid.ViewCollection.Add(_view);
            _view.GridControl = _grid;
            _view.OptionsView.ShowGroupPanel = false;
            _view.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            // Columns are bound by property name. The name columns are 260 wide and the others 90.
            for (int i = 0; i < columns.Length; i += 2)
                _view.Columns.AddVisible(columns[i], columns[i + 1]).Width = columns[i] == "Name" || columns[i] == "NameStream" ? 260 : 90;
            // The result column is read-only, so only CreateAll writes Messages.
            var result = _view.Columns.AddVisible("Messages", "Результат");
            result.Width = 260;
            result.OptionsColumn.AllowEdit = false;
            _grid.DataSource = _rows;

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            var close = new SimpleButton { Text = "Закрыть", Width = 90 };
            var create = new SimpleButton { Text = "Создать", Width = 90 };
            var paste = new SimpleButton { Text = "Вставить из буфера обмена", Width = 180 };
            var delete = new SimpleButton { Text = "Удалить строку", Width = 110 };
            // OK tells the caller that at least one object was created during this dialog's life.
            close.Click += (s, e) => { DialogResult = _created ? DialogResult.OK : DialogResult.Cancel; };
            create.Click += (s, e) => CreateAll();
            paste.Click += (s, e) => Paste();
            // The pattern match skips a focused row that is not an ItemOneEdit.
            delete.Click += (s, e) => { if (_view.GetFocusedRow() is ItemOneEdit row) _rows.Remove(row); };
            buttons.Controls.AddRange(new Control[] { close, create, paste, delete });
            Controls.Add(_grid);
            Controls.Add(buttons);
            // Closing through the window frame also reports OK once something was created.
            FormClosing += (s, e) => { if (_created) DialogResult = DialogResult.OK; };
        }

        private void Paste()
        {
            // With no text on the clipboard the split yields nothing and no rows are added.
            string text = Clipboard.ContainsText() ? Clipboard.GetText() : "";
            // Handles both Windows and Unix line endings and drops blank lines.
            foreach (var line in text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                var cells = line.Split('\t');
                var row = new ItemOneEdit();
                // Extra cells are ignored, and missing cells leave later properties unset. For
                // example, "7701\t770101001" in stream mode sets only TaxCode and Kpp.
                for (int i = 0; i < _fields.Length && i < cells.Length; i++)
                    typeof(ItemOneEdit).GetProperty(_fields[i]).SetValue(row, cells[i].Trim());
                _rows.Add(row);
            }
        }

        private void CreateAll()
        {
            // Commits the cell still being edited into its row before any row is read.
            _view.CloseEditor();
            _view.UpdateCurrentRow();
            var head = TaxPayerInfo.GetById(_taxPayerId);
            Cursor = Cursors.WaitCursor;
            try
            {
                // Rows already marked as created are skipped, so clicking again retries only
                // failed or new rows. ToList takes a snapshot before rows are changed.
                foreach (var row in _rows.Where(r => r.Messages != "Создано").ToList())
                {
                    string error = Check(row, head);
                    if (error == null)
                    {
                        try
                        {
                            if (_isReportStreams) CreateStream(_taxPayerId, row);
                            else CreateBranch(head, row);
                            // Set after any single success and never reset.
                            _created = true;
                        }
                        catch (Exception ex) { error = ex.Message; }
                    }
                    row.HasError = error != null;
                    row.Messages = error ?? "Создано";
                }
            }
            finally { Cursor = Cursors.Default; }
            // Refreshes the grid so the new Messages values show.
            _grid.RefreshDataSource();
        }

        private string Check(ItemOneEdit row, TaxPayerInfo head)
        {
            // Null cells become empty strings before testing.
            string kpp = (row.Kpp ?? "").Trim(), oktmo = (row.OKTMO ?? "").Trim(), code = (row.TaxCode ?? "").Trim();
            if (!_isReportStreams && string.IsNullOrWhiteSpace(row.Name)) return "Не указано наименование подразделения";
            // Nine characters, and only the fifth and sixth may be uppercase letters. "7701AB001"
            // passes, while "770101" fails.
            if (!Regex.IsMatch(kpp, "^[0-9]{4}[0-9A-Z]{2}[0-9]{3}$")) return "Некорректное значение КПП";
            // OKTMO may be empty, and if given it must be 8 or 11 digits.
            if (oktmo.Length > 0 && !Regex.IsMatch(oktmo, @"^(\d{8}|\d{11})$")) return "Некорректное значение ОКТМО";
            // The inspection code is required for report streams. For branches it is optional, but
            // if given it must be four digits.
            if ((_isReportStreams || code.Length > 0) && !Regex.IsMatch(code, @"^\d{4}$")) return "Некорректный код ИФНС";
            if (code.Length > 0 && StateAgencyOfficeInfo.GetByCodeAndType(code, StateAgencyType.Fns) == null) return "Инспекция с кодом " + code + " не найдена";
            // Rejects a branch whose KPP the head's INN already has.
            if (!_isReportStreams && IsExistBranchOfficeCommand.Execute(head.Inn, kpp)) return "У головной организации уже есть подразделение с КПП " + kpp;
            return null;
        }

        private static void CreateStream(Guid taxPayerId, ItemOneEdit row)
        {
            // Check has already matched this code to an FNS office, so office is found here.
            var office = StateAgencyOfficeInfo.GetByCodeAndType(row.TaxCode.Trim(), StateAgencyType.Fns);
            var rs = ReportStreamEdit.NewReportStream(taxPayerId);
            rs.ReportStreamTypeValue = ReportStreamType.Fns;
            rs.ReceiverId = office.Id;
            rs.ReceiverCode = office.Code;
            rs.ReceiverName = office.Name;
            rs.DeliveryKpp = row.Kpp.Trim();
            rs.Oktmo = (row.OKTMO ?? "").Trim();
            // An empty name leaves the stream on its automatic name. A given name is set after
            // RefreshDisplayName runs.
            rs.AutoName = string.IsNullOrWhiteSpace(row.NameStream);
            rs.RefreshDisplayName();
            if (!rs.AutoName) rs.ReportStreamShortName = row.NameStream.Trim();
            rs.ApplyEdit();
            rs.Save();
        }

        private static void CreateBranch(TaxPayerInfo head, ItemOneEdit row)
        {
            ITaxPayer taxPayer;
            // The branch is created with the same tax payer kind as its head. Any kind not listed
            // falls to the Osno edit type.
            switch (head.Type)
            {
                case TaxPayerTypeEnum.Credit: taxPayer = Domain.BankTaxPayer.Edit.BankTaxPayerEdit.CreateTaxPayer(); break;
                case TaxPayerTypeEnum.Insurance: taxPayer = Domain.InsuranceTaxPayer.Edit.InsuranceTaxPayerEdit.CreateTaxPayer(); break;
                case TaxPayerTypeEnum.Budget: taxPayer = Domain.BudgetTaxPayer.Edit.BudgetTaxPayerEdit.CreateTaxPayer(); break;
                case TaxPayerTypeEnum.ForeignOrgRep: taxPayer = Domain.ForeignOrgRepTaxPayer.Edit.ForeignOrgRepTaxPayerEdit.CreateTaxPayer(); break;
                case TaxPayerTypeEnum.NongovPf: taxPayer = Domain.NongovPfTaxPayer.Edit.NongovPfTaxPayerEdit.CreateTaxPayer(); break;
                default: taxPayer = Domain.OsnoTaxPayer.Edit.OsnoTaxPayerEdit.CreateTaxPayer(); break;
            }
            // Each created object is cast to ILegalPersonTaxPayer to fill the legal person part.
            var legalPerson = ((ILegalPersonTaxPayer)taxPayer).GetLegalPerson();
            legalPerson.Inn = head.Inn;
            legalPerson.Kpp = row.Kpp.Trim();
            // The typed name is used for both the short and the full name.
            legalPerson.ShortName = legalPerson.FullName = row.Name.Trim();
            legalPerson.Oktmo = (row.OKTMO ?? "").Trim();
            var branch = new BranchOfficeEdit { HeadTaxPayerId = head.Id, TaxPayer = (Csla.IBusinessBase)taxPayer };
            // Save returns the saved instance, whose tax payer Id then receives the stream.
            branch = branch.Save();
            // A branch report stream is created only when an inspection code was entered.
            if (!string.IsNullOrWhiteSpace(row.TaxCode))
                CreateStream(((ITaxPayer)branch.TaxPayer).Id, row);
        }
    }
}
