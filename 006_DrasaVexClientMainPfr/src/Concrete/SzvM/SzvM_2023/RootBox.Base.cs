/*
 * Declares a base root-box type that derives from the generic SDRootBox specialised to RootRec. It
 * adds no members of its own, so all behaviour comes from that generic base, and its parameterless
 * constructor only runs the base constructor.
 */
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraTab;

using DrasaVex.Client.Main.Common.Controls;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;
using DevExpress.Data;
using DrasaVex.Client.Main.Pfr.Check.SzvM;

namespace DrasaVex.Client.Main.Pfr.Concrete.SzvM.SzvM_2023 {
   //=================================================
   //класс является корнем поддерева ветви "Разделы".
   //=================================================
   internal class RootBox_Base : SDRootBox<RootRec> {

      public RootBox_Base() { }
   }
}
