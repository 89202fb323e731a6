/*
 * Shows a fixed-size dialog telling the user their connection exceeds the allowed number of
 * workplaces, unless the sharing response says access is granted. The static Execute builds the
 * form inside OiDialogs.ExecuteDialogSafe and disposes it when the dialog closes. IntExecute loads
 * the report stream, the period and the template records from the request, then collapses the
 * details panel, fills the controls and shows the dialog modally. The details panel holds a
 * summary memo and a read-only grid of workplaces from the response; the Подробнее button reveals
 * it and grows the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DrasaVex.CoreLib;
using System.Diagnostics;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Common.Records.Core;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Domain.QueryRecords.Solver;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Solver.Common
{
    internal class OverSharingForm : DevExpress.XtraEditors.XtraForm
    {
        private const string cFormName = "OverSharingForm";

        // Поля
        private readonly SuspendableAction fRefreshing;

        /// <summary>
        /// Set in IntExecute before DistributeValues runs, which reads it for the message text and
        /// the workplace grid.
        /// </summary>
        private TrSolvSharingResponse fResp;
        
        /// <summary>
        /// These four fields are assigned in IntExecute and read only by BuildDetailsText, so they
        /// must be set before DistributeValues is called.
        /// </summary>
        private ReportStream fAccStream;
        private PeriodsDict.CachedPeriod fPeriod;
        private DocForm fTemplate;
        private string fUToken;
        /// <summary>
        /// Rebuilt on each DistributeValues call and bound as the grid's data source.
        /// </summary>
        private System.ComponentModel.BindingList<UserItem> fUsers;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl theBottomPanel;
        private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
        private DevExpress.XtraEditors.SimpleButton theOK;
        private DevExpress.XtraEditors.LabelControl theMessage;
        private System.Windows.Forms.PictureBox theImage;
        private DevExpress.XtraEditors.GroupControl theTopFrame;
        private DevExpress.XtraEditors.GroupControl theDetailsFrame;
        private DevExpress.XtraEditors.MemoEdit theDetails;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraGrid.GridControl theUsersList;
        private DevExpress.XtraGrid.Views.Grid.GridView theUsersListView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraEditors.SimpleButton theOpenDetails;

        // Способ запуска
        public static void Execute(TrSolvSharingResponse aResp, TrSolvRequestData aRequest)
        {
            // The using block disposes the form after ShowDialog returns, and also after an early
            // return when access is granted.
            OiDialogs.ExecuteDialogSafe(new Action(delegate
            {
                using (var vForm = new OverSharingForm())
                {
                    vForm.IntExecute(aResp, aRequest);
                }
            }));
        }

        private void IntExecute(TrSolvSharingResponse aResp, TrSolvRequestData aRequest)
        {
            // A granted response shows nothing, though Execute has already constructed the form
            // and still disposes it.
            if (aResp.IsGranted)
                return;

            
            fResp = aResp;
           
            fAccStream = RecordBase<ReportStream, Guid>.LoadRecord(aRequest.AccStreamID);

            // A non-empty PeriodID takes priority; otherwise the period is looked up by year and
            // month, whose non-negative check runs only in debug builds.
            if (Stuff.NotEmpty(aRequest.PeriodID))
            {
                fPeriod = PeriodsDict.GetPeriod(aRequest.PeriodID);
            }
            else
            {
                Debug.Assert(aRequest.PeriodYear >= 0 && aRequest.PeriodMonthID >= 0);
                fPeriod = PeriodsDict.GetPeriod(aRequest.PeriodYear, aRequest.PeriodMonthID);
            }

            fTemplate = RecordBase<DocForm, Guid>.LoadRecord(aRequest.TemplateID);
            fUToken = aRequest.UToken;
            
            
            // fDetailsVisible starts as true to match the designer layout, so this call really
            // hides the frame and shrinks the form.
            SetDetailsVisible(false);
            DistributeValues();
            RefreshControls();

            ShowDialog();
        }

        /// <summary>
        /// Must start true to match the designer state, because SetDetailsVisible ignores calls
        /// that do not change the flag.
        /// </summary>
        private bool fDetailsVisible = true;

        private OverSharingForm()
        {
            // The refresh action is kept suspended while the designer code creates the controls.
            fRefreshing = new SuspendableAction(IntRefreshControls);
            fRefreshing.Suspend();
            InitializeComponent();
            fRefreshing.Unsuspend();
        }

        // Распределение значений контролов
        private void DistributeValues()
        {
            var vSusp = fRefreshing;
            // The suspension covers the text and data-source assignments so they are made as one
            // batch.
            vSusp.Suspend();

            theMessage.Text = BuildMessage(fResp);
            theDetails.Text = BuildDetailsText();

            fUsers = new System.ComponentModel.BindingList<UserItem>();
            // A null user list leaves fUsers empty, and the grid then shows no rows.
            if (fResp.CurrUsersList != null)
                foreach (TrSolvSharingResponse_UserRec vRec in fResp.CurrUsersList)
                    fUsers.Add(new UserItem { Data = vRec });
            // The grid columns bind by FieldName to UserItem.Date and UserItem.Name.
            theUsersList.DataSource = fUsers;
            
            vSusp.Unsuspend();

        }


       

        // Перемещение значений на записи

        private void AssembleValues()
        {
        }




        // Обновление визуального состояния

        private void RefreshControls()
        {
            // Goes through fRefreshing so that a call made while the action is suspended honours
            // that suspension.
            fRefreshing.DoAction();
        }

        private void IntRefreshControls()
        {
        
        }



        // Проверка введенной информации

        private void theOK_Click(object sender, EventArgs e)
        {
            // theOK is also the form's CancelButton with DialogResult Cancel, so Esc closes the
            // dialog the same way.
            Close();
        }

        private bool ValidateForm()
        {
            return true;
        }


        // Расчет текста сведений о сообщении об ошибке

        private void SetDetailsVisible(bool aIsDetailsVisible)
        {

            // Returning on an unchanged state keeps Height from being adjusted twice.
            if (aIsDetailsVisible == fDetailsVisible)
                return;

            if (aIsDetailsVisible)
            {
                theOpenDetails.Visible = false;
                theDetailsFrame.Visible = true;
                // The form grows by the frame height plus the gap between the two frames. With the
                // designer values the gap is 149 − 9 − 133 = 7, so the change is 428 + 7 = 435
                // pixels.
                Height += (theDetailsFrame.Height + (theDetailsFrame.Top - theTopFrame.Top - theTopFrame.Height));
            }
            else
            {
                theOpenDetails.Visible = true;
                theDetailsFrame.Visible = false;
                Height -= (theDetailsFrame.Height + (theDetailsFrame.Top - theTopFrame.Top - theTopFrame.Height));
            }
            fDetailsVisible = aIsDetailsVisible;


        }

        private string BuildDetailsText()
        {
            // Each line ends with CRLF so that the memo shows one item per line.
            string vResult = "";

            vResult = vResult + "Комплект отчетности: " + fAccStream.Caption() + "\r\n";
            vResult = vResult + "Период отчетности: " + fPeriod.Caption() + "\r\n";
            vResult = vResult + "Отчетная форма: " + fTemplate.Caption() + "\r\n";
            vResult = vResult + "Рабочее место: " + fUToken + "\r\n";
            return vResult;
        }



        // Статические методы

        internal static string BuildMessage(TrSolvSharingResponse aResp)
        {
            string vResult = "";
            // Only SolvPower.Licensed gets the licence wording; every other power value gets the
            // base-mode wording.
            if (aResp.Power == SolvPower.Licensed)
                vResult = "Согласно имеющимся лицензиям, ";
            else
                vResult = "Согласно органичениям базового (нелицензионного) режима, ";
            // If MaxUsersCount is above 1, the number is printed, so 3 gives "3 рабочих мест". A
            // value of 1 or less, including 0, gives the singular "одного рабочего места".
            vResult = vResult + "в данном отчетном периоде с данным документом допускается работа не более чем с " + ((aResp.MaxUsersCount > 1) ? aResp.MaxUsersCount.ToString() + " рабочих мест" : "одного рабочего места") + ".\r\n\r\nВаше подключение превышает этот предел.";

            return vResult;
        }


        /// <summary>
        /// Ignores aResp and returns the same text as the form's title.
        /// </summary>
        internal static string BuildMessageCaption(TrSolvSharingResponse aResp)
        {
            return "Ограничение сетевого режима";
        }


        // Событийные методы

        private void theOpenDetails_Click(object sender, EventArgs e)
        {
            SetDetailsVisible(true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OverSharingForm));
            this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.theOpenDetails = new DevExpress.XtraEditors.SimpleButton();
            this.theOK = new DevExpress.XtraEditors.SimpleButton();
            this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
            this.theMessage = new DevExpress.XtraEditors.LabelControl();
            this.theImage = new System.Windows.Forms.PictureBox();
            this.theTopFrame = new DevExpress.XtraEditors.GroupControl();
            this.theDetailsFrame = new DevExpress.XtraEditors.GroupControl();
            this.theUsersList = new DevExpress.XtraGrid.GridControl();
            this.theUsersListView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.theDetails = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
            this.theBottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTopFrame)).BeginInit();
            this.theTopFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theDetailsFrame)).BeginInit();
            this.theDetailsFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theUsersList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theUsersListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDetails.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // theBottomPanel
            // 
            this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.theBottomPanel.Controls.Add(this.theOpenDetails);
            this.theBottomPanel.Controls.Add(this.theOK);
            this.theBottomPanel.Controls.Add(this.theBottomSeparator);
            this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.theBottomPanel.Location = new System.Drawing.Point(0, 584);
            this.theBottomPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.theBottomPanel.Name = "theBottomPanel";
            this.theBottomPanel.Size = new System.Drawing.Size(1053, 73);
            this.theBottomPanel.TabIndex = 2;
            // 
            // theOpenDetails
            // 
            this.theOpenDetails.Location = new System.Drawing.Point(28, 18);
            this.theOpenDetails.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.theOpenDetails.Name = "theOpenDetails";
            this.theOpenDetails.Size = new System.Drawing.Size(195, 38);
            this.theOpenDetails.TabIndex = 4;
            this.theOpenDetails.Text = "Подробнее";
            this.theOpenDetails.Click += new System.EventHandler(this.theOpenDetails_Click);
            // 
            // theOK
            // 
            this.theOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.theOK.Image = ((System.Drawing.Image)(resources.GetObject("theOK.Image")));
            this.theOK.Location = new System.Drawing.Point(901, 18);
            this.theOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.theOK.Name = "theOK";
            this.theOK.Size = new System.Drawing.Size(132, 39);
            this.theOK.TabIndex = 0;
            this.theOK.Text = "OK";
            this.theOK.Click += new System.EventHandler(this.theOK_Click);
            // 
            // theBottomSeparator
            // 
            this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
            this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
            this.theBottomSeparator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.theBottomSeparator.Name = "theBottomSeparator";
            this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
            this.theBottomSeparator.Size = new System.Drawing.Size(1053, 12);
            this.theBottomSeparator.TabIndex = 3;
            this.theBottomSeparator.TabStop = false;
            // 
            // theMessage
            // 
            this.theMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theMessage.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.theMessage.Appearance.Options.UseFont = true;
            this.theMessage.Appearance.Options.UseTextOptions = true;
            this.theMessage.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.theMessage.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theMessage.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.theMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.theMessage.Location = new System.Drawing.Point(125, 4);
            this.theMessage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.theMessage.Name = "theMessage";
            this.theMessage.Size = new System.Drawing.Size(894, 126);
            this.theMessage.TabIndex = 6;
            this.theMessage.Text = "(Текст сообщения)";
            // 
            // theImage
            // 
            this.theImage.Image = ((System.Drawing.Image)(resources.GetObject("theImage.Image")));
            this.theImage.Location = new System.Drawing.Point(23, 25);
            this.theImage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.theImage.Name = "theImage";
            this.theImage.Size = new System.Drawing.Size(64, 64);
            this.theImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.theImage.TabIndex = 5;
            this.theImage.TabStop = false;
            // 
            // theTopFrame
            // 
            this.theTopFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.theTopFrame.Controls.Add(this.theMessage);
            this.theTopFrame.Controls.Add(this.theImage);
            this.theTopFrame.Location = new System.Drawing.Point(14, 9);
            this.theTopFrame.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.theTopFrame.Name = "theTopFrame";
            this.theTopFrame.Size = new System.Drawing.Size(1032, 133);
            this.theTopFrame.TabIndex = 5;
            this.theTopFrame.Text = "groupControl1";
            // 
            // theDetailsFrame
            // 
            this.theDetailsFrame.Controls.Add(this.theUsersList);
            this.theDetailsFrame.Controls.Add(this.labelControl1);
            this.theDetailsFrame.Controls.Add(this.theDetails);
            this.theDetailsFrame.Location = new System.Drawing.Point(14, 149);
            this.theDetailsFrame.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.theDetailsFrame.Name = "theDetailsFrame";
            this.theDetailsFrame.Size = new System.Drawing.Size(1032, 428);
            this.theDetailsFrame.TabIndex = 6;
            this.theDetailsFrame.Text = "Подробности";
            // 
            // theUsersList
            // 
            this.theUsersList.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.theUsersList.Location = new System.Drawing.Point(6, 159);
            this.theUsersList.MainView = this.theUsersListView;
            this.theUsersList.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.theUsersList.Name = "theUsersList";
            this.theUsersList.Size = new System.Drawing.Size(1021, 263);
            this.theUsersList.TabIndex = 3;
            this.theUsersList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.theUsersListView});
            // 
            // theUsersListView
            // 
            this.theUsersListView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.theUsersListView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theUsersListView.Appearance.HeaderPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theUsersListView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2});
            this.theUsersListView.GridControl = this.theUsersList;
            this.theUsersListView.Name = "theUsersListView";
            this.theUsersListView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.theUsersListView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.theUsersListView.OptionsBehavior.Editable = false;
            this.theUsersListView.OptionsCustomization.AllowColumnMoving = false;
            this.theUsersListView.OptionsCustomization.AllowFilter = false;
            this.theUsersListView.OptionsCustomization.AllowGroup = false;
            this.theUsersListView.OptionsCustomization.AllowQuickHideColumns = false;
            this.theUsersListView.OptionsCustomization.AllowSort = false;
            this.theUsersListView.OptionsDetail.EnableMasterViewMode = false;
            this.theUsersListView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theUsersListView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.theUsersListView.OptionsView.ColumnAutoWidth = false;
            this.theUsersListView.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            this.theUsersListView.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn1
            // 
            this.gridColumn1.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn1.Caption = "Дата и время";
            this.gridColumn1.DisplayFormat.FormatString = "dd.MM.yyyy HH:mm:ss";
            this.gridColumn1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumn1.FieldName = "Date";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 173;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Рабочее место";
            this.gridColumn2.FieldName = "Name";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            this.gridColumn2.Width = 652;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(14, 135);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(248, 16);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "Рабочие места, с которых велась работа:";
            // 
            // theDetails
            // 
            this.theDetails.Location = new System.Drawing.Point(6, 28);
            this.theDetails.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.theDetails.Name = "theDetails";
            this.theDetails.Properties.ReadOnly = true;
            this.theDetails.Size = new System.Drawing.Size(1021, 95);
            this.theDetails.TabIndex = 0;
            // 
            // OverSharingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.theOK;
            this.ClientSize = new System.Drawing.Size(1053, 657);
            this.Controls.Add(this.theDetailsFrame);
            this.Controls.Add(this.theTopFrame);
            this.Controls.Add(this.theBottomPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = cFormName;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ограничение сетевого режима";
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
            this.theBottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTopFrame)).EndInit();
            this.theTopFrame.ResumeLayout(false);
            this.theTopFrame.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theDetailsFrame)).EndInit();
            this.theDetailsFrame.ResumeLayout(false);
            this.theDetailsFrame.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theUsersList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theUsersListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDetails.Properties)).EndInit();
            this.ResumeLayout(false);

        }



        /// <summary>
        /// Grid row wrapper; both properties return null when Data is null, so that row shows empty
        /// cells.
        /// </summary>
        internal class UserItem
        {
            public TrSolvSharingResponse_UserRec Data;

            public DateTime? Date
            {
                get { return (Data != null) ? (DateTime?) Data.Time : null; }
            }
            public string Name
            {
                get { return (Data != null) ? Data.Token : null; }
            }
        }
    }
}
