/*
 * Generic wrappers that turn a query code and typed inputs into one untyped call, then unpack the
 * untyped reply into typed out parameters. Each method casts the QueryType to its int value and
 * boxes its inputs into a new object array in declared order. Instance overloads with twelve
 * inputs pass these to SingleCall, and the static overloads with up to six inputs pass them to
 * StaticSingleCall. The reply is cast to object[], and element i goes to the (i+1)-th out
 * parameter, so the callee must return values in the caller's order with matching runtime types.
 * The file holds no fields, so nothing is shared between calls.
 */
using DrasaVex.Domain.GenericQueries;

namespace DrasaVex.Domain.WcfQueries.Base
{
  using System.ServiceModel;
  using System.ServiceModel.Channels;

  public partial class WcfQuerier : B2WcfQueriesClient
  {
    #region Methods with 12 in params
    /// <summary>
    /// Instance form for queries taking twelve inputs and yielding five outputs. It goes through
    /// SingleCall rather than the static path, so it needs a constructed WcfQuerier (a
    /// B2WcfQueriesClient). The generic arguments for A1–A12 and R1–R5 can be inferred from the
    /// argument expressions and the declared types of the out variables.
    /// </summary>
    public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5>(
      QueryType aType, 
      A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6,
      A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3, out R4 r4,
      out R5 r5)
    {
      // (int)aType sends the enum's underlying number, not its name. The twelve inputs are boxed
      // into a fresh array, so value-type arguments become boxed copies. A null reply makes rArr
      // null, and the first index below then throws NullReferenceException. A reply that is not an
      // object[] throws InvalidCastException here, before any out parameter is set.
      object[] rArr = (object[])SingleCall((int)aType, new object[] {a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12});
      // Each element is cast to its requested type. A boxed value type unboxes only to its exact
      // type, so a boxed int requested as long throws InvalidCastException. A null element
      // requested as a non-nullable value type throws NullReferenceException. A null element
      // requested as a reference or nullable type yields null.
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
      r4 = (R4)rArr[3];
      // Elements past index 4 are ignored. An array shorter than five throws
      // IndexOutOfRangeException at the first missing index, and because out parameters write
      // straight into the caller's variables, the earlier ones are already assigned at that point.
      r5 = (R5)rArr[4];
    }

