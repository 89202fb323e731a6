/*
 * Record actions 0 to 3; None is 0, the default value.
 */
namespace DrasaVex.Domain.Enums
{
    public enum UpdateRecordAction
    {
        None = 0,
        Create = 1,
        Update = 2,
        Delete = 3,
    }
}
