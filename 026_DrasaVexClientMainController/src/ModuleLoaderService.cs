/*
 * Fills the Unity container with the interface-to-class mappings used by the controller layer, so
 * resolving any of these interfaces yields the matching dialog service, big-data helper or
 * document component. MainModule registers this class as a named IB2ModuleLoader; Load performs
 * the actual registrations and must run before those interfaces are resolved.
 */
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.BigData.Export;
using DrasaVex.Client.Main.Controller.Crs;
using DrasaVex.Client.Main.Controller.InteractionServices.AddressDialog;
using DrasaVex.Client.Main.Controller.InteractionServices.BigData.ChildGrid;
using DrasaVex.Client.Main.Controller.InteractionServices.MemoDialog;
using DrasaVex.Client.Main.Controller.InteractionServices.MultiSelectFromList;
using DrasaVex.Client.Main.Controller.InteractionServices.PatternInputDialog;
using DrasaVex.Client.Main.Controller.InteractionServices.SelectFromBDDictionary;
using DrasaVex.Client.Main.Controller.InteractionServices.SelectFromDictionary;
using DrasaVex.Client.Main.Controller.InteractionServices.SelectFromTreeListBdDictionary;
using DrasaVex.Client.Main.Controller.InteractionServices.WizardStep;
using DrasaVex.Client.Main.Controller.Refresh;
using DrasaVex.Client.Main.Controller.UserInterface.Dialog.FinStateAttachedFilesDialog;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Module.Interface.AddressDialog;
using DrasaVex.Client.Main.Module.Interface.BigData.ChildGrid;
using DrasaVex.Client.Main.Module.Interface.FinStateAttachedFilesDialog;
using DrasaVex.Client.Main.Module.Interface.MemoDialog;
using DrasaVex.Client.Main.Module.Interface.MultiSelectFromList;
using DrasaVex.Client.Main.Module.Interface.PatternInputDialog;
using DrasaVex.Client.Main.Module.Interface.SelectFromBDDictionary;
using DrasaVex.Client.Main.Module.Interface.SelectFromTreeListBdDictionary;
using DrasaVex.Client.Main.Module.Interface.WizardStep;
using DrasaVex.Client.Main.Controller.BigData;
using Unity; using Unity.Injection;
using DrasaVex.Client.Main.Controller.OverridedUIC;
using DrasaVex.Client.Main.Controller.Wrapper;
using DrasaVex.Core;

namespace DrasaVex.Client.Main.Controller
{
    public class ModuleLoaderService : IB2ModuleLoader
    {
        private readonly IUnityContainer _container;

        /// <summary>
        /// The container is kept for Load, which runs later; construction itself registers nothing.
        /// </summary>
        public ModuleLoaderService(IUnityContainer container)
        {
            _container = container;
            // Name holds the runtime type name; for this class that is
            // "DrasaVex.Client.Main.Controller.ModuleLoaderService", the same name MainModule
            // registers it under.
            Name = GetType().ToString();
        }

        public string Name { get; set; }

        /// <summary>
        /// Registrations carry no lifetime manager, so Unity builds a new instance on each resolve;
        /// registering one of these interfaces again later replaces its default mapping.
        /// </summary>
        public void Load()
        {
            _container.RegisterType<IAdressDialogService, AddressDialogService>();
            _container.RegisterType<ISelectFromDictionaryService, SelectFromDictionaryService>();
            _container.RegisterType<IPatternInputDialogService, PatternInputDialogService>();
            _container.RegisterType<IWizardStepService, WizardStepService>();
            _container.RegisterType<ISelectFromBdDictionaryService, SelectFromBdDictionaryService>();
            _container.RegisterType<ISelectFromTreeListBdDictionaryService, SelectFromTreeListBdDictionaryService>();
            _container.RegisterType<IB2DocumentManager, B2DocumentManager>();
            _container.RegisterType<IFinStateAttachedFilesDialog, FinStateAttachedFilesDialogService>();
            _container.RegisterType<IB2ExportBigData, B2BDExportProcess>();
            _container.RegisterType<IB2BigDataUtils, B2BigDataUtils>();
            _container.RegisterType<IMemoDialogService, MemoDialogService>();
            _container.RegisterType<ICrsOthers, CrsOthers>();
            _container.RegisterType<IB2DictionaryContainer, B2DictionaryContainer>();
            // InjectionConstructor makes Unity call the WReportBinding constructor that takes a
            // single string and pass it a one-space string, instead of choosing a constructor
            // itself.
            _container.RegisterType<IB2WReportBinding, WReportBinding>(new InjectionConstructor (" "));
            _container.RegisterType<IB2NodeChildRefresh, B2NodeChildRefresh>();
        }
    }
}
