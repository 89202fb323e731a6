/*
 * Turns CSLA object factory names into factory types and instances. GetFactoryType accepts only
 * names matching the pattern. When the RdbmsServer app setting is "pgsql" in any case, it rewrites
 * a SqlServer assembly segment to PgSql before loading the type. GetFactory resolves that type
 * through the service locator.
 */
using System;
using System.Configuration;
using System.Text.RegularExpressions;
using Csla.Server;
using CommonServiceLocator;

namespace DrasaVex.Server.Factory.Base
{
    public class ObjectFactoryLoader : IObjectFactoryLoader
    {
        public Type GetFactoryType(string factoryName)
        {
            // Accepts only names of the form "type, assembly", with both in the
            // DrasaVex.Server.Factory namespace and the assembly ending in a module and an
            // RDBMS segment.
            var match = Regex.Match(factoryName, 
                @"^(?<businessType>DrasaVex\.Server\.Factory\.(?<businessTypeSuffix>\S+)),?\s?(?<asmPrefix>DrasaVex\.Server\.Factory\.(?<asmModule>\w+)(?:\.)(?<asmRdbms>\w+))$",
                RegexOptions.Compiled | RegexOptions.Singleline);
            string typeName = factoryName;
            if (match.Success)
            {
                string rdbmsServer = ConfigurationManager.AppSettings["RdbmsServer"];
                if (! string.IsNullOrWhiteSpace(rdbmsServer))
                {
                    // A missing or blank setting, or any value other than "pgsql", keeps the name
                    // unchanged.
                    if (rdbmsServer.ToLower() == "pgsql")
                    {
                        if (match.Groups["asmRdbms"].Value == "SqlServer")
                        {
                            // For example, the assembly "DrasaVex.Server.Factory.Orders.SqlServer"
                            // becomes "DrasaVex.Server.Factory.Orders.PgSql". Replace acts on
                            // every ".SqlServer" in the name, including in the type part.
                            typeName = factoryName.Replace(".SqlServer", ".PgSql");
                        }
                    }
                }
                // Type.GetType with a string only returns null if the type cannot be loaded.
                return Type.GetType(typeName);
            }
            
            // A name that does not match the pattern is rejected, with the name as the message.
            throw new ArgumentException(factoryName);
        }

        public object GetFactory(string factoryName)
        {
            Type factoryType = GetFactoryType(factoryName);
            return ServiceLocator.Current.GetInstance(factoryType);
        }
    }
}
