/*
 * Builds delegates at run time that compare, test and default nullable primitive values, by
 * emitting IL into DynamicMethod instances. The static constructor limits T to twelve primitive
 * types and looks up the private value and hasValue fields of Nullable<T>. Every nullable emitter
 * then reads those two fields directly instead of going through Nullable<T> members. The builders
 * come in families that differ in how null is treated: Denulled ignores hasValue and compares the
 * stored values, LeastNull orders null below every value, Std mirrors C# lifted comparison and
 * equality, and ValuedEnum works on plain non-nullable arguments. Each public Build call emits and
 * compiles a fresh method, and nothing here caches the result.
 */
using DrasaVex.CoreLib.Meta.Internal;
using System;
using System.Reflection;
using System.Reflection.Emit;

namespace DrasaVex.CoreLib.Meta.Internal
{
  /// <summary>
  /// T must be one of the primitives accepted by the static constructor. The TNuEnum overloads read
  /// the fields taken from Nullable&lt;T&gt; whatever their own type argument is, and every builder
  /// picks its opcodes from T's EnStdType.
  /// </summary>
  public static class EmittedNullableUtils<T> where T : struct
  {
    /// <summary>
    /// Selects the relation that the shared private builders emit. None makes Build_Op_Denulled,
    /// Build_CompOp_Std and Build_Op_ValuedEnum throw, and Build_CompOp_Std also rejects Equal and
    /// NonEqual.
    /// </summary>
    enum EnOp
    {
      None,
      Less,
      LessEqual,
      Great,
      GreatEqual,
      Equal,
      NonEqual,
    };

    /// <summary>
    /// Private bool flag of Nullable&lt;T&gt;. Emitted code reads it to tell null from present
    /// without calling HasValue.
    /// </summary>
    static FieldInfo fHasValueField;
    /// <summary>
    /// Private payload field of Nullable&lt;T&gt;. Several emitters read it even when hasValue is
    /// false.
    /// </summary>
    static FieldInfo fValueField;
    static Type fNullableTypeInfo;
    static Type fUndelyingTypeInfo;
    /// <summary>
    /// The EnStdType classification of T, as reported by TypeStuff&lt;T&gt;. Every emitter switches
    /// on it to choose signed, unsigned or floating opcodes.
    /// </summary>
    static EnStdType fStdType;

    /// <summary>
    /// Runs once per closed T, before first use. An exception thrown here reaches callers as
    /// TypeInitializationException, and every later access to the class for that T fails the same
    /// way.
    /// </summary>
    static EmittedNullableUtils()
    {
      fNullableTypeInfo = typeof( Nullable<T> );
      fUndelyingTypeInfo = typeof( T );
      fStdType = TypeStuff< T >.StdType;
      // --
      if(
        fUndelyingTypeInfo != typeof( uint ) &&
        fUndelyingTypeInfo != typeof( ulong ) &&
        fUndelyingTypeInfo != typeof( ushort ) &&
        fUndelyingTypeInfo != typeof( byte ) &&
        fUndelyingTypeInfo != typeof( int ) &&
        fUndelyingTypeInfo != typeof( long ) &&
        fUndelyingTypeInfo != typeof( short ) &&
        fUndelyingTypeInfo != typeof( sbyte ) &&
        fUndelyingTypeInfo != typeof( double ) &&
        fUndelyingTypeInfo != typeof( float ) &&
        fUndelyingTypeInfo != typeof( char ) &&
        fUndelyingTypeInfo != typeof( bool )
      )
        throw new ArgumentException( fUndelyingTypeInfo.Name + " type is not supported by EmittedNullableUtils." );
      // --
      fValueField = fNullableTypeInfo.GetField( "value", BindingFlags.NonPublic | BindingFlags.Instance );
      // Both lookups are by private field name. If either is missing the type cannot initialize,
      // so no delegate is ever built without both fields.
      if( fValueField == null )
        throw new InvalidOperationException( "'value' field not found in " + fNullableTypeInfo.Name + "." );
      fHasValueField = fNullableTypeInfo.GetField( "hasValue", BindingFlags.NonPublic | BindingFlags.Instance );
      if( fHasValueField == null )
        throw new InvalidOperationException( "'hasValue' field not found in " + fNullableTypeInfo.Name + "." );
    }

