
/*
 * Adapts four-argument delegates to IWcfQueryCaller so they can be dispatched through an object
 * array. Each proxy's Call unpacks aParams[0] to aParams[3] by position into A1 to A4 and invokes
 * its readonly delegate. It then wraps the outcome: in a one-element array for the returning form,
 * as one element per out parameter for R1 to R8, or as null for R0.
 */
namespace DrasaVex.Domain.WcfServer
{
  public static partial class WcfQueryCallers
  {
    public class ProxyForA4_R<A1, A2, A3, A4, R> : IWcfQueryCaller
    {
      /// <summary>
      /// The type parameters fix the delegate's exact signature at construction, so the only
      /// runtime type checks are the casts inside Call.
      /// </summary>
      private readonly TFuncA4_R<A1, A2, A3, A4, R> fMethod;
      public ProxyForA4_R(TFuncA4_R<A1, A2, A3, A4, R> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        // Reading aParams[3] requires at least four elements. If aParams itself is null, the first
        // index throws NullReferenceException before any cast.
        R aResult0 = fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3]);
        return new object[] { aResult0 };
      }
    }
    
    public class ProxyForA4_R0<A1, A2, A3, A4> : IWcfQueryCaller
    {
      private readonly TActionA4_R0<A1, A2, A3, A4> fMethod;
      public ProxyForA4_R0(TActionA4_R0<A1, A2, A3, A4> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        // A4 is cast from aParams[3]. A null element succeeds for a reference or nullable A4 and
        // throws only for a non-nullable value type.
        fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3]);
        return null;
      }
    }
    
    public class ProxyForA4_R1<A1, A2, A3, A4, R1> : IWcfQueryCaller
    {
      private readonly TActionA4_R1<A1, A2, A3, A4, R1> fMethod;
      public ProxyForA4_R1(TActionA4_R1<A1, A2, A3, A4, R1> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        // Example: if the target sets its out int to 42, Call returns { 42 }, with the value boxed
        // as object.
        R1 aResult0;
        fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], out aResult0);
        return new object[] { aResult0 };
      }
    }

    public class ProxyForA4_R2<A1, A2, A3, A4, R1, R2> : IWcfQueryCaller
    {
      private readonly TActionA4_R2<A1, A2, A3, A4, R1, R2> fMethod;
      public ProxyForA4_R2(TActionA4_R2<A1, A2, A3, A4, R1, R2> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        R1 aResult0; R2 aResult1;
        // Results follow out-parameter order, not argument order: R1 goes to index 0 and R2 to
        // index 1.
        fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], out aResult0, out aResult1);
        return new object[] { aResult0, aResult1 };
      }
    }

    public class ProxyForA4_R3<A1, A2, A3, A4, R1, R2, R3> : IWcfQueryCaller
    {
      private readonly TActionA4_R3<A1, A2, A3, A4, R1, R2, R3> fMethod;
      public ProxyForA4_R3(TActionA4_R3<A1, A2, A3, A4, R1, R2, R3> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        R1 aResult0; R2 aResult1; R3 aResult2;
        // If the delegate throws after assigning some outs, those values are still discarded,
        // because the array is built only after the call returns.
        fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], out aResult0, out aResult1, out aResult2);
        return new object[] { aResult0, aResult1, aResult2 };
      }
    }

    public class ProxyForA4_R4<A1, A2, A3, A4, R1, R2, R3, R4> : IWcfQueryCaller
    {
      private readonly TActionA4_R4<A1, A2, A3, A4, R1, R2, R3, R4> fMethod;
      public ProxyForA4_R4(TActionA4_R4<A1, A2, A3, A4, R1, R2, R3, R4> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        R1 aResult0; R2 aResult1; R3 aResult2; R4 aResult3;
        // Four arguments go in and four results come out, but the two arrays are independent;
        // aParams is only read.
        fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], out aResult0, out aResult1, out aResult2, out aResult3);
        return new object[] { aResult0, aResult1, aResult2, aResult3 };
      }
    }

    public class ProxyForA4_R5<A1, A2, A3, A4, R1, R2, R3, R4, R5> : IWcfQueryCaller
    {
      private readonly TActionA4_R5<A1, A2, A3, A4, R1, R2, R3, R4, R5> fMethod;
      public ProxyForA4_R5(TActionA4_R5<A1, A2, A3, A4, R1, R2, R3, R4, R5> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        R1 aResult0; R2 aResult1; R3 aResult2; R4 aResult3; R5 aResult4;
        // Five out slots: indices 0 to 4 of the returned array correspond to R1 through R5.
        fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], out aResult0, out aResult1, out aResult2, out aResult3, out aResult4);
        return new object[] { aResult0, aResult1, aResult2, aResult3, aResult4 };
      }
    }

    public class ProxyForA4_R6<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6> : IWcfQueryCaller
    {
      private readonly TActionA4_R6<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6> fMethod;
      public ProxyForA4_R6(TActionA4_R6<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        R1 aResult0; R2 aResult1; R3 aResult2; R4 aResult3; R5 aResult4; R6 aResult5;
        // Argument casts are evaluated left to right, so a bad A1 is reported before a bad A4.
        fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], out aResult0, out aResult1, out aResult2, out aResult3, out aResult4, out aResult5);
        return new object[] { aResult0, aResult1, aResult2, aResult3, aResult4, aResult5 };
      }
    }

    public class ProxyForA4_R7<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7> : IWcfQueryCaller
    {
      private readonly TActionA4_R7<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7> fMethod;
      public ProxyForA4_R7(TActionA4_R7<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        R1 aResult0; R2 aResult1; R3 aResult2; R4 aResult3; R5 aResult4; R6 aResult5; R7 aResult6;
        // Returns a seven-element array whether or not each out value is null or default.
        fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], out aResult0, out aResult1, out aResult2, out aResult3, out aResult4, out aResult5, out aResult6);
        return new object[] { aResult0, aResult1, aResult2, aResult3, aResult4, aResult5, aResult6 };
      }
    }

    public class ProxyForA4_R8<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7, R8> : IWcfQueryCaller
    {
      private readonly TActionA4_R8<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7, R8> fMethod;
      public ProxyForA4_R8(TActionA4_R8<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7, R8> aMethod)
      {
        fMethod = aMethod;
      }
      object[] IWcfQueryCaller.Call(object[] aParams)
      {
        R1 aResult0; R2 aResult1; R3 aResult2; R4 aResult3; R5 aResult4; R6 aResult5; R7 aResult6; R8 aResult7;
        // The delegate takes twelve parameters in all: four cast inputs followed by eight outs,
        // which are collected at indices 0 to 7.
        fMethod((A1)aParams[0], (A2)aParams[1], (A3)aParams[2], (A4)aParams[3], out aResult0, out aResult1, out aResult2, out aResult3, out aResult4, out aResult5, out aResult6, out aResult7);
        return new object[] { aResult0, aResult1, aResult2, aResult3, aResult4, aResult5, aResult6, aResult7 };
      }
    }

  }
}
