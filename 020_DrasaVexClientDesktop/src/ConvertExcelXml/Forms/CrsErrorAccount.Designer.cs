namespace DrasaVex.Client.Desktop.ConvertExcelXml.Forms
{
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using DrasaVex.Client.Main.Controller.OverridedUIC;
    using DrasaVex.Domain.CrsDocument.Edit;

    public partial class CrsErrorAccount
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            crsErrorSheets = new BindingSource(components) { DataSource = typeof(CrsSheetEdit) };
            crsErrorOneSheetList = new BindingSource(components) { DataSource = typeof(CrsErrorOneAcc) };
            citizenShipFlBindingSource = new BindingSource(components) { DataSource = typeof(CrsCitizenshipFlEdit) };
            citizenshipUlBindingSource = new BindingSource(components) { DataSource = typeof(CrsCitizenshipUlEdit) };
            addressBindingSource = new BindingSource(components) { DataSource = typeof(CrsAddressEdit) };
            controlPersonBindingSource = new BindingSource(components) { DataSource = typeof(CrsControlPersonEdit) };
            panelControl1 = new PanelControl { Dock = DockStyle.Left, Width = 300 };
            splitterControl1 = new SplitterControl { Dock = DockStyle.Left };
            panelControl2 = new PanelControl { Dock = DockStyle.Fill };
            panelControl3 = new PanelControl { Dock = DockStyle.Bottom, Height = 40 };
            xtraScrollableControl1 = new XtraScrollableControl { Dock = DockStyle.Fill };
            errorText = new MemoEdit { Dock = DockStyle.Top, Height = 80 };
            errorText.Properties.ReadOnly = true;
            errorText.DataBindings.Add("EditValue", crsErrorSheets, "ErrorText", true);
            sbOk = new SimpleButton { Text = "Принять изменения", Size = new Size(160, 26), Location = new Point(10, 7) };
            sbOk.Click += sbOk_Click;
            sbVerifiToKS = new SimpleButton { Text = "Проверить по КС", Size = new Size(160, 26), Location = new Point(300, 7) };
            sbVerifiToKS.Click += sbVerifiToKS_Click;
            sbCancel = new SimpleButton { Text = "Закрыть", Width = 120, Dock = DockStyle.Right };
            sbCancel.Click += sbCancel_Click;
            panelControl3.Controls.AddRange(new Control[] { sbOk, sbVerifiToKS, sbCancel });

            // Accounts (sheets) of the file; the row colour tells whether the account still has errors.
            gridControl1 = new GridControl { Dock = DockStyle.Fill };
            ((System.ComponentModel.ISupportInitialize)gridControl1).BeginInit();
            gridControl1.DataSource = crsErrorOneSheetList;
            gridView1 = new GridView(gridControl1) { Name = "gridView1" };
            gridControl1.MainView = gridView1;
            colNumSheet = Column(gridView1, "NumSheet", "№", null, false);
            colNameSheet = Column(gridView1, "NameSheet", "Счет", null, false);
            gridColumn10 = Column(gridView1, "OrderNum", "Ошибок", null, false);
            gridView1.OptionsBehavior.Editable = false;
            gridView1.FocusedRowChanged += gridView1_FocusedRowChanged;
            gridView1.RowCellStyle += gridView1_RowCellStyle;
            gridView1.PopupMenuShowing += gridView1_PopupMenuShowing;
            panelControl1.Controls.Add(gridControl1);

            // The account.
            vDocRefId = new OiTextEdit();
            vCorrDocRefId = new OiTextEdit();
            beDel = new OiButtonEdit();
            beDel.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            beDel.DoubleClick += beDel_DoubleClick;
            vDocRefId.Properties.ReadOnly = vCorrDocRefId.Properties.ReadOnly = true;
            buttonEdit9 = NewButton(buttonEdit9_ButtonClick, buttonEdit9_KeyDown);
            buttonEdit8 = NewButton(buttonEdit8_ButtonClick, buttonEdit8_KeyDown);
            buttonEdit1 = NewButton(buttonEdit1_ButtonClick, buttonEdit1_KeyDown);
            buttonEdit7 = NewButton(buttonEdit7_ButtonClick, buttonEdit7_KeyDown);
            buttonEdit6 = NewButton(buttonEdit6_ButtonClick, buttonEdit6_KeyDown);
            buttonEdit12 = NewButton(buttonEdit12_ButtonClick, buttonEdit12_KeyDown);
            buttonEdit3 = NewButton(buttonEdit3_ButtonClick, buttonEdit3_KeyDown);
            buttonEdit4 = NewButton(buttonEdit4_ButtonClick, buttonEdit4_KeyDown);
            buttonEdit2 = NewButton(buttonEdit2_ButtonClick, buttonEdit2_KeyDown);
            buttonEdit10 = NewButton(buttonEdit10_ButtonClick, buttonEdit10_KeyDown);
            buttonEdit5 = NewButton(buttonEdit5_ButtonClick, buttonEdit5_KeyDown);
            buttonEdit11 = NewButton(buttonEdit11_ButtonClick, buttonEdit11_KeyDown);
            textEdit12 = NewText(textEdit12_KeyDown);
            dateEdit1 = new OiDateEdit();
            dateEdit1.KeyDown += dateEdit1_KeyDown;
            textEdit1 = NewText(textEdit1_KeyDown);
            textEdit3 = NewText(textEdit3_KeyDown);
            textEdit4 = NewText(textEdit4_KeyDown);
            textEdit2 = NewText(textEdit2_KeyDown);
            textEdit5 = NewText(textEdit5_KeyDown);
            textEdit6 = new OiTextEdit();
            textEdit7 = new OiTextEdit();
            gcAccount = Group("Сведения о счете",
                "Идентификатор сведений", vDocRefId, "DocRefId", "Идентификатор исправляемых сведений", vCorrDocRefId, "CorrDocRefId",
                "Удаление сведений", beDel, "IsDeleteAccText", "Вид номера счета", buttonEdit9, "AccNoText", "Тип номера счета", buttonEdit8, "AccTypeText",
                "Номер счета", textEdit12, "Account", "Дата открытия", dateEdit1, "OpenDate", "Категория счета", buttonEdit1, "CategoryAccText",
                "Состояние счета", buttonEdit7, "AccStateText", "Особый тип счета", textEdit6, "AccSpecialTypeText", "Остаток на счете", textEdit1, "Ballance",
                "Код валюты остатка", buttonEdit6, "CurrencyCode", "Остаток в долларах США", textEdit7, "BallanceUsd",
                "Сумма дивидендов", textEdit3, "Dividends", "Валюта дивидендов", buttonEdit12, "DividendsCurrCode",
                "Сумма процентов", textEdit4, "Interest", "Валюта процентов", buttonEdit3, "InterestCurrCode",
                "Выручка от реализации", textEdit2, "Gross", "Валюта выручки", buttonEdit4, "GrossCurrCode",
                "Иные доходы", textEdit5, "Other", "Валюта иных доходов", buttonEdit2, "OtherCurrCode",
                "Код отчитывающегося лица", buttonEdit10, "ForClientText", "Вид клиента", buttonEdit5, "TypeClientText",
                "Подтверждение более 1 млн. долларов", buttonEdit11, "B1000000Text");

            // Individual client.
            textEdit21 = NewText(textEdit21_KeyDown);
            textEdit42 = new OiTextEdit();
            buttonEdit18 = NewButton(buttonEdit18_ButtonClick, buttonEdit18_KeyDown);
            buttonEdit19 = NewButton(buttonEdit19_ButtonClick, buttonEdit19_KeyDown);
            buttonEdit16 = NewButton(buttonEdit16_ButtonClick, buttonEdit16_KeyDown);
            buttonEdit17 = NewButton(buttonEdit17_ButtonClick, buttonEdit17_KeyDown);
            buttonEdit20 = NewButton(buttonEdit20_ButtonClick, buttonEdit20_KeyDown);
            buttonEdit21 = NewButton(buttonEdit21_ButtonClick, buttonEdit21_KeyDown);
            buttonEdit22 = NewButton(buttonEdit22_ButtonClick, buttonEdit22_KeyDown);
            repositoryItemButtonEdit1 = RepositoryButton(repositoryItemButtonEdit1_ButtonClick, repositoryItemButtonEdit1_KeyDown);
            gridControl2 = Grid(citizenShipFlBindingSource, repositoryItemButtonEdit1, out gridView2, "gridView2");
            colCitizenShipText = Column(gridView2, "CitizenShipText", "Страна налогового резидентства", repositoryItemButtonEdit1, true);
            colCitizenShip = Column(gridView2, "CitizenShip", "Код страны", null, false);
            colId = Column(gridView2, "Id", "ИНН (TIN)", repositoryItemButtonEdit1, true);
            gridColumn7 = Column(gridView2, "IdType", "Тип ИНН", repositoryItemButtonEdit1, true);
            colReasonNoIdText = Column(gridView2, "ReasonNoIdText", "Причина отсутствия ИНН", repositoryItemButtonEdit1, true);
            colReasonNoIdCode = Column(gridView2, "ReasonNoIdCode", "Код причины", null, false);
            colReasonNoIdDesc = Column(gridView2, "ReasonNoIdDesc", "Пояснение", null, true);
            groupControl3 = Group("Клиент - физическое лицо",
                "ИНН в РФ", textEdit42, "InnFl", "Причина отсутствия ИНН", buttonEdit18, "ReasonNonInnFlText", "Тип имени", buttonEdit19, "FlTypeNameText",
                "ФИО (латиница)", buttonEdit16, "FlNameLat", "ФИО (кириллица)", buttonEdit17, "FlNameCyr", "Дата и место рождения", buttonEdit20, "BirthData",
                "Причина отсутствия сведений о рождении", buttonEdit21, "ReasonNonBirthDataText",
                "Подтверждение страны резидентства", buttonEdit22, "ConfirmDiffText", "Налоговое резидентство", gridControl2, null);

            // Organisation client.
            textEdit22 = NewText(textEdit22_KeyDown);
            textEdit23 = NewText(textEdit23_KeyDown);
            textEdit24 = NewText(textEdit24_KeyDown);
            buttonEdit13 = NewButton(buttonEdit13_ButtonClick, buttonEdit13_KeyDown);
            buttonEdit15 = NewButton(buttonEdit15_ButtonClick, buttonEdit15_KeyDown);
            buttonEdit14 = NewButton(buttonEdit14_ButtonClick, buttonEdit14_KeyDown);
            repositoryItemButtonEdit2 = RepositoryButton(repositoryItemButtonEdit2_ButtonClick, repositoryItemButtonEdit2_KeyDown);
            gridControl3 = Grid(citizenshipUlBindingSource, repositoryItemButtonEdit2, out gridView3, "gridView3");
            gridColumn1 = Column(gridView3, "CitizenShipText", "Страна налогового резидентства", repositoryItemButtonEdit2, true);
            gridColumn2 = Column(gridView3, "CitizenShip", "Код страны", null, false);
            gridColumn3 = Column(gridView3, "Id", "ИНН (TIN)", repositoryItemButtonEdit2, true);
            gridColumn8 = Column(gridView3, "IdType", "Тип ИНН", repositoryItemButtonEdit2, true);
            gridColumn4 = Column(gridView3, "ReasonNoIdText", "Причина отсутствия ИНН", repositoryItemButtonEdit2, true);
            gridColumn5 = Column(gridView3, "ReasonNoIdCode", "Код причины", null, false);
            gridColumn6 = Column(gridView3, "ReasonNoIdDesc", "Пояснение", null, true);
            groupControl4 = Group("Клиент - организация",
                "ИНН в РФ", textEdit21, "InnUl", "КПП", textEdit22, "Kpp", "Причина отсутствия ИНН", buttonEdit13, "ReasonNonInnUlText",
                "Тип организации", buttonEdit15, "OrgTypeText", "Тип наименования", buttonEdit14, "OrgNameTypeText",
                "Наименование (латиница)", textEdit23, "OrgNameLat", "Наименование (кириллица)", textEdit24, "OrgNameCyr",
                "Налоговое резидентство", gridControl3, null);

            // Addresses and controlling persons.
            repositoryItemButtonEdit3 = RepositoryButton(repositoryItemButtonEdit3_ButtonClick, repositoryItemButtonEdit3_KeyDown);
            repositoryItemButtonEdit3.DoubleClick += repositoryItemButtonEdit3_DoubleClick;
            gridControl4 = Grid(addressBindingSource, repositoryItemButtonEdit3, out gridView4, "gridView4");
            colAddressTypeText = Column(gridView4, "AddressTypeText", "Тип адреса", repositoryItemButtonEdit3, true);
            colAddressType = Column(gridView4, "AddressType", "Код типа", null, false);
            colCountryText = Column(gridView4, "CountryText", "Страна", repositoryItemButtonEdit3, true);
            colCountryCode = Column(gridView4, "CountryCode", "Код страны", null, false);
            colFizAddress = Column(gridView4, "FixAddress", "Адрес", repositoryItemButtonEdit3, true);
            colFixAddressAdd = Column(gridView4, "FixAddressAdd", "Дополнение к адресу", null, true);
            colFreeAddress = Column(gridView4, "FreeAddress", "Адрес в свободной форме", null, true);
            groupControl5 = Group("Адреса", "", gridControl4, null);
            repositoryItemButtonEdit5 = RepositoryButton(repositoryItemButtonEdit5_ButtonClick, repositoryItemButtonEdit5_KeyDown);
            gridControl5 = Grid(controlPersonBindingSource, repositoryItemButtonEdit5, out gridView5, "gridView5");
            colVidClText = Column(gridView5, "VidClText", "Вид контролирующего лица", repositoryItemButtonEdit5, true);
            colVidCl = Column(gridView5, "VidCl", "Код вида", null, false);
            colClNameTypeText = Column(gridView5, "ClNameTypeText", "Тип имени", repositoryItemButtonEdit5, true);
            colNameType = Column(gridView5, "ClNameType", "Код типа имени", null, false);
            colClNameLat = Column(gridView5, "ClNameLat", "ФИО (латиница)", repositoryItemButtonEdit5, true);
            colNameClCyr = Column(gridView5, "NameClCyr", "ФИО (кириллица)", repositoryItemButtonEdit5, true);
            colCitizenShipText1 = Column(gridView5, "CitizenShipText", "Страна налогового резидентства", repositoryItemButtonEdit5, true);
            colCitizenShip1 = Column(gridView5, "CitizenShip", "Код страны", null, false);
            colId1 = Column(gridView5, "Id", "ИНН (TIN)", repositoryItemButtonEdit5, true);
            gridColumn9 = Column(gridView5, "IdType", "Тип ИНН", repositoryItemButtonEdit5, true);
            colReasonNoIdText1 = Column(gridView5, "ReasonNoIdText", "Причина отсутствия TIN", repositoryItemButtonEdit5, true);
            colReasonNoId = Column(gridView5, "ReasonNoId", "Код причины", null, false);
            colReasonNoIdDesc1 = Column(gridView5, "ReasonNoIdDesc", "Пояснение", null, true);
            colAddressTypeText1 = Column(gridView5, "AddressTypeText", "Тип адреса", repositoryItemButtonEdit5, true);
            colAddressType1 = Column(gridView5, "AddressType", "Код типа адреса", null, false);
            colAddressCountryCode = Column(gridView5, "AddressCountryCode", "Страна адреса", repositoryItemButtonEdit5, true);
            colAddressFix = Column(gridView5, "AddressFix", "Адрес", repositoryItemButtonEdit5, true);
            colAddressFixAdd = Column(gridView5, "AddressFixAdd", "Дополнение к адресу", null, true);
            colAddressFree = Column(gridView5, "AddressFree", "Адрес в свободной форме", null, true);
            colBirthData = Column(gridView5, "BirthData", "Дата и место рождения", repositoryItemButtonEdit5, true);
            colReasonNoBirthData = Column(gridView5, "ReasonNoBirthData", "Причина отсутствия сведений о рождении", repositoryItemButtonEdit5, true);
            colReasonNoBirthDataCode = Column(gridView5, "ReasonNoBirthDataCode", "Код причины", null, false);
            colInn = Column(gridView5, "Inn", "ИНН в РФ", null, true);
            colReasonNoInnText = Column(gridView5, "ReasonNoInnText", "Причина отсутствия ИНН", repositoryItemButtonEdit5, true);
            colReasonNoInnCode = Column(gridView5, "ReasonNoInnCode", "Код причины", null, false);
            colConfirmDiffCountryText = Column(gridView5, "ConfirmDiffCountryText", "Подтверждение страны", repositoryItemButtonEdit5, true);
            colConfirmDiffCountry = Column(gridView5, "ConfirmDiffCountry", "Код подтверждения", null, false);
            groupControl6 = Group("Контролирующие лица", "", gridControl5, null);

            xtraScrollableControl1.Controls.AddRange(new Control[] { groupControl6, groupControl5, groupControl4, groupControl3, gcAccount });
            panelControl2.Controls.AddRange(new Control[] { xtraScrollableControl1, errorText });

            foreach (System.ComponentModel.ISupportInitialize grid in new[] { gridControl1, gridControl2, gridControl3, gridControl4, gridControl5 }) grid.EndInit();
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1000, 680);
            Controls.AddRange(new Control[] { panelControl2, splitterControl1, panelControl1, panelControl3 });
            Name = "CrsErrorAccount";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Конвертер в XML-файл: Правка счетов с ошибками по контрольным соотношениям";
            Load += CrsErrorAccount_Load;
            Resize += CrsErrorAccount_Resize;
            FormClosed += CrsErrorAccount_FormClosed;
        }

        private static OiButtonEdit NewButton(DevExpress.XtraEditors.Controls.ButtonPressedEventHandler click, KeyEventHandler key)
        {
            var edit = new OiButtonEdit();
            edit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            edit.ButtonClick += click;
            edit.KeyDown += key;
            return edit;
        }

        private static OiTextEdit NewText(KeyEventHandler key)
        {
            var edit = new OiTextEdit();
            edit.KeyDown += key;
            return edit;
        }

        private static RepositoryItemButtonEdit RepositoryButton(DevExpress.XtraEditors.Controls.ButtonPressedEventHandler click, KeyEventHandler key)
        {
            var item = new RepositoryItemButtonEdit { TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor };
            item.ButtonClick += click;
            item.KeyDown += key;
            return item;
        }

        private GridControl Grid(BindingSource source, RepositoryItem item, out GridView view, string name)
        {
            var grid = new GridControl { Dock = DockStyle.Fill };
            ((System.ComponentModel.ISupportInitialize)grid).BeginInit();
            grid.DataSource = source;
            grid.RepositoryItems.Add(item);
            view = new GridView(grid) { Name = name };
            view.OptionsView.ShowGroupPanel = false;
            view.ShowingEditor += gridView2_ShowingEditor;
            view.PopupMenuShowing += gridView_PopupMenuShowing;
            grid.MainView = view;
            return grid;
        }

        private static GridColumn Column(GridView view, string field, string caption, RepositoryItem edit, bool visible)
        {
            var column = new GridColumn { FieldName = field, Caption = caption, ColumnEdit = edit, Visible = visible };
            // Code columns are hidden and read-only: they change only together with their text through the buttons.
            column.OptionsColumn.ReadOnly = !visible;
            view.Columns.Add(column);
            return column;
        }

        /// <summary>
        /// A group of (caption, editor, bound field of the account) rows docked on top of the scroll area;
        /// a grid row is given 130 pixels.
        /// </summary>
        private GroupControl Group(string caption, params object[] rows)
        {
            var table = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2 };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 280));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            for (int i = 0; i + 2 < rows.Length; i += 3)
            {
                var edit = (Control)rows[i + 1];
                edit.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                if (edit is GridControl) edit.Height = 130;
                if (rows[i + 2] != null) edit.DataBindings.Add("EditValue", crsErrorSheets, (string)rows[i + 2], true);
                table.Controls.Add(new LabelControl { Text = (string)rows[i], Anchor = AnchorStyles.Left });
                table.Controls.Add(edit);
            }
            var group = new GroupControl { Text = caption, Dock = DockStyle.Top, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
            group.Controls.Add(table);
            return group;
        }
    }
}
