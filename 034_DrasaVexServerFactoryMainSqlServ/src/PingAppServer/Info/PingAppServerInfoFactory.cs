using DrasaVex.Domain.PingAppServer.Info;


namespace DrasaVex.Server.Factory.Main.SqlServer.PingAppServer.Info
{
    /// <summary>
    /// Фабрика для объекта БО типа "Информация об объекте проверки на сервере приложений".
    /// </summary>
    public class PingAppServerInfoFactory : Csla.Server.ObjectFactory
    {
        /// <summary>
        /// Инициализация объекта БО на основе проверяемых условий из БД.
        /// </summary>
        public PingAppServerInfo Fetch()
        {
            // No database is touched here. Getting this object back only shows that the
            // application server answered the call.
            return new PingAppServerInfo();
        }
    }
}
