namespace DrasaVex.Client.Desktop.BusinessFuncs.CreateNewPayerNotification
{
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraBars.Navigation;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraWizard;
    using DrasaVex.Domain.CrsDocument.GroupCreationNotice;
    using static DrasaVex.Client.Desktop.BusinessFuncs.CreateFatcaNotification.CreateFatcaN;

    public partial class CreateNewPayerNotification
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            wizardControl1 = new WizardControl();
            welcomeWizardPage1 = new WelcomeWizardPage();
            wpSettings = new WizardPage();
            wpProcess = new WizardPage();
            completionWizardPage1 = new CompletionWizardPage();
            pictureBox1 = new PictureBox();
            pictureBox2 = new PictureBox();
            pictureBox3 = new PictureBox();
            tp = new LabelControl();
            tp2 = new LabelControl();
            stream = new LabelControl();
            period = new LabelControl();
            logBox = new RichTextBox();
            panPB = new PanelControl();
            progressBar = new ProgressBarControl();
            panCancel = new PanelControl();
            btnCancel = new SimpleButton();
            NoticeSign = new BindingSource(components) { DataSource = typeof(NoticeSignerEdit) };
            NoticeSomeBody = new BindingSource(components) { DataSource = typeof(NoticeForWhomEdit) };
            NoticeLics = new BindingSource(components) { DataSource = typeof(NoticeLicEdit) };
            NoticeContacts = new BindingSource(components) { DataSource = typeof(NoticeContactEdit) };
            tabPane1 = new TabPane();
            tabNavigationPage1 = new TabNavigationPage();
            tabNavigationPage2 = new TabNavigationPage();
            tabNavigationPage3 = new TabNavigationPage();
            tabNavigationPage4 = new TabNavigationPage();
            tabNavigationPage5 = new TabNavigationPage();
            comboBoxEdit1 = new ComboBoxEdit();
            comboBoxEdit2 = new ComboBoxEdit();
            textEdit1 = new TextEdit();
            textEdit2 = new TextEdit();
            sbChoice = new SimpleButton();
            textEdit10 = new TextEdit();
            textEdit11 = new TextEdit();
            textEdit12 = new TextEdit();
            textEdit13 = new TextEdit();
            textEdit14 = new TextEdit();
            textEdit15 = new TextEdit();
            textEdit16 = new TextEdit();
            textEdit17 = new TextEdit();
            beExcel = new ButtonEdit();
            gcLic = new GridControl();
            gvLic = new GridView(gcLic);
            colLicNo = new GridColumn();
            colLicDate = new GridColumn();
            colLicType = new GridColumn();
            colLicTypeCode = new GridColumn();
            repositoryItemTextEdit1 = new RepositoryItemTextEdit();
            repositoryItemDateEdit1 = new RepositoryItemDateEdit();
            repositoryItemPopupContainerEdit1 = new RepositoryItemPopupContainerEdit();
            repositoryItemTextEdit3 = new RepositoryItemTextEdit();
            popupContainerControl1 = new PopupContainerControl();
            gcPopup = new GridControl();
            gvPopup = new GridView(gcPopup);
            gcContact = new GridControl();
            gvContact = new GridView(gcContact);
            colLastName = new GridColumn();
            colFirstName = new GridColumn();
            colMiddleName = new GridColumn();
            colPhone = new GridColumn();
            colEmail = new GridColumn();
            repositoryItemTextEdit2 = new RepositoryItemTextEdit();
            dateEdit1 = new DateEdit();
            buttonEdit1 = new ButtonEdit();
            textEdit20 = new TextEdit();
            searchLookUpEdit1 = new SearchLookUpEdit();
            searchLookUpEdit1View = new GridView();
            textEdit22 = new TextEdit();
            popupContainerEdit1 = new PopupContainerEdit();
            popupContainerControl2 = new PopupContainerControl();
            textEdit18 = new TextEdit();
            searchLookUpEdit2 = new SearchLookUpEdit();
            searchLookUpEdit2View = new GridView();
            textEdit19 = new TextEdit();
            textEdit21 = new TextEdit();
            textEdit23 = new TextEdit();
            textEdit24 = new TextEdit();
            textEdit26 = new TextEdit();
            textEdit25 = new TextEdit();
            simpleButton1 = new SimpleButton();
            popupMenu1 = new DevExpress.XtraBars.PopupMenu(components);
            ((System.ComponentModel.ISupportInitialize)wizardControl1).BeginInit();
            foreach (System.ComponentModel.ISupportInitialize grid in new[] { gcLic, gcContact, gcPopup }) grid.BeginInit();
            wizardControl1.SuspendLayout();
            SuspendLayout();

