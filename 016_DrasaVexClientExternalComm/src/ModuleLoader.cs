/*
 * Module loader that registers this assembly's external-service implementations in the Unity
 * container handed to it. Load must run before any of these interfaces can be resolved from that
 * container.
 */
namespace DrasaVex.Client.ExternalComm
{
    using Module.Interface;

    using global::Unity;

    using DrasaVex.Client.ExternalComm.Module.Interface.B2ApiPdf;
    using DrasaVex.Client.ExternalComm.Module.Interface.Eln;
    using DrasaVex.Client.ExternalComm.Module.Interface.GnivcTester;
    using DrasaVex.Client.ExternalComm.Module.Interface.Okved;
    using DrasaVex.Client.ExternalComm.Module.Interface.PoPd;

    using Core;

    /// <summary>
    /// Модуль работы с внешними сервисами
    /// </summary>
    public class ModuleLoader : IB2ModuleLoader
    {
        #region Fields

        /// <summary>
        /// Container supplied by the host; Load writes the registrations into it.
        /// </summary>
        private readonly IUnityContainer _container;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Конструктор модуля.
        /// </summary>
        /// <param name="container">Контейнер нужен для того чтобы загрузчик мог регистрировать реализации\имплементации интерфейсов.</param>
        public ModuleLoader(IUnityContainer container)
        {
            _container = container;
            // The module name is the type's full name, DrasaVex.Client.ExternalComm.ModuleLoader.
            Name = GetType().ToString();
        }

        #endregion

        #region Explicit Interface Properties

        /// <summary>
        /// Наименование модуля.
        /// </summary>
        public string Name { get; set; }

        #endregion

        #region Explicit Interface Methods

        /// <summary>
        /// Инициализация модуля загрузчика посредством регистрации сервисов для иницайализации в системе
        /// </summary>
        public void Load()
        {
            // Registrations without a lifetime manager are transient in Unity, so each Resolve
            // creates a new instance; per-instance state such as GnivcTesterService._appPath is
            // not shared between resolves.
            _container.RegisterType<IFocusApi, FocusApi.FocusApi>();
            _container.RegisterType<IFatcaContainer, FatcaContainer.FatcaContainerService>();
            _container.RegisterType<IFatcaNotification, FatcaContainer.FatcaNotificationService>();
            _container.RegisterType<IElnService, Eln.ElnService>();
            _container.RegisterType<IOkvedConfirm, OkvedConfirm.OkvedConfirmService>();
            _container.RegisterType<IPoPdChecker, PoPd.PoPdCheckerService>();
            _container.RegisterType<IGnivcTester, GnivcTester.GnivcTesterService>();
            _container.RegisterType<IB2ApiPdfService, B2ApiPdf.B2ApiPdfService>();
        }

        #endregion
    }
}
