/*
 * Click handlers for the navigator form's ribbon items, plus its Dispose override. The block and
 * unblock buttons hand off to the collaboration methods, and the tax-payer button awaits a
 * command. The attention button clears its own indicator, calls Get_New_Documents(true) and
 * publishes a child-refresh event for the attentions node.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Csla;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;

using CommonServiceLocator;

using Prism.Events;

using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.Exchange.DataManager;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.Module.Interface;

namespace DrasaVex.Client.Desktop.Navigator {
  public partial class NavigatorForm : DevExpress.XtraEditors.XtraForm {    

    private void bbCollabBlock_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e ) {
      DocCollaborationSetBlock();
    }
    private void bbCollabUnBlock_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e ) {
      DocCollaborationUnBlock();
    }
    /// <summary>
    /// An async void handler fits the event signature, so an exception from the command is rethrown
    /// on the UI context rather than returned to a caller.
    /// </summary>
    private async void bbTaxPayerMchd_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e ) {
      await ShowTaxPayerMchdCommand.Execute();
    }
    private void bbAttention_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e ) {
      // The indicator is cleared and hidden before the fetch, so it stays gone even if the later
      // calls throw.
      this.bbAttention.Hint = "";
      this.bbAttention.Caption = "";
      KELite.nav_Attention.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
      new B2KELite().Get_New_Documents( true );
      // The published arguments carry only the item type KE_Attentions, which names the navigator
      // node whose children should refresh.
      ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<B2NodeChildRefreshEvent>().Publish( new B2NodeChildRefreshEventArgs() { ItemType = Domain.Enums.NavigatorItemType.KE_Attentions } );
    }
    protected override void  Dispose( bool disposing )
    {
      // The components field is null when the form holds no designer components, so the check
      // skips disposing it.
      if( disposing && components != null ) {
        components.Dispose(); }
      base.Dispose( disposing );
    }
  }
}
