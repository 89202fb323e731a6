/*
 * Shows a modal dialog that lists the sharing tokens returned by SolverRequest, each with its
 * time, and lets the user delete one after an ASUCodeForm confirmation. Execute creates and
 * disposes the form inside OiDialogs.ExecuteDialogSafe. IntExecute then fills the dialog and shows
 * it. The fRefreshing action is suspended while controls are built and filled, with every Suspend
 * paired with an Unsuspend.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Client.Solver.Common;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.QueryRecords.Solver;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace DrasaVex.Client.Solver.LicList {
    internal class ObsoleteWorkplaceForm : XtraForm {

        const string cFormName = "ObsoleteWorkplaceForm";

        #region расширенный класс DataSource

        /// <summary>
        /// The grid columns bind by FieldName to "LastTime" and "Token", so renaming these
        /// properties leaves the cells empty.
        /// </summary>
        private class TRow {
            public DateTime LastTime { get; set; }
            public string Token { get; set; }
            public TRow() {
            }
        }

        #endregion

        private SuspendableAction fRefreshing;
        private List<TRow> fList = new List<TRow>();

        /// <summary>
        /// The result is whatever ExecuteDialogSafe returns for the delegate; IntExecute itself
        /// returns true however the dialog was closed.
        /// </summary>
        public static bool Execute() {
            return OiDialogs.ExecuteDialogSafe(delegate {
                using (var aForm = new ObsoleteWorkplaceForm()) {
                    var rslt = aForm.IntExecute();
                    return rslt;
                }
            });
        }

        /// <summary>
        /// Settings are restored and values filled before the refresh and before the modal
        /// ShowDialog blocks.
        /// </summary>
        private bool IntExecute() {
            RestorePersistent();
            DistributeValues();
            RefreshControls();
            ShowDialog();
            return true;
        }

        private ObsoleteWorkplaceForm() {
            fRefreshing = new SuspendableAction(IntRefreshControls);
            fRefreshing.Suspend();
            InitializeComponent();
            fRefreshing.Unsuspend();
        }

        private void StorePersistent() {
            using (var aDlgSettings = SettingsStorage.DialogSettings(cFormName)) {
            }
        }

        private void RestorePersistent() {
            fRefreshing.Suspend();
            using (var aDlgSettings = SettingsStorage.DialogSettings(cFormName)) {
            }
            fRefreshing.Unsuspend();
        }

        /// <summary>
        /// With version "1.2" and anchor "AB12", the info line reads "Версия программы: 1.2. Код
        /// оборудования: AB12.".
        /// </summary>
        private void DistributeValues() {
            fRefreshing.Suspend();
            var aVersionStr = B2Stuff.GetVersionNumString();
            var aDbHashStr = SolverEngine.GetDbAnchor(true, true);
            theInfo.Text = "Версия программы: " + aVersionStr + ". Код оборудования: " + aDbHashStr + ".";
            var aTokensList = new SolverRequest().GetAllSharingTokensList();
            // A null token list gives an empty grid instead of an exception.
            if (aTokensList != null) {
                fList = aTokensList.Select(x => new TRow() {
                    LastTime = x.Time,
                    Token = x.Token
                }).ToList();
            } else
                fList = new List<TRow>();
            theList.DataSource = fList;
            fRefreshing.Unsuspend();
        }

        /// <summary>
        /// Repeats the mapping from DistributeValues without suspending fRefreshing, and calls
        /// RefreshDataSource so the grid redraws after a deletion.
        /// </summary>
        private void ReloadTokensList() {
            var aTokensList = new SolverRequest().GetAllSharingTokensList();
            if (aTokensList != null) {
                fList = aTokensList.Select(x => new TRow() {
                    LastTime = x.Time,
                    Token = x.Token
                }).ToList();
            } else
                fList = new List<TRow>();
            theList.DataSource = fList;
            theList.RefreshDataSource();
        }

        private void AssembleValues() {
        }

        private void RefreshControls() {
            fRefreshing.DoAction();
        }

        private void IntRefreshControls() {
        }

        /// <summary>
        /// Stops silently with no selected row, shows an error for an empty token, and stops if
        /// ASUCodeForm.Execute returns false. Only then is the token deleted and the list reloaded.
        /// </summary>
        private void theDelete_Click(object sender, EventArgs e) {
            var aRow = theListView.GetSelectedRowObject() as TRow;
            if (aRow == null) return;
            var aToken = aRow.Token;
            if (aToken.IsNullOrEmpty()) {
                OiDialogs.ErrorMsgBox("Отсутствует название рабочего места.", this.Text);
                return;
            }
            if (!ASUCodeForm.Execute("Удаление информации об устаревшем рабочем месте " +
                           "производится посредством телефонного звонка в службу техподдержки.", null)) {
                return;
            }
            new SolverRequest().DeleteSharingToken(aToken);
            // The list is reloaded from the request rather than edited locally, so the grid shows
            // what remains after the delete.
            ReloadTokensList();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // Components in the container are disposed only on an explicit Dispose call;
            // base.Dispose runs in both cases.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Because CancelButton is set to theCancel, the Esc key closes the dialog. theDelete_Click
        /// is attached to the delete button here.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObsoleteWorkplaceForm));
            this.theCancel = new DevExpress.XtraEditors.SimpleButton();
            this.theTopFrame = new DevExpress.XtraEditors.GroupControl();
            this.theMessage = new DevExpress.XtraEditors.LabelControl();
            this.theImage = new System.Windows.Forms.PictureBox();
            this.theInfo = new DevExpress.XtraEditors.LabelControl();
            this.theList = new DevExpress.XtraGrid.GridControl();
            this.theListView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.theColLastTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColToken = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theDelete = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.theTopFrame)).BeginInit();
            this.theTopFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theListView)).BeginInit();
            this.SuspendLayout();
            // 
            // theCancel
            // 
            this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
            this.theCancel.Location = new System.Drawing.Point(769, 453);
            this.theCancel.Name = "theCancel";
            this.theCancel.Size = new System.Drawing.Size(123, 32);
            this.theCancel.TabIndex = 1;
            this.theCancel.Text = "Закрыть";
            // 
            // theTopFrame
            // 
            this.theTopFrame.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theTopFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.theTopFrame.Controls.Add(this.theInfo);
            this.theTopFrame.Controls.Add(this.theMessage);
            this.theTopFrame.Controls.Add(this.theImage);
            this.theTopFrame.Location = new System.Drawing.Point(12, 7);
            this.theTopFrame.Name = "theTopFrame";
            this.theTopFrame.Size = new System.Drawing.Size(880, 165);
            this.theTopFrame.TabIndex = 6;
            this.theTopFrame.Text = "groupControl1";
            // 
            // theMessage
            // 
            this.theMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theMessage.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.theMessage.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.theMessage.Appearance.Options.UseFont = true;
            this.theMessage.Appearance.Options.UseForeColor = true;
            this.theMessage.Appearance.Options.UseTextOptions = true;
            this.theMessage.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.theMessage.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.theMessage.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.theMessage.Location = new System.Drawing.Point(107, 10);
            this.theMessage.Name = "theMessage";
            this.theMessage.Size = new System.Drawing.Size(761, 116);
            this.theMessage.TabIndex = 6;
            this.theMessage.Text = resources.GetString("theMessage.Text");
            // 
            // theImage
            // 
            this.theImage.Image = ((System.Drawing.Image)(resources.GetObject("theImage.Image")));
            this.theImage.Location = new System.Drawing.Point(20, 20);
            this.theImage.Name = "theImage";
            this.theImage.Size = new System.Drawing.Size(64, 64);
            this.theImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.theImage.TabIndex = 5;
            this.theImage.TabStop = false;
            // 
            // theInfo
            // 
            this.theInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theInfo.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.theInfo.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.theInfo.Appearance.Options.UseFont = true;
            this.theInfo.Appearance.Options.UseTextOptions = true;
            this.theInfo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.theInfo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.theInfo.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.theInfo.Location = new System.Drawing.Point(107, 132);
            this.theInfo.Name = "theInfo";
            this.theInfo.Size = new System.Drawing.Size(761, 28);
            this.theInfo.TabIndex = 7;
            this.theInfo.Text = "Версия программы: . Код оборудования: .";
            // 
            // theList
            // 
            this.theList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theList.Location = new System.Drawing.Point(12, 178);
            this.theList.MainView = this.theListView;
            this.theList.Name = "theList";
            this.theList.Size = new System.Drawing.Size(738, 307);
            this.theList.TabIndex = 7;
            this.theList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.theListView});
            // 
            // theListView
            // 
            this.theListView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.theListView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theListView.Appearance.HeaderPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theListView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColLastTime,
            this.theColToken});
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
            this.theListView.OptionsDetail.EnableMasterViewMode = false;
            this.theListView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theListView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.theListView.OptionsView.ColumnAutoWidth = false;
            this.theListView.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            this.theListView.OptionsView.ShowGroupPanel = false;
            // 
            // theColLastTime
            // 
            this.theColLastTime.AppearanceCell.Options.UseTextOptions = true;
            this.theColLastTime.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theColLastTime.Caption = "Дата и время";
            this.theColLastTime.DisplayFormat.FormatString = "dd.MM.yyyy HH:mm:ss";
            this.theColLastTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.theColLastTime.FieldName = "LastTime";
            this.theColLastTime.Name = "theColLastTime";
            this.theColLastTime.Visible = true;
            this.theColLastTime.VisibleIndex = 0;
            this.theColLastTime.Width = 123;
            // 
            // theColToken
            // 
            this.theColToken.Caption = "Рабочее место";
            this.theColToken.FieldName = "Token";
            this.theColToken.Name = "theColToken";
            this.theColToken.Visible = true;
            this.theColToken.VisibleIndex = 1;
            this.theColToken.Width = 538;
            // 
            // theDelete
            // 
            this.theDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.theDelete.Location = new System.Drawing.Point(769, 201);
            this.theDelete.Name = "theDelete";
            this.theDelete.Size = new System.Drawing.Size(123, 32);
            this.theDelete.TabIndex = 8;
            this.theDelete.Text = "Удалить";
            this.theDelete.Click += new System.EventHandler(this.theDelete_Click);
            // 
            // ObsoleteWorkplaceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.theCancel;
            this.ClientSize = new System.Drawing.Size(904, 497);
            this.Controls.Add(this.theDelete);
            this.Controls.Add(this.theCancel);
            this.Controls.Add(this.theList);
            this.Controls.Add(this.theTopFrame);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(887, 413);
            this.Name = cFormName;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Устаревшее рабочее место";
            ((System.ComponentModel.ISupportInitialize)(this.theTopFrame)).EndInit();
            this.theTopFrame.ResumeLayout(false);
            this.theTopFrame.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theListView)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// The component container may be null, which is why Dispose checks it before use.
        /// </summary>
        private IContainer components;
        private SimpleButton theCancel;
        private GroupControl theTopFrame;
        private LabelControl theMessage;
        private PictureBox theImage;
        private LabelControl theInfo;
        private DevExpress.XtraGrid.GridControl theList;
        private DevExpress.XtraGrid.Views.Grid.GridView theListView;
        private DevExpress.XtraGrid.Columns.GridColumn theColLastTime;
        private DevExpress.XtraGrid.Columns.GridColumn theColToken;
        private SimpleButton theDelete;
    }
}
