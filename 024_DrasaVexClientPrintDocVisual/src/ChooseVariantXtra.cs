using System;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DrasaVex.Client.Main.Module.Interface.PrintDoc;
using DrasaVex.Client.Main.PrintDoc;

namespace DrasaVex.Client.PrintDoc.Visual
{
	/// <summary>
	/// Dialog for choosing one print-form variant (1-based index) and the sections to include; the
	/// caller reads the result from Execute and from the Selected value it writes back into the
	/// variants.
	/// </summary>
	public class ChooseVariantXtra : XtraForm
	{
		/// <summary>
		/// Only the first five variants get a radio item, even when more exist; the rest cannot be
		/// picked in the dialog.
		/// </summary>
		const int cMaxVariants = 5; // Максимальное количество вариантов печатных форм
		/// <summary>
		/// Gap in pixels between stacked panels, buttons and the form's bottom edge.
		/// </summary>
		const int cOffset = 6;
		public bool ModalResult = false;

		//=========================================

		private ReportVariants fVariants;
		private bool fIsVariants;
		private int fCurrentSelected;
		/// <summary>
		/// Set while EditValue is assigned from code, so EditValueChanged does not call
		/// SetSelectedVariant again.
		/// </summary>
		private bool fLockSelection;
		/// <summary>
		/// Set while the parts list is refilled, so ItemCheck does not write check states back into
		/// the parts.
		/// </summary>
		private bool fLockChecking;	// Для определения заблокированного изменения состояния флажка

        #region Components

        private System.ComponentModel.IContainer components;	// Required designer variable.

		private GroupControl theVariantsFrame;
		private RadioGroup theRadioGroup;
		private GroupControl thePartsFrame;
		private CheckedListBoxControl theParts;
		private SimpleButton theOK;
		private SimpleButton theCancel;
		private SimpleButton theSelectAll;
		private SimpleButton theDeselectAll;
        #endregion

        //====================
        //Interface
        internal bool Execute(ReportVariants aVariants)
		{
			bool vResult = false;
			fVariants = aVariants;	// Заполняем свойства структуры.
			this.ModalResult = false;

			//Поведение диалога в тривиальных случаях
			if (AnalyseTrivialCases())
			{
				vResult = this.ModalResult;
			}
			//Поведение диалога в нетривиальных случаях.
			else
			{
				//Настраиваем контролы
				FillControls();

				//Восстановить настройки
				RestorePersistent();

				// Делаем модальным относительно точки вызова.
				this.ModalResult = false;
				// The first open form is the owner, so at least one form must be open when this is
				// called.
				this.ShowDialog(System.Windows.Forms.Application.OpenForms[0]);

				//Сохранить состояние
				StorePersistent();

				if (this.ModalResult) 
				{
					// fCurrentSelected, not fVariants.Selected, holds the user's latest radio
					// choice.
					fVariants.Selected = fCurrentSelected;
					vResult = true;	// Печатная форма сформирована
				}
				// Hide, not Close, ends ShowDialog, so the form object stays usable after the
				// dialog returns.
				;
			}


			return vResult;

		}
 
			
		/// <summary>
		/// Анализируют тривиальны ли случаи, когда не нужен диалог выбора вариантов форм.
		/// если случай тривиальный, то устанавливаем требуемый вариант формы
		/// и устанавливаем bResult закрываем диалог. bResult = true, если
		/// печатная форма была сформирована. Если bResult = false,
		/// то была нажата кнопка "ОТМЕНА" 
		/// </summary>
		/// <returns> true, если ветвь тривиальна
		/// false, если ветвь не тривиальна
		///</returns>
		private bool AnalyseTrivialCases()
		{
			// Starts as trivial; only falling through every branch marks the case non-trivial.
			bool vResult = true;	// С точки зрения уже наверняка тривиального случая

			// Без набора вариантов нам делать нечего
			if (fVariants == null) 
			{
				this.ModalResult = false;
				return vResult;
			}
			// С точки зрения справедливости данной функции тривиальное условие
			else if (fVariants.Count() == 0)
			{
				this.ModalResult = false;
				return vResult;
			}
			else if (fVariants.Count() == 1)
			{
				// With a single variant, PDF417 is selected at once; otherwise it is selected at
				// once only when IsAbsentVariants holds, else the dialog is shown for choosing
				// sections.
				if (!fVariants.Variants(1).IsPdf417)
				{
					if (fVariants.IsAbsentVariants())
					{
						this.ModalResult = true;
						fVariants.Selected = 1;
						return vResult;
					}
				}
				else
				{
					this.ModalResult = true;
					fVariants.Selected = 1;
					return vResult;
				}
			}

			// Не тривиальное условие.
			vResult = false;

			return vResult;
		}
		
