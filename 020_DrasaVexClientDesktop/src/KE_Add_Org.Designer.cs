namespace DrasaVex.Client.Desktop
{
    partial class KE_Add_Org
    {
        private System.ComponentModel.IContainer components = null;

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
            this.btn_create = new System.Windows.Forms.Button();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.lbl_vvedite = new System.Windows.Forms.Label();
            this.lbl_inn = new System.Windows.Forms.Label();
            this.lbl_kpp = new System.Windows.Forms.Label();
            this.lbl_naim = new System.Windows.Forms.Label();
            this.lbl_vnimanie = new System.Windows.Forms.Label();
            this.txt_inn = new System.Windows.Forms.TextBox();
            this.txt_kpp = new System.Windows.Forms.TextBox();
            this.txt_naim = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btn_create
            // 
            this.btn_create.Location = new System.Drawing.Point(12, 152);
            this.btn_create.Name = "btn_create";
            this.btn_create.Size = new System.Drawing.Size(133, 23);
            this.btn_create.TabIndex = 0;
            this.btn_create.Text = "Создать";
            this.btn_create.UseVisualStyleBackColor = true;
            this.btn_create.Click += new System.EventHandler(this.btn_create_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Location = new System.Drawing.Point(283, 152);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(133, 23);
            this.btn_cancel.TabIndex = 0;
            this.btn_cancel.Text = "Отмена";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // lbl_vvedite
            // 
            this.lbl_vvedite.AutoSize = true;
            this.lbl_vvedite.Location = new System.Drawing.Point(11, 18);
            this.lbl_vvedite.Name = "lbl_vvedite";
            this.lbl_vvedite.Size = new System.Drawing.Size(260, 13);
            this.lbl_vvedite.TabIndex = 1;
            this.lbl_vvedite.Text = "Введите реквизиты вашей головной организации";
            // 
            // lbl_inn
            // 
            this.lbl_inn.AutoSize = true;
            this.lbl_inn.Location = new System.Drawing.Point(11, 49);
            this.lbl_inn.Name = "lbl_inn";
            this.lbl_inn.Size = new System.Drawing.Size(31, 13);
            this.lbl_inn.TabIndex = 2;
            this.lbl_inn.Text = "ИНН";
            // 
            // lbl_kpp
            // 
            this.lbl_kpp.AutoSize = true;
            this.lbl_kpp.Location = new System.Drawing.Point(11, 71);
            this.lbl_kpp.Name = "lbl_kpp";
            this.lbl_kpp.Size = new System.Drawing.Size(30, 13);
            this.lbl_kpp.TabIndex = 2;
            this.lbl_kpp.Text = "КПП";
            // 
            // lbl_naim
            // 
            this.lbl_naim.AutoSize = true;
            this.lbl_naim.Location = new System.Drawing.Point(12, 93);
            this.lbl_naim.Name = "lbl_naim";
            this.lbl_naim.Size = new System.Drawing.Size(83, 13);
            this.lbl_naim.TabIndex = 2;
            this.lbl_naim.Text = "Наименование";
            // 
            // lbl_vnimanie
            // 
            this.lbl_vnimanie.AutoSize = true;
            this.lbl_vnimanie.Location = new System.Drawing.Point(12, 122);
            this.lbl_vnimanie.Name = "lbl_vnimanie";
            this.lbl_vnimanie.Size = new System.Drawing.Size(409, 13);
            this.lbl_vnimanie.TabIndex = 2;
            this.lbl_vnimanie.Text = "ВНИМАНИЕ! Баланс-2Н не может удалять или редактировать учетные записи!";
            // 
            // txt_inn
            // 
            this.txt_inn.Location = new System.Drawing.Point(101, 45);
            this.txt_inn.Name = "txt_inn";
            this.txt_inn.Size = new System.Drawing.Size(319, 20);
            this.txt_inn.TabIndex = 3;
            // 
            // txt_kpp
            // 
            this.txt_kpp.Location = new System.Drawing.Point(101, 68);
            this.txt_kpp.Name = "txt_kpp";
            this.txt_kpp.Size = new System.Drawing.Size(320, 20);
            this.txt_kpp.TabIndex = 3;
            // 
            // txt_naim
            // 
            this.txt_naim.Location = new System.Drawing.Point(101, 90);
            this.txt_naim.Name = "txt_naim";
            this.txt_naim.Size = new System.Drawing.Size(320, 20);
            this.txt_naim.TabIndex = 3;
            // 
            // KE_Add_Org
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(428, 187);
            this.Controls.Add(this.txt_naim);
            this.Controls.Add(this.txt_kpp);
            this.Controls.Add(this.txt_inn);
            this.Controls.Add(this.lbl_vnimanie);
            this.Controls.Add(this.lbl_naim);
            this.Controls.Add(this.lbl_kpp);
            this.Controls.Add(this.lbl_inn);
            this.Controls.Add(this.lbl_vvedite);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_create);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KE_Add_Org";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Создать учетную запись";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btn_create;
        private System.Windows.Forms.Button btn_cancel;
        private System.Windows.Forms.Label lbl_vvedite;
        private System.Windows.Forms.Label lbl_inn;
        private System.Windows.Forms.Label lbl_kpp;
        private System.Windows.Forms.Label lbl_naim;
        private System.Windows.Forms.Label lbl_vnimanie;
        private System.Windows.Forms.TextBox txt_inn;
        private System.Windows.Forms.TextBox txt_kpp;
        private System.Windows.Forms.TextBox txt_naim;
    }
}