    /// <summary>
    /// Emits x.value OP y.value and never reads hasValue, so a null compares as whatever its value
    /// field holds. For default(T?) that is default(T); Less(null, 5) evaluates 0 &lt; 5 and
    /// returns true.
    /// </summary>
    static Func< TNullable, TNullable, bool > Build_Op_Denulled< TNullable >( EnOp aOp )
    {
      DynamicMethod dynMethod = CreateDynMethod_Func< TNullable, TNullable, bool >();
      ILEmitter il = new ILEmitter( dynMethod.GetILGenerator() );
      // Ldarga pushes the argument's address so that ldfld reads the struct field in place.
      il.Ldarga_S( 0 );
      il.Ldfld( fValueField );
      il.Ldarga_S( 1 );
      il.Ldfld( fValueField );
      // The chosen XEmit helper consumes both loaded values, and the Ret after the switch returns
      // whatever that helper leaves.
      switch( aOp )
      {
        case EnOp.Less:
          il.XEmitLess( fStdType );
          break;
        case EnOp.Great:
          il.XEmitGreat( fStdType );
          break;
        case EnOp.LessEqual:
          il.XEmitLessEqual( fStdType );
          break;
        case EnOp.GreatEqual:
          il.XEmitGreatEqual( fStdType );
          break;
        case EnOp.Equal:
          il.XEmitEqual( fStdType );
          break;
        case EnOp.NonEqual:
          il.XEmitNonEqual( fStdType );
          break;
        default:
          throw new InvalidOperationException( "Unsupported operation." );
      }
      il.Ret();
      return dynMethod.CreateDelegate( typeof( Func< TNullable, TNullable, bool > ) ) as Func< TNullable, TNullable, bool >;
    } // Build_Op_Denulled
    /// <summary>
    /// These wrappers and the TNuEnum overloads below call the same builder. Only the delegate's
    /// parameter type changes; the field reads stay those of Nullable&lt;T&gt;.
    /// </summary>
    public static Func< Nullable< T >, Nullable< T >, bool > Build_Less_Denulled()
    { return Build_Op_Denulled< Nullable< T > >( EnOp.Less ); }
    public static Func< Nullable< T >, Nullable< T >, bool > Build_Great_Denulled()
    { return Build_Op_Denulled< Nullable< T > >( EnOp.Great ); }
    public static Func< Nullable< T >, Nullable< T >, bool > Build_LessEqual_Denulled()
    { return Build_Op_Denulled< Nullable< T > >( EnOp.LessEqual ); }
    public static Func< Nullable< T >, Nullable< T >, bool > Build_GreatEqual_Denulled()
    { return Build_Op_Denulled< Nullable< T > >( EnOp.GreatEqual ); }
    public static Func< Nullable< T >, Nullable< T >, bool > Build_Equal_Denulled()
    { return Build_Op_Denulled< Nullable< T > >( EnOp.Equal ); }
    public static Func< Nullable< T >, Nullable< T >, bool > Build_NonEqual_Denulled()
    { return Build_Op_Denulled< Nullable< T > >( EnOp.NonEqual ); }
    // ---
    public static Func< TNuEnum, TNuEnum, bool > Build_Less_Denulled< TNuEnum >()
    { return Build_Op_Denulled< TNuEnum >( EnOp.Less ); }
    public static Func< TNuEnum, TNuEnum, bool > Build_Great_Denulled< TNuEnum >()
    { return Build_Op_Denulled< TNuEnum >( EnOp.Great ); }
    public static Func< TNuEnum, TNuEnum, bool > Build_LessEqual_Denulled< TNuEnum >()
    { return Build_Op_Denulled< TNuEnum >( EnOp.LessEqual ); }
    public static Func< TNuEnum, TNuEnum, bool > Build_GreatEqual_Denulled< TNuEnum >()
    { return Build_Op_Denulled< TNuEnum >( EnOp.GreatEqual ); }
    public static Func< TNuEnum, TNuEnum, bool > Build_Equal_Denulled< TNuEnum >()
    { return Build_Op_Denulled< TNuEnum >( EnOp.Equal ); }
    public static Func< TNuEnum, TNuEnum, bool > Build_NonEqual_Denulled< TNuEnum >()
    { return Build_Op_Denulled< TNuEnum >( EnOp.NonEqual ); }

    // ---------------------------

    public static Func< Nullable< T >, Nullable< T >, int > Build_Compare_Denulled() 
    {
      return Build_Compare_Denulled< Nullable< T > >();
    }

    /// <summary>
    /// Returns -1, 0 or 1 from two branches on the value fields, with hasValue ignored. For x=3,
    /// y=5 the first test (x &gt;= y) is not taken, so the result is -1. For x=5, y=3 the first
    /// test is taken and the second (x &lt;= y) is not, so the result is 1. For x=y=4 both tests
    /// are taken, so the result is 0.
    /// </summary>
    public static Func< TNuEnum, TNuEnum, int > Build_Compare_Denulled< TNuEnum >() 
    {
      DynamicMethod dynMethod = CreateDynMethod_Func< TNuEnum, TNuEnum, int >();
      ILEmitter il = new ILEmitter( dynMethod.GetILGenerator() );
      // --
      LocalBuilder loc1 = il.DeclareLocal( fUndelyingTypeInfo ); // paramX
      LocalBuilder loc2 = il.DeclareLocal( fUndelyingTypeInfo ); // paramY
      // --
      Label equalLabel = il.DefineLabel();
      Label lessLabel = il.DefineLabel();
      // --
      il.Ldarga_S( 0 );
      il.Ldfld( fValueField );
      // For Double and Single the loaded value is converted to its own width before it is stored.
      // Integer, char and bool values go into the local unchanged.
      switch( fStdType )
      {
        case EnStdType.Double:
          il.Conv_R8();
          break;
        case EnStdType.Single:
          il.Conv_R4();
          break;
      }
      // After this store the stack is empty again, so the second argument's load starts from a
      // clean stack.
      il.Stloc( loc1 );
      // --
      il.Ldarga_S( 1 );
      il.Ldfld( fValueField );
      switch( fStdType )
      {
        case EnStdType.Double:
          il.Conv_R8();
          break;
        case EnStdType.Single:
          il.Conv_R4();
          break;
      }
      il.Stloc( loc2 );
      // --
      il.Ldloc( loc1 );
      il.Ldloc( loc2 );
      // uint and ulong need the unsigned branch. With x=0xFFFFFFFF and y=1, a signed bge would
      // read x as -1 and return -1, whereas bge.un is taken and the second test yields 1. For
      // Double and Single the .un forms also branch when a NaN is involved, so both tests are
      // taken and a NaN compares as 0.
      switch( fStdType ) {
        case EnStdType.UInt32:
        case EnStdType.UInt64:
        case EnStdType.Double:
        case EnStdType.Single:
          il.Bge_Un_S( equalLabel );
          break;
        // ushort, byte and char load zero-extended to 32 bits, so the signed branches already
        // order them correctly.
        default:
          il.Bge_S( equalLabel );
          break;
      }
      // 'less'
      il.Ldc_I4_M1();
      il.Ret();
      // ---
      il.MarkLabel( equalLabel );
      il.Ldloc( loc1 );
      il.Ldloc( loc2 );
      switch( fStdType ) {
        case EnStdType.UInt32:
        case EnStdType.UInt64:
        case EnStdType.Double:
        case EnStdType.Single:
          il.Ble_Un_S( lessLabel );
          break;
        default:
          il.Ble_S( lessLabel );
          break;
      }
      // 'great'
      il.Ldc_I4_1();
      il.Ret();
      // ---
      il.MarkLabel( lessLabel );
      // 'equal'
      il.Ldc_I4_0();
      il.Ret();
      // --
      return dynMethod.CreateDelegate( typeof( Func< TNuEnum, TNuEnum, int > ) ) as Func< TNuEnum, TNuEnum, int >;
    } // Build_Compare_Denulled

