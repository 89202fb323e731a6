
/*
 * Adapts six-argument delegates to IWcfQueryCaller. The R0 proxy casts aParams[0] to aParams[5] by
 * position, invokes its delegate, and returns null because there are no results.
 */
namespace DrasaVex.Domain.WcfServer
{
  public static partial class WcfQueryCallers
  {
    public class ProxyForA6_R0<A1, A2, A3, A4, A5, A6> : IWcfQueryCaller
    {
      private readonly TActionA6_R0<A1, A2, A3, A4, A5, A6> fMethod;
      public ProxyForA6_R0(TActionA6_R0<A1, A2, A3, A4, A5, A6> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], (A6)aParams[5]);
        return null;
      }
    }
    
    public partial class ProxyForA6_R1<A1, A2, A3, A4, A5, A6, R1> : IWcfQueryCaller
    {
      /// <summary>
      /// A delegate with six inputs and one out, stored once by the constructor and never
      /// reassigned.
      /// </summary>
      private readonly TActionA6_R1<A1, A2, A3, A4, A5, A6, R1> fMethod;
      public ProxyForA6_R1(TActionA6_R1<A1, A2, A3, A4, A5, A6, R1> aMethod)
      {
        fMethod = aMethod;
      }
    }

  }
}
