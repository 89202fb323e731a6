using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;

namespace DrasaVex.Client.Main.Controller.UserInterface.ExcelDialogs
{
    /// <summary>
    /// The base of the Excel import dialogs: the Excel file box, two pages (options and preview), and the open,
    /// load and cancel buttons in a layout control. The derived dialogs place and size these in their own
    /// InitializeComponent and add their controls; Load is enabled while canLoad() holds.
    /// </summary>
    public class excelMasterpiceTab : XtraForm
    {
        protected LayoutControl layoutControl1;
        protected LayoutControlGroup layoutControlGroup1;
        protected LayoutControlItem layoutControlItem1, layoutControlItem2, layoutControlItem3, layoutControlItem4, layoutControlItem5;
        protected EmptySpaceItem emptySpaceItem1, emptySpaceItem3;
        protected TabPane Panes;
        protected TabNavigationPage pg1, pg2;
        protected ButtonEdit beExcel;
        protected SimpleButton sbOpenExcel, sbLoad, sbCancel;
        protected Control bnp;

        public excelMasterpiceTab()
        {
            layoutControl1 = new LayoutControl { Dock = DockStyle.Fill };
            layoutControlGroup1 = layoutControl1.Root;
            beExcel = new ButtonEdit();
            beExcel.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Ellipsis));
            sbOpenExcel = new SimpleButton { Text = "Открыть в Excel" };
            sbLoad = new SimpleButton { Text = "Загрузить", DialogResult = DialogResult.Yes };
            sbCancel = new SimpleButton { Text = "Отмена", DialogResult = DialogResult.Cancel };
            pg1 = new TabNavigationPage { Caption = "Параметры" };
            pg2 = new TabNavigationPage { Caption = "Данные" };
            Panes = new TabPane();
            Panes.Pages.Add(pg1);
            Panes.Pages.Add(pg2);
            bnp = new Panel();
            layoutControl1.Controls.Add(Panes);
            layoutControl1.Controls.Add(beExcel);
            layoutControl1.Controls.Add(sbOpenExcel);
            layoutControl1.Controls.Add(sbLoad);
            layoutControl1.Controls.Add(sbCancel);
            layoutControlItem1 = layoutControlGroup1.AddItem("Файл Excel", beExcel);
            layoutControlItem5 = layoutControlGroup1.AddItem("", Panes);
            layoutControlItem2 = layoutControlGroup1.AddItem("", sbOpenExcel);
            layoutControlItem4 = layoutControlGroup1.AddItem("", sbLoad);
            layoutControlItem3 = layoutControlGroup1.AddItem("", sbCancel);
            emptySpaceItem1 = new EmptySpaceItem();
            emptySpaceItem3 = new EmptySpaceItem();
            layoutControlGroup1.Add(emptySpaceItem1);
            layoutControlGroup1.Add(emptySpaceItem3);
            Controls.Add(layoutControl1);
            AcceptButton = sbLoad;
            CancelButton = sbCancel;
            beExcel.ButtonClick += (s, e) => ChooseFile();
            // the derived dialogs' conditions change with their own controls: the buttons follow on every idle turn
            EventHandler idle = (s, e) => RefreshButtons();
            Load += (s, e) => Application.Idle += idle;
            FormClosed += (s, e) => Application.Idle -= idle;
            sbOpenExcel.Click += (s, e) => { if (File.Exists(beExcel.Text)) System.Diagnostics.Process.Start(beExcel.Text); };
        }

        private void ChooseFile()
        {
            using (var dlg = new OpenFileDialog { Filter = "Книги Excel (*.xlsx;*.xls)|*.xlsx;*.xls|Все файлы (*.*)|*.*" })
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    beExcel.Text = dlg.FileName;
        }

        /// <summary>Load and open follow the file box and the derived dialog's conditions.</summary>
        private void RefreshButtons()
        {
            sbOpenExcel.Enabled = File.Exists(beExcel.Text ?? "");
            sbLoad.Enabled = canLoad();
        }

        /// <summary>The Excel file the dialog reads.</summary>
        protected string fileName { get => beExcel.Text; set => beExcel.Text = value; }

        /// <summary>Load follows the derived dialog's conditions at once, not only on the next idle turn.</summary>
        protected void setCanLoad() => sbLoad.Enabled = canLoad();

        /// <summary>Loading needs an existing Excel file; derived dialogs add their own conditions.</summary>
        protected virtual bool canLoad()
        {
            return !string.IsNullOrWhiteSpace(beExcel.Text) && File.Exists(beExcel.Text);
        }
    }
}
