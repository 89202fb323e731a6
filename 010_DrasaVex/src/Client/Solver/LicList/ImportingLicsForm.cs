/*
 * Shows licenses read from one or more files in a modal grid dialog, marks each one as loadable or
 * not, and returns whether the user confirmed. Execute creates and disposes the form inside
 * OiDialogs.ExecuteDialogSafe and returns IntExecute's result. IntExecute stops early on an empty
 * list. Otherwise DistributeValues sets the title, the summary text, the bound row list and the
 * button states before ShowDialog runs. Each License is wrapped in a TLic whose read-only
 * properties feed the grid columns, and the cell-draw handler colours rows by IsVisualBad.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DrasaVex.CoreLib;
using DrasaVex.Client.Interface;
using DevExpress.XtraEditors;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.UserInterface;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Client.UserInterface.Dx;

namespace DrasaVex.Client.Solver.LicList
{
    using DrasaVex.Domain.QueryRecords.Solver;
    using DrasaVex.Solver.LicsCommon;

    internal class ImportingLicsForm : XtraForm
    {
        /// <summary>
        /// Row wrapper bound to the grid. Every property falls back to null (or NONE for the enums)
        /// when Rec is null, so such a row shows blank cells.
        /// </summary>
        internal class TLic
        {
            public License Rec;

            public TLic() 
            {}
            public TLic(License aSrc) 
            { Rec = aSrc; }

            public TLic(SolvRecord aSrc)
            {
                Rec = new License(aSrc);
            }

            public SolvMainType MainType
            { get { return Rec == null ? SolvMainType.NONE : Rec.MainType; } }

            public SolvSubType SubType
            { get { return Rec == null ? SolvSubType.NONE : Rec.SubType; } }

            public string VMainType
            { get { return Rec == null ? null : Rec.VMainType; } }

            public string VSubType
            { get { return Rec == null ? null : Rec.VSubTypeDecor; } }

            public string VYear
            { get { return Rec == null ? null : Rec.VTermYear.ToString(); } }

            public string VQuart
            { get { return Rec == null ? null : Rec.VTermQuartal.ToString(); } }

            public string VInn
            { get { return Rec == null ? null : Rec.VInn; } }
            
            public string VKpp
            { get { return Rec == null ? null : Rec.VKppDecor; } }
            
            public string VUsersCount
            { get { return Rec == null ? null : Rec.VUsersCountDecor; } }
            
            public string VAnchor
            { get { return Rec == null ? null : Rec.VAnchor; } }

            /// <summary>
            /// Chosen in order: the record's own VVisualInfo if it is not empty, else null for a
            /// record that IsVisualBad, else a fixed "can be loaded" message.
            /// </summary>
            public string VInfo
            { get { return Rec == null ? null : Rec.VVisualInfo.NotNullOrEmpty() ? Rec.VVisualInfo : Rec.IsVisualBad() ? null : "Лицензия может быть загружена."; } }
        }

        #region Конструктор и данные формы

        private const string cFormName = "ImportingLicsForm";

        private readonly SuspendableAction fRefreshing;
        /// <summary>
        /// Set as the grid's DataSource in the constructor, so replacing its contents in
        /// DistributeValues replaces the grid rows.
        /// </summary>
        private readonly BindingList<TLic> fList = new BindingList<TLic>();

        private ImportingLicsForm()
        {
            fRefreshing = new SuspendableAction(IntRefreshControls);
            // Held suspended across InitializeComponent and data binding, then released once the
            // controls exist.
            fRefreshing.Suspend();

            InitializeComponent();
            theList.DataSource = fList;

            fRefreshing.Unsuspend();
        }
        #endregion

        /// <summary>
        /// Static entry point. The form lives only inside the delegate, so it is disposed whether
        /// or not the dialog returns OK.
        /// </summary>
        public static bool Execute(List<License> aLics, int aFilesCount)
        {
            return OiDialogs.ExecuteDialogSafe(() =>
                {
                    using (var f = new ImportingLicsForm())
                        return f.IntExecute(aLics, aFilesCount);
                });
        }

        private bool IntExecute(List<License> aLics, int aFilesCount)
        {
            // With nothing to show, no dialog opens. An info box picks plural or singular file
            // wording from aFilesCount, and the call returns false.
            if (aLics.Count == 0)
            {
                OiDialogs.InfoMsgBox(aFilesCount > 1 ? "В загруженных файлах подходящие лицензии отсутствуют." : "В загруженном файле подходящие лицензии отсутствуют.", "Добавление лицензий");
                return false;
            }

            DistributeValues(aLics, aFilesCount);
            RefreshControls();

            var dlgRes = ShowDialog();
            if (dlgRes == DialogResult.OK)
            {
                AssembleValues();
                return true;
            }

            return false;
        }

        private void DistributeValues(List<License> aLics, int aFilesCount)
        {
            // The local copy refers to the same SuspendableAction as the field, so the Suspend and
            // Unsuspend calls below act on the form's shared refresher.
            var fRefreshing = this.fRefreshing;
            fRefreshing.Suspend();

            int val = aLics.Count;
            // Good and bad licenses are counted separately to choose the summary branch and the
            // button states below.
            int badCnt = aLics.Count(x => x.IsVisualBad());
            int goodCnt = aLics.Count(x => !x.IsVisualBad());

            this.Text = aFilesCount > 1 ? "Загрузка лицензий из файлов" : "Загрузка лицензий из файла";

            string s = null;
            s = (aFilesCount > 1 ? "В файлах" : "В файле") + (val > 1 ? " найдены " : " найдена ") + CoreLib.Lingua.ToStringWithUnit(val, "лицензия", "лицензии", "лицензий") + ". ";
            // Example: 5 licenses with 3 good gives neither all nor none, so the last branch
            // appends the counts 3 and 2. With 1 license that is good, the first branch uses the
            // singular "it can be added" wording.
            if (val == goodCnt)
            {
                if (val == 1)
                    s += "\r\nОна может быть добавлена в список лицензий.";
                else
                    s += "\r\nВсе они могут быть добавлены в список лицензий.";
            }
            else if (goodCnt == 0)
            {
                if (val == 1)
                    s += "\r\nОна не может быть добавлена в список лицензий.";
                else
                    s += "\r\nНи одна из них не может быть добавлена в список лицензий.";
            }
            else
                s += "\r\nМожет быть добавлено в список лицензий: " + goodCnt + ".\r\nНе может быть добавлено: " + badCnt + ".";
                

            theInfo.Text = s;
            fList.ClearAndAddRange(aLics.Select(x => new TLic(x)));

            // When nothing can be added, OK is disabled and Cancel is relabelled "Close", so the
            // dialog can only be dismissed. Otherwise both states are set back explicitly.
            if (goodCnt <= 0)
            {
                theOK.Enabled = false;
                theCancel.Text = "Закрыть";
            }
            else
            {
                theOK.Enabled = true;
                theCancel.Text = "Отменить";
            }

            fRefreshing.Unsuspend();
        }

        private void AssembleValues()
        {
        }

        private void RefreshControls()
        {
            fRefreshing.DoAction();
        }

        private void IntRefreshControls()
        {
        }

        /// <summary>
        /// theOK has no DialogResult set in the designer, unlike theCancel. Setting it here before
        /// Close is what makes ShowDialog in IntExecute return OK.
        /// </summary>
        private void theOK_Click(object sender, EventArgs e)
        {
            if (ValidateForm())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private bool ValidateForm()
        {
            return true;
        }


        /// <summary>
        /// Colours data rows (row handle 0 or above). A bad license gets BadOnWhite on every cell.
        /// A good one gets OkOnWhite only in the first visible column. The matching icon is drawn
        /// only in that first column.
        /// </summary>
        private void theListView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            var bgColor = System.Drawing.Color.Empty;
            System.Drawing.Image icon = null;

            if (e.RowHandle >= 0)
            {
                var vLic = (TLic)theListView.GetRow(e.RowHandle);
                if (vLic != null)
                {
                    if (vLic.Rec.IsVisualBad())
                    {
                        icon = OiImages.GetInListsImage(OiListGlyph.Bad);
                        bgColor = OiColors.BadOnWhite;
                    }
                    else
                    {
                        icon = OiImages.GetInListsImage(OiListGlyph.Ok);
                        if (e.Column.VisibleIndex == 0)
                        bgColor = OiColors.OkOnWhite;
                    }


                    if (bgColor != System.Drawing.Color.Empty)
                        DxGridUtils.SetColor(e, bgColor);

                    if (icon != null && e.Column.VisibleIndex == 0)
                        DxGridUtils.SetImage(e, icon);
                }
            }
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.PanelControl theBottomPanel;
        private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
        private DevExpress.XtraEditors.SimpleButton theCancel;
        private DevExpress.XtraEditors.SimpleButton theOK;
        private DevExpress.XtraGrid.GridControl theList;
        private DevExpress.XtraGrid.Views.Grid.GridView theListView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
        private DevExpress.XtraEditors.LabelControl theInfo;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each grid column's FieldName names a TLic property. gridColumn9 (VInfo) has VisibleIndex
        /// 0, so it is the column where the draw handler places the icon and the good-row colour.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportingLicsForm));
            this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.theCancel = new DevExpress.XtraEditors.SimpleButton();
            this.theOK = new DevExpress.XtraEditors.SimpleButton();
            this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
            this.theList = new DevExpress.XtraGrid.GridControl();
            this.theListView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theInfo = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
            this.theBottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theListView)).BeginInit();
            this.SuspendLayout();
            // 
            // theBottomPanel
            // 
            this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.theBottomPanel.Controls.Add(this.theCancel);
            this.theBottomPanel.Controls.Add(this.theOK);
            this.theBottomPanel.Controls.Add(this.theBottomSeparator);
            this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.theBottomPanel.Location = new System.Drawing.Point(0, 522);
            this.theBottomPanel.Name = "theBottomPanel";
            this.theBottomPanel.Size = new System.Drawing.Size(1140, 59);
            this.theBottomPanel.TabIndex = 2;
            // 
            // theCancel
            // 
            this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
            this.theCancel.Location = new System.Drawing.Point(1013, 15);
            this.theCancel.Name = "theCancel";
            this.theCancel.Size = new System.Drawing.Size(115, 32);
            this.theCancel.TabIndex = 1;
            this.theCancel.Text = "Отменить";
            // 
            // theOK
            // 
            this.theOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theOK.Image = ((System.Drawing.Image)(resources.GetObject("theOK.Image")));
            this.theOK.Location = new System.Drawing.Point(806, 15);
            this.theOK.Name = "theOK";
            this.theOK.Size = new System.Drawing.Size(192, 32);
            this.theOK.TabIndex = 0;
            this.theOK.Text = "Продолжить сохранение";
            this.theOK.Click += new System.EventHandler(this.theOK_Click);
            // 
            // theBottomSeparator
            // 
            this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
            this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
            this.theBottomSeparator.Name = "theBottomSeparator";
            this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
            this.theBottomSeparator.Size = new System.Drawing.Size(1140, 10);
            this.theBottomSeparator.TabIndex = 3;
            this.theBottomSeparator.TabStop = false;
            // 
            // theList
            // 
            this.theList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theList.Location = new System.Drawing.Point(12, 64);
            this.theList.MainView = this.theListView;
            this.theList.Name = "theList";
            this.theList.Size = new System.Drawing.Size(1116, 452);
            this.theList.TabIndex = 4;
            this.theList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.theListView});
            // 
            // theListView
            // 
            this.theListView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.theListView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theListView.Appearance.HeaderPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theListView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn9,
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn5,
            this.gridColumn6,
            this.gridColumn7,
            this.gridColumn8});
            this.theListView.GridControl = this.theList;
            this.theListView.Name = "theListView";
            this.theListView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.theListView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.theListView.OptionsBehavior.Editable = false;
            this.theListView.OptionsCustomization.AllowColumnMoving = false;
            this.theListView.OptionsCustomization.AllowFilter = false;
            this.theListView.OptionsCustomization.AllowGroup = false;
            this.theListView.OptionsCustomization.AllowQuickHideColumns = false;
            this.theListView.OptionsCustomization.AllowSort = false;
            this.theListView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theListView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.theListView.OptionsView.ColumnAutoWidth = false;
            this.theListView.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            this.theListView.OptionsView.ShowGroupPanel = false;
            this.theListView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.theListView_CustomDrawCell);
            // 
            // gridColumn9
            // 
            this.gridColumn9.Caption = "Результат проверки";
            this.gridColumn9.FieldName = "VInfo";
            this.gridColumn9.Name = "gridColumn9";
            this.gridColumn9.Visible = true;
            this.gridColumn9.VisibleIndex = 0;
            this.gridColumn9.Width = 300;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Тип лицензии";
            this.gridColumn1.FieldName = "VMainType";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 1;
            this.gridColumn1.Width = 194;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Тариф";
            this.gridColumn2.FieldName = "VSubType";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 2;
            this.gridColumn2.Width = 183;
            // 
            // gridColumn3
            // 
            this.gridColumn3.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn3.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn3.Caption = "Год";
            this.gridColumn3.FieldName = "VYear";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 3;
            // 
            // gridColumn4
            // 
            this.gridColumn4.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn4.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn4.Caption = "Квартал";
            this.gridColumn4.FieldName = "VQuart";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 4;
            this.gridColumn4.Width = 63;
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "ИНН";
            this.gridColumn5.FieldName = "VInn";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 5;
            this.gridColumn5.Width = 102;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "КПП / GIIN / прочее";
            this.gridColumn6.FieldName = "VKpp";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 6;
            this.gridColumn6.Width = 119;
            // 
            // gridColumn7
            // 
            this.gridColumn7.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn7.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn7.Caption = "Рабочих мест";
            this.gridColumn7.FieldName = "VUsersCount";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 7;
            // 
            // gridColumn8
            // 
            this.gridColumn8.Caption = "Привязка";
            this.gridColumn8.FieldName = "VAnchor";
            this.gridColumn8.Name = "gridColumn8";
            this.gridColumn8.Visible = true;
            this.gridColumn8.VisibleIndex = 8;
            this.gridColumn8.Width = 101;
            // 
            // theInfo
            // 
            this.theInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theInfo.Appearance.Options.UseTextOptions = true;
            this.theInfo.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.theInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.theInfo.Location = new System.Drawing.Point(33, 12);
            this.theInfo.Name = "theInfo";
            this.theInfo.Size = new System.Drawing.Size(1095, 46);
            this.theInfo.TabIndex = 5;
            this.theInfo.Text = "labelControl1";
            // 
            // ImportingLicsForm
            // 
            this.AcceptButton = this.theOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.theCancel;
            this.ClientSize = new System.Drawing.Size(1140, 581);
            this.Controls.Add(this.theInfo);
            this.Controls.Add(this.theList);
            this.Controls.Add(this.theBottomPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = cFormName;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Загрузка лицензий из файла(ов)";
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
            this.theBottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theListView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
