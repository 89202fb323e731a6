using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using DrasaVex.Client.Interface;
using DrasaVex.CoreLib;
using DrasaVex.Domain;

using DrasaVex.Client.Main.Pfr.SDCore;
namespace DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023
{
    /// <summary>
    /// Редактирование реквизитов платежного поручения ДСВ
    /// </summary>
    internal partial class DsvOrderBox : DsvOrderBox_Base
    {
        /// <summary>
        /// Флаг режима окна настроек
        /// </summary>
        protected bool fIsOptions;

        /// <summary>
        /// Максимальный год в списке периодов
        /// </summary>
        protected int fMaxYear;

        /// <summary>
        /// Конструктор
        /// </summary>
        public DsvOrderBox()
            : this(false)
        {
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public DsvOrderBox(bool aIsOptions) : base()
        {
            // Set before InitializeComponent so the flag is already in place while the controls
            // are created.
            this.fIsOptions = aIsOptions;

            InitializeComponent();
            CorrectDataBindingMode();

            // Регистрация биндинг-сорсов для контролов окна
            this.RegisterBindSources(this.theControlBS, this.theRecordBS);
            // Set after registration so that PropertyChanged handling starts only once both
            // binding sources are registered.
            NeedPropertyChangedEvent = true;
        }

        /// <summary>
        /// Освобождение ресурсов
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Подготовка контрола
        /// Вызывается при открытии окна, после инициализации объекта Record,
        /// но до обработки биндингов.
        /// Поэтому здесь можно, в частности, обрабатывать первоначальное значение свойств контролов
        /// </summary>
        protected override void PrepareSelfControls()
        {
            // Years below 2023 are never offered, and a clock set before 2023 still yields 2023 as
            // the top year. Example: today in 2025 gives the list empty, 2023, 2024, 2025.
            SetPeriodBounds(Math.Max(2023, DateTime.Today.Year));
            RefreshControls();
        }


        /// <summary>
        /// Обработка смены записи
        /// </summary>
        protected override void OnRecordChanged(DsvOrderRec aValue)
        {
            // Controls are refreshed before the base handler runs, so they reflect the new record
            // first.
            this.RefreshControls();
            base.OnRecordChanged(aValue);
        }

        protected override void OnIsReadOnlyChanged()
        {
            base.OnIsReadOnlyChanged();
        }

        protected override void OnRecordPropertyChanged(PropertyChangedEventArgs e)
        {
            // PropertyChanged не вызывается, если меняется ссылка на объект
            // PropertyChanged работает только при изменении свойств объекта Record
            base.OnRecordPropertyChanged(e);
        }


        
        private void RefreshControls()
        {
            var self = Record;
        }

        /// <summary>
        /// Устанавливает на контрол выбора периода допустимые значения
        /// </summary>
        /// <param name="aMaxYear">Последний доступный год. Отобразится этот год и более ранние</param>
        public void SetPeriodBounds(int aMaxYear)
        {
            // Rebuilding happens only when the top year changes, so repeated calls with the same
            // year keep the current data source. fMaxYear starts at zero, so the first call always
            // builds the list.
            if (aMaxYear != fMaxYear)
            {
                fMaxYear = aMaxYear;

                // В комбо-бокс добавляем годы от минимального до максимального
                List<KeyValuePair<int?, string>> yearList = new List<KeyValuePair<int?, string>>();
                // The empty first item lets the user clear the year, matching AllowNullInput and
                // the blank NullText of the editor.
                yearList.Add(new KeyValuePair<int?, string>(null, ""));
                // If aMaxYear is below 2023 the loop adds nothing and only the empty item remains.
                for (int y = 2023; y <= fMaxYear; y++)
                    yearList.Add(new KeyValuePair<int?, string>(y, y.ToString()));
                // Keys are int? so the null item and the year items share one Key type for the
                // PeriodYear binding.
                thePeriodYear.Properties.DataSource = yearList;
                // Указываем, что для хранения в контроле используется ID
                thePeriodYear.Properties.ValueMember = "Key";
                // Указываем, что для отображения используется имя
                thePeriodYear.Properties.DisplayMember = "Value";
            }
        }
    }
}
