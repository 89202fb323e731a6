/*
 * Configures a tabbed dialog for loading data from an Excel workbook. The user picks a sheet, a
 * start row and column, an optional last row and whether existing document data is cleared first,
 * and sets one separator character per Excel column in a grid. On Load the sheet list is filled
 * from ds.descXlBooks and the grid from the first entry of ds.colSeparators. Control changes call
 * the inherited setCanLoad, and canLoad is overridden to add this tab's own checks. Clicking
 * sbLoad writes the choices back into the shared DialogSetting through optionsToDS, while
 * toOptions and fromOptions convert the controls to and from an Options object that is saved to or
 * read from an XML file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

using Microsoft.Practices.ObjectBuilder2;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using System.IO;
using DrasaVex.Client.Exchange.Excel;

namespace DrasaVex.Client.Main.Controller.UserInterface.Excel
{
    public class MasterBookTabbed : UserInterface.ExcelDialogs.excelMasterpiceTab {
        /// <summary>
        /// Default file name and extension offered when saving options; dialogDefExt is the
        /// matching filter pattern used by dialogFilter.
        /// </summary>
        private const string defFname = "Параметры загрузки";
        private const string defExt="b2n";
        private const string dialogDefExt="*.b2n";

        /// <summary>
        /// Shared settings object, set only by the DialogSetting constructor; the parameterless
        /// constructor leaves it null.
        /// </summary>
        protected DialogSetting ds = null;
        /// <summary>
        /// Created only by the DialogSetting constructor outside design mode; setCodeSplitters
        /// clears and refills it and binds it to Grid.
        /// </summary>
        protected readonly IList<CS> lstCS = null;

        private System.ComponentModel.IContainer components = null;
        protected DevExpress.XtraEditors.LabelControl labelControl1;
        protected DevExpress.XtraEditors.ComboBoxEdit xlSheets;
        protected DevExpress.XtraEditors.GroupControl gcBeforeLoadData;
        protected DevExpress.XtraEditors.CheckEdit rbNoClear;
        protected DevExpress.XtraEditors.CheckEdit rbClear;
        protected DevExpress.XtraEditors.SpinEdit seRowNo;
        protected DevExpress.XtraGrid.GridControl Grid;
        protected DevExpress.XtraGrid.Views.Grid.GridView View;
        protected DevExpress.XtraGrid.Columns.GridColumn gcColumn;
        protected DevExpress.XtraGrid.Columns.GridColumn gcSeparator;
        protected DevExpress.XtraEditors.LabelControl labelControl4;
        protected DevExpress.XtraEditors.GroupControl gcLoadTo;
        protected DevExpress.XtraEditors.SpinEdit seLastLine;
        protected DevExpress.XtraEditors.CheckEdit ceLoadAll;
        protected DevExpress.XtraEditors.CheckEdit ceLoadRowNo;
        protected DevExpress.XtraGrid.Columns.GridColumn gcName;
        protected DevExpress.Utils.Behaviors.BehaviorManager behaviorManager1;
        protected DevExpress.XtraEditors.SimpleButton btOptionsSave;
        protected DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        protected DevExpress.XtraEditors.SimpleButton btOptionsLoad;
        protected DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        protected DevExpress.XtraEditors.LabelControl labelControl3;
        protected DevExpress.XtraEditors.LabelControl labelControl2;
        protected System.Windows.Forms.ComboBox ddColumns;

        protected override bool canLoad()
        {
            // Loading needs a selected sheet, a start row above zero, a start column and one of
            // the two clear/no-clear choices; only then is the base check consulted.
            if(xlSheets.SelectedIndex>-1 && seRowNo.Value> 0 && ddColumns.SelectedIndex>=0 &&  (rbNoClear.Checked|| rbClear.Checked) )
                return base.canLoad();
            return false;
        }

        public MasterBookTabbed()
        {
            InitializeComponent();
        }
        public MasterBookTabbed(DialogSetting DS)
        {
            InitializeComponent();

            this.ds = DS;

            // In design mode the owner form and lstCS are not set up, so lstCS stays null.
            if (this.DesignMode) return;

            this.Owner=(Form)this.ds.OwnerForm;

            lstCS = new List<CS>();
        }

        private void xlSheets_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no sheet selected the descriptor lookup is skipped and only the load state is
            // refreshed.
            if (xlSheets.SelectedIndex < 0) { setCanLoad(); return; }
            // The combo index maps straight onto ds.descXlBooks because Load adds the names in
            // that list's order.
            sheetDescriptor S = ds.descXlBooks[xlSheets.SelectedIndex];

            this.seRowNo.Value = S.startRowNo;
            int idx = ddColumns.Items.IndexOf(S.startColumn.ToString());
            // The descriptor's start column is matched against the A–Z items, e.g. 'C' gives index
            // 2; a letter not in the list falls back to A, or to no selection if the list is
            // empty.
            ddColumns.SelectedIndex = (idx >= 0 ? idx : (ddColumns.Items.Count > 0 ? 0 : -1));

            setCanLoad();
        }
        /// <summary>
        /// A new start row also raises the last-row minimum through assignLastRovNo before the load
        /// state is re-evaluated.
        /// </summary>
        private void seRowNo_EditValueChanged(object sender, EventArgs e) { assignLastRovNo(); setCanLoad(); }
        private void rbClear_CheckedChanged(object sender, EventArgs e) {setCanLoad();}
        private void BookTabbed_Load(object sender, EventArgs e)
        {
            if (this.DesignMode) return;

            this.sbOpenExcel.Enabled = false;
            this.sbLoad.Enabled = false;

            // Both clear options are unchecked so a choice must be made, unless setRbClearChecked
            // at the end of Load checks rbClear.
            rbClear.Checked = false;
            rbNoClear.Checked = false;
                        
            xlSheets.Properties.Items.Clear();
            ds.descXlBooks.Select(s => s.Name).ForEach(s => xlSheets.Properties.Items.Add(s));

            // Shows between one and five rows, e.g. 0 sheets gives 1, 3 gives 3, 8 gives 5.
            xlSheets.Properties.DropDownRows = (xlSheets.Properties.Items.Count == 0 ? 1 : (xlSheets.Properties.Items.Count < 5 ? xlSheets.Properties.Items.Count : 5));
            // Selecting index 0 raises xlSheets_SelectedIndexChanged, which copies the first
            // descriptor's start row and column into the controls.
            xlSheets.SelectedIndex = (xlSheets.Properties.Items.Count > 0 ? 0 : -1);

            fileName = ds.xlFileName;
            fileName = ds.xlFileName;
            // Fills the separator grid from the first dictionary entry.
            setCodeSplitters(0);
            // ceLoadAll shares radio group 800 with ceLoadRowNo, so checking it unchecks
            // ceLoadRowNo and assignLastRovNo disables seLastLine.
            this.ceLoadAll.Checked=true;
            setRbClearChecked("");

        }
        protected void setRbClearChecked(string keyRow="")
        {
            // rbClear is checked when ds.isPartEmpty reports true for the given key row; otherwise
            // it is left unchecked.
            this.rbClear.Checked = ds.isPartEmpty(keyRow);
        }
        private void sbLoad_Click(object sender, EventArgs e) { this.optionsToDS(); }
        /// <summary>
        /// idx is a position in ds.colSeparators' enumeration order; a negative idx leaves the grid
        /// empty.
        /// </summary>
        protected void setCodeSplitters(int idx)
        {
            lstCS.Clear();

            if (0 <= idx)
            {
                IList<ColumnVSeparatorDesc> spl = System.Linq.Enumerable.First(System.Linq.Enumerable.Skip(ds.colSeparators, idx)).Value;

                spl.ForEach(_cs => lstCS.Add(new CS(_cs.ColumnXL,_cs.ColumnName,_cs.Separator)));
            }           
            // An empty list binds null, so the grid shows no rows and later reads of
            // Grid.DataSource see null.
            Grid.DataSource = (lstCS.Any() == false ? null : lstCS);
        }
        //протоколы по Save/load options----------------------------------------
        protected void optionsToDS()
        {
            // The selected sheet becomes the only descriptor; a last row of 0 stands for loading
            // to the end, and the start column is the first character of the chosen letter.
            ds.xlFileName = this.beExcel.Text;
            ds.clearPart = rbClear.Checked;
            ds.descXlBooks = new List<sheetDescriptor>() { new sheetDescriptor((string)xlSheets.Properties.Items[xlSheets.SelectedIndex], ddColumns.Text.First(), (int)seRowNo.Value, (ceLoadRowNo.Checked? (int)seLastLine.Value : 0), null) };

            var lst = Grid.DataSource as IList<CS>;

            // The separators become a one-entry dictionary under a fixed key; a null grid source
            // gives an empty list.
            ds.colSeparators = 
                 new Dictionary<string, IList<ColumnVSeparatorDesc>>() 
                 { {  "000000000000",
                        (IList<ColumnVSeparatorDesc>)
                            (null == lst ?
                                    Enumerable.Empty<ColumnVSeparatorDesc>() ://REM тут форма 0-длинны может появиться а н его источника  
                                    Enumerable.Select<CS, ColumnVSeparatorDesc>(Grid.DataSource as System.Collections.Generic.IList<CS>, s =>
                                                        new ColumnVSeparatorDesc()
                                                        {
                                                            ColumnXL = s.referenceXL,
                                                            ColumnName = s.colName,
                                                            Separator = s.separator
                                                        }
                                                    )
                            ).ToList() }
                };
        }
        protected Options toOptions()
        {
            // No selected sheet gives an empty name, no selected column gives "A", and choosing to
            // load to the end stores lastRowNo as 0.
            Options O = new Options()
            {
                sheetName = (this.xlSheets.SelectedIndex >= 0 ? (string)this.xlSheets.Properties.Items[this.xlSheets.SelectedIndex] : string.Empty),
                firstRowNo = (int)this.seRowNo.Value,
                firstColumnLetter = (ddColumns.SelectedIndex>=0?ddColumns.Items[ddColumns.SelectedIndex]:"A")+string.Empty,
                lastRowNo = (int)(this.ceLoadRowNo.Checked?this.seLastLine.Value:0),
                clear = rbClear.Checked
            };
            
            var lst = Grid.DataSource as IList<CS>;
            // Grid rows are copied into the separator list of the Options object.
            if (null != lst)
                lst.Select(s => new ColumnVSeparatorDesc() { ColumnXL = s.referenceXL, ColumnName = s.colName, Separator = s.separator }).ForEach((cs) => O.separators.Add(cs));
            
            return O;
        }
        protected void fromOptions(Options o)
        {
            // With more than one sheet the saved name is looked up, and a name not found gives -1,
            // which clears the selection; with one sheet or none, index 0 is set.
            if (1 < xlSheets.Properties.Items.Count)//REM  принимаю по умолчанию, там где нет листов Count=0
            {
                var idx = this.xlSheets.Properties.Items.IndexOf(o.sheetName);
                this.xlSheets.SelectedIndex = idx;
            }
            else
                this.xlSheets.SelectedIndex = 0;

            // A positive last row selects loading up to that row, and only then is seLastLine
            // given the value.
            this.ceLoadRowNo.Checked = o.lastRowNo > 0;
            if (this.ceLoadRowNo.Checked)this.seLastLine.Value= (decimal)o.lastRowNo;
            this.seRowNo.Value=(decimal)o.firstRowNo;
            // Only the first character of the stored letter is used; an empty value becomes "A".
            ddColumns.Text = String.IsNullOrEmpty(o.firstColumnLetter) ? "A" :o.firstColumnLetter.First().ToString();
            rbClear.Checked = o.clear;

            IList < CS > lst=new List<CS>();
            o.separators.ForEach(csd => lst.Add(new CS(csd.ColumnXL,csd.ColumnName,csd.Separator)));
            // The grid gets a new list instead of lstCS, so later reads go through
            // Grid.DataSource.
            Grid.DataSource = lst;
        }
        //обработки по грид - Grid  для разделителей
        private void View_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (!(this.DesignMode))
            {
                // A space in the separator column is shown as a word, since a blank cell would
                // look empty.
                if (string.Equals("separator", e.Column.FieldName, StringComparison.CurrentCultureIgnoreCase) && ' ' == (char)e.CellValue)
                    e.DisplayText = "пробел";
            }
        }
        private void View_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            // Only a one-character entry is accepted, matching the char separator property: ";"
            // passes, "" or ";;" fails.
            if (!(this.DesignMode)) if (null != e) e.Valid = (1 == e.Value.ToString().Length);
        }
        private void tabPane1_SelectedPageIndexChanged(object sender, EventArgs e)
        { if (pg2.Equals(Panes.SelectedPage) && !(this.DesignMode)) this.Grid.Focus(); }
        private void ceLoadRowNo_CheckedChanged(object sender, EventArgs e){ assignLastRovNo(); }
        private void assignLastRovNo()
        {
            // seLastLine is enabled only when loading up to a row number is chosen.
            this.seLastLine.Enabled = ceLoadRowNo.Checked;
            if(false==this.seLastLine.Enabled)return;

            int iF = (int)seRowNo.Value;
            // The last row may not go below the start row, e.g. start row 10 makes 10 the minimum;
            // it is only updated while enabled.
            this.seLastLine.Properties.MinValue = iF;
        }

        //взаимодействие с файловой системой  ----------------------------------------------------
        protected virtual bool optionsTofile(string fileName)
        {
            // True only if serialization finishes; any exception is swallowed and the result stays
            // false.
            bool iR = false;
            try
            {
                XmlSerializer sz = new XmlSerializer(typeof(Options));

                // FileMode.Create overwrites an existing file.
                using (var sf = new FileStream(fileName, FileMode.Create))
                {
                    sz.Serialize(sf, toOptions());
                }
                iR = true;
            }
            catch (Exception)
            { }
            return iR;
        }
        protected virtual bool optionsFromFile(string fileName)
        {
            bool iR = false;
            try
            {
                using (var sf = new FileStream(fileName, FileMode.Open))
                {
                    XmlSerializer deser = new XmlSerializer(typeof(Options));
                    // A result that is not Options becomes null, fromOptions then throws, and the
                    // catch returns false.
                    Options o = deser.Deserialize(sf) as Options;

                    this.fromOptions(o);
                    iR = true;
                }
            }
            catch (Exception)
            { }
            return iR;
        }
        private void btOptions0_Click(object sender, EventArgs e)
        {
            // The suggested file name is the selected sheet's name, or defFname when none is
            // selected, plus the extension.
            string tn = (this.xlSheets.SelectedIndex >= 0 ? (string)this.xlSheets.Properties.Items[this.xlSheets.SelectedIndex] : string.Empty);
            tn = (string.IsNullOrEmpty(tn)? defFname : tn) + '.' + defExt;
            
            SaveFileDialog sf = new SaveFileDialog() { FileName = tn, DefaultExt = defExt, Filter = dialogFilter,AddExtension=true, CheckFileExists = false, CheckPathExists = true };
            DialogResult dr = sf.ShowDialog();
            if (DialogResult.OK == dr)
            {
                tn = sf.FileName;
                if (Path.GetExtension(string.IsNullOrEmpty(tn) ? string.Empty : tn).Replace(".", "").Trim().Length == 0) tn += defExt;
                // A failed write is reported in an error box naming the file.
                if(false == optionsTofile(tn))
                    errorMSG(string.Format("Ошибка сохранения параметров загрузки в файл \n {0}", tn));
            }
        }       
        #region UserMessages
        private void errorMSG(string msg)
        {
            DevExpress.XtraEditors.XtraMessageBox.Show(msg,"Ошибка" , MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        #endregion

        private void btOptionsLoad_Click(object sender, EventArgs e)
        {
            OpenFileDialog of = new OpenFileDialog() { Multiselect=false ,AddExtension=true, Filter = dialogFilter, DefaultExt = defExt };

            DialogResult dr = of.ShowDialog(); 
            if (DialogResult.OK == dr)
            {
                // A file that cannot be read or applied is reported the same way.
                if (false == optionsFromFile(of.FileName))
                    errorMSG(string.Format("Ошибка чтения файла параметров загрузки \n {0}", of.FileName));
            }
        }

        /// <summary>
        /// Row type bound to the separator grid; its property names match the grid columns'
        /// FieldName values, so renaming them breaks the binding.
        /// </summary>
        protected class CS
        {
            public string referenceXL { set; get; }
            public string colName { set; get; }
            public char separator { set; get; }
            public CS(string rf, string n, char s) { referenceXL = rf; separator = s; colName = n; }
        }

        /// <summary>
        /// Builds a two-entry filter: the options pattern, then all files.
        /// </summary>
        private string dialogFilter { get { return string.Format("настройки загрузки ( {0} )|{1}|все файлы (*.*)|*.*",dialogDefExt,dialogDefExt); } }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires their events. rbClear and rbNoClear share radio group 666,
        /// ceLoadAll and ceLoadRowNo share group 800, both spin editors range from 1 to 1000000,
        /// and ddColumns offers A to Z.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MasterBookTabbed));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.xlSheets = new DevExpress.XtraEditors.ComboBoxEdit();
            this.seRowNo = new DevExpress.XtraEditors.SpinEdit();
            this.gcBeforeLoadData = new DevExpress.XtraEditors.GroupControl();
            this.rbNoClear = new DevExpress.XtraEditors.CheckEdit();
            this.rbClear = new DevExpress.XtraEditors.CheckEdit();
            this.Grid = new DevExpress.XtraGrid.GridControl();
            this.View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcSeparator = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.gcLoadTo = new DevExpress.XtraEditors.GroupControl();
            this.seLastLine = new DevExpress.XtraEditors.SpinEdit();
            this.ceLoadAll = new DevExpress.XtraEditors.CheckEdit();
            this.ceLoadRowNo = new DevExpress.XtraEditors.CheckEdit();
            this.behaviorManager1 = new DevExpress.Utils.Behaviors.BehaviorManager(this.components);
            this.btOptionsSave = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.btOptionsLoad = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.ddColumns = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.beExcel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Panes)).BeginInit();
            this.Panes.SuspendLayout();
            this.pg1.SuspendLayout();
            this.pg2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xlSheets.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seRowNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcBeforeLoadData)).BeginInit();
            this.gcBeforeLoadData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbNoClear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbClear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcLoadTo)).BeginInit();
            this.gcLoadTo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seLastLine.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceLoadAll.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceLoadRowNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.btOptionsSave);
            this.layoutControl1.Controls.Add(this.btOptionsLoad);
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(335, 99, 858, 676);
            this.layoutControl1.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl1.Size = new System.Drawing.Size(807, 407);
            this.layoutControl1.Controls.SetChildIndex(this.btOptionsLoad, 0);
            this.layoutControl1.Controls.SetChildIndex(this.btOptionsSave, 0);
            this.layoutControl1.Controls.SetChildIndex(this.sbLoad, 0);
            this.layoutControl1.Controls.SetChildIndex(this.sbCancel, 0);
            this.layoutControl1.Controls.SetChildIndex(this.sbOpenExcel, 0);
            this.layoutControl1.Controls.SetChildIndex(this.beExcel, 0);
            this.layoutControl1.Controls.SetChildIndex(this.Panes, 0);
            // 
            // beExcel
            // 
            this.beExcel.Size = new System.Drawing.Size(783, 20);
            this.beExcel.TabIndex = 1;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem6,
            this.layoutControlItem7});
            this.layoutControlGroup1.Size = new System.Drawing.Size(807, 407);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Location = new System.Drawing.Point(658, 309);
            this.layoutControlItem2.Size = new System.Drawing.Size(129, 26);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Default;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Location = new System.Drawing.Point(658, 361);
            this.layoutControlItem3.Size = new System.Drawing.Size(129, 26);
            this.layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Default;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Location = new System.Drawing.Point(658, 335);
            this.layoutControlItem4.Size = new System.Drawing.Size(129, 26);
            this.layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Default;
            // 
            // sbOpenExcel
            // 
            this.sbOpenExcel.Location = new System.Drawing.Point(670, 321);
            this.sbOpenExcel.Size = new System.Drawing.Size(125, 22);
            this.sbOpenExcel.TabIndex = 6;
            // 
            // sbCancel
            // 
            this.sbCancel.Location = new System.Drawing.Point(670, 373);
            this.sbCancel.Size = new System.Drawing.Size(125, 22);
            this.sbCancel.TabIndex = 70;
            // 
            // sbLoad
            // 
            this.sbLoad.Location = new System.Drawing.Point(670, 347);
            this.sbLoad.Size = new System.Drawing.Size(125, 22);
            this.sbLoad.TabIndex = 60;
            this.sbLoad.Click += new System.EventHandler(this.sbLoad_Click);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Size = new System.Drawing.Size(787, 40);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.Location = new System.Drawing.Point(658, 40);
            this.emptySpaceItem3.MinSize = new System.Drawing.Size(10, 10);
            this.emptySpaceItem3.Size = new System.Drawing.Size(129, 269);
            this.emptySpaceItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Default;
            // 
            // Panes
            // 
            this.Panes.RegularSize = new System.Drawing.Size(654, 317);
            this.Panes.Size = new System.Drawing.Size(654, 317);
            this.Panes.SelectedPageIndexChanged += new System.EventHandler(this.tabPane1_SelectedPageIndexChanged);
            // 
            // pg1
            // 
            this.pg1.Caption = "Параметры загрузки";
            this.pg1.Controls.Add(this.ddColumns);
            this.pg1.Controls.Add(this.labelControl3);
            this.pg1.Controls.Add(this.gcLoadTo);
            this.pg1.Controls.Add(this.gcBeforeLoadData);
            this.pg1.Controls.Add(this.seRowNo);
            this.pg1.Controls.Add(this.xlSheets);
            this.pg1.Controls.Add(this.labelControl2);
            this.pg1.Controls.Add(this.labelControl1);
            this.pg1.Size = new System.Drawing.Size(636, 272);
            // 
            // pg2
            // 
            this.pg2.Caption = "Разделители данных";
            this.pg2.Controls.Add(this.labelControl4);
            this.pg2.Controls.Add(this.Grid);
            this.pg2.Size = new System.Drawing.Size(636, 272);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Size = new System.Drawing.Size(658, 321);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.Location = new System.Drawing.Point(258, 361);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(10, 10);
            this.emptySpaceItem1.Size = new System.Drawing.Size(400, 26);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(22, 20);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(144, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Данные загрузить из листа:";
            // 
            // xlSheets
            // 
            this.xlSheets.Location = new System.Drawing.Point(269, 17);
            this.xlSheets.Name = "xlSheets";
            this.xlSheets.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.xlSheets.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.xlSheets.Size = new System.Drawing.Size(334, 20);
            this.xlSheets.TabIndex = 10;
            this.xlSheets.SelectedIndexChanged += new System.EventHandler(this.xlSheets_SelectedIndexChanged);
            // 
            // seRowNo
            // 
            this.seRowNo.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seRowNo.Location = new System.Drawing.Point(269, 43);
            this.seRowNo.Name = "seRowNo";
            this.seRowNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seRowNo.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.seRowNo.Properties.IsFloatValue = false;
            this.seRowNo.Properties.Mask.EditMask = "N00";
            this.seRowNo.Properties.MaxValue = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.seRowNo.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seRowNo.Size = new System.Drawing.Size(60, 20);
            this.seRowNo.TabIndex = 11;
            this.seRowNo.EditValueChanged += new System.EventHandler(this.seRowNo_EditValueChanged);
            // 
            // gcBeforeLoadData
            // 
            this.gcBeforeLoadData.CaptionLocation = DevExpress.Utils.Locations.Top;
            this.gcBeforeLoadData.Controls.Add(this.rbNoClear);
            this.gcBeforeLoadData.Controls.Add(this.rbClear);
            this.gcBeforeLoadData.Location = new System.Drawing.Point(269, 72);
            this.gcBeforeLoadData.Name = "gcBeforeLoadData";
            this.gcBeforeLoadData.Size = new System.Drawing.Size(334, 85);
            this.gcBeforeLoadData.TabIndex = 20;
            this.gcBeforeLoadData.Text = "Перед загрузкой, данные, содержащиеся в документе";
            // 
            // rbNoClear
            // 
            this.rbNoClear.Location = new System.Drawing.Point(8, 48);
            this.rbNoClear.Name = "rbNoClear";
            this.rbNoClear.Properties.Caption = "Не очищать. Данные из файла добавить в документ";
            this.rbNoClear.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbNoClear.Properties.RadioGroupIndex = 666;
            this.rbNoClear.Size = new System.Drawing.Size(322, 19);
            this.rbNoClear.TabIndex = 1;
            this.rbNoClear.TabStop = false;
            this.rbNoClear.CheckedChanged += new System.EventHandler(this.rbClear_CheckedChanged);
            // 
            // rbClear
            // 
            this.rbClear.Location = new System.Drawing.Point(8, 23);
            this.rbClear.Name = "rbClear";
            this.rbClear.Properties.Caption = "Очистить";
            this.rbClear.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbClear.Properties.RadioGroupIndex = 666;
            this.rbClear.Size = new System.Drawing.Size(75, 19);
            this.rbClear.TabIndex = 0;
            this.rbClear.TabStop = false;
            this.rbClear.CheckedChanged += new System.EventHandler(this.rbClear_CheckedChanged);
            // 
            // Grid
            // 
            this.Grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Grid.Location = new System.Drawing.Point(3, 43);
            this.Grid.MainView = this.View;
            this.Grid.Name = "Grid";
            this.Grid.Size = new System.Drawing.Size(620, 227);
            this.Grid.TabIndex = 5;
            this.Grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.View});
            // 
            // View
            // 
            this.View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcColumn,
            this.gcName,
            this.gcSeparator});
            this.View.GridControl = this.Grid;
            this.View.Name = "View";
            this.View.OptionsBehavior.EditingMode = DevExpress.XtraGrid.Views.Grid.GridEditingMode.Inplace;
            this.View.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            this.View.OptionsView.ShowGroupPanel = false;
            this.View.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.View_CustomDrawCell);
            this.View.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.View_ValidatingEditor);
            // 
            // gcColumn
            // 
            this.gcColumn.AppearanceCell.Options.UseTextOptions = true;
            this.gcColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcColumn.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gcColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.gcColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcColumn.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gcColumn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gcColumn.Caption = "Колонка Excel";
            this.gcColumn.FieldName = "referenceXL";
            this.gcColumn.Name = "gcColumn";
            this.gcColumn.OptionsColumn.AllowEdit = false;
            this.gcColumn.OptionsColumn.AllowFocus = false;
            this.gcColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gcColumn.OptionsColumn.AllowIncrementalSearch = false;
            this.gcColumn.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gcColumn.OptionsColumn.AllowMove = false;
            this.gcColumn.OptionsColumn.AllowShowHide = false;
            this.gcColumn.OptionsColumn.AllowSize = false;
            this.gcColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcColumn.OptionsColumn.FixedWidth = true;
            this.gcColumn.OptionsColumn.ReadOnly = true;
            this.gcColumn.OptionsColumn.TabStop = false;
            this.gcColumn.Visible = true;
            this.gcColumn.VisibleIndex = 0;
            this.gcColumn.Width = 66;
            // 
            // gcName
            // 
            this.gcName.AppearanceCell.Options.UseTextOptions = true;
            this.gcName.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.gcName.AppearanceHeader.Options.UseTextOptions = true;
            this.gcName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcName.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gcName.Caption = "Наименование";
            this.gcName.FieldName = "colName";
            this.gcName.Name = "gcName";
            this.gcName.OptionsColumn.AllowEdit = false;
            this.gcName.OptionsColumn.AllowFocus = false;
            this.gcName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gcName.OptionsColumn.AllowIncrementalSearch = false;
            this.gcName.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gcName.OptionsColumn.AllowMove = false;
            this.gcName.OptionsColumn.AllowShowHide = false;
            this.gcName.OptionsColumn.AllowSize = false;
            this.gcName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcName.OptionsColumn.FixedWidth = true;
            this.gcName.OptionsColumn.ReadOnly = true;
            this.gcName.OptionsColumn.TabStop = false;
            this.gcName.Visible = true;
            this.gcName.VisibleIndex = 1;
            this.gcName.Width = 436;
            // 
            // gcSeparator
            // 
            this.gcSeparator.AppearanceCell.Options.UseTextOptions = true;
            this.gcSeparator.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcSeparator.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gcSeparator.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gcSeparator.AppearanceHeader.Options.UseTextOptions = true;
            this.gcSeparator.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcSeparator.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gcSeparator.Caption = "Разделитель";
            this.gcSeparator.FieldName = "separator";
            this.gcSeparator.Name = "gcSeparator";
            this.gcSeparator.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gcSeparator.OptionsColumn.AllowIncrementalSearch = false;
            this.gcSeparator.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gcSeparator.OptionsColumn.AllowMove = false;
            this.gcSeparator.OptionsColumn.AllowShowHide = false;
            this.gcSeparator.OptionsColumn.AllowSize = false;
            this.gcSeparator.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gcSeparator.OptionsColumn.FixedWidth = true;
            this.gcSeparator.Visible = true;
            this.gcSeparator.VisibleIndex = 2;
            this.gcSeparator.Width = 83;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Options.UseTextOptions = true;
            this.labelControl4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl4.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl4.Location = new System.Drawing.Point(3, 4);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(603, 33);
            this.labelControl4.TabIndex = 1;
            this.labelControl4.Text = resources.GetString("labelControl4.Text");
            // 
            // gcLoadTo
            // 
            this.gcLoadTo.Controls.Add(this.seLastLine);
            this.gcLoadTo.Controls.Add(this.ceLoadAll);
            this.gcLoadTo.Controls.Add(this.ceLoadRowNo);
            this.gcLoadTo.Location = new System.Drawing.Point(22, 72);
            this.gcLoadTo.Name = "gcLoadTo";
            this.gcLoadTo.Size = new System.Drawing.Size(228, 85);
            this.gcLoadTo.TabIndex = 15;
            this.gcLoadTo.Text = "Загрузка данных производится";
            // 
            // seLastLine
            // 
            this.seLastLine.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seLastLine.Location = new System.Drawing.Point(119, 48);
            this.seLastLine.Name = "seLastLine";
            this.seLastLine.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seLastLine.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.seLastLine.Properties.IsFloatValue = false;
            this.seLastLine.Properties.Mask.EditMask = "N00";
            this.seLastLine.Properties.MaxValue = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.seLastLine.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seLastLine.Size = new System.Drawing.Size(87, 20);
            this.seLastLine.TabIndex = 2;
            // 
            // ceLoadAll
            // 
            this.ceLoadAll.Location = new System.Drawing.Point(12, 23);
            this.ceLoadAll.Name = "ceLoadAll";
            this.ceLoadAll.Properties.Caption = "До конца";
            this.ceLoadAll.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ceLoadAll.Properties.RadioGroupIndex = 800;
            this.ceLoadAll.Size = new System.Drawing.Size(75, 19);
            this.ceLoadAll.TabIndex = 0;
            this.ceLoadAll.TabStop = false;
            this.ceLoadAll.CheckedChanged += new System.EventHandler(this.ceLoadRowNo_CheckedChanged);
            // 
            // ceLoadRowNo
            // 
            this.ceLoadRowNo.Location = new System.Drawing.Point(12, 48);
            this.ceLoadRowNo.Name = "ceLoadRowNo";
            this.ceLoadRowNo.Properties.Caption = "До строки №";
            this.ceLoadRowNo.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.ceLoadRowNo.Properties.RadioGroupIndex = 800;
            this.ceLoadRowNo.Size = new System.Drawing.Size(101, 19);
            this.ceLoadRowNo.TabIndex = 1;
            this.ceLoadRowNo.TabStop = false;
            this.ceLoadRowNo.CheckedChanged += new System.EventHandler(this.ceLoadRowNo_CheckedChanged);
            // 
            // btOptionsSave
            // 
            this.btOptionsSave.Location = new System.Drawing.Point(141, 373);
            this.btOptionsSave.Name = "btOptionsSave";
            this.btOptionsSave.Size = new System.Drawing.Size(125, 22);
            this.btOptionsSave.StyleController = this.layoutControl1;
            this.btOptionsSave.TabIndex = 71;
            this.btOptionsSave.Text = "Сохранить настройки";
            this.btOptionsSave.Click += new System.EventHandler(this.btOptions0_Click);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.btOptionsSave;
            this.layoutControlItem6.Location = new System.Drawing.Point(129, 361);
            this.layoutControlItem6.MaxSize = new System.Drawing.Size(129, 26);
            this.layoutControlItem6.MinSize = new System.Drawing.Size(129, 26);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(129, 26);
            this.layoutControlItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextVisible = false;
            // 
            // btOptionsLoad
            // 
            this.btOptionsLoad.Location = new System.Drawing.Point(12, 373);
            this.btOptionsLoad.Name = "btOptionsLoad";
            this.btOptionsLoad.Size = new System.Drawing.Size(125, 22);
            this.btOptionsLoad.StyleController = this.layoutControl1;
            this.btOptionsLoad.TabIndex = 72;
            this.btOptionsLoad.Text = "Загрузить настройки";
            this.btOptionsLoad.Click += new System.EventHandler(this.btOptionsLoad_Click);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.btOptionsLoad;
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 361);
            this.layoutControlItem7.MaxSize = new System.Drawing.Size(129, 26);
            this.layoutControlItem7.MinSize = new System.Drawing.Size(129, 26);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(129, 26);
            this.layoutControlItem7.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextVisible = false;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(22, 46);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(228, 13);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "Данные загрузить начиная со строки номер:";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(347, 46);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(104, 13);
            this.labelControl3.TabIndex = 21;
            this.labelControl3.Text = "начиная со столбца:";
            // 
            // ddColumns
            // 
            this.ddColumns.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddColumns.FormattingEnabled = true;
            this.ddColumns.Items.AddRange(new object[] {
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H",
            "I",
            "J",
            "K",
            "L",
            "M",
            "N",
            "O",
            "P",
            "Q",
            "R",
            "S",
            "T",
            "U",
            "V",
            "W",
            "X",
            "Y",
            "Z"});
            this.ddColumns.Location = new System.Drawing.Point(468, 43);
            this.ddColumns.Name = "ddColumns";
            this.ddColumns.Size = new System.Drawing.Size(68, 21);
            this.ddColumns.TabIndex = 22;
            // 
            // MasterBookTabbed
            // 
            this.ClientSize = new System.Drawing.Size(807, 407);
            this.Name = "MasterBookTabbed";
            this.Load += new System.EventHandler(this.BookTabbed_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.beExcel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Panes)).EndInit();
            this.Panes.ResumeLayout(false);
            this.pg1.ResumeLayout(false);
            this.pg1.PerformLayout();
            this.pg2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xlSheets.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seRowNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcBeforeLoadData)).EndInit();
            this.gcBeforeLoadData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rbNoClear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbClear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcLoadTo)).EndInit();
            this.gcLoadTo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.seLastLine.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceLoadAll.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceLoadRowNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            this.ResumeLayout(false);
        }
    }

}
