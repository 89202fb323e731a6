/*
 * Enums for how a property is held and for a record's data-loading state.
 */
namespace DrasaVex.Client.Main.Common.Records.Core
{
    public enum PropertyType
    {
        Simple,
        SubRecord
    }

    public enum RecordDataState
    {
        None = 0,
        Loaded = 1,
        DeferredLoad = 2,
    }
}
