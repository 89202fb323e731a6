using DevExpress.XtraEditors;

using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Module.Interface.MainForm;

namespace DrasaVex.Client.Desktop
{
    public partial class MainForm : XtraForm, IMainMenuForm, IMainMenuForm2
    {
    }
}