            wizardControl1.Dock = DockStyle.Fill;
            wizardControl1.Name = "wizardControl1";
            wizardControl1.Pages.AddRange(new BaseWizardPage[] { welcomeWizardPage1, wpSettings, wpProcess, completionWizardPage1 });
            wizardControl1.SelectedPageChanging += wizardControl1_SelectedPageChanging;
            wizardControl1.CustomizeCommandButtons += wizardControl1_CustomizeCommandButtons;
            welcomeWizardPage1.Text = "Создание Уведомлений (КНД 1114702)";
            welcomeWizardPage1.IntroductionText = "Мастер создаст Уведомления (КНД 1114702) за YYYY год по строкам выбранного Excel-файла." +
                "\r\n\r\nНа следующей странице укажите Excel-файл, сведения о подписанте, лицензиях, контактных лицах и дату составления уведомлений.";
            wpSettings.Text = "Параметры уведомлений";
            wpSettings.DescriptionText = "Заполните обязательные параметры во всех вкладках";
            wpProcess.Text = "Создание уведомлений";
            completionWizardPage1.Text = "Создание уведомлений завершено";
            completionWizardPage1.FinishText = "Созданные уведомления находятся в комплекте отчетности налогоплательщика.";

            pictureBox1.SetBounds(8, 8, 16, 16);
            pictureBox2.SetBounds(8, 44, 16, 16);
            pictureBox3.SetBounds(8, 62, 16, 16);
            tp.Location = new Point(30, 8);
            tp.Text = "Налогоплательщик:";
            tp2.SetBounds(140, 8, 500, 32);
            tp2.AutoSizeMode = LabelAutoSizeMode.None;
            stream.Location = new Point(30, 44);
            period.Location = new Point(30, 62);
            tabPane1.SetBounds(0, 84, 660, 330);
            tabPane1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabPane1.Pages.AddRange(new NavigationPageBase[] { tabNavigationPage1, tabNavigationPage2, tabNavigationPage3, tabNavigationPage4, tabNavigationPage5 });
            tabPane1.SelectedPage = tabNavigationPage1;
            wpSettings.Controls.AddRange(new Control[] { pictureBox1, pictureBox2, pictureBox3, tp, tp2, stream, period, tabPane1 });

            // Signer.
            tabNavigationPage1.Caption = "Подписант";
            sbChoice.SetBounds(12, 12, 200, 22);
            sbChoice.Text = "Выбрать должностное лицо...";
            sbChoice.Click += sbChoice_Click;
            textEdit1.SetBounds(220, 13, 400, 20);
            textEdit1.Properties.ReadOnly = true;
            textEdit1.DataBindings.Add("EditValue", NoticeSign, "Emp", true);
            comboBoxEdit1.Name = "comboBoxEdit1";
            comboBoxEdit1.Properties.Items.AddRange(new object[] { "Руководитель организации", "Уполномоченный представитель организации" });
            comboBoxEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboBoxEdit1.KeyDown += comboBoxEdit1_KeyDown;
            AddRows(tabNavigationPage1, NoticeSign, 45, new object[]
            {
                "Подписант:", comboBoxEdit1, "Sign", "Должность:", textEdit10, "Position", "Фамилия:", textEdit12, "LastName",
                "Имя:", textEdit11, "FirstName", "Отчество:", textEdit17, "MiddleName", "ИНН:", textEdit13, "Inn",
                "Телефон:", textEdit15, "Phone", "E-mail:", textEdit14, "Email"
            });
            tabNavigationPage1.Controls.AddRange(new Control[] { sbChoice, textEdit1 });

