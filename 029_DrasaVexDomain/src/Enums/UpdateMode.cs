/*
 * Three update modes, 0 to 2; DoNotUpd is 0 and is the default.
 */
namespace DrasaVex.Domain.Enums
{
    public enum UpdateMode
    {
        DoNotUpd = 0,
        LocalNetUpd = 1,
        WebUpd = 2,
    }
}