    /// <summary>
    /// Same twelve-input instance call with a sixth output read from index 5. The input array and
    /// cast rules match the five-output form.
    /// </summary>
    public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6>(
      QueryType aType, 
      A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6,
      A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3, out R4 r4,
      out R5 r5, out R6 r6)
    {
      object[] rArr = (object[])SingleCall((int)aType, new object[] {a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
      r4 = (R4)rArr[3];
      r5 = (R5)rArr[4];
      // The reply must hold at least six elements, or this line throws IndexOutOfRangeException.
      r6 = (R6)rArr[5];
    }

    /// <summary>
    /// Twelve inputs and seven outputs, read from indices 0 through 6 in order.
    /// </summary>
    public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7>(
      QueryType aType, 
      A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6,
      A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3, out R4 r4,
      out R5 r5, out R6 r6, out R7 r7)
    {
      object[] rArr = (object[])SingleCall((int)aType, new object[] {a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
      r4 = (R4)rArr[3];
      r5 = (R5)rArr[4];
      r6 = (R6)rArr[5];
      r7 = (R7)rArr[6];
    }

    /// <summary>
    /// The widest instance form: twelve inputs and eight outputs, indices 0 through 7.
    /// </summary>
    public void MethodCall<A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, R1, R2, R3, R4, R5, R6, R7, R8>(
      QueryType aType, 
      A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6,
      A7 a7, A8 a8, A9 a9, A10 a10, A11 a11, A12 a12, out R1 r1, out R2 r2, out R3 r3, out R4 r4,
      out R5 r5, out R6 r6, out R7 r7, out R8 r8)
    {
      // The reply has the same shape whether the query returns five or eight values. Only the
      // number of elements read here differs, so picking an overload with fewer outputs than the
      // reply holds silently drops the tail.
      object[] rArr = (object[])SingleCall((int)aType, new object[] {a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
      r4 = (R4)rArr[3];
      r5 = (R5)rArr[4];
      r6 = (R6)rArr[5];
      r7 = (R7)rArr[6];
      r8 = (R8)rArr[7];
    }

    #endregion
    
    #region Static methods with 0 or 1 in params

    /// <summary>
    /// Static form with no inputs and no outputs. It needs no instance, and whatever
    /// StaticSingleCall returns is discarded.
    /// </summary>
    public static void StaticMethodCall(QueryType aType)
    {
      // No inputs are sent as null rather than as an empty array. Since the reply is never cast, a
      // null or non-array reply cannot fail in this method.
      StaticSingleCall((int)aType, null);
    }
    
    /// <summary>
    /// One output from a no-input static query. This differs from StaticMethodCall&lt;A1&gt;(aType,
    /// a1) only by the out modifier, and that modifier is what steers overload resolution between
    /// them.
    /// </summary>
    public static void StaticMethodCall<R1>(
      QueryType aType, out R1 r1)
    {
      // A null reply leaves rArr null, so the next line throws NullReferenceException. A reply of
      // any other type fails at this cast with InvalidCastException.
      object[] rArr = (object[])StaticSingleCall((int)aType, null);
      // With R1 = int and a reply of {7}, r1 becomes 7. A reply of {7L} throws, because a boxed
      // long cannot unbox to int.
      r1 = (R1)rArr[0];
    }

    public static void StaticMethodCall<R1, R2>(
      QueryType aType, out R1 r1, out R2 r2)
    {
      // The two outputs come from indices 0 and 1 of the same array, so their order must match the
      // order in which the callee fills the reply.
      object[] rArr = (object[])StaticSingleCall((int)aType, null);
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
    }

    public static void StaticMethodCall<R1, R2, R3>(
      QueryType aType, out R1 r1, out R2 r2, out R3 r3)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, null);
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
    }

    public static void StaticMethodCall<R1, R2, R3, R4>(
      QueryType aType, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
    {
      // The same null-input call as the smaller overloads. Only the number of elements read
      // afterwards changes.
      object[] rArr = (object[])StaticSingleCall((int)aType, null);
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
      r4 = (R4)rArr[3];
    }

    public static void StaticMethodCall<R1, R2, R3, R4, R5>(
      QueryType aType, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, null);
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
      r4 = (R4)rArr[3];
      r5 = (R5)rArr[4];
    }

    public static void StaticMethodCall<R1, R2, R3, R4, R5, R6>(
      QueryType aType, out R1 r1, out R2 r2, out R3 r3, out R4 r4,
      out R5 r5, out R6 r6)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, null);
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
      r4 = (R4)rArr[3];
      r5 = (R5)rArr[4];
      r6 = (R6)rArr[5];
    }

    public static void StaticMethodCall<R1, R2, R3, R4, R5, R6, R7>(
      QueryType aType, out R1 r1, out R2 r2, out R3 r3, out R4 r4,
      out R5 r5, out R6 r6, out R7 r7)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, null);
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
      r4 = (R4)rArr[3];
      r5 = (R5)rArr[4];
      r6 = (R6)rArr[5];
      r7 = (R7)rArr[6];
    }

    /// <summary>
    /// The most outputs a static overload offers. A query returning more than eight values can only
    /// be read partially through these wrappers.
    /// </summary>
    public static void StaticMethodCall<R1, R2, R3, R4, R5, R6, R7, R8>(
      QueryType aType, out R1 r1, out R2 r2, out R3 r3, out R4 r4,
      out R5 r5, out R6 r6, out R7 r7, out R8 r8)
    {
      // Indices 0 through 7 are read, so the reply needs at least eight elements.
      object[] rArr = (object[])StaticSingleCall((int)aType, null);
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
      r4 = (R4)rArr[3];
      r5 = (R5)rArr[4];
      r6 = (R6)rArr[5];
      r7 = (R7)rArr[6];
      r8 = (R8)rArr[7];
    }

    /// <summary>
    /// One input, no outputs. The reply is dropped, so nothing here can fail after the call
    /// returns.
    /// </summary>
    public static void StaticMethodCall<A1>(
      QueryType aType, A1 a1)
    {
      // a1 is explicitly wrapped in a one-element array. An argument that is itself an object[]
      // therefore travels as a single element, not spread out as separate inputs, and a null a1
      // travels as one null element rather than a null array.
      StaticSingleCall((int)aType, new object[] {a1});
    }
    
