using System;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;

using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023
{
	[System.ComponentModel.ToolboxItem(true)]
	partial class DsvEntryBox : DsvEntryBox_Base
    {
		#region Fields
		/// <summary>
		/// Является ли построителем
		/// </summary>
		protected bool fIsOptions;

		/// <summary>
		/// Верхняя граница справочника лет
		/// </summary>
		protected int fMaxYear;
		#endregion


		#region Constructors
		/// <summary>
		/// Конструктор по умолчанию
		/// </summary>
		public DsvEntryBox()
			: this(false)
		{
		}

		/// <summary>
		/// Конструктор по умолчанию
		/// </summary>
		public DsvEntryBox(bool aIsOptions)
			: base()
		{
			fIsOptions = aIsOptions;

			InitializeComponent();
			// Runs after InitializeComponent because the data bindings it works on are added
			// there.
			CorrectDataBindingMode();
			// Both binding sources are created inside InitializeComponent, so they can only be
			// registered after it runs; registering earlier would pass null. theControlBS feeds
			// the IsReadOnly binding of the two sum editors, and theRecordBS feeds every value
			// binding.
			RegisterBindSources(theControlBS, theRecordBS);

			NeedPropertyChangedEvent = true;
        }
		#endregion

		#region Inherited
		/// <summary>
		/// Выполняем required действия для правильной очистки.
		/// </summary>
		/// <param name="aDisposing">Флаг необходимости очистки управляемых источников.</param>
		protected override void Dispose(bool aDisposing)
		{
			// components is assigned only in InitializeComponent, so it can still be null if
			// construction failed before that point.
			if (aDisposing && (components != null))
			{
				// This also disposes the two binding sources, which were created with components
				// as their container.
				components.Dispose();
			}
			base.Dispose(aDisposing);
		}

		/// <summary>
		/// Инициализируем определенную форму прокладки для показа. 
		/// </summary>
		protected override void PrepareSelfControls()
		{
			RefreshControls();
		}

		/// <summary>
		/// Вызывается в случае события изменения набора записей обрабатываемых текущим контролом.
		/// </summary>
		protected override void OnRecordChanged(DsvEntryRec aValue)
		{
			// Controls are refreshed for the new record before the base handling runs.
			RefreshControls();

			base.OnRecordChanged(aValue);
        }

		/// <summary>
		/// Вызывается в случае события отображения режима только чтение.
		/// </summary>
		protected override void OnIsReadOnlyChanged()
		{
			base.OnIsReadOnlyChanged();
		}

		/// <summary>
		/// Handles the <see cref="E:PropertyChanged"/> event.
		/// </summary>
		/// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
		protected override void OnRecordPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnRecordPropertyChanged(e);
		}
		#endregion

		/// <summary>
		/// Refreshes the controls.
		/// </summary>
		private void RefreshControls()
		{
			DsvEntryRec aRecord = Record;
        }

		#region Event handlers
		/// <summary>
		/// Данные исполнения.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void theSelectOrder_Click(object sender, EventArgs e)
		{
		}
		#endregion
	}
}