    // ---------------------

    public static Func< Nullable< T >, Nullable< T >, bool > Build_Less_LeastNull() 
    {
      return Build_Less_LeastNull< Nullable< T > >();
    }

    /// <summary>
    /// Orders null below every value. A null y gives false; otherwise a null x gives true;
    /// otherwise the values are compared with x &lt; y. So Less(null, 7) is true, while Less(7,
    /// null) and Less(null, null) are false.
    /// </summary>
    public static Func< TNuEnum, TNuEnum, bool > Build_Less_LeastNull< TNuEnum >() 
    {
      DynamicMethod dynMethod = CreateDynMethod_Func< TNuEnum, TNuEnum, bool >();
      ILEmitter il = new ILEmitter( dynMethod.GetILGenerator() );
      // --
      Label lessLabel = il.DefineLabel();
      Label falseLabel = il.DefineLabel();
      // --
      il.Ldarga_S( 1 ); // paramY
      il.Ldfld( fHasValueField );
      il.Brfalse_S( falseLabel );
      // ---
      il.Ldarga_S( 0 ); // paramX
      il.Ldfld( fHasValueField );
      // Only x is null here, and y is known to be present, so x counts as smaller.
      il.Brfalse_S( lessLabel );
      il.Ldarga_S( 0 );
      il.Ldfld( fValueField );
      il.Ldarga_S( 1 );
      il.Ldfld( fValueField );
      il.XEmitLess( fStdType );
      il.Ret();
      // ---
      il.MarkLabel( lessLabel ); // true
      il.Ldc_I4_1();
      il.Ret();
      // ---
      il.MarkLabel( falseLabel ); // false
      il.Ldc_I4_0();
      il.Ret();
      // --
      return dynMethod.CreateDelegate( typeof( Func< TNuEnum, TNuEnum, bool > ) ) as Func< TNuEnum, TNuEnum, bool >;
    } // Less_LeastNull
    
    // ---------------------

    public static Func< Nullable< T >, Nullable< T >, bool > Build_Great_LeastNull() 
    {
      return Build_Great_LeastNull< Nullable< T > >();
    }

    /// <summary>
    /// Mirror of Build_Less_LeastNull. A null x gives false; otherwise a null y gives true;
    /// otherwise x &gt; y. So Great(7, null) is true and Great(null, null) is false.
    /// </summary>
    public static Func< TNuEnum, TNuEnum, bool > Build_Great_LeastNull< TNuEnum >() 
    {
      DynamicMethod dynMethod = CreateDynMethod_Func< TNuEnum, TNuEnum, bool >();
      ILEmitter il = new ILEmitter( dynMethod.GetILGenerator() );
      // --
      Label greatLabel = il.DefineLabel();
      Label falseLabel = il.DefineLabel();
      // --
      il.Ldarga_S( 0 ); // paramX
      il.Ldfld( fHasValueField );
      // Testing x first makes null > null come out false.
      il.Brfalse_S( falseLabel );
      // ---
      il.Ldarga_S( 1 );
      il.Ldfld( fHasValueField );
      il.Brfalse_S( greatLabel );
      il.Ldarga_S( 0 );
      il.Ldfld( fValueField );
      il.Ldarga_S( 1 );
      il.Ldfld( fValueField );
      il.XEmitGreat( fStdType );
      il.Ret();
      // ---
      il.MarkLabel( greatLabel ); // true
      il.Ldc_I4_1();
      il.Ret();
      // ---
      il.MarkLabel( falseLabel ); // false
      il.Ldc_I4_0();
      il.Ret();
      // --
      return dynMethod.CreateDelegate( typeof( Func< TNuEnum, TNuEnum, bool > ) ) as Func< TNuEnum, TNuEnum, bool >;
    } // Great_LeastNull
    
    // ---------------------

    public static Func< Nullable< T >, Nullable< T >, bool > Build_LessEqual_LeastNull() 
    {
      return Build_LessEqual_LeastNull< Nullable< T > >();
    }

    /// <summary>
    /// A null x returns 1 through falseLabel, so null &lt;= anything holds, including null &lt;=
    /// null. If x is present and y is null, lessLabel returns 0. Otherwise the values are compared
    /// with x &lt;= y. The label names do not match their results; the comments beside the labels
    /// give the real ones.
    /// </summary>
    public static Func< TNuEnum, TNuEnum, bool > Build_LessEqual_LeastNull< TNuEnum >() 
    {
      DynamicMethod dynMethod = CreateDynMethod_Func< TNuEnum, TNuEnum, bool >();
      ILEmitter il = new ILEmitter( dynMethod.GetILGenerator() );
      // --
      Label lessLabel = il.DefineLabel();
      Label falseLabel = il.DefineLabel();
      // --
      il.Ldarga_S( 0 ); // paramX
      il.Ldfld( fHasValueField );
      il.Brfalse_S( falseLabel );
      // ---
      il.Ldarga_S( 1 ); // paramY
      il.Ldfld( fHasValueField );
      il.Brfalse_S( lessLabel );
      il.Ldarga_S( 0 );
      il.Ldfld( fValueField );
      il.Ldarga_S( 1 );
      il.Ldfld( fValueField );
      il.XEmitLessEqual( fStdType );
      il.Ret();
      // ---
      il.MarkLabel( lessLabel ); // false
      il.Ldc_I4_0();
      il.Ret();
      // ---
      il.MarkLabel( falseLabel ); // true
      il.Ldc_I4_1();
      il.Ret();
      // --
      return dynMethod.CreateDelegate( typeof( Func< TNuEnum, TNuEnum, bool > ) ) as Func< TNuEnum, TNuEnum, bool >;
    } // LessEqual_LeastNull
    
    // --------------------------

    public static Func< Nullable< T >, Nullable< T >, bool > Build_GreatEqual_LeastNull() 
    {
      return Build_GreatEqual_LeastNull< Nullable< T > >();
    }

