/*
 * Edits the private-person side of a warrant subject as stacked groups of captioned editors. The
 * groups are person details, an optional identity document and an address. Each editor is
 * data-bound with OnPropertyChanged, so typing writes straight into the WarrantSubjectEdit and its
 * Address and Certificate objects. Groups are placed by a running top offset, and rows by the
 * fixed grid in Row. The address can also be replaced wholesale through the address dialog, which
 * works on a clone.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Csla;
using DevExpress.XtraEditors;
using DrasaVex.Client.Desktop.Forms.Kladr;
using DrasaVex.Domain.Address.Edit;
using DrasaVex.Domain.CertificateType.Info;
using DrasaVex.Domain.NsiRegion.Info;
using DrasaVex.Domain.Warrant.Edit;

namespace DrasaVex.Client.Desktop.Warrant
{
    /// <summary>
    /// Сведения о физическом лице в доверенности: ФИО, ИНН, СНИЛС, дата рождения, документ, удостоверяющий личность, адрес.
    /// </summary>
    public class PrivatePersonWarrantControl : XtraUserControl
    {
        private readonly WarrantSubjectEdit _warrant;
        /// <summary>
        /// Binds the subject's own fields.
        /// </summary>
        private readonly BindingSource _subject = new BindingSource();
        /// <summary>
        /// Binds the current Address object; it is repointed when the address dialog returns a new
        /// one.
        /// </summary>
        private readonly BindingSource _address = new BindingSource();

        /// <param name="warrant">лицо доверенности</param>
        /// <param name="isReadOnly">только просмотр</param>
        /// <param name="showDocument">показывать документ, удостоверяющий личность</param>
        public PrivatePersonWarrantControl(WarrantSubjectEdit warrant, bool isReadOnly, bool showDocument)
        {
            _warrant = warrant;
            Name = "PrivatePersonWarrantControl";
            Size = new Size(686, 370);
            AutoScroll = true;
            _subject.DataSource = warrant;
            _address.DataSource = warrant.Address;

            var gcMain = Group("Сведения о физическом лице", 0, 104);
            Row(gcMain, 0, "Фамилия", Text(_subject, "Surname"), "Имя", Text(_subject, "Name"));
            Row(gcMain, 1, "Отчество", Text(_subject, "Patronymic"), "ИНН", Text(_subject, "Inn"));
            var birth = new DateEdit();
            // The true flag turns on formatting, and OnPropertyChanged pushes each change
            // immediately instead of waiting for validation on focus loss.
            birth.DataBindings.Add("EditValue", _subject, "BirthDate", true, DataSourceUpdateMode.OnPropertyChanged);
            Row(gcMain, 2, "СНИЛС", Text(_subject, "Snils"), "Дата рождения", birth);

            // Running offset of the next group; it is 104 after the person group and 208 if the
            // document group is added.
            int top = 104;
            // The document group appears only when it is requested and a Certificate object
            // exists. Otherwise the address group moves up to 104.
            if (showDocument && warrant.Certificate != null)
            {
                var cert = new BindingSource { DataSource = warrant.Certificate };
                var gcDoc = Group("Документ, удостоверяющий личность", top, 104);
                var kind = new LookUpEdit();
                // The list offers only the records CertificateTypeInfoList returns for group 3.
                kind.Properties.DataSource = CertificateTypeInfoList.GetRecordsByGroup(3);
                kind.Properties.DisplayMember = "Name";
                kind.Properties.ValueMember = "Id";
                kind.Properties.NullText = "";
                kind.DataBindings.Add("EditValue", cert, "CertificateType", true, DataSourceUpdateMode.OnPropertyChanged);
                var issued = new DateEdit();
                issued.DataBindings.Add("EditValue", cert, "IssueDate", true, DataSourceUpdateMode.OnPropertyChanged);
                Row(gcDoc, 0, "Вид документа", kind, "Серия", Text(cert, "Series"));
                Row(gcDoc, 1, "Номер", Text(cert, "CertificateNumber"), "Дата выдачи", issued);
                Row(gcDoc, 2, "Кем выдан", Text(cert, "IssueOrg"), "Код подразделения", Text(cert, "IssueOrgCode"));
                top += 104;
            }

            var gcAddress = Group("Адрес", top, 160);
            var region = new SearchLookUpEdit();
            // The regions are fetched through the data portal each time the control is built.
            region.Properties.DataSource = DataPortal.Fetch<RegionInfoList>();
            region.Properties.DisplayMember = "FullName";
            region.Properties.ValueMember = "Id";
            region.Properties.NullText = "";
            region.DataBindings.Add("EditValue", _address, "RegionId", true, DataSourceUpdateMode.OnPropertyChanged);
            // Pressing Delete clears the region, which writes null to RegionId through the
            // binding.
            region.KeyDown += (s, e) => { if (e.KeyCode == Keys.Delete) region.EditValue = null; };
            Row(gcAddress, 0, "Регион", region, "Индекс", Text(_address, "ZipCode"));
            Row(gcAddress, 1, "Район", Text(_address, "Area"), "Город", Text(_address, "City"));
            Row(gcAddress, 2, "Населенный пункт", Text(_address, "Locality"), "Улица", Text(_address, "Street"));
            Row(gcAddress, 3, "Дом", Text(_address, "Building"), "Корпус", Text(_address, "Block"));
            var apartment = Text(_address, "Apartment");
            // The apartment editor sits in the right column of a fifth row, at y = 128 (24 + 4 ×
            // 26). The address-dialog button takes the left column of that row.
            apartment.Location = new Point(450, 128);
            apartment.Size = new Size(220, 20);
            var kladr = new SimpleButton { Text = "Адрес по КЛАДР...", Location = new Point(120, 127), Size = new Size(200, 22) };
            kladr.Click += Kladr_Click;
            gcAddress.Controls.AddRange(new Control[] { kladr, new LabelControl { Text = "Квартира", Location = new Point(336, 131) }, apartment });

            // Editors and buttons are disabled only one level deep, inside each group. The group
            // controls themselves stay enabled.
            if (isReadOnly)
                foreach (Control group in Controls)
                    foreach (Control c in group.Controls)
                        if (c is BaseEdit || c is SimpleButton)
                            c.Enabled = false;
        }

        /// <summary>
        /// Each group spans the control's full width and is added to it at once, so groups appear
        /// in creation order.
        /// </summary>
        private GroupControl Group(string caption, int top, int height)
        {
            var g = new GroupControl { Text = caption, Location = new Point(0, top), Size = new Size(686, height), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            Controls.Add(g);
            return g;
        }

        private static TextEdit Text(BindingSource source, string member)
        {
            var edit = new TextEdit();
            edit.DataBindings.Add("EditValue", source, member, true, DataSourceUpdateMode.OnPropertyChanged);
            return edit;
        }

        /// <summary>Two captioned editors on row <paramref name="row"/> of a group.</summary>
        private static void Row(GroupControl group, int row, string caption1, BaseEdit edit1, string caption2, BaseEdit edit2)
        {
            // Rows are 26 pixels apart from a 24-pixel header, so row 0 is at y = 24 and row 3 at
            // y = 102. Labels sit 3 pixels lower to line up with the editors' text.
            int y = 24 + row * 26;
            group.Controls.Add(new LabelControl { Text = caption1, Location = new Point(8, y + 3) });
            edit1.Location = new Point(120, y);
            edit1.Size = new Size(200, 20);
            group.Controls.Add(edit1);
            group.Controls.Add(new LabelControl { Text = caption2, Location = new Point(336, y + 3) });
            edit2.Location = new Point(450, y);
            edit2.Size = new Size(220, 20);
            group.Controls.Add(edit2);
        }

        /// <summary>
        /// The address dialog edits a copy; only OK puts it into the warrant.
        /// </summary>
        private void Kladr_Click(object sender, EventArgs e)
        {
            // The clone isolates the dialog's edits, so Cancel leaves the bound address untouched.
            var edit = ((AddressEdit)_address.DataSource).Clone();
            if (new KladrForm(edit, false).ShowDialog() == DialogResult.OK)
            {
                _warrant.Address = edit;
                // The binding source still points at the old instance, so it must be rebound for
                // the editors to show the new address.
                _address.DataSource = _warrant.Address;
            }
        }
    }
}
