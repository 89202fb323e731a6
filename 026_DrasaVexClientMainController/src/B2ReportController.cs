/*
 * Builds the whole tabbed screen of a report. A DocumentManager with a single TabbedView is hosted
 * in the given container, and a report binding is registered. Each part is then sent by its engine
 * type to the matching part controller, which adds its own tab to the view. Big and Pfr parts get
 * parameters derived from bpd. After all parts are built, the first visible document is activated,
 * which throws InvalidOperationException if no document is visible.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraEditors;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.UserInterface;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Pfr;
using B2Model = DrasaVex.Client.Main.ViewModel.B2Report;

namespace DrasaVex.Client.Main.Controller
{
    public class B2ReportController
    {
        /// <summary>
        /// Отрисовка отчета.
        /// </summary>
        /// <param name="report">Модель отчета, на основе которой будет работать контроллер.</param>
        /// <param name="container">Контейнер, в который будет помещен построенный экран отчета.</param>
        /// <param name="form">Форма, где находится отчет.</param>
        public DocumentManager Execute(B2Model report, ContainerControl container, FormDocument form, BigDataParams bpd = null)
        {
            var manager = new DocumentManager();
            var view = new TabbedView();
            manager.ContainerControl = container;
            manager.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            manager.View = view;
            // The view is set as the current view and also added to ViewCollection, so the manager
            // holds it in both places.
            manager.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] { view });
            view.DocumentGroupProperties.MultiLine = report.TabMultiLine;
            view.DocumentProperties.AllowFloatOnDoubleClick = false;
            view.DocumentSelectorProperties.ItemSortMode = ItemSortMode.Alphabetical;

            // The report binding exists and is subscribed before any part binding is created
            // below.
            var reportBinding = new B2ReportBinding(manager, view, report, form);
            B2BindingContainer.Instance.Register(reportBinding);
            reportBinding.SubscribeToEvents();

            /*  ********
             *  НАЧАЛО  *
             *  ********
             */

            foreach (var reportPartModel in report.AllParts)
            {
                // A part type not listed here gets no tab, because the switch has no default
                // branch.
                switch (reportPartModel.PartType)
                {
                    case PartEngineType.Std:
                        {
                            var partModel = (B2ReportPart)reportPartModel;
                            var controller = new B2ReportPartController();
                            // The returned document is not used here; only the view is passed in.
                            controller.Execute(partModel, view);
                            break;
                        }
                    case PartEngineType.Big:
                        {
                            // Блок предназначен для обработки Big Data.
                            var partModel = (B2ReportBigPart)reportPartModel;
                            var controller = new B2ReportBigPartController();
                            // Each big part gets its own BigDataParams with PartNo set to the
                            // part's Code and DbName, TbNo and DocId copied from bpd. bpd defaults
                            // to null, yet it must be non-null here or NullReferenceException is
                            // thrown.
                            controller.Execute(partModel, view,
                                new BigDataParams()
                                {
                                    PartNo = partModel.Code,
                                    DbName = bpd.DbName,
                                    TbNo = bpd.TbNo,
                                    DocId = bpd.DocId
                                });
                            break;
                        }
                    case PartEngineType.Pfr:
                        {
                            var partModel = (B2ReportPfrPart)reportPartModel;
                            var controller = new B2ReportPfrPartController();
                            // DocId becomes Guid.Empty when bpd.DocId is null or empty; for
                            // example, "" gives Guid.Empty. Any other text must be a valid GUID,
                            // or Guid.Parse throws FormatException. bpd is dereferenced here as
                            // well.
                            controller.Execute(partModel, view, form, new PfrPartParams()
                            {
                                Code = partModel.Code,
                                DocId = String.IsNullOrEmpty(bpd.DocId) ? Guid.Empty : Guid.Parse(bpd.DocId)
                            });
                            break;
                        }
                    case PartEngineType.Crs:
                        var partModelCrs = (B2CrsPart)reportPartModel;
                        var controllerCrs = new B2CrsPartController();
                        // The returned document is discarded because B2CrsPartController has
                        // already added it to the view.
                        controllerCrs.Execute(partModelCrs, view);
                        break;
                }
            }

            /*  ******
             *  КОНЕЦ  *
             *  ******
             */

            view.Controller.Activate(view.Documents.First(tab => tab.IsVisible));

            // The manager is returned after the first visible tab has been activated. It gives
            // access to the view and all tabs built above.
            return manager;
        }
    }
}