		/// <summary>
		/// Заполняет контролы
		/// </summary>
		private void FillControls()
		{
			int vRadioHeight = 0;	// Для вычисления высоты контрола	
			theRadioGroup.Properties.Items.Clear();

			// Проверяем выбранный вариант формы
			if ((fVariants.Selected < 1) || (fVariants.Selected > fVariants.Count()))
				fVariants.Selected = 1;

			// Определяем количество вариантов.
			if (fVariants.Count()==1)
			{
				fIsVariants = false;

				// Панели частей документа по варианту
				thePartsFrame.Top = theVariantsFrame.Top;	// В случае, если вариантов нет
			}
			else
			{

				fIsVariants = true;	// Вариантов больше, чем один.
				// Добавляем варианты печатных форм к списку варинтов
				int vMax = Math.Min(fVariants.Count(), cMaxVariants);
				for (int i = 1; i <= vMax; i++)
				{
					theRadioGroup.Properties.Items.Add(new RadioGroupItem(i, fVariants.Variants(i).Name));

					// Вычисляем высоту одного элемента списка
					if ( i == 1 )
					{
						// Minimum height measured with one item is taken as the height of each
						// item; with three items of 20 the group becomes 60.
						vRadioHeight = theRadioGroup.CalcMinHeight(); 
					}
				}
				theRadioGroup.Height = vMax * vRadioHeight;
				theVariantsFrame.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
				theVariantsFrame.AutoSize = true;
				// Frame height read after AutoSize is turned on, so the parts panel sits right
				// under the shrunk variants frame.
				thePartsFrame.Top = theVariantsFrame.Top + theVariantsFrame.Height + cOffset;
			}
			
			// Кнопки по варианту
			theOK.Top	 = thePartsFrame.Top + thePartsFrame.Height + cOffset; 
			theCancel.Top = theOK.Top;

			// Вычисляем высоту формы
			this.Height = this.Height - this.ClientSize.Height + theOK.Top + theOK.Height + cOffset;

			// Заполняем список разделов выбранного варианта в любом случае
			SetSelectedVariant(fVariants.Selected, true);

			// Панель вариантов видна, только когда вариантов несколько
			theVariantsFrame.Visible = fIsVariants;
		}		// end FillControls

		/// <summary>
		/// Запускается при установке выделения на элементе RadioGroup. Под выделением понимается
		/// как выделения в списке, так и выделение только что добавленных элементов.
		/// Функция заполняет правый контрол. aIndex - индекс избранного варианта.
		/// </summary>
		private void SetSelectedVariant(int aIndex, bool aForce = false)
		{
			// Проверка очевидных условий выхода
			if (fVariants == null) return;

			if (aIndex < 1) return;
			if (aIndex > fVariants.Count()) return;

			if (!aForce)
			{
				if (fCurrentSelected == aIndex) return;
			}

			fCurrentSelected = aIndex;

			// Блокируем запуск события EditValueChanged
			if (fIsVariants)
			{
				fLockSelection = true;
				// Radio item values are the 1-based indices, so the index selects the matching
				// item.
				theRadioGroup.EditValue = fCurrentSelected;	// Не запускает EditValueChanged
				fLockSelection = false;
			}

			PrintingPart part;
			// Обращаемся к выбранному варианту.
			ReportVariant rVariant = fVariants.Variants(fCurrentSelected);

			// Items are cleared every time; refilling without it would duplicate sections.
			theParts.Items.Clear();	// Если один и тот же вариант выбирается несколько раз

			// Это формат PDF417. Внешний вид другой.

			// Для данного документа несколько вариантов форм.
			// Выбирать разделы - в данном случае нельзя.
			// так-как варинанты "привязаны" к разделам
			// Остается только одна форма!
			if (rVariant.IsPdf417 || !string.IsNullOrEmpty(rVariant.ServiceType))	
			{
				thePartsFrame.ForeColor = System.Drawing.SystemColors.GrayText;
			}
			else
			{
				thePartsFrame.ForeColor = System.Drawing.SystemColors.ControlText;
				fLockChecking = true;
				for (int i = 1; i <= rVariant.Parts.Count(); i++)
				{
					part = rVariant.Parts.Parts(i);

					// Hidden or program-disallowed parts are never listed, so they keep their
					// CheckByUser state untouched.
					if (part.AllowedByProgram == true & part.Hidden == false )
					{
						// The part itself is stored in Tag; check handlers write CheckByUser back
						// into the same object.
						int pos = theParts.Items.Add(part);	// Синхронизировать ссылочным типом
						theParts.Items[pos].Tag = part;
						theParts.SetItemChecked(pos, part.CheckByUser);
					}
				}	 // for
				fLockChecking = false;
			}

			theParts.Enabled = theParts.Items.Count > 0;
			theSelectAll.Enabled = theParts.Enabled;
			theDeselectAll.Enabled = theParts.Enabled;
		}		// end SetSelectedVariant

