/*
 * Read-only CSLA collection of TaxPayerEdit items. The data portal hands its fetch to the factory
 * type named below.
 */
namespace DrasaVex.Domain.TaxPayer.Edit
{
    using System;
    using Csla;
    using Csla.Server;

    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.TaxPayer.Edit.TaxPayerEditListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class TaxPayerEditList : ReadOnlyListBase<TaxPayerEditList, TaxPayerEdit>
    {

    }
}