            // Excel file, on whose behalf the notifications are made, date.
            tabNavigationPage4.Caption = "Файл и дата";
            beExcel.KeyDown += beExcel_KeyDown;
            beExcel.ButtonClick += beExcel_ButtonClick;
            beExcel.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboBoxEdit2.Name = "comboBoxEdit2";
            comboBoxEdit2.Properties.Items.AddRange(new object[] { "от собственного имени", "от имени другого лица" });
            comboBoxEdit2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboBoxEdit2.KeyDown += comboBoxEdit1_KeyDown;
            textEdit2.Properties.ReadOnly = true;
            AddRows(tabNavigationPage4, NoticeSign, 13, new object[]
            {
                "Excel-файл с данными:", beExcel, null, "Уведомление представляется:", comboBoxEdit2, "For", "Код:", textEdit2, "ForCode",
                "Дата составления:", dateEdit1, "CreationDate", "Дополнительные сведения:", textEdit16, "AddInfo"
            });

            // The party the notifications are made for.
            tabNavigationPage5.Caption = "Представляемое лицо";
            buttonEdit1.ButtonClick += buttonEdit1_ButtonClick;
            buttonEdit1.KeyDown += buttonEdit1_KeyDown;
            searchLookUpEdit1.Properties.View = searchLookUpEdit1View;
            searchLookUpEdit1.KeyDown += searchLookUpEdit1_KeyDown;
            textEdit22.Properties.ReadOnly = true;
            popupContainerEdit1.Properties.PopupControl = popupContainerControl2;
            popupContainerEdit1.QueryPopUp += popupContainerEdit1_BeforePopup;
            popupContainerEdit1.KeyDown += buttonEdit2_KeyDown;
            AddRows(tabNavigationPage5, NoticeSomeBody, 13, new object[]
            {
                "GIIN:", buttonEdit1, "Giin", "Наименование:", textEdit20, "Name", "Страна:", searchLookUpEdit1, "Country",
                "Код страны:", textEdit22, "CountryCode", "Адрес:", popupContainerEdit1, "Address"
            });
            searchLookUpEdit2.Properties.View = searchLookUpEdit2View;
            searchLookUpEdit2.KeyDown += searchLookUpEdit2_KeyDown;
            popupContainerControl2.Size = new Size(420, 270);
            AddRows(popupContainerControl2, null, 8, new object[]
            {
                "Индекс:", textEdit18, null, "Регион:", searchLookUpEdit2, null, "Район:", textEdit19, null, "Город:", textEdit21, null,
                "Населенный пункт:", textEdit23, null, "Улица:", textEdit24, null, "Дом:", textEdit26, null, "Квартира:", textEdit25, null
            });
            simpleButton1.SetBounds(310, 238, 100, 24);
            simpleButton1.Text = "OK";
            simpleButton1.Click += simpleButton1_Click;
            popupContainerControl2.Controls.Add(simpleButton1);
            tabNavigationPage5.Controls.Add(popupContainerControl2);

