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

    /// <summary>
    /// These handlers are async void, so an exception thrown after an await is not returned to the
    /// bar item that raised the click.
    /// </summary>
    private async void bbCollabBlock_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e ) {
      var form = new FormBlockCollab();
      var res = form.ShowDialog( MainApp.MainForm );
      if( res == DialogResult.OK ) {
        // The registry ids of the rows left in the dialog list are collected. If the list is
        // empty, the save still runs with an empty list.
        var list = form.guidgiolist.InnerList.Cast<AssocToCustomListRow>().Select(q=>q.registryId).ToList();
        var collabvm = ViewModelManager.GetInformalViewModel<ColleagueAssocListViewModel>("ColleagueAssocList",null);
        collabvm.block = true;
        collabvm.guidlist = list;
        await collabvm.SaveAsync();
      }
    }
    private async void bbCollabUnBlock_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e ) {
      // Only colleague links whose C_BLOCK is 0 are offered in the dialog.
      var list = new ColleagueAssocListViewModel().ColleagueAssocs.Where( q => q.Data.C_BLOCK == 0 ).Select( q => q.RegId ).ToList();
      var form = new FormBlockCollab();
      form.Text = "Махнуть веником";
      form.Init(list);
      var res = form.ShowDialog( MainApp.MainForm );
      if( res == DialogResult.OK ) {

        var collabvm = ViewModelManager.GetInformalViewModel<ColleagueAssocListViewModel>("ColleagueAssocList",null);
        collabvm.block = false;
        collabvm.guidlist = new System.Collections.Generic.List<string>();
        collabvm.registryId = null;
        // The save goes through DataPortal.UpdateAsync with block set to false, an empty id list
        // and a null registryId. This differs from the block handler, which calls SaveAsync with
        // the ids picked in the dialog.
        DataPortalResult<ColleagueAssocListViewModel> result = await DataPortal.UpdateAsync(collabvm);
      }
    }
    private async void bbTaxPayerMchd_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e ) {
      var model = ViewModelManager.GetInformalViewModel<ExternalComm.ViewModel.Report.AssocFilterPostViewModel>("AssocFilterPost");
      model.registryId = "TAXPAYER_MCHD";
      await model.GetAsync();
      var ds = DataContainerHelper.GetPersons(model.DataContainer);
      using (new WaitDialogForm("Формируем список уведомлений...", "Лог через NLOG")) {
        // Each taxpayer row is handled one after another. Every iteration awaits two server round
        // trips before the next row starts, so the wait dialog stays up until the last notice is
        // built.
        foreach (DataRow row in ds.Tables[0].Rows) {
          // A view model is fetched for each row and pointed at the same registry as the filter
          // model, so each row is sent to the server with its own request.
          var p = ViewModelManager.GetInformalViewModel<CheckPerInConListViewModel>("CheckPerInConList");
          p.registryId = model.registryId;
          await DataPortal.UpdateAsync(p);
          await model.CopyAccountToPerson2Account(row, p);
        }
      }
    }
    private void bbAttention_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e ) {
      this.bbAttention.Hint = "";
      this.bbAttention.Caption = "";
      // The indicator is hidden before new documents are fetched. The attention node refresh is
      // published last so that it runs after the fetch has been started.
      KELite.nav_Attention.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
      new B2KELite().Get_New_Documents( true );
      ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<B2NodeChildRefreshEvent>().Publish( new B2NodeChildRefreshEventArgs() { ItemType = Domain.Enums.NavigatorItemType.KE_Attentions } );
    }
    protected override void  Dispose( bool disposing )
    {
      // components may be null if the designer added no components.
      if( disposing && components != null ) {
        components.Dispose(); }
      base.Dispose( disposing );
    }
  }
}