    /// <summary>
    /// A null y returns 1 through falseLabel, so anything &gt;= null holds, including null &gt;=
    /// null. If y is present and x is null, greatLabel returns 0. Otherwise the values are compared
    /// with x &gt;= y.
    /// </summary>
    public static Func< TNuEnum, TNuEnum, bool > Build_GreatEqual_LeastNull< TNuEnum >() 
    {
      DynamicMethod dynMethod = CreateDynMethod_Func< TNuEnum, TNuEnum, bool >();
      ILEmitter il = new ILEmitter( dynMethod.GetILGenerator() );
      // --
      Label greatLabel = il.DefineLabel();
      Label falseLabel = il.DefineLabel();
      // --
      il.Ldarga_S( 1 ); // paramY
      il.Ldfld( fHasValueField );
      il.Brfalse_S( falseLabel );
      // ---
      il.Ldarga_S( 0 ); // paramX
      il.Ldfld( fHasValueField );
      il.Brfalse_S( greatLabel );
      il.Ldarga_S( 0 );
      il.Ldfld( fValueField );
      il.Ldarga_S( 1 );
      il.Ldfld( fValueField );
      il.XEmitGreatEqual( fStdType );
      il.Ret();
      // ---
      il.MarkLabel( greatLabel ); // false
      il.Ldc_I4_0();
      il.Ret();
      // ---
      il.MarkLabel( falseLabel ); // true
      il.Ldc_I4_1();
      il.Ret();
      // --
      return dynMethod.CreateDelegate( typeof( Func< TNuEnum, TNuEnum, bool > ) ) as Func< TNuEnum, TNuEnum, bool >;
    } // GreatEqual_LeastNull
    
    // ---------------------


    public static Func< Nullable< T >, Nullable< T >, bool > Build_Equal_LeastNull() 
    {
      return Build_Equal_LeastNull< Nullable< T > >();
    }

    /// <summary>
    /// A null x jumps to falseLabel, which returns whether y is also null. A present x with a null
    /// y returns 0. Two present values go through XEmitEqual. So Equal(null, null) is true and
    /// Equal(0, null) is false, whatever the value fields hold.
    /// </summary>
    public static Func< TNuEnum, TNuEnum, bool > Build_Equal_LeastNull< TNuEnum >() 
    {
      DynamicMethod dynMethod = CreateDynMethod_Func< TNuEnum, TNuEnum, bool >();
      ILEmitter il = new ILEmitter( dynMethod.GetILGenerator() );
      // --
      Label equalLabel = il.DefineLabel();
      Label falseLabel = il.DefineLabel();
      // --
      il.Ldarga_S( 0 ); // paramX
      il.Ldfld( fHasValueField );
      il.Brfalse_S( falseLabel );
      // ---
      il.Ldarga_S( 1 ); // paramY
      il.Ldfld( fHasValueField );
      il.Brfalse_S( equalLabel );
      il.Ldarga_S( 0 );
      il.Ldfld( fValueField );
      il.Ldarga_S( 1 );
      il.Ldfld( fValueField );
      il.XEmitEqual( fStdType );
      il.Ret();
      // ---
      il.MarkLabel( equalLabel ); // false
      il.Ldc_I4_0();
      il.Ret();
      // ---
      il.MarkLabel( falseLabel ); // true if paramY is null
      // Comparing hasValue with 0 turns y being null into the 1 result.
      il.Ldarga_S( 1 );
      il.Ldfld( fHasValueField );
      il.Ldc_I4_0();
      il.Ceq();
      il.Ret();
      // --
      return dynMethod.CreateDelegate( typeof( Func< TNuEnum, TNuEnum, bool > ) ) as Func< TNuEnum, TNuEnum, bool >;
    } // Equal_LeastNull
    
    // --------------------------

    public static Func< Nullable< T >, Nullable< T >, bool > Build_NonEqual_LeastNull() 
    {
      return Build_NonEqual_LeastNull< Nullable< T > >();
    }

    /// <summary>
    /// Exact negation of Build_Equal_LeastNull. A null x returns y.hasValue directly, a present x
    /// with a null y returns 1, and two present values go through XEmitNonEqual.
    /// </summary>
    public static Func< TNuEnum, TNuEnum, bool > Build_NonEqual_LeastNull< TNuEnum >() 
    {
      DynamicMethod dynMethod = CreateDynMethod_Func< TNuEnum, TNuEnum, bool >();
      ILEmitter il = new ILEmitter( dynMethod.GetILGenerator() );
      // --
      Label equalLabel = il.DefineLabel();
      Label falseLabel = il.DefineLabel();
      // --
      il.Ldarga_S( 0 ); // paramX
      il.Ldfld( fHasValueField );
      il.Brfalse_S( falseLabel );
      // ---
      il.Ldarga_S( 1 ); // paramY
      il.Ldfld( fHasValueField );
      il.Brfalse_S( equalLabel );
      il.Ldarga_S( 0 );
      il.Ldfld( fValueField );
      il.Ldarga_S( 1 );
      il.Ldfld( fValueField );
      il.XEmitNonEqual( fStdType );
      il.Ret();
      // ---
      il.MarkLabel( equalLabel ); // true
      il.Ldc_I4_1();
      il.Ret();
      // ---
      il.MarkLabel( falseLabel ); // true if paramY is not null
      il.Ldarga_S( 1 );
      il.Ldfld( fHasValueField );
      // The flag itself is the answer: x is null, so the pair differs exactly when y is present.
      il.Ret();
      // --
      return dynMethod.CreateDelegate( typeof( Func< TNuEnum, TNuEnum, bool > ) ) as Func< TNuEnum, TNuEnum, bool >;
    } // NonEqual_LeastNull
    
    // --------------------------

    public static Func< Nullable< T >, Nullable< T >, int > Build_Compare_LeastNull() 
    {
      return Build_Compare_LeastNull< Nullable< T > >();
    }

