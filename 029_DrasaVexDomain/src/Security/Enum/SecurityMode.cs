namespace DrasaVex.Domain.Security.Enum
{
    public enum SecurityMode
    {
        SecurityOff, 
        SecurityOn
    }
}
