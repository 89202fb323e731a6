/*
 * Shows a modal dialog that asks how to renumber the sheets of a document: from a start number
 * supplied by the caller, or from a number the user types. Execute creates the form and calls
 * IntExecute. IntExecute sets the first option's caption from the start number, restores the last
 * chosen mode and number from the dialog settings, and shows the form. When the user confirms, it
 * saves the choice and returns the number to renumber from; when the user cancels, it returns 0. A
 * SuspendableAction controls when the number box's enabled state is updated while values are being
 * set in code.
 */
using System;
using System.Windows.Forms;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;
using DevExpress.XtraEditors;
using System.Linq;
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraEditors.Controls;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022
{
    internal class RenumSheetOptionsForm : XtraForm
    {
        #region Service Types

        /// <summary>
        /// Tracks which radio option is checked. None means neither is checked; GetRenumMode
        /// returns None in that case.
        /// </summary>
        private enum EnRenumMode
        {
            None,
            FromFirst,
            FromNumber
        }

        #endregion

        #region Constants

        /// <summary>
        /// Settings key shared by StorePersistent and RestorePersistent, so the dialog remembers
        /// the user's choice between openings.
        /// </summary>
        const string cFormName = "RenumSheetOptionsForm";

        #endregion

        #region Static Methods

        /// <summary>
        ///     Выполняет команду перенумерации справок документа.
        /// </summary>
        /// <returns>
        ///     Возвращает значение, которым следует заменить текущие номера справок.
        ///     Возвращает 0, если команда выполняться не должна.
        /// </returns>
        public static int Execute(int aStartNum)
        {
            return OiDialogs.ExecuteDialogSafe(
                delegate
                    {
                        // The using block disposes the form after IntExecute returns, so the
                        // result is read from the controls before they are disposed.
                        using (var theForm = new RenumSheetOptionsForm())
                        {
                            return theForm.IntExecute(aStartNum);
                        }
                    }
                );
        }

        #endregion

        #region Instance Members

        #region Constructors

        private RenumSheetOptionsForm()
        {
            // This is created before InitializeComponent because the CheckedChanged handlers wired
            // there call RefreshControls, and RefreshControls uses this field.
            fRefreshing = new SuspendableAction(IntRefreshControls);
            fRefreshing.Suspend();

            InitializeComponent();

            fRefreshing.Unsuspend();
        }

        #endregion

        #region Persistence

        private void StorePersistent()
        {
            using (var aSettings = SettingsStorage.DialogSettings(cFormName))
            {
                aSettings.SetEnum("RenumMode", GetRenumMode());
                aSettings.SetValue("NumberValue", GetNumberValue());
            }
        }

        private void RestorePersistent()
        {
            // Refreshing is suspended while both radio options and the number are set. IntExecute
            // calls RefreshControls afterwards, once all values are in place.
            fRefreshing.Suspend();
            using (var aSettings = SettingsStorage.DialogSettings(cFormName))
            {
                // If nothing is stored yet, the dialog opens with the caller's start-number option
                // selected and 1 in the number box.
                SetRenumMode(aSettings.GetEnum<EnRenumMode>("RenumMode", EnRenumMode.FromFirst));
                theNumber.EditValue = aSettings.GetInt("NumberValue", 1);
            }
            fRefreshing.Unsuspend();
        }

        #endregion

        #region Service Methods

        private void DistributeValues()
        {
            fRefreshing.Suspend();

            fRefreshing.Unsuspend();
        }

        private void AssembleValues()
        {
        }

        #endregion

        #region Control Refreshing

        private void RefreshControls()
        {
            fRefreshing.DoAction();
        }

        private void IntRefreshControls()
        {
            // The number can be edited only when the "from a typed number" option is checked.
            theNumber.Enabled = theFromNumber.Checked;
        }

        #endregion

        #region Event Handlers

        private void theOK_Click(object sender, EventArgs e)
        {
            if (ValidateForm())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void theFromFirst_CheckedChanged(object sender, EventArgs e)
        {
            // Setting one radio option raises CheckedChanged on the other option as it unchecks.
            // Refreshing only on the option being checked avoids running the refresh twice.
            if (theFromFirst.Checked)
            {
                RefreshControls();
            }
        }

        private void theFromNumber_CheckedChanged(object sender, EventArgs e)
        {
            if (theFromNumber.Checked)
            {
                RefreshControls();
            }
        }

        /// <summary>
        /// The number is checked only in FromNumber mode. With a start number of 5, typing 0 shows
        /// an error, typing 3 asks for confirmation, and typing 8 passes. When the start number is
        /// 1 or less, there is no confirmation.
        /// </summary>
        private bool ValidateForm()
        {
            if (GetRenumMode() == EnRenumMode.FromNumber)
            {
                var theNumberValue = GetNumberValue();
                if (theNumberValue <= 0)
                {
                    OiDialogs.ErrorMsgBox("Необходимо указать стартовый номер справки, больший нуля.", Text);
                    return false;
                }
                if (fStartNumber > 1)
                {
                    if (theNumberValue < fStartNumber)
                    {
                        // Answering No returns false, which keeps the dialog open so the user can
                        // change the number.
                        if(!OiDialogs.YesNoMsgBox("Указанный стартовый номер справки меньше максимального номера, встречающегося в уточняемых документах. Вы уверены?", Text, MessageBoxDefaultButton.Button1))
                        {
                            return false;   
                        }
                    }
                }
            }

            return true;
        }

        private void SetRenumMode(EnRenumMode aValue)
        {
            // With None, both options end up unchecked.
            theFromFirst.Checked = aValue == EnRenumMode.FromFirst;
            theFromNumber.Checked = aValue == EnRenumMode.FromNumber;
        }

        private EnRenumMode GetRenumMode()
        {
            if (theFromFirst.Checked)
            {
                return EnRenumMode.FromFirst;
            }
            
            if (theFromNumber.Checked)
            {
                return EnRenumMode.FromNumber;
            }

            return EnRenumMode.None;
        }

        private int GetNumberValue()
        {
            return theNumber.EditValue_Int32(0);
        }

        private int GetEffectiveNumberValue()
        {
            switch (GetRenumMode())
            {
                case EnRenumMode.FromFirst:
                    return Math.Max(1, fStartNumber);
                case EnRenumMode.FromNumber:

                    return Math.Max(1, GetNumberValue());
                default:

                    return Math.Max(1, fStartNumber);
            }
        }

        #endregion

        /// <summary>
        /// Returns 0 on cancel. On OK, FromNumber mode with a positive typed value returns that
        /// value. Otherwise it returns the start number when it is above 1, else 1. For example,
        /// start 7 with FromFirst gives 7, start 0 gives 1, and typed 12 gives 12.
        /// </summary>
        private int IntExecute(int aStartNum)
        {
            fStartNumber = aStartNum;
            string cstrTheFromFirst = null;
            // With a start number of 7, the first option's caption offers numbering from 7. With 1
            // or less, it offers numbering from 1.
            if (fStartNumber > 1)
            {
                cstrTheFromFirst = "начиная с " + fStartNumber + " (максимальный номер в уточняемом документе плюс один)";
            }
            else
            {
                cstrTheFromFirst = "начиная с 1";
            }
            theFromFirst.Text = cstrTheFromFirst;

            // Settings are restored before RefreshControls, so the number box's enabled state
            // matches the restored mode.
            RestorePersistent();
            DistributeValues();
            RefreshControls();

            var theResult = ShowDialog();
            if (theResult == DialogResult.OK)
            {
                AssembleValues();
                // Settings are saved only on OK, so cancelling keeps the previously saved choice.
                StorePersistent();

                if (GetRenumMode() == EnRenumMode.FromNumber)
                {
                    var aMinRenumNumber = GetNumberValue();
                    if (aMinRenumNumber > 0)
                    {
                        return aMinRenumNumber;
                    }
                }

                // Also reached in FromNumber mode when the typed value is not positive.
                if (fStartNumber > 1)
                {
                    return fStartNumber;
                }

                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Стартовый номер, с которого нумеруются справки 6-НДФЛ в документе (максимальный номер в уточняемом документе плюс один).
        /// </summary>
        private int fStartNumber;

        private readonly SuspendableAction fRefreshing;

        #endregion

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RenumSheetOptionsForm));
            this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.theCancel = new DevExpress.XtraEditors.SimpleButton();
            this.theOK = new DevExpress.XtraEditors.SimpleButton();
            this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
            this.theGroup = new DevExpress.XtraEditors.GroupControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.theNumber = new DevExpress.XtraEditors.TextEdit();
            this.theFromNumber = new DevExpress.XtraEditors.CheckEdit();
            this.theFromFirst = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
            this.theBottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theGroup)).BeginInit();
            this.theGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theFromNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theFromFirst.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // theBottomPanel
            // 
            this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.theBottomPanel.Controls.Add(this.theCancel);
            this.theBottomPanel.Controls.Add(this.theOK);
            this.theBottomPanel.Controls.Add(this.theBottomSeparator);
            this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.theBottomPanel.Location = new System.Drawing.Point(0, 160);
            this.theBottomPanel.Name = "theBottomPanel";
            this.theBottomPanel.Size = new System.Drawing.Size(577, 59);
            this.theBottomPanel.TabIndex = 2;
            // 
            // theCancel
            // 
            this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
            this.theCancel.Location = new System.Drawing.Point(450, 15);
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
            this.theOK.Location = new System.Drawing.Point(320, 15);
            this.theOK.Name = "theOK";
            this.theOK.Size = new System.Drawing.Size(115, 32);
            this.theOK.TabIndex = 0;
            this.theOK.Text = "Сохранить";
            this.theOK.Click += new System.EventHandler(this.theOK_Click);
            // 
            // theBottomSeparator
            // 
            this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
            this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
            this.theBottomSeparator.Name = "theBottomSeparator";
            this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
            this.theBottomSeparator.Size = new System.Drawing.Size(577, 10);
            this.theBottomSeparator.TabIndex = 3;
            this.theBottomSeparator.TabStop = false;
            // 
            // theGroup
            // 
            this.theGroup.Controls.Add(this.labelControl1);
            this.theGroup.Controls.Add(this.theNumber);
            this.theGroup.Controls.Add(this.theFromNumber);
            this.theGroup.Controls.Add(this.theFromFirst);
            this.theGroup.Location = new System.Drawing.Point(12, 12);
            this.theGroup.Name = "theGroup";
            this.theGroup.Size = new System.Drawing.Size(553, 141);
            this.theGroup.TabIndex = 3;
            this.theGroup.Text = "Перенумеровать справки в документе";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.Location = new System.Drawing.Point(16, 27);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(511, 29);
            this.labelControl1.TabIndex = 22;
            this.labelControl1.Text = "Все справки, имеющие тип \"Исходная\", будут перенумерованы последовательно...";
            // 
            // theNumber
            // 
            this.theNumber.Location = new System.Drawing.Point(218, 98);
            this.theNumber.Name = "theNumber";
            this.theNumber.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theNumber.Properties.Mask.EditMask = "########0";
            this.theNumber.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Regular;
            this.theNumber.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theNumber.Size = new System.Drawing.Size(140, 20);
            this.theNumber.TabIndex = 21;
            // 
            // theFromNumber
            // 
            this.theFromNumber.Location = new System.Drawing.Point(16, 99);
            this.theFromNumber.Name = "theFromNumber";
            this.theFromNumber.Properties.Caption = "начиная с указанного номера:";
            this.theFromNumber.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.theFromNumber.Properties.RadioGroupIndex = 1;
            this.theFromNumber.Size = new System.Drawing.Size(196, 19);
            this.theFromNumber.TabIndex = 6;
            this.theFromNumber.TabStop = false;
            this.theFromNumber.CheckedChanged += new System.EventHandler(this.theFromNumber_CheckedChanged);
            // 
            // theFromFirst
            // 
            this.theFromFirst.Location = new System.Drawing.Point(16, 64);
            this.theFromFirst.Name = "theFromFirst";
            this.theFromFirst.Properties.Caption = "начиная с 1";
            this.theFromFirst.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.theFromFirst.Properties.RadioGroupIndex = 1;
            this.theFromFirst.Size = new System.Drawing.Size(511, 19);
            this.theFromFirst.TabIndex = 5;
            this.theFromFirst.TabStop = false;
            this.theFromFirst.CheckedChanged += new System.EventHandler(this.theFromFirst_CheckedChanged);
            // 
            // RenumSheetOptionsForm
            // 
            this.AcceptButton = this.theOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.theCancel;
            this.ClientSize = new System.Drawing.Size(577, 219);
            this.Controls.Add(this.theGroup);
            this.Controls.Add(this.theBottomPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RenumSheetOptionsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Перенумерация справок в документе";
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
            this.theBottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theGroup)).EndInit();
            this.theGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theFromNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theFromFirst.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private PanelControl theBottomPanel;
        private SeparatorControl theBottomSeparator;
        private SimpleButton theCancel;
        private SimpleButton theOK;
        private GroupControl theGroup;
        private CheckEdit theFromNumber;
        private CheckEdit theFromFirst;
        private TextEdit theNumber;
        private LabelControl labelControl1;
    }
}
