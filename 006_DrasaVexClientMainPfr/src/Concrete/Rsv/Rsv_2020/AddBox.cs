using System;
using System.ComponentModel;
using System.Windows.Forms;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2020 {

	#region AddBox
	internal partial class AddBox : AddBox_Base {

		// Корневая запись для отлавливания изменения ее свойств
		private RootRec RootRecord;

		// Автоматический расчет суммы ПФР доп. тарифа
		private bool fAutoCalc;

		/// <summary>
		/// Конструктор по умолчанию.
		/// </summary>
		public AddBox() {
			InitializeComponent();
			RegisterBindSources(theControlBS, theRecordBS);
			NeedPropertyChangedEvent = true;
		}

		#region Защищенные методы
		/// <summary>
		/// Освобождение ресурсов.
		/// </summary>
		protected override void Dispose(bool aDisposing) {
			if (aDisposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(aDisposing);
		}

		/// <summary>
		/// Подготовка управляемых элементов.
		/// </summary>
		protected override void PrepareSelfControls() {
			RefreshControls();
		}

		/// <summary>
		/// Вызывается когда свойство <см cref="Record"/> изменено.
		/// </summary>
		protected override void OnRecordChanged(AddRec aValue) {
			// отменяем подписку на событие об изменении свойств корневой записи
			if (RootRecord != null) {
				// Unsubscribe from the old root before replacing it, otherwise a root that is no
				// longer shown keeps calling this panel and keeps it alive.
				RootRecord.PropertyChanged -= OnRootPropertyChanged;
			}
			// получаем и обновляем корневую запись
			if (aValue != null) {
				RootRecord = aValue.GetRootRec();
			}
			else {
				RootRecord = null;
			}
			// регистрируем подписку на событие об изменении свойств корневой записи
			if (RootRecord != null) {
				RootRecord.PropertyChanged += OnRootPropertyChanged;
			}
			// обновляем состояние управляемых элементов
			RefreshControls();
			base.OnRecordChanged(aValue);
		}

		protected override void OnRecordPropertyChanged(PropertyChangedEventArgs e) {
			// Recalculation runs only for edits to the three base fields; edits to Tax1..Tax3 do
			// not retrigger it, so automatic mode cannot loop on its own output.
			if (fAutoCalc && !IsReadOnly) {
				if (e.PropertyName == AddRec.PFees1.Name
					|| e.PropertyName == AddRec.PFees2.Name
					|| e.PropertyName == AddRec.PFees3.Name) {
					if (Record != null) {
						Record.RecalcTax(Record.ReportBegDate.Year);
					}
				}
			}
			base.OnRecordPropertyChanged(e);
		}
		#endregion Защищенные методы

		#region Разное.

		/// <summary>
		/// Автоматический расчет суммы ПФР доп. тарифа.
		/// </summary>
		public bool AutoCalc {
			get { return fAutoCalc; }
			set {
				// RefreshControls runs only on an actual change of the flag.
				if (value != fAutoCalc) {
					fAutoCalc = value;
					RefreshControls();
				}
			}
		}

		/// <summary>
		/// Обновление состояния элементов управления.
		/// </summary>
		private void RefreshControls() {
			// Before a record is assigned, the controls keep their designer state.
			if (Record == null) {
				return;
			}
			theFeesCopy.Enabled = !IsReadOnly;
			// автоматический и ручной расчет суммы ПФР дополнительного тарифа
			theTax1.ReadOnly = IsReadOnly || fAutoCalc;
			theTax2.ReadOnly = IsReadOnly || fAutoCalc;
			theTax3.ReadOnly = IsReadOnly || fAutoCalc;
		}
		#endregion Разное

		#region Реакция на события
		/// <summary>
		/// Вызывается при изменении свойств корневой записи.
		/// </summary>
		private void OnRootPropertyChanged(object aSender, PropertyChangedEventArgs e) {
		}

		private void theFeesCopy_Click(object sender, EventArgs e) {
			if (Record == null) {
				return;
			}
			// The question is asked only when month 2 or 3 already holds a non-zero value; if both
			// are zero, the copy happens without a prompt.
			if (Record.Fees2 != 0 || Record.Fees3 != 0) {
				if (!OiDialogs.YesNoMsgBox("Поставить суммы за 2-й и 3-й месяц по первому месяцу?", "Копирование", MessageBoxDefaultButton.Button1)) {
					return;
				}
			}
			Record.Fees2 = Record.Fees1;
			Record.Fees3 = Record.Fees1;
		}
		#endregion Реакция на события

	}
	#endregion AddBox
}
