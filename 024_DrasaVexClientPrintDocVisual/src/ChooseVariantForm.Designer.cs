namespace DrasaVex.Client.PrintDoc.Visual
{
    public partial class ChooseVariantForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChooseVariantForm));
            this.theVariantsFrame = new System.Windows.Forms.GroupBox();
            this.theVariant0 = new System.Windows.Forms.RadioButton();
            this.theVariant1 = new System.Windows.Forms.RadioButton();
            this.theVariant2 = new System.Windows.Forms.RadioButton();
            this.theVariant3 = new System.Windows.Forms.RadioButton();
            this.thePartsFrame = new System.Windows.Forms.GroupBox();
            this.theParts = new System.Windows.Forms.CheckedListBox();
            this.theDeselectAll = new System.Windows.Forms.Button();
            this.theSelectAll = new System.Windows.Forms.Button();
            this.theOK = new System.Windows.Forms.Button();
            this.theCancel = new System.Windows.Forms.Button();
            this.theVariantsFrame.SuspendLayout();
            this.thePartsFrame.SuspendLayout();
            this.SuspendLayout();
            // 
            // theVariantsFrame
            // 
            this.theVariantsFrame.Controls.Add(this.theVariant0);
            this.theVariantsFrame.Controls.Add(this.theVariant1);
            this.theVariantsFrame.Controls.Add(this.theVariant2);
            this.theVariantsFrame.Controls.Add(this.theVariant3);
            this.theVariantsFrame.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.theVariantsFrame.Location = new System.Drawing.Point(8, 8);
            this.theVariantsFrame.Name = "theVariantsFrame";
            this.theVariantsFrame.Size = new System.Drawing.Size(661, 169);
            this.theVariantsFrame.TabIndex = 0;
            this.theVariantsFrame.TabStop = false;
            this.theVariantsFrame.Text = " У данного документа имеется несколько вариантов печатных форм. Выберите нужную:" +
    " ";
            // 
            // theVariant0
            // 
            this.theVariant0.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.theVariant0.Location = new System.Drawing.Point(16, 20);
            this.theVariant0.Name = "theVariant0";
            this.theVariant0.Size = new System.Drawing.Size(639, 33);
            this.theVariant0.TabIndex = 0;
            this.theVariant0.Tag = "3";
            this.theVariant0.UseVisualStyleBackColor = true;
            // 
            // theVariant1
            // 
            this.theVariant1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.theVariant1.Location = new System.Drawing.Point(16, 56);
            this.theVariant1.Name = "theVariant1";
            this.theVariant1.Size = new System.Drawing.Size(639, 33);
            this.theVariant1.TabIndex = 1;
            this.theVariant1.Tag = "2";
            this.theVariant1.UseVisualStyleBackColor = true;
            // 
            // theVariant2
            // 
            this.theVariant2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.theVariant2.Location = new System.Drawing.Point(16, 92);
            this.theVariant2.Name = "theVariant2";
            this.theVariant2.Size = new System.Drawing.Size(639, 33);
            this.theVariant2.TabIndex = 2;
            this.theVariant2.Tag = "1";
            this.theVariant2.UseVisualStyleBackColor = true;
            // 
            // theVariant3
            // 
            this.theVariant3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.theVariant3.Location = new System.Drawing.Point(16, 128);
            this.theVariant3.Name = "theVariant3";
            this.theVariant3.Size = new System.Drawing.Size(639, 33);
            this.theVariant3.TabIndex = 3;
            this.theVariant3.Tag = "0";
            this.theVariant3.UseVisualStyleBackColor = true;
            // 
            // thePartsFrame
            // 
            this.thePartsFrame.Controls.Add(this.theParts);
            this.thePartsFrame.Controls.Add(this.theDeselectAll);
            this.thePartsFrame.Controls.Add(this.theSelectAll);
            this.thePartsFrame.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.thePartsFrame.Location = new System.Drawing.Point(8, 188);
            this.thePartsFrame.Name = "thePartsFrame";
            this.thePartsFrame.Size = new System.Drawing.Size(661, 325);
            this.thePartsFrame.TabIndex = 1;
            this.thePartsFrame.TabStop = false;
            this.thePartsFrame.Text = " Укажите разделы, которые следует поместить в формируемый печатный документ: ";
            // 
            // theParts
            // 
            this.theParts.CheckOnClick = true;
            this.theParts.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.theParts.FormattingEnabled = true;
            this.theParts.Location = new System.Drawing.Point(12, 24);
            this.theParts.Name = "theParts";
            this.theParts.Size = new System.Drawing.Size(513, 289);
            this.theParts.TabIndex = 4;
            this.theParts.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.theParts_ItemCheck);
            // 
            // theDeselectAll
            // 
            this.theDeselectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.theDeselectAll.Location = new System.Drawing.Point(536, 80);
            this.theDeselectAll.Name = "theDeselectAll";
            this.theDeselectAll.Size = new System.Drawing.Size(117, 36);
            this.theDeselectAll.TabIndex = 6;
            this.theDeselectAll.Text = "Снять все отметки";
            this.theDeselectAll.UseVisualStyleBackColor = true;
            this.theDeselectAll.Click += new System.EventHandler(this.theDeselectAll_Click);
            // 
            // theSelectAll
            // 
            this.theSelectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.theSelectAll.Location = new System.Drawing.Point(536, 32);
            this.theSelectAll.Name = "theSelectAll";
            this.theSelectAll.Size = new System.Drawing.Size(117, 37);
            this.theSelectAll.TabIndex = 5;
            this.theSelectAll.Text = "Отметить все";
            this.theSelectAll.UseVisualStyleBackColor = true;
            this.theSelectAll.Click += new System.EventHandler(this.theSelectAll_Click);
            // 
            // theOK
            // 
            this.theOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.theOK.Location = new System.Drawing.Point(428, 523);
            this.theOK.Name = "theOK";
            this.theOK.Size = new System.Drawing.Size(109, 36);
            this.theOK.TabIndex = 7;
            this.theOK.Text = "OK";
            this.theOK.UseVisualStyleBackColor = true;
            this.theOK.Click += new System.EventHandler(this.theOK_Click);
            // 
            // theCancel
            // 
            this.theCancel.Location = new System.Drawing.Point(544, 523);
            this.theCancel.Name = "theCancel";
            this.theCancel.Size = new System.Drawing.Size(109, 35);
            this.theCancel.TabIndex = 8;
            this.theCancel.Text = "Отмена";
            this.theCancel.UseVisualStyleBackColor = true;
            this.theCancel.Click += new System.EventHandler(this.theCancel_Click);
            // 
            // ChooseVariantForm
            // 
            this.AcceptButton = this.theOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(677, 571);
            this.Controls.Add(this.theCancel);
            this.Controls.Add(this.theOK);
            this.Controls.Add(this.thePartsFrame);
            this.Controls.Add(this.theVariantsFrame);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChooseVariantForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Формирование печатного документа";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChooseVariantForm_FormClosing);
            this.theVariantsFrame.ResumeLayout(false);
            this.thePartsFrame.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox theVariantsFrame;
        private System.Windows.Forms.GroupBox thePartsFrame;
        private System.Windows.Forms.RadioButton theVariant0;
        private System.Windows.Forms.RadioButton theVariant1;
        private System.Windows.Forms.RadioButton theVariant2;
        private System.Windows.Forms.RadioButton theVariant3;
        private System.Windows.Forms.Button theSelectAll;
        private System.Windows.Forms.Button theDeselectAll;
        private System.Windows.Forms.Button theOK;
        private System.Windows.Forms.Button theCancel;
        private System.Windows.Forms.CheckedListBox theParts;
    }
}