		/// <summary>
		/// Устанавливает (aValue = true) или снимает (aValue = false отметку) на все составляющие.
		/// </summary>
		private void CheckAll(bool aValue)
		{
			ListBoxItem item;	// Элемент ListBox
			PrintingPart part; // Элемент отчёта

			for (int i =0;i < theParts.Items.Count; i++)
			{
				item = theParts.Items[i];
				part = (PrintingPart)item.Tag;
				part.CheckByUser = aValue;
				// CheckByUser is set directly, so the check event writing it again does not change
				// the result.
				theParts.SetItemChecked(i, aValue);
			}
		}		// end CheckAll

		/// <summary>
		/// Функция проверки достаточного объёма информации для формирования печатной формы
		/// </summary>
		/// <returns>True - если достаточно, false - если чего-то не хватает</returns>
		private bool CheckValidate()
		{
			bool vResult = false;

			// Нет хотя бы одного варианта формы - выход
			if ((fCurrentSelected < 1) || (fCurrentSelected > fVariants.Count()))
			{
				System.Windows.Forms.MessageBox.Show("Необходимо указать вариант печатной формы.", this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return vResult;
			}

			// проверяем наличие хотя бы одного отмеченного раздела
			if (!fVariants.Variants(fCurrentSelected).IsPdf417 && string.IsNullOrEmpty(fVariants.Variants(fCurrentSelected).ServiceType))
			{
				// Only listed, visible parts count, so a variant whose parts are all hidden can
				// never pass this check.
				int vChecked = theParts.CheckedItemsCount;
				if (vChecked == 0)
				{
					System.Windows.Forms.MessageBox.Show("Необходимо отметить хотя бы один раздел, который будет помещен в формируемый печатный документ.", this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);					
					return vResult;
				}
			}
			vResult = true;

			return vResult;
		}	// end CheckValidate

		#region Event Handling

	
		private void theCancel_Click(object sender, EventArgs e)
		{
			// Cancel leaves ModalResult false, which Execute treats as no form produced.
			this.Hide();
		}

		private void theDeselectAll_Click(object sender, EventArgs e)
		{
			CheckAll(false);
		}

		private void theSelectAll_Click(object sender, EventArgs e)
		{
			CheckAll(true);
		}

		private void theOK_Click(object sender, EventArgs e)
		{
			// Если условия не достаточны, то возвращаемся для корректировки смены
			// Например, нет ни одного раздела у варианта формы
			if (!CheckValidate()) return;

			this.ModalResult = true;
			this.Hide();			
		}

		private void radioGroup1_EditValueChanged(object sender, EventArgs e)
		{
			if (fLockSelection) return;
			// Radio values are the 1-based indices set in FillControls.
			SetSelectedVariant(Convert.ToInt32(theRadioGroup.EditValue));
		}
		private void theParts_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			if (fLockChecking) return;	// Синхронное изменение состояния флажка

			if (e == null) return;

			((PrintingPart)theParts.Items[e.Index].Tag).CheckByUser = (theParts.Items[e.Index].CheckState == System.Windows.Forms.CheckState.Checked);
		}		// end theParts_ItemCheck

		#endregion

		#region Constructors and Destructors

		
		public ChooseVariantXtra()
		{
			InitializeComponent();
			this.Text = System.Windows.Forms.Application.ProductName + ": Формирование печатного документа";	// Имя программы
		}

		/// <summary> 
		/// Загрузка сохраняемых пользовательских настроек
		/// </summary>
		private void RestorePersistent()
		{
            // Nothing is restored; the dialog is only centred on screen.
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		}
		
