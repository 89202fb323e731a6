using DevExpress.XtraEditors.Controls;

using DrasaVex.Domain.Security.Enum;

namespace DrasaVex.Client.Security.Admin.Dialog
{
    /// <summary>
    /// Диалог выбора типа блока.
    /// </summary>
    public partial class AddRolePermBlockDialog : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Выбранное значение.
        /// </summary>
        public PermissionBlockType SelectedValue => (PermissionBlockType)radioGroup.EditValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="AddRolePermBlockDialog"/> class.
        /// </summary>
        /// <param name="disableFirstItem">Признак нужно ли делать недоступным первое значение.</param>
        /// <param name="roleName">Наименование роли.</param>
        public AddRolePermBlockDialog(bool disableFirstItem, string roleName)
        {
            InitializeComponent();
            // Preselect the first item so SelectedValue never casts a null EditValue; items carry
            // PermissionBlockType values, so index 0 yields General.
            radioGroup.SelectedIndex = 0;
            if (disableFirstItem)
            {
                // Disabling the General item alone would leave it selected, so selection must also
                // move to index 1 (ByTaxPayer).
                this.radioGroup.Properties.Items[0].Enabled = false;
                this.radioGroup.SelectedIndex = 1;
            }
            // roleName is appended as given; a null name leaves only the base caption.
            this.Text = "Добавление прав роли " + roleName;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }
    }
}
