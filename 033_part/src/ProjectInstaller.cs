/*
 * Describes how the service is registered when InstallHelper runs the installers of this assembly,
 * which it finds through RunInstaller(true). One process installer sets the account the service
 * runs under. One service installer sets its name, display text and start mode.
 */
using System;using System.Collections.Generic;using System.Linq;using System.Text;using System.Threading.Tasks;using System.Configuration.Install;using System.ServiceProcess;namespace DrasaVex.Server.WindowsService
{
    /// <summary>
    /// Класс настройки установки сервера в Службы Windows
    /// </summary>
    [System.ComponentModel.RunInstaller(true)]
    public class ProjectInstaller : System.Configuration.Install.Installer
    {
        private System.ServiceProcess.ServiceProcessInstaller process;
        private System.ServiceProcess.ServiceInstaller service;

        /// <summary>
        /// Класс настройки установки сервера в Службы Windows
        /// </summary>
        public ProjectInstaller()
        {
            process = new System.ServiceProcess.ServiceProcessInstaller();
            // The service runs under the LocalSystem account.
            process.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            service = new System.ServiceProcess.ServiceInstaller();
            service.DisplayName = "Баланс-2Н pg";
            service.Description = "Серверная служба Баланс-2Н pg";
            // Must equal B2NWindowsService.SrvName, or Main's existence checks will not find the
            // installed service.
            service.ServiceName = "B2NWindowsServicePg";
            // Automatic start means the service starts with Windows without manual action.
            service.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            this.Installers.Add(process);
            this.Installers.Add(service);
        }

        private void InitializeComponent()
        {
            this.AfterInstall += new System.Configuration.Install.InstallEventHandler(this.ProjectInstaller_AfterInstall);
        }

        private void ProjectInstaller_AfterInstall(object sender, System.Configuration.Install.InstallEventArgs e)
        {

        }
    }
}
