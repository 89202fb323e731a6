/*
 * Update, NoChange and NoChangeNoAsk take 0, 1 and 2 implicitly; Protect is 3.
 */
namespace DrasaVex.Domain.Enums
{
    public enum ObsoleteDocFormActions
    {
        Update,
        NoChange,
        NoChangeNoAsk,
        HasObsoleted = 100,
        Protect = 3,
    }
}
