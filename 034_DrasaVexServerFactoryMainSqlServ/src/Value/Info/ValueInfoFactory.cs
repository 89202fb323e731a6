using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Value.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.Value.Info
{
    /// <summary>
    /// Фабрика инфо-объекта значения переменной
    /// </summary>
    internal class ValueInfoFactory : ObjectFactory
    {
        /// <summary>
        /// Возвращает инфо-объект значения переменной
        /// </summary>
        /// <param name="key">Ключ переменной</param>
        /// <returns>объект ValueInfo, если найден, иначе null</returns>
        [RunLocal]
        public ValueInfo Fetch(string key)
        {
            // Stays null when no stored value has the key.
            var res = default(ValueInfo);

            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Takes the first match. No ordering is given, so which row wins is unspecified if
                // keys repeat.
                var valueInfo = ctx.DbContext.B2NValues.FirstOrDefault(v => v.DataKey == key);
                if (valueInfo != null)
                {
                    res = new ValueInfo(valueInfo.DataKey, valueInfo.DataValue);
                }
            }

            return res;
        }
    }
}