    /// <summary>
    /// Puts null handling in front of the same value comparison as Build_Compare_Denulled. Both
    /// null gives 0, only x null gives -1, and only y null gives 1. For example, Compare(null, 5) =
    /// -1, Compare(5, null) = 1 and Compare(null, null) = 0; with both present, 2 against 9 gives
    /// -1.
    /// </summary>
    public static Func< TNuEnum, TNuEnum, int > Build_Compare_LeastNull< TNuEnum >() 
    {
      DynamicMethod dynMethod = CreateDynMethod_Func< TNuEnum, TNuEnum, int >();
      ILEmitter il = new ILEmitter( dynMethod.GetILGenerator() );
      // --
      LocalBuilder loc1 = il.DeclareLocal( fUndelyingTypeInfo ); // paramX
      LocalBuilder loc2 = il.DeclareLocal( fUndelyingTypeInfo ); // paramY
      // --
      Label equalLabel = il.DefineLabel();
      Label lessLabel = il.DefineLabel();
      //--
      Label falseLabel = il.DefineLabel();
      Label notNullLabel = il.DefineLabel();
      Label xLesslabel = il.DefineLabel();
      // ---
      il.Ldarga_S( 0 );
      il.Ldfld( fHasValueField );
      // Null checks come first so that the value fields are compared only when both sides are
      // present.
      il.Brfalse_S( falseLabel );
      // --
      il.Ldarga_S( 1 );
      il.Ldfld( fHasValueField );
      il.Brfalse_S( notNullLabel );
      // --
      il.Ldarga_S( 0 );
      il.Ldfld( fValueField );
      switch( fStdType )
      {
        case EnStdType.Double:
          il.Conv_R8();
          break;
        case EnStdType.Single:
          il.Conv_R4();
          break;
      }
      il.Stloc( loc1 );
      // --
      il.Ldarga_S( 1 );
      il.Ldfld( fValueField );
      switch( fStdType )
      {
        case EnStdType.Double:
          il.Conv_R8();
          break;
        case EnStdType.Single:
          il.Conv_R4();
          break;
      }
      il.Stloc( loc2 );
      // --
      il.Ldloc( loc1 );
      il.Ldloc( loc2 );
      switch( fStdType ) {
        case EnStdType.UInt32:
        case EnStdType.UInt64:
        case EnStdType.Double:
        case EnStdType.Single:
          il.Bge_Un_S( equalLabel );
          break;
        default:
          il.Bge_S( equalLabel );
          break;
      }
      // 'less'
      il.Ldc_I4_M1();
      il.Ret();
      // ---
      il.MarkLabel( equalLabel );
      il.Ldloc( loc1 );
      il.Ldloc( loc2 );
      switch( fStdType ) {
        case EnStdType.UInt32:
        case EnStdType.UInt64:
        case EnStdType.Double:
        case EnStdType.Single:
          il.Ble_Un_S( lessLabel );
          break;
        default:
          il.Ble_S( lessLabel );
          break;
      }
      // 'great'
      il.Ldc_I4_1();
      il.Ret();
      // ---
      il.MarkLabel( lessLabel );
      // 'equal'
      il.Ldc_I4_0();
      il.Ret();
      // ---
      il.MarkLabel( falseLabel );
      il.Ldarga_S( 1 );
      il.Ldfld( fHasValueField );
      il.Brfalse_S( xLesslabel );
      // check as NULL
      il.Ldc_I4_M1();
      il.Ret();
      // ---
      il.MarkLabel( xLesslabel );
      il.Ldc_I4_0();
      il.Ret();
      // --
      il.MarkLabel( notNullLabel );
      il.Ldc_I4_1();
      il.Ret();
      // --
      return dynMethod.CreateDelegate( typeof( Func< TNuEnum, TNuEnum, int > ) ) as Func< TNuEnum, TNuEnum, int >;
    } // Compare_LeastNull


    // ----------------- STANDART OPERATORS -------------------------

    static Func< TNuValue, TNuValue, bool > Build_CompOp_Std< TNuValue >( EnOp aOp )
    {
      // Builds lifted <, <=, > and >=. The values are compared first, and a failing relation
      // returns 0. A passing relation returns x.hasValue & y.hasValue, so any null operand yields
      // false even though its value field took part in the comparison.
      DynamicMethod dynMethod = CreateDynMethod_Func< TNuValue, TNuValue, bool >();
      ILEmitter il = new ILEmitter( dynMethod.GetILGenerator() );
      // --
      Label falseLabel = il.DefineLabel();
      // --
      il.Ldarga_S( 0 );
      il.Ldfld( fValueField );
      switch( fStdType )
      {
        case EnStdType.Double:
          il.Conv_R8();
          break;
        case EnStdType.Single:
          il.Conv_R4();
          break;
      }
      // --
      il.Ldarga_S( 1 );
      il.Ldfld( fValueField );
      switch( fStdType )
      {
        case EnStdType.Double:
          il.Conv_R8();
          break;
        case EnStdType.Single:
          il.Conv_R4();
          break;
      }
      // ---
      switch( aOp )
      {
        // Each case leaves for falseLabel on the negated relation: Less leaves on x >= y,
        // LessEqual on x > y, Great on x <= y, and GreatEqual on x < y.
        case EnOp.Less:
          switch( fStdType )
          {
            // For Double and Single the .un branch is also taken when a NaN is involved, so every
            // relation with a NaN returns false.
            case EnStdType.UInt32:
            case EnStdType.UInt64:
            case EnStdType.Double:
            case EnStdType.Single:
              il.Bge_Un_S( falseLabel );
              break;
            default:
              il.Bge_S( falseLabel );
              break;
          }
          break;
        case EnOp.LessEqual:
          switch( fStdType )
          {
            case EnStdType.UInt32:
            case EnStdType.UInt64:
            case EnStdType.Double:
            case EnStdType.Single:
              il.Bgt_Un_S( falseLabel );
              break;
            default:
              il.Bgt_S( falseLabel );
              break;
          }
          break;
        case EnOp.Great:
          switch( fStdType )
          {
            case EnStdType.UInt32:
            case EnStdType.UInt64:
            case EnStdType.Double:
            case EnStdType.Single:
              il.Ble_Un_S( falseLabel );
              break;
            default:
              il.Ble_S( falseLabel );
              break;
          }
          break;
        case EnOp.GreatEqual:
          switch( fStdType )
          {
            case EnStdType.UInt32:
            case EnStdType.UInt64:
            case EnStdType.Double:
            case EnStdType.Single:
              il.Blt_Un_S( falseLabel );
              break;
            default:
              il.Blt_S( falseLabel );
              break;
          }
          break;
        default:
          throw new InvalidOperationException( "Unsupported operation." );
      }
      // --
      // set 'true' and exit
      il.Ldarga_S( 0 );
      // Fall-through means the relation held. With 3 < 5 and both present the result is 1 & 1 = 1.
      // With null < 5 and a default value field, 0 < 5 falls through, but the result is 0 & 1 = 0.
      il.Ldfld( fHasValueField );
      il.Ldarga_S( 1 );
      il.Ldfld( fHasValueField );
      // Both flags are 0 or 1, so the bitwise And is a valid bool result.
      il.And();
      il.Ret();
      // ---
      // set 'false' and exit
      il.MarkLabel( falseLabel );
      il.Ldc_I4_0();
      il.Ret();
      // --
      return dynMethod.CreateDelegate( typeof( Func< TNuValue, TNuValue, bool > ) ) as Func< TNuValue, TNuValue, bool >;
    } // Build_CompOp