    /// <summary>
    /// One input, one output. Its generic arity of two does not clash with StaticMethodCall&lt;A1,
    /// A2&gt;, because that overload has no out parameter.
    /// </summary>
    public static void StaticMethodCall<A1, R1>(
      QueryType aType, A1 a1, out R1 r1)
    {
      // A one-element input array is built even when the output side is wider. Input count and
      // output count are independent.
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1});
      r1 = (R1)rArr[0];
    }
    public static void StaticMethodCall<A1, R1, R2>(
      QueryType aType, A1 a1, out R1 r1, out R2 r2)
    {
      // For a reply {x, y}, r1 receives x cast to R1 and r2 receives y cast to R2.
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
    }

    public static void StaticMethodCall<A1, R1, R2, R3>(
      QueryType aType, A1 a1, out R1 r1, out R2 r2, out R3 r3)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
    }

    public static void StaticMethodCall<A1, R1, R2, R3, R4>(
      QueryType aType, A1 a1, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
      r4 = (R4)rArr[3];
    }

    /// <summary>
    /// One input and five outputs. Failure modes match the other overloads: an invalid cast or a
    /// short array throws partway through, after any earlier outputs were written.
    /// </summary>
    public static void StaticMethodCall<A1, R1, R2, R3, R4, R5>(
      QueryType aType, A1 a1, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
      r4 = (R4)rArr[3];
      r5 = (R5)rArr[4];
    }

    public static void StaticMethodCall<A1, R1, R2, R3, R4, R5, R6>(
      QueryType aType, A1 a1, out R1 r1, out R2 r2, out R3 r3, out R4 r4,
      out R5 r5, out R6 r6)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
      r4 = (R4)rArr[3];
      r5 = (R5)rArr[4];
      r6 = (R6)rArr[5];
    }

    public static void StaticMethodCall<A1, R1, R2, R3, R4, R5, R6, R7>(
      QueryType aType, A1 a1, out R1 r1, out R2 r2, out R3 r3, out R4 r4,
      out R5 r5, out R6 r6, out R7 r7)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
      r4 = (R4)rArr[3];
      r5 = (R5)rArr[4];
      r6 = (R6)rArr[5];
      r7 = (R7)rArr[6];
    }

    /// <summary>
    /// One input and eight outputs, indices 0 through 7.
    /// </summary>
    public static void StaticMethodCall<A1, R1, R2, R3, R4, R5, R6, R7, R8>(
      QueryType aType, A1 a1, out R1 r1, out R2 r2, out R3 r3, out R4 r4,
      out R5 r5, out R6 r6, out R7 r7, out R8 r8)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
      r4 = (R4)rArr[3];
      r5 = (R5)rArr[4];
      r6 = (R6)rArr[5];
      r7 = (R7)rArr[6];
      r8 = (R8)rArr[7];
    }

    #endregion
    
    #region Static  methods with 2 in params
    
    /// <summary>
    /// Two inputs and no outputs. The inputs are boxed in parameter order, so swapping a1 and a2 at
    /// the call site changes which slot the callee reads.
    /// </summary>
    public static void StaticMethodCall<A1, A2>(
      QueryType aType, A1 a1, A2 a2)
    {
      // The reply is discarded without a cast.
      StaticSingleCall((int)aType, new object[] {a1, a2});
    }
    
    /// <summary>
    /// Example: StaticMethodCall&lt;int, string, long&gt;(q, 5, "x", out long n) builds {5, "x"}
    /// with the 5 boxed, and sends (int)q. A reply of {42L} sets n to 42. A reply of {42} throws
    /// InvalidCastException, because a boxed int does not unbox to long.
    /// </summary>
    public static void StaticMethodCall<A1, A2, R1>(
      QueryType aType, A1 a1, A2 a2, out R1 r1)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1, a2});
      r1 = (R1)rArr[0];
    }
    public static void StaticMethodCall<A1, A2, R1, R2>(
      QueryType aType, A1 a1, A2 a2, out R1 r1, out R2 r2)
    {
      // Two boxed inputs in. Two outputs come out of indices 0 and 1.
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1, a2});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
    }

    public static void StaticMethodCall<A1, A2, R1, R2, R3>(
      QueryType aType, A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1, a2});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
    }

    public static void StaticMethodCall<A1, A2, R1, R2, R3, R4>(
      QueryType aType, A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1, a2});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
      r4 = (R4)rArr[3];
    }

    /// <summary>
    /// Two inputs and five outputs. The same reply-length rule applies: at least five elements, and
    /// extras are ignored.
    /// </summary>
    public static void StaticMethodCall<A1, A2, R1, R2, R3, R4, R5>(
      QueryType aType, A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1, a2});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
      r4 = (R4)rArr[3];
      r5 = (R5)rArr[4];
    }

    public static void StaticMethodCall<A1, A2, R1, R2, R3, R4, R5, R6>(
      QueryType aType, A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3, out R4 r4,
      out R5 r5, out R6 r6)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1, a2});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
      r4 = (R4)rArr[3];
      r5 = (R5)rArr[4];
      r6 = (R6)rArr[5];
    }

    public static void StaticMethodCall<A1, A2, R1, R2, R3, R4, R5, R6, R7>(
      QueryType aType, A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3, out R4 r4,
      out R5 r5, out R6 r6, out R7 r7)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1, a2});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
      r4 = (R4)rArr[3];
      r5 = (R5)rArr[4];
      r6 = (R6)rArr[5];
      r7 = (R7)rArr[6];
    }

    /// <summary>
    /// Two inputs and eight outputs, the widest form for two inputs.
    /// </summary>
    public static void StaticMethodCall<A1, A2, R1, R2, R3, R4, R5, R6, R7, R8>(
      QueryType aType, A1 a1, A2 a2, out R1 r1, out R2 r2, out R3 r3, out R4 r4,
      out R5 r5, out R6 r6, out R7 r7, out R8 r8)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1, a2});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
      r4 = (R4)rArr[3];
      r5 = (R5)rArr[4];
      r6 = (R6)rArr[5];
      r7 = (R7)rArr[6];
      r8 = (R8)rArr[7];
    }

    #endregion

    #region Static  methods with 3 in params
    
    /// <summary>
    /// Three inputs and no outputs. The static counterpart of the no-output pattern, with the reply
    /// dropped.
    /// </summary>
    public static void StaticMethodCall<A1, A2, A3>(
      QueryType aType, A1 a1, A2 a2, A3 a3)
    {
      // The inputs become a three-element array {a1, a2, a3}.
      StaticSingleCall((int)aType, new object[] {a1, a2, a3});
    }
    
    public static void StaticMethodCall<A1, A2, A3, R1>(
      QueryType aType, A1 a1, A2 a2, A3 a3, out R1 r1)
    {
      // The reply is indexed directly after the cast. A null reply throws NullReferenceException,
      // and a non-array reply throws InvalidCastException.
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1, a2, a3});
      r1 = (R1)rArr[0];
    }
    public static void StaticMethodCall<A1, A2, A3, R1, R2>(
      QueryType aType, A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1, a2, a3});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
    }

    public static void StaticMethodCall<A1, A2, A3, R1, R2, R3>(
      QueryType aType, A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3)
    {
      // Three inputs and three outputs. Input and output counts happen to match here, but the two
      // arrays are separate and the reply is not the input array echoed back.
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1, a2, a3});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
    }

    public static void StaticMethodCall<A1, A2, A3, R1, R2, R3, R4>(
      QueryType aType, A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1, a2, a3});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
      r4 = (R4)rArr[3];
    }

    /// <summary>
    /// Three inputs and five outputs, read from indices 0 through 4.
    /// </summary>
    public static void StaticMethodCall<A1, A2, A3, R1, R2, R3, R4, R5>(
      QueryType aType, A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1, a2, a3});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
      r4 = (R4)rArr[3];
      r5 = (R5)rArr[4];
    }

    public static void StaticMethodCall<A1, A2, A3, R1, R2, R3, R4, R5, R6>(
      QueryType aType, A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3, out R4 r4,
      out R5 r5, out R6 r6)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1, a2, a3});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
      r4 = (R4)rArr[3];
      r5 = (R5)rArr[4];
      r6 = (R6)rArr[5];
    }

    public static void StaticMethodCall<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7>(
      QueryType aType, A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3, out R4 r4,
      out R5 r5, out R6 r6, out R7 r7)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1, a2, a3});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
      r4 = (R4)rArr[3];
      r5 = (R5)rArr[4];
      r6 = (R6)rArr[5];
      r7 = (R7)rArr[6];
    }

    /// <summary>
    /// Three inputs and eight outputs, indices 0 through 7.
    /// </summary>
    public static void StaticMethodCall<A1, A2, A3, R1, R2, R3, R4, R5, R6, R7, R8>(
      QueryType aType, A1 a1, A2 a2, A3 a3, out R1 r1, out R2 r2, out R3 r3, out R4 r4,
      out R5 r5, out R6 r6, out R7 r7, out R8 r8)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1, a2, a3});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
      r4 = (R4)rArr[3];
      r5 = (R5)rArr[4];
      r6 = (R6)rArr[5];
      r7 = (R7)rArr[6];
      r8 = (R8)rArr[7];
    }

    #endregion

    #region Static methods with 4 in params

    /// <summary>
    /// Four inputs and no outputs, built into a four-element array in parameter order.
    /// </summary>
    public static void StaticMethodCall<A1, A2, A3, A4>(
      QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4)
    {
      StaticSingleCall((int)aType, new object[] {a1, a2, a3, a4});
    }
    
    /// <summary>
    /// Four inputs and one output. The output is unboxed or reference-cast exactly as in the
    /// smaller overloads.
    /// </summary>
    public static void StaticMethodCall<A1, A2, A3, A4, R1>(
      QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1, a2, a3, a4});
      r1 = (R1)rArr[0];
    }
    public static void StaticMethodCall<A1, A2, A3, A4, R1, R2>(
      QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1, a2, a3, a4});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
    }

    public static void StaticMethodCall<A1, A2, A3, A4, R1, R2, R3>(
      QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1, a2, a3, a4});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
    }

    public static void StaticMethodCall<A1, A2, A3, A4, R1, R2, R3, R4>(
      QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
    {
      // Four inputs and four outputs. A reply with only three elements sets r1 to r3, then throws
      // IndexOutOfRangeException at index 3.
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1, a2, a3, a4});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
      r4 = (R4)rArr[3];
    }

    public static void StaticMethodCall<A1, A2, A3, A4, R1, R2, R3, R4, R5>(
      QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1, a2, a3, a4});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
      r4 = (R4)rArr[3];
      r5 = (R5)rArr[4];
    }

    public static void StaticMethodCall<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6>(
      QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3, out R4 r4,
      out R5 r5, out R6 r6)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1, a2, a3, a4});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
      r4 = (R4)rArr[3];
      r5 = (R5)rArr[4];
      r6 = (R6)rArr[5];
    }

    public static void StaticMethodCall<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7>(
      QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3, out R4 r4,
      out R5 r5, out R6 r6, out R7 r7)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1, a2, a3, a4});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
      r4 = (R4)rArr[3];
      r5 = (R5)rArr[4];
      r6 = (R6)rArr[5];
      r7 = (R7)rArr[6];
    }

    /// <summary>
    /// Four inputs and eight outputs.
    /// </summary>
    public static void StaticMethodCall<A1, A2, A3, A4, R1, R2, R3, R4, R5, R6, R7, R8>(
      QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, out R1 r1, out R2 r2, out R3 r3, out R4 r4,
      out R5 r5, out R6 r6, out R7 r7, out R8 r8)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1, a2, a3, a4});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
      r4 = (R4)rArr[3];
      r5 = (R5)rArr[4];
      r6 = (R6)rArr[5];
      r7 = (R7)rArr[6];
      r8 = (R8)rArr[7];
    }

    #endregion

    #region Static methods with 5 in params

    /// <summary>
    /// Five inputs and no outputs. The reply is discarded.
    /// </summary>
    public static void StaticMethodCall<A1, A2, A3, A4, A5>(
      QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5)
    {
      // Null inputs are kept as null elements in the array. Nothing here checks or filters them.
      StaticSingleCall((int)aType, new object[] {a1, a2, a3, a4, a5});
    }
    
    public static void StaticMethodCall<A1, A2, A3, A4, A5, R1>(
      QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1)
    {
      // Five inputs and one output, read from index 0.
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1, a2, a3, a4, a5});
      r1 = (R1)rArr[0];
    }
    public static void StaticMethodCall<A1, A2, A3, A4, A5, R1, R2>(
      QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1, a2, a3, a4, a5});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
    }

    public static void StaticMethodCall<A1, A2, A3, A4, A5, R1, R2, R3>(
      QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1, a2, a3, a4, a5});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
    }

    public static void StaticMethodCall<A1, A2, A3, A4, A5, R1, R2, R3, R4>(
      QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1, a2, a3, a4, a5});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
      r4 = (R4)rArr[3];
    }

    /// <summary>
    /// Five inputs and five outputs, indices 0 through 4.
    /// </summary>
    public static void StaticMethodCall<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5>(
      QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4, out R5 r5)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1, a2, a3, a4, a5});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
      r4 = (R4)rArr[3];
      r5 = (R5)rArr[4];
    }

    public static void StaticMethodCall<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6>(
      QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4,
      out R5 r5, out R6 r6)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1, a2, a3, a4, a5});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
      r4 = (R4)rArr[3];
      r5 = (R5)rArr[4];
      r6 = (R6)rArr[5];
    }

    public static void StaticMethodCall<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7>(
      QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4,
      out R5 r5, out R6 r6, out R7 r7)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1, a2, a3, a4, a5});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
      r4 = (R4)rArr[3];
      r5 = (R5)rArr[4];
      r6 = (R6)rArr[5];
      r7 = (R7)rArr[6];
    }

    /// <summary>
    /// Five inputs and eight outputs, indices 0 through 7.
    /// </summary>
    public static void StaticMethodCall<A1, A2, A3, A4, A5, R1, R2, R3, R4, R5, R6, R7, R8>(
      QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, out R1 r1, out R2 r2, out R3 r3, out R4 r4,
      out R5 r5, out R6 r6, out R7 r7, out R8 r8)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1, a2, a3, a4, a5});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
      r4 = (R4)rArr[3];
      r5 = (R5)rArr[4];
      r6 = (R6)rArr[5];
      r7 = (R7)rArr[6];
      r8 = (R8)rArr[7];
    }

    #endregion
        
    #region Static methods with 6 in params

    /// <summary>
    /// Six inputs and no outputs. Six is the largest static input count in this region.
    /// </summary>
    public static void StaticMethodCall<A1, A2, A3, A4, A5, A6>(
      QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6)
    {
      // Six boxed inputs in declared order. The reply is not read.
      StaticSingleCall((int)aType, new object[] {a1, a2, a3, a4, a5, a6});
    }
    
    /// <summary>
    /// Six inputs and one output.
    /// </summary>
    public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, R1>(
      QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1, a2, a3, a4, a5, a6});
      // For R1 = string, a null element gives null. For R1 = int, a null element throws
      // NullReferenceException during the unbox.
      r1 = (R1)rArr[0];
    }
    public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, R1, R2>(
      QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1, a2, a3, a4, a5, a6});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
    }

    /// <summary>
    /// Six inputs and three outputs, read from indices 0 through 2.
    /// </summary>
    public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, R1, R2, R3>(
      QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3)
    {
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1, a2, a3, a4, a5, a6});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
    }

    /// <summary>
    /// Six inputs and four outputs. It is the largest output count offered with six static inputs,
    /// so a six-input query needing more results has no matching overload among these.
    /// </summary>
    public static void StaticMethodCall<A1, A2, A3, A4, A5, A6, R1, R2, R3, R4>(
      QueryType aType, A1 a1, A2 a2, A3 a3, A4 a4, A5 a5, A6 a6, out R1 r1, out R2 r2, out R3 r3, out R4 r4)
    {
      // The reply must carry at least four elements. Extra elements are ignored, and any cast
      // failure stops the remaining assignments.
      object[] rArr = (object[])StaticSingleCall((int)aType, new object[] {a1, a2, a3, a4, a5, a6});
      r1 = (R1)rArr[0];
      r2 = (R2)rArr[1];
      r3 = (R3)rArr[2];
      r4 = (R4)rArr[3];
    }

    #endregion
        

  }
}
