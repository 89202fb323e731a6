/*
 * Plain key and value pair of strings, with no other fields or links.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NValues
    {
        public string DataKey { get; set; }
        public string DataValue { get; set; }
    }
}
