using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors.Mask;

namespace DrasaVex.Client.Main.Common.Controls
{
    /// <summary>
    /// Поле для редактирования даты
    /// </summary>
    [ToolboxItem(true)]
    public class OiDateEdit : DevExpress.XtraEditors.DateEdit
    {

        /// <summary>
        /// Инициализация
        /// </summary>
        public OiDateEdit()
            : base()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Изменение базовых параметров
        /// </summary>
        private void InitializeComponent()
        {
            this.Properties.Mask.MaskType = MaskType.DateTimeAdvancingCaret;
        }

        /// <summary>
        /// Ликвидизация объектов
        /// </summary>
        /// <param name="disposing">Освобождение управляемых ресурсов</param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