		/// <summary> 
		/// сохранение пользовательских настроек 
		/// </summary>
		private void StorePersistent()
		{
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChooseVariantXtra));
			this.theVariantsFrame = new DevExpress.XtraEditors.GroupControl();
			this.theRadioGroup = new DevExpress.XtraEditors.RadioGroup();
			this.thePartsFrame = new DevExpress.XtraEditors.GroupControl();
			this.theDeselectAll = new DevExpress.XtraEditors.SimpleButton();
			this.theSelectAll = new DevExpress.XtraEditors.SimpleButton();
			this.theParts = new DevExpress.XtraEditors.CheckedListBoxControl();
			this.theOK = new DevExpress.XtraEditors.SimpleButton();
			this.theCancel = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.theVariantsFrame)).BeginInit();
			this.theVariantsFrame.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theRadioGroup.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.thePartsFrame)).BeginInit();
			this.thePartsFrame.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theParts)).BeginInit();
			this.SuspendLayout();
			// 
			// theVariantsFrame
			// 
			this.theVariantsFrame.AutoSize = true;
			this.theVariantsFrame.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.theVariantsFrame.Controls.Add(this.theRadioGroup);
			this.theVariantsFrame.Location = new System.Drawing.Point(8, 8);
			this.theVariantsFrame.Name = "theVariantsFrame";
			this.theVariantsFrame.Size = new System.Drawing.Size(659, 168);
			this.theVariantsFrame.TabIndex = 0;
			this.theVariantsFrame.Text = " У данного документа имеется несколько вариантов печатных форм. Выберите нужную: " +
    "";
			// 
			// theRadioGroup
			// 
			this.theRadioGroup.Location = new System.Drawing.Point(5, 23);
			this.theRadioGroup.Name = "theRadioGroup";
			this.theRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "1"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "2"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "3"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "4")});
			this.theRadioGroup.Size = new System.Drawing.Size(651, 142);
			this.theRadioGroup.TabIndex = 0;
			this.theRadioGroup.EditValueChanged += new System.EventHandler(this.radioGroup1_EditValueChanged);
			// 
			// thePartsFrame
			// 
			this.thePartsFrame.Controls.Add(this.theDeselectAll);
			this.thePartsFrame.Controls.Add(this.theSelectAll);
			this.thePartsFrame.Controls.Add(this.theParts);
			this.thePartsFrame.Location = new System.Drawing.Point(8, 188);
			this.thePartsFrame.Name = "thePartsFrame";
			this.thePartsFrame.Size = new System.Drawing.Size(660, 325);
			this.thePartsFrame.TabIndex = 1;
			this.thePartsFrame.Text = " Укажите разделы, которые следует поместить в формируемый печатный документ: ";
			// 
			// theDeselectAll
			// 
			this.theDeselectAll.Location = new System.Drawing.Point(534, 80);
			this.theDeselectAll.Name = "theDeselectAll";
			this.theDeselectAll.Size = new System.Drawing.Size(117, 36);
			this.theDeselectAll.TabIndex = 2;
			this.theDeselectAll.Text = "Снять все отметки";
			this.theDeselectAll.Click += new System.EventHandler(this.theDeselectAll_Click);
			// 
			// theSelectAll
			// 
			this.theSelectAll.Location = new System.Drawing.Point(534, 32);
			this.theSelectAll.Name = "theSelectAll";
			this.theSelectAll.Size = new System.Drawing.Size(117, 37);
			this.theSelectAll.TabIndex = 1;
			this.theSelectAll.Text = "Отметить все";
			this.theSelectAll.Click += new System.EventHandler(this.theSelectAll_Click);
			// 
			// theParts
			// 
			this.theParts.Appearance.Options.UseTextOptions = true;
			this.theParts.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.theParts.CheckOnClick = true;
			this.theParts.Cursor = System.Windows.Forms.Cursors.Default;
			this.theParts.ItemAutoHeight = true;
			this.theParts.Location = new System.Drawing.Point(12, 24);
			this.theParts.Name = "theParts";
			this.theParts.SelectionMode = System.Windows.Forms.SelectionMode.None;
			this.theParts.Size = new System.Drawing.Size(513, 289);
			this.theParts.TabIndex = 0;
			this.theParts.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.theParts_ItemCheck);
			// 
			// theOK
			// 
			this.theOK.Image = ((System.Drawing.Image)(resources.GetObject("theOK.Image")));
			this.theOK.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			this.theOK.ImageToTextIndent = 5;
			this.theOK.Location = new System.Drawing.Point(428, 523);
			this.theOK.Name = "theOK";
			this.theOK.Size = new System.Drawing.Size(109, 36);
			this.theOK.TabIndex = 2;
			this.theOK.Text = "OK";
			this.theOK.Click += new System.EventHandler(this.theOK_Click);
			// 
			// theCancel
			// 
			this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
			this.theCancel.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			this.theCancel.ImageToTextIndent = 5;
			this.theCancel.Location = new System.Drawing.Point(544, 523);
			this.theCancel.Name = "theCancel";
			this.theCancel.Size = new System.Drawing.Size(109, 35);
			this.theCancel.TabIndex = 3;
			this.theCancel.Text = "Отмена";
			this.theCancel.Click += new System.EventHandler(this.theCancel_Click);
			// 
			// ChooseVariantXtra
			// 
			this.AcceptButton = this.theOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(677, 571);
			this.Controls.Add(this.theCancel);
			this.Controls.Add(this.theOK);
			this.Controls.Add(this.thePartsFrame);
			this.Controls.Add(this.theVariantsFrame);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChooseVariantXtra";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Формирование печатного документа";
			((System.ComponentModel.ISupportInitialize)(this.theVariantsFrame)).EndInit();
			this.theVariantsFrame.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theRadioGroup.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.thePartsFrame)).EndInit();
			this.thePartsFrame.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theParts)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}		// end class ChooseVariantXtra
}
