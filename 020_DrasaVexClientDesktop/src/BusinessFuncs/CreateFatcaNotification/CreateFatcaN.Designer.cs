namespace DrasaVex.Client.Desktop.BusinessFuncs.CreateFatcaNotification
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

    public partial class CreateFatcaN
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
            NoticeSign = new BindingSource(components);
            NoticeLics = new BindingSource(components);
            NoticeContacts = new BindingSource(components);
            tabPane1 = new TabPane();
            tabNavigationPage1 = new TabNavigationPage();
            tabNavigationPage2 = new TabNavigationPage();
            tabNavigationPage3 = new TabNavigationPage();
            tabNavigationPage4 = new TabNavigationPage();
            labelControl1 = new LabelControl();
            comboBoxEdit1 = new ComboBoxEdit();
            textEdit1 = new TextEdit();
            sbChoice = new SimpleButton();
            labelControl2 = new LabelControl();
            labelControl3 = new LabelControl();
            labelControl4 = new LabelControl();
            labelControl5 = new LabelControl();
            labelControl6 = new LabelControl();
            labelControl7 = new LabelControl();
            labelControl8 = new LabelControl();
            textEdit10 = new TextEdit();
            textEdit11 = new TextEdit();
            textEdit12 = new TextEdit();
            textEdit13 = new TextEdit();
            textEdit14 = new TextEdit();
            textEdit15 = new TextEdit();
            textEdit17 = new TextEdit();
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
            simpleButton1 = new SimpleButton();
            panelControl1 = new PanelControl();
            labelControl9 = new LabelControl();
            dateEdit1 = new DateEdit();
            labelControl10 = new LabelControl();
            labelControl11 = new LabelControl();
            popupMenu1 = new DevExpress.XtraBars.PopupMenu(components);
            NoticeSign.DataSource = typeof(DrasaVex.Domain.CrsDocument.GroupCreationNotice.NoticeSignerEdit);
            NoticeLics.DataSource = typeof(DrasaVex.Domain.CrsDocument.GroupCreationNotice.NoticeLicEdit);
            NoticeContacts.DataSource = typeof(DrasaVex.Domain.CrsDocument.GroupCreationNotice.NoticeContactEdit);
            ((System.ComponentModel.ISupportInitialize)wizardControl1).BeginInit();
            foreach (System.ComponentModel.ISupportInitialize grid in new[] { gcLic, gcContact, gcPopup }) grid.BeginInit();
            wizardControl1.SuspendLayout();
            SuspendLayout();

            wizardControl1.Dock = DockStyle.Fill;
            wizardControl1.Name = "wizardControl1";
            wizardControl1.Pages.AddRange(new BaseWizardPage[] { welcomeWizardPage1, wpSettings, wpProcess, completionWizardPage1 });
            wizardControl1.SelectedPageChanging += wizardControl1_PageChanging;
            wizardControl1.CustomizeCommandButtons += wizardControl1_CustomizeCommandButtons;
            welcomeWizardPage1.Text = "Создание уведомлений по FATCA";
            welcomeWizardPage1.IntroductionText = "Мастер создаст уведомления по FATCA за YYYY год по данным выбранных документов." +
                "\r\n\r\nНа следующей странице укажите сведения о подписанте, лицензиях, контактных лицах и дату составления уведомлений.";
            wpSettings.Text = "Параметры уведомлений";
            wpSettings.DescriptionText = "Заполните обязательные параметры во всех вкладках";
            wpProcess.Text = "Создание уведомлений";
            completionWizardPage1.Text = "Создание уведомлений завершено";
            completionWizardPage1.FinishText = "Созданные уведомления находятся в комплекте отчетности налогоплательщика.";

            // Taxpayer, report stream and period above the settings tabs.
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
            tabPane1.Pages.AddRange(new NavigationPageBase[] { tabNavigationPage1, tabNavigationPage2, tabNavigationPage3, tabNavigationPage4 });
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
            comboBoxEdit1.Properties.Items.AddRange(new object[] { "Руководитель организации", "Уполномоченный представитель организации" });
            comboBoxEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboBoxEdit1.DataBindings.Add("EditValue", NoticeSign, "Sign", true);
            comboBoxEdit1.KeyDown += comboBoxEdit1_KeyDown;
            var rows = new[]
            {
                new { Label = labelControl1, Text = "Подписант:", Edit = (BaseEdit)comboBoxEdit1, Field = "" },
                new { Label = labelControl2, Text = "Должность:", Edit = (BaseEdit)textEdit10, Field = "Position" },
                new { Label = labelControl3, Text = "Фамилия:", Edit = (BaseEdit)textEdit12, Field = "LastName" },
                new { Label = labelControl4, Text = "Имя:", Edit = (BaseEdit)textEdit11, Field = "FirstName" },
                new { Label = labelControl5, Text = "Отчество:", Edit = (BaseEdit)textEdit17, Field = "MiddleName" },
                new { Label = labelControl6, Text = "ИНН:", Edit = (BaseEdit)textEdit13, Field = "Inn" },
                new { Label = labelControl7, Text = "Телефон:", Edit = (BaseEdit)textEdit15, Field = "Phone" },
                new { Label = labelControl8, Text = "E-mail:", Edit = (BaseEdit)textEdit14, Field = "Email" }
            };
            for (int i = 0; i < rows.Length; i++)
            {
                rows[i].Label.Location = new Point(12, 48 + i * 28);
                rows[i].Label.Text = rows[i].Text;
                rows[i].Edit.SetBounds(220, 45 + i * 28, 400, 20);
                if (rows[i].Field != "") rows[i].Edit.DataBindings.Add("EditValue", NoticeSign, rows[i].Field, true);
                tabNavigationPage1.Controls.Add(rows[i].Label);
                tabNavigationPage1.Controls.Add(rows[i].Edit);
            }
            tabNavigationPage1.Controls.AddRange(new Control[] { sbChoice, textEdit1 });

            // Licences; the type is picked from the popup list of licence kinds.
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
            panelControl1.Dock = DockStyle.Bottom;
            panelControl1.Height = 34;
            simpleButton1.SetBounds(6, 6, 300, 22);
            simpleButton1.Text = "Добавить из справочника должностных лиц...";
            simpleButton1.Click += simpleButton1_Click;
            panelControl1.Controls.Add(simpleButton1);
            tabNavigationPage3.Controls.AddRange(new Control[] { gcContact, panelControl1 });

            // Date of the notifications.
            tabNavigationPage4.Caption = "Дата";
            labelControl9.Location = new Point(12, 16);
            labelControl9.Text = "Дата составления уведомлений:";
            dateEdit1.SetBounds(220, 13, 120, 20);
            dateEdit1.DataBindings.Add("EditValue", NoticeSign, "CreationDate", true);
            labelControl10.Location = new Point(12, 48);
            labelControl10.Text = "Дата указывается в каждом создаваемом уведомлении.";
            labelControl11.Location = new Point(12, 66);
            labelControl11.Text = "По умолчанию - текущая дата.";
            tabNavigationPage4.Controls.AddRange(new Control[] { labelControl9, dateEdit1, labelControl10, labelControl11 });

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
            Name = "CreateFatcaN";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Создание уведомлений по FATCA";
            foreach (System.ComponentModel.ISupportInitialize grid in new[] { gcLic, gcContact, gcPopup }) grid.EndInit();
            ((System.ComponentModel.ISupportInitialize)wizardControl1).EndInit();
            wizardControl1.ResumeLayout(false);
            ResumeLayout(false);
        }

        internal static void SetColumn(GridColumn column, string field, string caption, int index, RepositoryItem edit)
        {
            column.FieldName = field;
            column.Caption = caption;
            column.ColumnEdit = edit;
            column.Visible = true;
            column.VisibleIndex = index;
        }
    }
}
