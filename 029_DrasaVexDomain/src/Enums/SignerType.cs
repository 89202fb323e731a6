namespace DrasaVex.Domain.Enums
{
    /// <summary>Kind of a SignerInfo (its Type): an employee of the tax payer or an envoy (representative).</summary>
    public enum SignerType
    {
        Employee = 1,
        Envoy = 2,
    }
}