            // Licences.
            tabNavigationPage2.Caption = "Лицензии";
            gcLic.Dock = DockStyle.Fill;
            gcLic.DataSource = NoticeLics;
            gcLic.MainView = gvLic;
            gcLic.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemTextEdit1, repositoryItemDateEdit1, repositoryItemPopupContainerEdit1, repositoryItemTextEdit3 });
            gvLic.Name = "gvLic";
            gvLic.Columns.AddRange(new[] { colLicNo, colLicDate, colLicType, colLicTypeCode });
            SetColumn(colLicNo, "LicNo", "Номер лицензии", 0, repositoryItemTextEdit1);
            SetColumn(colLicDate, "LicDate", "Дата выдачи", 1, repositoryItemDateEdit1);
            SetColumn(colLicType, "LicType", "Вид лицензии", 2, repositoryItemPopupContainerEdit1);
            SetColumn(colLicTypeCode, "LicTypeCode", "Код", 3, repositoryItemTextEdit3);
            colLicTypeCode.OptionsColumn.AllowEdit = false;
            gvLic.CustomDrawColumnHeader += gvLic_CustomDrawColumnHeader;
            gvLic.MouseUp += gvLic_MouseUp;
            gvLic.KeyDown += gvLic_KeyDown;
            repositoryItemTextEdit1.BeforeShowMenu += repositoryItemTextEdit1_BeforeShowMenu;
            repositoryItemDateEdit1.BeforeShowMenu += repositoryItemDateEdit1_BeforeShowMenu;
            repositoryItemPopupContainerEdit1.PopupControl = popupContainerControl1;
            repositoryItemPopupContainerEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            repositoryItemTextEdit3.ReadOnly = true;
            popupContainerControl1.Size = new Size(420, 220);
            popupContainerControl1.Controls.Add(gcPopup);
            gcPopup.Dock = DockStyle.Fill;
            gcPopup.MainView = gvPopup;
            gvPopup.OptionsBehavior.Editable = false;
            gvPopup.RowClick += gvPopup_RowClick;
            tabNavigationPage2.Controls.AddRange(new Control[] { gcLic, popupContainerControl1 });

            // Contact persons.
            tabNavigationPage3.Caption = "Контактные лица";
            gcContact.Dock = DockStyle.Fill;
            gcContact.DataSource = NoticeContacts;
            gcContact.MainView = gvContact;
            gcContact.RepositoryItems.Add(repositoryItemTextEdit2);
            gvContact.Name = "gvContact";
            gvContact.Columns.AddRange(new[] { colLastName, colFirstName, colMiddleName, colPhone, colEmail });
            SetColumn(colLastName, "LastName", "Фамилия", 0, repositoryItemTextEdit2);
            SetColumn(colFirstName, "FirstName", "Имя", 1, repositoryItemTextEdit2);
            SetColumn(colMiddleName, "MiddleName", "Отчество", 2, repositoryItemTextEdit2);
            SetColumn(colPhone, "Phone", "Телефон", 3, repositoryItemTextEdit2);
            SetColumn(colEmail, "Email", "E-mail", 4, repositoryItemTextEdit2);
            gvContact.CustomDrawColumnHeader += gvLic_CustomDrawColumnHeader;
            gvContact.MouseUp += gvLic_MouseUp;
            repositoryItemTextEdit2.BeforeShowMenu += repositoryItemTextEdit2_BeforeShowMenu;
            tabNavigationPage3.Controls.Add(gcContact);

            // Process log, progress and cancel.
            logBox.Dock = DockStyle.Fill;
            logBox.ReadOnly = true;
            panPB.Dock = DockStyle.Bottom;
            panPB.Height = 30;
            panPB.Visible = false;
            progressBar.Dock = DockStyle.Fill;
            panPB.Controls.Add(progressBar);
            panCancel.Dock = DockStyle.Bottom;
            panCancel.Height = 34;
            panCancel.Visible = false;
            btnCancel.SetBounds(6, 6, 300, 22);
            btnCancel.Text = "Прервать создание уведомлений";
            btnCancel.Click += btnCancel_Click;
            panCancel.Controls.Add(btnCancel);
            wpProcess.Controls.AddRange(new Control[] { logBox, panPB, panCancel });

            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(700, 560);
            Controls.Add(wizardControl1);
            Name = "CreateNewPayerNotification";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Создание Уведомлений (КНД 1114702)";
            foreach (System.ComponentModel.ISupportInitialize grid in new[] { gcLic, gcContact, gcPopup }) grid.EndInit();
            ((System.ComponentModel.ISupportInitialize)wizardControl1).EndInit();
            wizardControl1.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Lays out (caption, editor, bound field) triples one per row from top; a null field is not bound.
        /// </summary>
        private static void AddRows(Control parent, BindingSource source, int top, object[] rows)
        {
            for (int i = 0; i < rows.Length / 3; i++)
            {
                var edit = (BaseEdit)rows[i * 3 + 1];
                parent.Controls.Add(new LabelControl { Location = new Point(12, top + 3 + i * 28), Text = (string)rows[i * 3] });
                edit.SetBounds(220, top + i * 28, parent is PopupContainerControl ? 190 : 400, 20);
                if (rows[i * 3 + 2] != null) edit.DataBindings.Add("EditValue", source, (string)rows[i * 3 + 2], true);
                parent.Controls.Add(edit);
            }
        }
    }
}
