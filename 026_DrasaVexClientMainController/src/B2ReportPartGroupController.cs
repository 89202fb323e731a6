/*
 * Builds a ReportPartGroupNewUserControl for a B2ReportPartGroup, using the document form number
 * of the owning report read from B2StandardReport. It fills the control's grid with the group's
 * visible, non-deleted B2ReportPartInfo entries, then registers and subscribes a binding that
 * links the model and the control.
 */
using System.Linq;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.UserInterface.UserControl;
using DrasaVex.Client.Main.ViewModel;

namespace DrasaVex.Client.Main.Controller
{
    public class B2ReportPartGroupController
    {
        private B2ReportPartGroup _model;

        private ReportPartGroupNewUserControl _resUc;

        public ReportPartGroupNewUserControl Execute(B2ReportPartGroup reportPartGroup)
        {
            _model = reportPartGroup;

            string docFormNum = B2StandardReport.GetItem(_model.ReportId).ReportPar.DocFormNum;
            _resUc = new ReportPartGroupNewUserControl(docFormNum);
            PopulateGrid(_resUc, _model);

            B2ReportPartGroupBinding reportPartGroupBinding = new B2ReportPartGroupBinding(_model, _resUc, _model.ReportId, _model.ReportPartId)
            {
                B2ControlType = _model.Type,
                UiControlType = _resUc.GetType().ToString()
            };
            B2BindingContainer.Instance.Register(reportPartGroupBinding);
            reportPartGroupBinding.SubscribeToEvents();
            return _resUc;
        }

        private static void PopulateGrid(ReportPartGroupNewUserControl resUc, B2ReportPartGroup reportPartGroup)
        {
            // OfType drops every child that is not a B2ReportPartInfo, and ToList takes a
            // snapshot, so later changes to the group's Controls reach the grid only when this
            // runs again.
            resUc.BindingSource.DataSource = reportPartGroup.Controls.OfType<B2ReportPartInfo>().Where(p => p.IsVisible && !p.IsDeleted).ToList();
            // need to force initialize devexpress view to synchronize designer and code.
            resUc.ReportPartGroupGrid.ForceInitialize();
        }
    }
}
