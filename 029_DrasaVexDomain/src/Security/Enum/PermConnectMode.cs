namespace DrasaVex.Domain.Security.Enum
{
    public enum PermConnectMode
    {
        Off,
        On
    }
}
