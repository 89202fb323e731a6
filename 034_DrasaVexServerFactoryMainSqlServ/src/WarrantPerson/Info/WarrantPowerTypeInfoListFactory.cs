/*
 * Declares a CSLA ObjectFactory subclass whose only member is an empty public parameterless
 * constructor.
 */
using Csla;
using Csla.Server;
using DrasaVex.Domain;

namespace DrasaVex.Server.Factory.Main.SqlServer.WarrantPerson.Info
{
    public class WarrantPowerTypeInfoListFactory : ObjectFactory
    {
        public WarrantPowerTypeInfoListFactory()
        { 
        }
    }
}
