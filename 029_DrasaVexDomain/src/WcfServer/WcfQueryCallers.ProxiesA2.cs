
/*
 * Adapts two-argument delegates to IWcfQueryCaller so they can be invoked with an untyped object
 * array. Each proxy stores its delegate once. On Call it casts aParams[0] to A1 and aParams[1] to
 * A2, invokes the delegate, and returns the results by position. The classes differ only in how
 * results leave the delegate: through a return value (the _R form), not at all (R0), or through
 * one to eight out parameters (R1 to R8), which are gathered into an array in out-parameter order.
 */
namespace DrasaVex.Domain.WcfServer
{
  public static partial class WcfQueryCallers
  {
    public class ProxyForA2_R<A1, A2, R> : IWcfQueryCaller
    {
      /// <summary>
      /// Held for the proxy's lifetime. The constructor stores it without a null check, so a null
      /// delegate shows up only as an exception when Call runs.
      /// </summary>
      private readonly TFuncA2_R<A1, A2, R> fMethod;
      public ProxyForA2_R(TFuncA2_R<A1, A2, R> aMethod)
      {
        fMethod = aMethod;
      }
      /// <summary>
      /// Explicit implementation: Call is reachable only through an IWcfQueryCaller reference, not
      /// through the proxy type itself.
      /// </summary>
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        // Casts are positional and strict. A wrong element type throws InvalidCastException, a
        // null element cast to a value-type argument throws NullReferenceException, and an array
        // shorter than two throws IndexOutOfRangeException; extra elements are ignored.
        R aResult0 = fMethod((A1)aParams[0], (A2)aParams[1]);
        return new object[] { aResult0 };
      }
    }
    
    public class ProxyForA2_R0<A1, A2> : IWcfQueryCaller
    {
      private readonly TActionA2_R0<A1, A2> fMethod;
      public ProxyForA2_R0(TActionA2_R0<A1, A2> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        fMethod((A1)aParams[0], (A2)aParams[1]);
        // With no results the proxy returns null rather than an empty array, so callers must check
        // for null before reading.
        return null;
      }
    }
    
    public class ProxyForA2_R1<A1, A2, R1> : IWcfQueryCaller
    {
      private readonly TActionA2_R1<A1, A2, R1> fMethod;
      public ProxyForA2_R1(TActionA2_R1<A1, A2, R1> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        // The out local needs no initial value, because the language requires the target method to
        // assign it before returning.
        R1 aResult0;
        fMethod((A1)aParams[0], (A2)aParams[1], out aResult0);
        // A value-type result is boxed into the object array; for example, an int out of 7 becomes
        // a boxed 7 at index 0.
        return new object[] { aResult0 };
      }
    }

    public class ProxyForA2_R2<A1, A2, R1, R2> : IWcfQueryCaller
    {
      private readonly TActionA2_R2<A1, A2, R1, R2> fMethod;
      public ProxyForA2_R2(TActionA2_R2<A1, A2, R1, R2> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        R1 aResult0; R2 aResult1;
        // If the delegate throws, the exception propagates out of Call and no result array is
        // built.
        fMethod((A1)aParams[0], (A2)aParams[1], out aResult0, out aResult1);
        return new object[] { aResult0, aResult1 };
      }
    }

    public class ProxyForA2_R3<A1, A2, R1, R2, R3> : IWcfQueryCaller
    {
      private readonly TActionA2_R3<A1, A2, R1, R2, R3> fMethod;
      public ProxyForA2_R3(TActionA2_R3<A1, A2, R1, R2, R3> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        R1 aResult0; R2 aResult1; R3 aResult2;
        fMethod((A1)aParams[0], (A2)aParams[1], out aResult0, out aResult1, out aResult2);
        return new object[] { aResult0, aResult1, aResult2 };
      }
    }

    public class ProxyForA2_R4<A1, A2, R1, R2, R3, R4> : IWcfQueryCaller
    {
      private readonly TActionA2_R4<A1, A2, R1, R2, R3, R4> fMethod;
      public ProxyForA2_R4(TActionA2_R4<A1, A2, R1, R2, R3, R4> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        R1 aResult0; R2 aResult1; R3 aResult2; R4 aResult3;
        // The result array length equals the out-parameter count: four here, with R1 at index 0
        // through R4 at index 3.
        fMethod((A1)aParams[0], (A2)aParams[1], out aResult0, out aResult1, out aResult2, out aResult3);
        return new object[] { aResult0, aResult1, aResult2, aResult3 };
      }
    }

    public class ProxyForA2_R5<A1, A2, R1, R2, R3, R4, R5> : IWcfQueryCaller
    {
      private readonly TActionA2_R5<A1, A2, R1, R2, R3, R4, R5> fMethod;
      public ProxyForA2_R5(TActionA2_R5<A1, A2, R1, R2, R3, R4, R5> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        R1 aResult0; R2 aResult1; R3 aResult2; R4 aResult3; R5 aResult4;
        fMethod((A1)aParams[0], (A2)aParams[1], out aResult0, out aResult1, out aResult2, out aResult3, out aResult4);
        return new object[] { aResult0, aResult1, aResult2, aResult3, aResult4 };
      }
    }

    public class ProxyForA2_R6<A1, A2, R1, R2, R3, R4, R5, R6> : IWcfQueryCaller
    {
      private readonly TActionA2_R6<A1, A2, R1, R2, R3, R4, R5, R6> fMethod;
      public ProxyForA2_R6(TActionA2_R6<A1, A2, R1, R2, R3, R4, R5, R6> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        R1 aResult0; R2 aResult1; R3 aResult2; R4 aResult3; R5 aResult4; R6 aResult5;
        fMethod((A1)aParams[0], (A2)aParams[1], out aResult0, out aResult1, out aResult2, out aResult3, out aResult4, out aResult5);
        return new object[] { aResult0, aResult1, aResult2, aResult3, aResult4, aResult5 };
      }
    }

    public class ProxyForA2_R7<A1, A2, R1, R2, R3, R4, R5, R6, R7> : IWcfQueryCaller
    {
      private readonly TActionA2_R7<A1, A2, R1, R2, R3, R4, R5, R6, R7> fMethod;
      public ProxyForA2_R7(TActionA2_R7<A1, A2, R1, R2, R3, R4, R5, R6, R7> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        R1 aResult0; R2 aResult1; R3 aResult2; R4 aResult3; R5 aResult4; R6 aResult5; R7 aResult6;
        fMethod((A1)aParams[0], (A2)aParams[1], out aResult0, out aResult1, out aResult2, out aResult3, out aResult4, out aResult5, out aResult6);
        return new object[] { aResult0, aResult1, aResult2, aResult3, aResult4, aResult5, aResult6 };
      }
    }

    public class ProxyForA2_R8<A1, A2, R1, R2, R3, R4, R5, R6, R7, R8> : IWcfQueryCaller
    {
      private readonly TActionA2_R8<A1, A2, R1, R2, R3, R4, R5, R6, R7, R8> fMethod;
      public ProxyForA2_R8(TActionA2_R8<A1, A2, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        R1 aResult0; R2 aResult1; R3 aResult2; R4 aResult3; R5 aResult4; R6 aResult5; R7 aResult6; R8 aResult7;
        // The eight out values land at indices 0 to 7 of a new array; aParams is only read and
        // never written.
        fMethod((A1)aParams[0], (A2)aParams[1], out aResult0, out aResult1, out aResult2, out aResult3, out aResult4, out aResult5, out aResult6, out aResult7);
        return new object[] { aResult0, aResult1, aResult2, aResult3, aResult4, aResult5, aResult6, aResult7 };
      }
    }
  }
}