    // ---------------------


    public static Func< Nullable< T >, Nullable< T >, bool > Build_Less_Std() 
    {
      return Build_CompOp_Std< Nullable< T > >( EnOp.Less );
    }

    public static Func< Nullable< T >, Nullable< T >, bool > Build_Great_Std() 
    {
      return Build_CompOp_Std< Nullable< T > >( EnOp.Great );
    }

    public static Func< Nullable< T >, Nullable< T >, bool > Build_LessEqual_Std() 
    {
      return Build_CompOp_Std< Nullable< T > >( EnOp.LessEqual );
    }

    public static Func< Nullable< T >, Nullable< T >, bool > Build_GreatEqual_Std() 
    {
      return Build_CompOp_Std< Nullable< T > >( EnOp.GreatEqual );
    }


    // --- an overload --------

    public static Func< TNuEnum, TNuEnum, bool > Build_Less_Std< TNuEnum >() 
    {
      return Build_CompOp_Std< TNuEnum >( EnOp.Less );
    }

    public static Func< TNuEnum, TNuEnum, bool > Build_Great_Std< TNuEnum >() 
    {
      return Build_CompOp_Std< TNuEnum >( EnOp.Great );
    }

    public static Func< TNuEnum, TNuEnum, bool > Build_LessEqual_Std< TNuEnum >() 
    {
      return Build_CompOp_Std< TNuEnum >( EnOp.LessEqual );
    }

    public static Func< TNuEnum, TNuEnum, bool > Build_GreatEqual_Std< TNuEnum >() 
    {
      return Build_CompOp_Std< TNuEnum >( EnOp.GreatEqual );
    }


    // ------------------------------------------------------------
    // --- EQUALITY ---


    static Func< TNuValue, TNuValue, bool > Build_EqOp_Std< TNuValue >( EnOp aOp )
    {
      // Equality uses values and null-ness together. Differing values go to falseLabel, and so
      // does a NaN, because bne.un branches on unordered operands. Equal values then compare the
      // two hasValue flags. Equal(null, null) has equal default value fields and equal flags, so
      // it is true; Equal(0, null) has equal values but different flags, so it is false.
      DynamicMethod dynMethod = CreateDynMethod_Func< TNuValue, TNuValue, bool >();
      ILEmitter il = new ILEmitter( dynMethod.GetILGenerator() );
      // --
      Label falseLabel = il.DefineLabel();
      // --
      il.Ldarga_S( 0 );
      il.Ldfld( fValueField );
      switch( fStdType )
      {
        case EnStdType.Double:
          il.Conv_R8();
          break;
        case EnStdType.Single:
          il.Conv_R4();
          break;
      }
      // --
      il.Ldarga_S( 1 );
      il.Ldfld( fValueField );
      switch( fStdType )
      {
        case EnStdType.Double:
          il.Conv_R8();
          break;
        case EnStdType.Single:
          il.Conv_R4();
          break;
      }
      // ---
      il.Bne_Un_S( falseLabel );
      // ---
      il.Ldarga_S( 0 );
      il.Ldfld( fHasValueField );
      il.Ldarga_S( 1 );
      il.Ldfld( fHasValueField );
      // Each case emits its own falseLabel tail, because the result on a value mismatch differs: 0
      // for Equal and 1 for NonEqual.
      switch( aOp )
      {
        case EnOp.Equal:
          il.Ceq();
          il.Ret();
          // ---
          // set '1' or '0' and exit
          il.MarkLabel( falseLabel );
          il.Ldc_I4_0();
          il.Ret();
          break;
        case EnOp.NonEqual:
          // The second ceq against 0 negates the flag comparison. Equal values with different
          // null-ness therefore give 1.
          il.Ceq();
          il.Ldc_I4_0();
          il.Ceq();
          il.Ret();
          // ---
          // set '0' or '1' and exit
          il.MarkLabel( falseLabel );
          il.Ldc_I4_1();
          il.Ret();
          break;
        default:
          break;
      }
      // --
      return dynMethod.CreateDelegate( typeof( Func< TNuValue, TNuValue, bool > ) ) as Func< TNuValue, TNuValue, bool >;
    } // Build_EqOp_Std


    // ---------------------


    public static Func< Nullable< T >, Nullable< T >, bool > Build_Equal_Std() 
    {
      return Build_EqOp_Std< Nullable< T > >( EnOp.Equal );
    }

    public static Func< Nullable< T >, Nullable< T >, bool > Build_NonEqual_Std() 
    {
      return Build_EqOp_Std< Nullable< T > >( EnOp.NonEqual );
    }


    // --- an overload --------

    public static Func< TNuEnum, TNuEnum, bool > Build_Equal_Std< TNuEnum >() 
    {
      return Build_EqOp_Std< TNuEnum >( EnOp.Equal );
    }

