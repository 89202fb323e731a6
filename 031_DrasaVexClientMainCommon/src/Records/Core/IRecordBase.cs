/*
 * Contract with a single member, Close, and nothing else.
 */
namespace DrasaVex.Client.Main.Common.Records.Core
{
    public interface IRecordBase
    {
        void Close();
    }
}
