
/*
 * Adapts one-argument delegates to the untyped IWcfQueryCaller.Call shape. Each proxy casts the
 * first element of the incoming object array to A1, invokes its stored delegate, and packs the
 * return value or the out values, in declaration order, into a new object array.
 */
namespace DrasaVex.Domain.WcfServer
{
  public static partial class WcfQueryCallers
  {
    public class ProxyForA1_R<A1, R> : IWcfQueryCaller
    {
      private readonly TFuncA1_R<A1, R> fMethod;
      public ProxyForA1_R(TFuncA1_R<A1, R> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        R aResult0 = fMethod((A1)aParams[0]);
        return new object[] { aResult0 };
      }
    }

    public class ProxyForA1_R8<A1, R1, R2, R3, R4, R5, R6, R7, R8> : IWcfQueryCaller
    {
      private readonly TActionA1_R8<A1, R1, R2, R3, R4, R5, R6, R7, R8> fMethod;
      public ProxyForA1_R8(TActionA1_R8<A1, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        R1 aResult0; R2 aResult1; R3 aResult2; R4 aResult3; R5 aResult4; R6 aResult5; R7 aResult6; R8 aResult7;
        // With eight out parameters the returned array has eight elements, with R1 at index 0 and
        // R8 at index 7, so callers read results by position.
        fMethod((A1)aParams[0], out aResult0, out aResult1, out aResult2, out aResult3, out aResult4, out aResult5, out aResult6, out aResult7);
        return new object[] { aResult0, aResult1, aResult2, aResult3, aResult4, aResult5, aResult6, aResult7 };
      }
    }


  }
}
