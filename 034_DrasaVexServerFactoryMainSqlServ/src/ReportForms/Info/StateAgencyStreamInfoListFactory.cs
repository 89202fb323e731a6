using DrasaVex.Domain.ReportForms.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportForms.Info
{
    /// <summary>
    /// Фабрика для создания списка информации о гос органах и потоках
    /// </summary>
    public class StateAgencyStreamInfoListFactory : Csla.Server.ObjectFactory
    {
    }
}
