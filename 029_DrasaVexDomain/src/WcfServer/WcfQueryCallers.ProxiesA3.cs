
/*
 * Adapts three-argument delegates to IWcfQueryCaller. On Call each proxy casts aParams[0..2] to
 * A1, A2 and A3, runs its stored delegate, and packs the output into a fresh object array. That
 * output is the return value alone for the _R form, the out values in order for R1 to R8, or null
 * for R0. The proxies hold no state beyond the readonly delegate, so one instance can serve
 * repeated calls.
 */
namespace DrasaVex.Domain.WcfServer
{
  public static partial class WcfQueryCallers
  {
    public class ProxyForA3_R<A1, A2, A3, R> : IWcfQueryCaller
    {
      private readonly TFuncA3_R<A1, A2, A3, R> fMethod;
      public ProxyForA3_R(TFuncA3_R<A1, A2, A3, R> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        // The return value becomes element 0 of a one-element array. A null reference result
        // yields { null }, which differs from the R0 proxy's null array.
        R aResult0 = fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2]);
        return new object[] { aResult0 };
      }
    }
    
    public class ProxyForA3_R0<A1, A2, A3> : IWcfQueryCaller
    {
      private readonly TActionA3_R0<A1, A2, A3> fMethod;
      public ProxyForA3_R0(TActionA3_R0<A1, A2, A3> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        // Arguments are cast in the order A1, A2, A3 before the delegate runs, so a bad cast on
        // any of them stops the delegate from executing at all.
        fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2]);
        // Null here signals no results, unlike the _R and R1 to R8 proxies, whose Call always
        // returns a new non-null array.
        return null;
      }
    }
    
    public class ProxyForA3_R1<A1, A2, A3, R1> : IWcfQueryCaller
    {
      private readonly TActionA3_R1<A1, A2, A3, R1> fMethod;
      public ProxyForA3_R1(TActionA3_R1<A1, A2, A3, R1> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        R1 aResult0;
        // The out argument refers to the local itself, so the value the target assigns last before
        // returning is the one that gets boxed.
        fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], out aResult0);
        return new object[] { aResult0 };
      }
    }

    public class ProxyForA3_R2<A1, A2, A3, R1, R2> : IWcfQueryCaller
    {
      private readonly TActionA3_R2<A1, A2, A3, R1, R2> fMethod;
      public ProxyForA3_R2(TActionA3_R2<A1, A2, A3, R1, R2> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        R1 aResult0; R2 aResult1;
        // Example: with A3 = int, aParams = { 1, 2, 3 } holding boxed ints unboxes to 1, 2 and 3.
        // A boxed long at index 2 would throw, because unboxing needs the exact type.
        fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], out aResult0, out aResult1);
        return new object[] { aResult0, aResult1 };
      }
    }

    public class ProxyForA3_R3<A1, A2, A3, R1, R2, R3> : IWcfQueryCaller
    {
      private readonly TActionA3_R3<A1, A2, A3, R1, R2, R3> fMethod;
      public ProxyForA3_R3(TActionA3_R3<A1, A2, A3, R1, R2, R3> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        R1 aResult0; R2 aResult1; R3 aResult2;
        // The three out values map to result indices 0, 1 and 2, matching R1, R2 and R3.
        fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], out aResult0, out aResult1, out aResult2);
        return new object[] { aResult0, aResult1, aResult2 };
      }
    }

    public class ProxyForA3_R4<A1, A2, A3, R1, R2, R3, R4> : IWcfQueryCaller
    {
      private readonly TActionA3_R4<A1, A2, A3, R1, R2, R3, R4> fMethod;
      public ProxyForA3_R4(TActionA3_R4<A1, A2, A3, R1, R2, R3, R4> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        R1 aResult0; R2 aResult1; R3 aResult2; R4 aResult3;
        fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], out aResult0, out aResult1, out aResult2, out aResult3);
        return new object[] { aResult0, aResult1, aResult2, aResult3 };
      }
    }

    public class ProxyForA3_R5<A1, A2, A3, R1, R2, R3, R4, R5> : IWcfQueryCaller
    {
      private readonly TActionA3_R5<A1, A2, A3, R1, R2, R3, R4, R5> fMethod;
      public ProxyForA3_R5(TActionA3_R5<A1, A2, A3, R1, R2, R3, R4, R5> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        R1 aResult0; R2 aResult1; R3 aResult2; R4 aResult3; R5 aResult4;
        // Each Call allocates a new result array, so callers may keep or modify it without
        // affecting later calls.
        fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], out aResult0, out aResult1, out aResult2, out aResult3, out aResult4);
        return new object[] { aResult0, aResult1, aResult2, aResult3, aResult4 };
      }
    }

    public class ProxyForA3_R6<A1, A2, A3, R1, R2, R3, R4, R5, R6> : IWcfQueryCaller
    {
      private readonly TActionA3_R6<A1, A2, A3, R1, R2, R3, R4, R5, R6> fMethod;
      public ProxyForA3_R6(TActionA3_R6<A1, A2, A3, R1, R2, R3, R4, R5, R6> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        R1 aResult0; R2 aResult1; R3 aResult2; R4 aResult3; R5 aResult4; R6 aResult5;
        // Reference-type results are stored as references, not copies, so the array and the
        // delegate's target may share the same objects.
        fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], out aResult0, out aResult1, out aResult2, out aResult3, out aResult4, out aResult5);
        return new object[] { aResult0, aResult1, aResult2, aResult3, aResult4, aResult5 };
      }
    }

    public class ProxyForA3_R7<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7> : IWcfQueryCaller
    {
      private readonly TActionA3_R7<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7> fMethod;
      public ProxyForA3_R7(TActionA3_R7<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        R1 aResult0; R2 aResult1; R3 aResult2; R4 aResult3; R5 aResult4; R6 aResult5; R7 aResult6;
        fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], out aResult0, out aResult1, out aResult2, out aResult3, out aResult4, out aResult5, out aResult6);
        return new object[] { aResult0, aResult1, aResult2, aResult3, aResult4, aResult5, aResult6 };
      }
    }

    public class ProxyForA3_R8<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7, R8> : IWcfQueryCaller
    {
      private readonly TActionA3_R8<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7, R8> fMethod;
      public ProxyForA3_R8(TActionA3_R8<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        R1 aResult0; R2 aResult1; R3 aResult2; R4 aResult3; R5 aResult4; R6 aResult5; R7 aResult6; R8 aResult7;
        // The largest shape for three arguments: eight out locals fill eight array slots, while
        // only aParams indices 0 to 2 are read.
        fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], out aResult0, out aResult1, out aResult2, out aResult3, out aResult4, out aResult5, out aResult6, out aResult7);
        return new object[] { aResult0, aResult1, aResult2, aResult3, aResult4, aResult5, aResult6, aResult7 };
      }
    }

  }
}