    public static Func< TNuEnum, TNuEnum, bool > Build_NonEqual_Std< TNuEnum >() 
    {
      return Build_EqOp_Std< TNuEnum >( EnOp.NonEqual );
    }

    // --- isNullOrEmpty

    public static Func< Nullable< T >, bool > Build_IsNullOrEmpty() 
    {
      return Build_IsNullOrEmpty< Nullable< T > >();
    }

    /// <summary>
    /// True when the argument counts as null or zero. Only Double and Single test hasValue first
    /// and return 1 for null. For the other types just the value field is compared with the
    /// constant XLoadZero pushes, so a null whose value field is default(T) also returns true.
    /// </summary>
    public static Func< TNuEnum, bool > Build_IsNullOrEmpty< TNuEnum >() 
    {
      // Repeats the static constructor's type check, this time on the EnStdType classification. A
      // classification not listed here throws before anything is emitted.
      switch( fStdType )
      {
        case EnStdType.Int32:
        case EnStdType.Int64:
        case EnStdType.Int16:
        case EnStdType.Int8:

        case EnStdType.UInt32:
        case EnStdType.UInt64:
        case EnStdType.UInt16:
        case EnStdType.UInt8:

        case EnStdType.Double:
        case EnStdType.Single:

        case EnStdType.Char:
        case EnStdType.Bool:

          // supported
          break;
        default:
          // unsupported
          throw new InvalidOperationException( "Unsupported type: " + fUndelyingTypeInfo.Name + "." );
      }
      DynamicMethod dynMethod = CreateDynMethod_Func< TNuEnum, bool >();
      ILEmitter il = new ILEmitter( dynMethod.GetILGenerator() );
      // --
      bool checkIsFloat = false;
      switch( fStdType )
      {
        case EnStdType.Double:
        case EnStdType.Single:
          checkIsFloat = true;
          break;
      }
      if( checkIsFloat )
      {
        Label ifNotNull = il.DefineLabel();
        //
        il.Ldarga_S( 0 );
        il.Ldfld( fHasValueField );
        // A null float returns 1 here, before its value field is read.
        il.Brtrue_S( ifNotNull );
        //
        il.Ldc_I4_1();
        il.Ret();
        //
        il.MarkLabel( ifNotNull );
      }
      //
      il.Ldarga_S( 0 );
      il.Ldfld( fValueField );
      // ceq leaves 1 when the value equals the pushed constant and 0 otherwise, and that is
      // returned as the bool.
      il.XLoadZero( fStdType );
      il.Ceq();
      il.Ret();
      // --
      return dynMethod.CreateDelegate( typeof( Func< TNuEnum, bool > ) ) as Func< TNuEnum, bool >;
    } // Build_IsNullOrEmpty

    /// <summary>
    /// Returns hasValue == 0 as the bool result, so only the private flag decides.
    /// </summary>
    public static Func< TNuEnum, bool > Build_IsNull< TNuEnum >() 
    {
      DynamicMethod dynMethod = CreateDynMethod_Func< TNuEnum, bool >();
      ILEmitter il = new ILEmitter( dynMethod.GetILGenerator() );
      il.Ldarga_S( 0 );
      il.Ldfld( fHasValueField );
      il.Ldc_I4_0();
      il.Ceq();
      il.Ret();
      il.Ret();
      return dynMethod.CreateDelegate( typeof( Func< TNuEnum, bool > ) ) as Func< TNuEnum, bool >;
    } // Build_IsNull
    
    
    /// <summary>
    /// Unlike Build_IsNullOrEmpty, a null returns false through falseLabel. Only a present value
    /// equal to XLoadZero's constant returns true.
    /// </summary>
    public static Func< TNuEnum, bool > Build_IsEmpty< TNuEnum >() 
    {
      DynamicMethod dynMethod = CreateDynMethod_Func< TNuEnum, bool >();
      ILEmitter il = new ILEmitter( dynMethod.GetILGenerator() );
      // --
      Label falseLabel = il.DefineLabel();
      //
      il.Ldarga_S( 0 );
      il.Ldfld( fHasValueField );
      il.Brfalse_S( falseLabel );
      //
      il.Ldarga_S( 0 );
      il.Ldfld( fValueField );
      il.XLoadZero( fStdType );
      il.Ceq();
      il.Ret();
      //
      il.MarkLabel( falseLabel );
      il.Ldc_I4_0();
      il.Ret();
      // --
      return dynMethod.CreateDelegate( typeof( Func< TNuEnum, bool > ) ) as Func< TNuEnum, bool >;
    } // Build_IsEmpty
    

    /// <summary>
    /// Returns the argument unchanged when it is present. Otherwise it builds a new TNuEnum from
    /// XLoadZero's constant, so for Nullable&lt;int&gt; a null becomes a present 0.
    /// </summary>
    public static Func< TNuEnum, TNuEnum > Build_Denull< TNuEnum >() 
    {
      DynamicMethod dynMethod = CreateDynMethod_Func< TNuEnum, TNuEnum >();
      ILEmitter il = new ILEmitter( dynMethod.GetILGenerator() );
      // newobj below passes one value, so the first public constructor of TNuEnum must take a
      // single argument of T. Nullable<T> has exactly one such constructor.
      ConstructorInfo ctor = typeof( TNuEnum ).GetConstructors()[ 0 ];
      //
      Label valueLabel = il.DefineLabel();
      //
      il.Ldarga_S( 0 ); // paramX
      il.Ldfld( fHasValueField );
      // Only a null argument needs a new instance, so the branch skips the plain return.
      il.Brfalse_S( valueLabel );
      // ---
      il.Ldarg_0(); // источник равен назначению
      il.Ret();
      il.MarkLabel( valueLabel );
      il.XLoadZero( fStdType );
      il.Newobj( ctor );
      il.Ret();
      // --
      return dynMethod.CreateDelegate( typeof( Func< TNuEnum, TNuEnum > ) ) as Func< TNuEnum, TNuEnum >;
    } // Build_Denull

    // -------------------------------------

    // Операторы для классического Enum'а

