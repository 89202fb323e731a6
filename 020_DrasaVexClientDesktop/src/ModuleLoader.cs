/*
 * Registers the desktop client's service implementations in a Unity container, mapping each
 * interface to the class that is resolved for it. The loader only stores the container when it is
 * built, and nothing is registered until Load is called. Registrations carry no lifetime manager,
 * so by Unity's default a new instance is created on every resolve.
 */
using System;
using Unity; using Unity.Injection;
using DrasaVex.Client.Desktop.Document.ChangeDocFormNum;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.Desktop.Module.X509Cert2UI;
using DrasaVex.Client.Desktop.Module.Interface.KladrFormInterface;
using DrasaVex.Client.Main.Module.Interface.DocumentSigning;
using DrasaVex.Core;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Desktop.ConvertExcelXml;
using DrasaVex.Client.Desktop.Document.ReadyDocHistory;
using DrasaVex.Client.Desktop.EventLog;
using DrasaVex.Client.Desktop.DocumentCollab;

namespace DrasaVex.Client.Desktop
{
    public class ModuleLoader : IB2ModuleLoader
    {
        private readonly IUnityContainer _container;
        /// <summary>
        /// The container is supplied by the caller and kept for Load. Name defaults to the runtime
        /// type's full name.
        /// </summary>
        public ModuleLoader(IUnityContainer container)
        {
            _container = container;
            Name = GetType().ToString();
        }
        public String Name { get; set; }

        public void Load()
        {
            _container.RegisterType<IDocumentSigning, DocumentSigning.DocumentSigningService>();
            _container.RegisterType<IInnValidator, Module.InnValidator.InnValidatorService>();
            _container.RegisterType<IB2StandardPrint, Main.Controller.Print.B2StandardPrint>();
            _container.RegisterType<IExcelForm, ImportExcelBD>();
            _container.RegisterType<IModelSelectorSpacer, Main.Controller.BigData.Parts.ModelSelectorSpacer>();
            _container.RegisterType<IX509Cert2UI, X509Cert2UiService>();
            _container.RegisterType<IKElite, KElite_imp>();
            _container.RegisterType<IKladrForm, Forms.Kladr.KladrFormService>();
            _container.RegisterType<IUserManual, Help.UserManual>();
            _container.RegisterType<IObsoleteDocFormService, ObsoleteDocFormService>();
            _container.RegisterType<ICrsFillTwoSheet, ConvertExcelXml.CrsFillTwoSheet>();
            // Unity chooses the constructor that takes a string array and two strings, and passes
            // these fixed values on every resolve instead of resolving those parameters from the
            // container.
            _container.RegisterType<IConvertXmlToExcelBackground, ConvertExcelXml.ConvertXmlToExcelBackground>(new InjectionConstructor(new string[] { " " }, " ", " "));
            _container.RegisterType<IReadyDocHistoryService, ReadyDocHistoryService>();
            _container.RegisterType<Interface.ITotalRefresh, TotalRefresh.TotalRefresh>();
            _container.RegisterType<INewEvent, NewEvent>();
            _container.RegisterType<IDocCollabManager, DocCollabManager>();
        }
    }
}
