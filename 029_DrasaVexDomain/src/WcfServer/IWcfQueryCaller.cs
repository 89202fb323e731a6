/*
 * Query calls that take and return object arrays, optionally with a typed context.
 */
namespace DrasaVex.Domain.WcfServer
{
    public interface IWcfQueryCaller
    {
        object[] Call(object[] aParams);
    }

    public interface IWcfQueryCaller<TContext>
    {
        object[] Call(TContext aContext, object[] aParams);
    }
}
