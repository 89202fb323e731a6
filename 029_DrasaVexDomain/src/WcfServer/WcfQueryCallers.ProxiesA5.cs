
/*
 * Adapts five-argument delegates to IWcfQueryCaller. Each proxy stores one typed delegate. Its
 * Call casts aParams[0] through aParams[4] to A1 through A5, invokes the delegate once, and
 * returns the results in order as a new object array, or null for the R0 form, which has no
 * results. Proxies for returning functions put the return value at index 0; out-parameter proxies
 * put R1 at index 0 and so on up to R8.
 */
namespace DrasaVex.Domain.WcfServer
{
  public static partial class WcfQueryCallers
  {
    public class ProxyForA5_R<A1, A2, A3, A4, A5, R> : IWcfQueryCaller
    {
      /// <summary>
      /// Readonly and assigned only in the constructor, so the wrapped target cannot be swapped
      /// after creation.
      /// </summary>
      private readonly TFuncA5_R<A1, A2, A3, A4, A5, R> fMethod;
      public ProxyForA5_R(TFuncA5_R<A1, A2, A3, A4, A5, R> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        // Needs aParams with five or more elements; indices beyond 4 are never read. Example: {
        // "a", 2, 3.0, true, null } works for A1 = string, A2 = int, A3 = double, A4 = bool and a
        // reference-type A5.
        R aResult0 = fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4]);
        return new object[] { aResult0 };
      }
    }
    
    public class ProxyForA5_R0<A1, A2, A3, A4, A5> : IWcfQueryCaller
    {
      private readonly TActionA5_R0<A1, A2, A3, A4, A5> fMethod;
      public ProxyForA5_R0(TActionA5_R0<A1, A2, A3, A4, A5> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        // All five casts happen before the call, so a failing cast means the delegate never runs.
        fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4]);
        // No array is allocated for R0; the null return is the only signal that there are no
        // results.
        return null;
      }
    }
    
    public class ProxyForA5_R1<A1, A2, A3, A4, A5, R1> : IWcfQueryCaller
    {
      private readonly TActionA5_R1<A1, A2, A3, A4, A5, R1> fMethod;
      public ProxyForA5_R1(TActionA5_R1<A1, A2, A3, A4, A5, R1> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        // The out local starts unassigned and the target must assign it, so the boxed value is
        // always the target's own assignment.
        R1 aResult0;
        fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], out aResult0);
        return new object[] { aResult0 };
      }
    }

    public class ProxyForA5_R2<A1, A2, A3, A4, A5, R1, R2> : IWcfQueryCaller
    {
      private readonly TActionA5_R2<A1, A2, A3, A4, A5, R1, R2> fMethod;
      public ProxyForA5_R2(TActionA5_R2<A1, A2, A3, A4, A5, R1, R2> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        R1 aResult0; R2 aResult1;
        // Two outs give a two-element array { R1, R2 }. A null reference out is stored as a null
        // element, not dropped.
        fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], out aResult0, out aResult1);
        return new object[] { aResult0, aResult1 };
      }
    }

    public class ProxyForA5_R3<A1, A2, A3, A4, A5, R1, R2, R3> : IWcfQueryCaller
    {
      private readonly TActionA5_R3<A1, A2, A3, A4, A5, R1, R2, R3> fMethod;
      public ProxyForA5_R3(TActionA5_R3<A1, A2, A3, A4, A5, R1, R2, R3> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        R1 aResult0; R2 aResult1; R3 aResult2;
        // The array is built after the delegate returns, so it reflects the final value assigned
        // to each out local.
        fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], out aResult0, out aResult1, out aResult2);
        return new object[] { aResult0, aResult1, aResult2 };
      }
    }

    public class ProxyForA5_R4<A1, A2, A3, A4, A5, R1, R2, R3, R4> : IWcfQueryCaller
    {
      private readonly TActionA5_R4<A1, A2, A3, A4, A5, R1, R2, R3, R4> fMethod;
      public ProxyForA5_R4(TActionA5_R4<A1, A2, A3, A4, A5, R1, R2, R3, R4> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        R1 aResult0; R2 aResult1; R3 aResult2; R4 aResult3;
        // The delegate has nine parameters: five inputs from aParams and four outs. Only the outs
        // reach the returned array; the inputs are not echoed back.
        fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], out aResult0, out aResult1, out aResult2, out aResult3);
        return new object[] { aResult0, aResult1, aResult2, aResult3 };
      }
    }

    public class ProxyForA5_R5<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5> : IWcfQueryCaller
    {
      private readonly TActionA5_R5<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5> fMethod;
      public ProxyForA5_R5(TActionA5_R5<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        R1 aResult0; R2 aResult1; R3 aResult2; R4 aResult3; R5 aResult4;
        // With five outs the result length happens to equal the argument count, but index i holds
        // R(i+1), not anything derived from aParams[i].
        fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], out aResult0, out aResult1, out aResult2, out aResult3, out aResult4);
        return new object[] { aResult0, aResult1, aResult2, aResult3, aResult4 };
      }
    }

    public class ProxyForA5_R6<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6> : IWcfQueryCaller
    {
      private readonly TActionA5_R6<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6> fMethod;
      public ProxyForA5_R6(TActionA5_R6<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        R1 aResult0; R2 aResult1; R3 aResult2; R4 aResult3; R5 aResult4; R6 aResult5;
        fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], out aResult0, out aResult1, out aResult2, out aResult3, out aResult4, out aResult5);
        return new object[] { aResult0, aResult1, aResult2, aResult3, aResult4, aResult5 };
      }
    }

    public class ProxyForA5_R7<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7> : IWcfQueryCaller
    {
      private readonly TActionA5_R7<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7> fMethod;
      public ProxyForA5_R7(TActionA5_R7<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        R1 aResult0; R2 aResult1; R3 aResult2; R4 aResult3; R5 aResult4; R6 aResult5; R7 aResult6;
        // If the target throws, Call throws too, and no partial array of the outs assigned so far
        // is produced.
        fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], out aResult0, out aResult1, out aResult2, out aResult3, out aResult4, out aResult5, out aResult6);
        return new object[] { aResult0, aResult1, aResult2, aResult3, aResult4, aResult5, aResult6 };
      }
    }

    public class ProxyForA5_R8<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7, R8> : IWcfQueryCaller
    {
      private readonly TActionA5_R8<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7, R8> fMethod;
      public ProxyForA5_R8(TActionA5_R8<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        R1 aResult0; R2 aResult1; R3 aResult2; R4 aResult3; R5 aResult4; R6 aResult5; R7 aResult6; R8 aResult7;
        // Thirteen delegate parameters, the widest shape in this file: five casts in and eight
        // outs copied to indices 0 to 7.
        fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], (A5)aParams[4], out aResult0, out aResult1, out aResult2, out aResult3, out aResult4, out aResult5, out aResult6, out aResult7);
        return new object[] { aResult0, aResult1, aResult2, aResult3, aResult4, aResult5, aResult6, aResult7 };
      }
    }

  }
}
