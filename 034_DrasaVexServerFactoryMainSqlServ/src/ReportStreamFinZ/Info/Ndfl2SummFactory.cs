/*
 * CSLA object factory with only a public parameterless constructor and no data-access methods.
 */
using System;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.ReportStreamFinZ.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportStreamFinZ.Info
{
    [Serializable]
    public class Ndfl2SummFactory : ObjectFactory
    {
        public Ndfl2SummFactory() { }
    }
}