    static Func< TEnum, TEnum, bool > Build_Op_ValuedEnum< TEnum >( EnOp aOp )
    {
      // Works on plain arguments loaded by value with ldarg, with no hasValue or value fields
      // involved. The comparison opcode still comes from T's EnStdType, not from TEnum.
      DynamicMethod dynMethod = CreateDynMethod_Func< TEnum, TEnum, bool >();
      ILEmitter il = new ILEmitter( dynMethod.GetILGenerator() );
      // --
      il.Ldarg_0();
      il.Ldarg_1();
      switch( aOp )
      {
        case EnOp.Less:
          il.XEmitLess( fStdType );
          break;
        case EnOp.Great:
          il.XEmitGreat( fStdType );
          break;
        case EnOp.LessEqual:
          il.XEmitLessEqual( fStdType );
          break;
        case EnOp.GreatEqual:
          il.XEmitGreatEqual( fStdType );
          break;
        case EnOp.Equal:
          il.XEmitEqual( fStdType );
          break;
        case EnOp.NonEqual:
          il.XEmitNonEqual( fStdType );
          break;
        default:
          throw new InvalidOperationException( "Unsupported operation." );
      }
      il.Ret();
      // --
      return dynMethod.CreateDelegate( typeof( Func< TEnum, TEnum, bool > ) ) as Func< TEnum, TEnum, bool >;
    } // Build_Op_ValuedEnum

    /// <summary>
    /// Thin wrappers; the EnOp value alone selects the relation.
    /// </summary>
    public static Func< TEnum, TEnum, bool > Build_Less_ValuedEnum< TEnum >()
    { return Build_Op_ValuedEnum< TEnum >( EnOp.Less ); }
    public static Func< TEnum, TEnum, bool > Build_Great_ValuedEnum< TEnum >()
    { return Build_Op_ValuedEnum< TEnum >( EnOp.Great ); }
    public static Func< TEnum, TEnum, bool > Build_LessEqual_ValuedEnum< TEnum >()
    { return Build_Op_ValuedEnum< TEnum >( EnOp.LessEqual ); }
    public static Func< TEnum, TEnum, bool > Build_GreatEqual_ValuedEnum< TEnum >()
    { return Build_Op_ValuedEnum< TEnum >( EnOp.GreatEqual ); }
    public static Func< TEnum, TEnum, bool > Build_Equal_ValuedEnum< TEnum >()
    { return Build_Op_ValuedEnum< TEnum >( EnOp.Equal ); }
    public static Func< TEnum, TEnum, bool > Build_NonEqual_ValuedEnum< TEnum >()
    { return Build_Op_ValuedEnum< TEnum >( EnOp.NonEqual ); }


    // --- Compare

    public static Func< TEnum, TEnum, int > Build_Compare_ValuedEnum< TEnum >() 
    {
      // Same two-branch -1/0/1 scheme as Build_Compare_Denulled, but on the raw arguments. Only
      // UInt32 and UInt64 use the unsigned branches here, and no float conversion is emitted.
      DynamicMethod dynMethod = CreateDynMethod_Func< TEnum, TEnum, int >();
      ILEmitter il = new ILEmitter( dynMethod.GetILGenerator() );
      // --
      Label equalLabel = il.DefineLabel();
      Label lessLabel = il.DefineLabel();
      // --
      il.Ldarg_0(); // == paramX
      il.Ldarg_1(); // == paramY
      // For enums whose underlying type is uint or ulong, the unsigned branch keeps large values
      // above small ones.
      switch( fStdType ) {
        case EnStdType.UInt32:
        case EnStdType.UInt64:
          il.Bge_Un_S( equalLabel );
          break;
        default:
          il.Bge_S( equalLabel );
          break;
      }
      // 'less'
      il.Ldc_I4_M1();
      il.Ret();
      // ---
      il.MarkLabel( equalLabel );
      il.Ldarg_0();
      il.Ldarg_1();
      switch( fStdType ) {
        case EnStdType.UInt32:
        case EnStdType.UInt64:
          il.Ble_Un_S( lessLabel );
          break;
        default:
          il.Ble_S( lessLabel );
          break;
      }
      // 'great'
      il.Ldc_I4_1();
      il.Ret();
      // ---
      il.MarkLabel( lessLabel );
      // 'equal'
      il.Ldc_I4_0();
      il.Ret();
      // --
      return dynMethod.CreateDelegate( typeof( Func< TEnum, TEnum, int > ) ) as Func< TEnum, TEnum, int >;
    } // Build_Compare_ValuedEnum

    // --- isZero

    public static Func< TEnum, bool > Build_IsZero_ValuedEnum< TEnum >() 
    {
      // True when the argument equals the constant XLoadZero pushes for T's EnStdType.
      DynamicMethod dynMethod = CreateDynMethod_Func< TEnum, bool >();
      ILEmitter il = new ILEmitter( dynMethod.GetILGenerator() );
      il.Ldarg_0();
      il.XLoadZero( fStdType );
      il.Ceq();
      il.Ret();
      return dynMethod.CreateDelegate( typeof( Func< TEnum, bool > ) ) as Func< TEnum, bool >;
    }



    // --- ---
    // FACTORIES
    // --- ---
    static DynamicMethod CreateDynMethod_Func< A1, R >( string aName = "" )
    {
      // skipVisibility set to true lets the emitted IL read Nullable<T>'s private value and
      // hasValue fields. The method is attached to EmittedModuleStub's module, and every builder
      // here keeps the empty default name.
      return new DynamicMethod( aName, typeof( R ), new Type[] { typeof( A1 ) }, typeof( EmittedModuleStub ).Module, true );
    }
    static DynamicMethod CreateDynMethod_Func< A1, A2, R >( string aName = "" )
    {
      // The two-argument form is used by every comparison builder. Its Type array order matches
      // the argument indices 0 and 1 used by ldarga and ldarg.
      return new DynamicMethod( aName, typeof( R ), new Type[] { typeof( A1 ), typeof( A2 ) }, typeof( EmittedModuleStub ).Module, true );
    }
  } // EmittedNullableUtils
}
