namespace DrasaVex.Client.Interface.Verify
{
    /// <summary>Result of a document check, handed through the layers that do not know its class.</summary>
    public interface IB2VerifyProcessResult
    {
    }
}
