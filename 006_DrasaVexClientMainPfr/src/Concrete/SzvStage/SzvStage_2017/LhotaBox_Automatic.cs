using System.Windows.Forms;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Common.Controls;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Dicts;

namespace DrasaVex.Client.Main.Pfr.Concrete.SzvStage.SzvStage_2017
{
    partial class LhotaBox : LhotaBox_Base
    {
        #region Свойства



        #endregion
    }
}
