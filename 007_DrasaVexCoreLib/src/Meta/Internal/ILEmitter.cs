/*
 * Wraps a System.Reflection.Emit ILGenerator so that each IL instruction is produced by calling a
 * method of the same name. Each such method forwards one opcode, plus its operand if it has one,
 * to the wrapped generator, so instructions enter the stream in the order the calls are made.
 * Locals and labels are created and placed through the same generator, and a branch can name a
 * label before MarkLabel gives it a position. The last group of methods takes an EnStdType and
 * picks signed, unsigned or unordered comparison opcodes, or builds a zero of matching stack type,
 * so callers can compare values of that type without choosing opcodes themselves.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;

namespace DrasaVex.CoreLib.Meta.Internal
{
	public class ILEmitter
	{
		#region Fields
		/// <summary>
		/// The generator every method appends to. All emission is strictly sequential, so the order
		/// of calls on this class is the order of instructions in the method body.
		/// </summary>
		private ILGenerator fIL;
		#endregion Fields
	
		#region Properties
		/// <summary>
		/// Calls made through Gen and calls made through this wrapper write into the same
		/// instruction stream, so the two can be mixed freely for operations the wrapper does not
		/// cover.
		/// </summary>
		public ILGenerator Gen { get { return fIL; } }
		#endregion Properties
	
		#region Constructors
		public ILEmitter(ILGenerator aGenerator)
		{
			// The generator is stored as given and never replaced, so one emitter serves exactly
			// one method body.
			fIL = aGenerator;
		}
		#endregion Constructors
	
		#region Methods
		#region DeclareLocals
		/// <summary>
		/// ILGenerator numbers locals in declaration order, so the first local declared here is
		/// index 0 and is the one read by Ldloc_0 or written by Stloc_0.
		/// </summary>
		public LocalBuilder DeclareLocal(Type aType)
		{
            return fIL.DeclareLocal(aType);
		}
	
		/// <summary>
		/// A pinned local keeps the object it references from being moved by the garbage collector
		/// while the local holds it, which makes raw pointers taken from it stable.
		/// </summary>
		public LocalBuilder DeclareLocal(Type aType, bool aPinned)
		{
            return fIL.DeclareLocal(aType, aPinned);
		}
		#endregion DeclareLocals
		#region DefineLabel
		/// <summary>
		/// The label has no position until MarkLabel is called, so branches to it can be emitted
		/// first and are resolved by the generator later.
		/// </summary>
		public Label DefineLabel()
		{
			return fIL.DefineLabel();
		}
		/// <summary>
		/// Binds the label to the offset of the next instruction emitted. A label may be marked
		/// only once; ILGenerator rejects a second mark.
		/// </summary>
		public void MarkLabel(Label aLabel)
		{
			fIL.MarkLabel(aLabel);
		}
		#endregion DefineLabel
		#region OpCodes
		#region OpCodes.8
		public void Add()
		{
			fIL.Emit(OpCodes.Add);
		}
		/// <summary>
		/// The _Ovf forms throw OverflowException instead of wrapping. For example, with int32
		/// operands 2147483647 + 1 wraps to -2147483648 under Add but throws under Add_Ovf.
		/// </summary>
		public void Add_Ovf()
		{
			fIL.Emit(OpCodes.Add_Ovf);
		}
		public void Add_Ovf_Un()
		{
			fIL.Emit(OpCodes.Add_Ovf_Un);
		}
	
		public void And()
		{
			fIL.Emit(OpCodes.And);
		}
	
		public void Arglist()
		{
			fIL.Emit(OpCodes.Arglist);
		}
	
		public void Beq(Label aLabel)
		{
			fIL.Emit(OpCodes.Beq, aLabel);
		}
		/// <summary>
		/// Short branch forms encode a one-byte signed offset, so the target must lie within -128
		/// to 127 bytes of the next instruction. A farther target fails when the generator resolves
		/// the label.
		/// </summary>
		public void Beq_S(Label aLabel)
		{
			fIL.Emit(OpCodes.Beq_S, aLabel);
		}
	
		public void Bge(Label aLabel)
		{
			fIL.Emit(OpCodes.Bge, aLabel);
		}
		public void Bge_S(Label aLabel)
		{
			fIL.Emit(OpCodes.Bge_S, aLabel);
		}
		/// <summary>
		/// For floating-point operands the _Un branch forms also branch when the comparison is
		/// unordered, that is, when either value is NaN. For integers they compare the operands as
		/// unsigned.
		/// </summary>
		public void Bge_Un(Label aLabel)
		{
			fIL.Emit(OpCodes.Bge_Un, aLabel);
		}
		public void Bge_Un_S(Label aLabel)
		{
			fIL.Emit(OpCodes.Bge_Un_S, aLabel);
		}
	
		public void Bgt(Label aLabel)
		{
			fIL.Emit(OpCodes.Bgt, aLabel);
		}
		public void Bgt_S(Label aLabel)
		{
			fIL.Emit(OpCodes.Bgt_S, aLabel);
		}
		public void Bgt_Un(Label aLabel)
		{
			fIL.Emit(OpCodes.Bgt_Un, aLabel);
		}
		public void Bgt_Un_S(Label aLabel)
		{
			fIL.Emit(OpCodes.Bgt_Un_S, aLabel);
		}
	
		public void Ble(Label aLabel)
		{
			fIL.Emit(OpCodes.Ble, aLabel);
		}
		public void Ble_S(Label aLabel)
		{
			fIL.Emit(OpCodes.Ble_S, aLabel);
		}
		public void Ble_Un(Label aLabel)
		{
			fIL.Emit(OpCodes.Ble_Un, aLabel);
		}
		public void Ble_Un_S(Label aLabel)
		{
			fIL.Emit(OpCodes.Ble_Un_S, aLabel);
		}
	
		public void Blt(Label aLabel)
		{
			fIL.Emit(OpCodes.Blt, aLabel);
		}
		public void Blt_S(Label aLabel)
		{
			fIL.Emit(OpCodes.Blt_S, aLabel);
		}
		public void Blt_Un(Label aLabel)
		{
			fIL.Emit(OpCodes.Blt_Un, aLabel);
		}
		public void Blt_Un_S(Label aLabel)
		{
			fIL.Emit(OpCodes.Blt_Un_S, aLabel);
		}
	
		/// <summary>
		/// IL has only an unsigned/unordered form of branch-if-not-equal, so this is the general
		/// not-equal branch for every operand type.
		/// </summary>
		public void Bne_Un(Label aLabel)
		{
			fIL.Emit(OpCodes.Bne_Un, aLabel);
		}
		public void Bne_Un_S(Label aLabel)
		{
			fIL.Emit(OpCodes.Bne_Un_S, aLabel);
		}
	
		public void Box(Type aType)
		{
			fIL.Emit(OpCodes.Box, aType);
		}
	
		public void Br(Label aLabel)
		{
			fIL.Emit(OpCodes.Br, aLabel);
		}
		public void Br_S(Label aLabel)
		{
			fIL.Emit(OpCodes.Br_S, aLabel);
		}
	
		public void Break()
		{
			fIL.Emit(OpCodes.Break);
		}
	
		public void Brfalse(Label aLabel)
		{
			fIL.Emit(OpCodes.Brfalse, aLabel);
		}
		public void Brfalse_S(Label aLabel)
		{
			fIL.Emit(OpCodes.Brfalse_S, aLabel);
		}
	
		public void Brtrue(Label aLabel)
		{
			fIL.Emit(OpCodes.Brtrue, aLabel);
		}
		public void Brtrue_S(Label aLabel)
		{
			fIL.Emit(OpCodes.Brtrue_S, aLabel);
		}
	
		public void Call(MethodInfo aMethod)
		{
			fIL.Emit(OpCodes.Call, aMethod);
		}
		/// <summary>
		/// EmitCall with optional parameter types is the form used for varargs methods; the extra
		/// types describe the arguments pushed beyond the fixed signature.
		/// </summary>
		public void Call(MethodInfo aMethod, Type[] aOptParamsTypes)
		{
			fIL.EmitCall(OpCodes.Call, aMethod, aOptParamsTypes);
		}
	
		/// <summary>
		/// The function pointer must be on top of the stack, above the arguments, when this
		/// instruction runs.
		/// </summary>
		public void Calli(CallingConventions aCallConv, Type aReturnType, Type[] aParamTypes, Type[] aOptionalParamTypes)
		{
			fIL.EmitCalli(OpCodes.Calli, aCallConv, aReturnType, aParamTypes, aOptionalParamTypes);
		}
		public void Calli(System.Runtime.InteropServices.CallingConvention aUnmanagedCallConv, Type aReturnType, Type[] aParamTypes)
		{
			fIL.EmitCalli(OpCodes.Calli, aUnmanagedCallConv, aReturnType, aParamTypes);
		}
	
		/// <summary>
		/// Unlike Call, callvirt dispatches virtually and checks the receiver for null before the
		/// call.
		/// </summary>
		public void Callvirt(MethodInfo aMethod)
		{
            fIL.Emit(OpCodes.Callvirt, aMethod);
		}
		public void Callvirt(MethodInfo aMethod, Type[] aOptParamsTypes)
		{
			fIL.EmitCall(OpCodes.Callvirt, aMethod, aOptParamsTypes);
		}
	
		public void Castclass(Type aType)
		{
			fIL.Emit(OpCodes.Castclass, aType);
		}
	
		public void Ceq()
		{
			fIL.Emit(OpCodes.Ceq);
		}
	
		public void Cgt()
		{
			fIL.Emit(OpCodes.Cgt);
		}
		public void Cgt_Un()
		{
			fIL.Emit(OpCodes.Cgt_Un);
		}
	
		public void Ckfinite()
		{
			fIL.Emit(OpCodes.Ckfinite);
		}
	
		public void Clt()
		{
			fIL.Emit(OpCodes.Clt);
		}
		public void Clt_Un()
		{
			fIL.Emit(OpCodes.Clt_Un);
		}
	
		/// <summary>
		/// A prefix for the callvirt that must follow it directly. It lets the call run on a value
		/// of a generic parameter type without the caller boxing it first.
		/// </summary>
		public void Constrained(Type aType)
		{
			fIL.Emit(OpCodes.Constrained, aType);
		}
	
		public void Conv_I()
		{
			fIL.Emit(OpCodes.Conv_I);
		}
		public void Conv_I1()
		{
			fIL.Emit(OpCodes.Conv_I1);
		}
		public void Conv_I2()
		{
			fIL.Emit(OpCodes.Conv_I2);
		}
		public void Conv_I4()
		{
			fIL.Emit(OpCodes.Conv_I4);
		}
		public void Conv_I8()
		{
			fIL.Emit(OpCodes.Conv_I8);
		}
	
		public void Conv_Ovf_I()
		{
			fIL.Emit(OpCodes.Conv_Ovf_I);
		}
		public void Conv_Ovf_I_Un()
		{
			fIL.Emit(OpCodes.Conv_Ovf_I_Un);
		}
		/// <summary>
		/// The checked conversions throw OverflowException when the value does not fit. For
		/// example, 300 passed through Conv_Ovf_U1 throws, while Conv_U1 silently yields 44 (300 -
		/// 256).
		/// </summary>
		public void Conv_Ovf_I1()
		{
			fIL.Emit(OpCodes.Conv_Ovf_I1);
		}
		/// <summary>
		/// The _Un variants treat the source value as unsigned. For example, int32 -1 passed
		/// through Conv_Ovf_I1_Un is read as 4294967295 and throws.
		/// </summary>
		public void Conv_Ovf_I1_Un()
		{
			fIL.Emit(OpCodes.Conv_Ovf_I1_Un);
		}
		public void Conv_Ovf_I2()
		{
			fIL.Emit(OpCodes.Conv_Ovf_I2);
		}
		public void Conv_Ovf_I2_Un()
		{
			fIL.Emit(OpCodes.Conv_Ovf_I2_Un);
		}
		public void Conv_Ovf_I4()
		{
			fIL.Emit(OpCodes.Conv_Ovf_I4);
		}
		public void Conv_Ovf_I4_Un()
		{
			fIL.Emit(OpCodes.Conv_Ovf_I4_Un);
		}
		public void Conv_Ovf_I8()
		{
			fIL.Emit(OpCodes.Conv_Ovf_I8);
		}
		public void Conv_Ovf_I8_Un()
		{
			fIL.Emit(OpCodes.Conv_Ovf_I8_Un);
		}
	
		public void Conv_Ovf_U()
		{
			fIL.Emit(OpCodes.Conv_Ovf_U);
		}
		public void Conv_Ovf_U_Un()
		{
			fIL.Emit(OpCodes.Conv_Ovf_U_Un);
		}
		public void Conv_Ovf_U1()
		{
			fIL.Emit(OpCodes.Conv_Ovf_U1);
		}
		public void Conv_Ovf_U1_Un()
		{
			fIL.Emit(OpCodes.Conv_Ovf_U1_Un);
		}
		public void Conv_Ovf_U2()
		{
			fIL.Emit(OpCodes.Conv_Ovf_U2);
		}
		public void Conv_Ovf_U2_Un()
		{
			fIL.Emit(OpCodes.Conv_Ovf_U2_Un);
		}
		public void Conv_Ovf_U4()
		{
			fIL.Emit(OpCodes.Conv_Ovf_U4);
		}
		public void Conv_Ovf_U4_Un()
		{
			fIL.Emit(OpCodes.Conv_Ovf_U4_Un);
		}
		public void Conv_Ovf_U8()
		{
			fIL.Emit(OpCodes.Conv_Ovf_U8);
		}
		public void Conv_Ovf_U8_Un()
		{
			fIL.Emit(OpCodes.Conv_Ovf_U8_Un);
		}
	
		/// <summary>
		/// Converts an unsigned integer to floating point. Conv_R8 applied to the same bits would
		/// read 0xFFFFFFFF as -1.0 instead of 4294967295.0.
		/// </summary>
		public void Conv_R_Un()
		{
			fIL.Emit(OpCodes.Conv_R_Un);
		}
		public void Conv_R4()
		{
			fIL.Emit(OpCodes.Conv_R4);
		}
		public void Conv_R8()
		{
			fIL.Emit(OpCodes.Conv_R8);
		}
	
		public void Conv_U()
		{
			fIL.Emit(OpCodes.Conv_U);
		}
		public void Conv_U1()
		{
			fIL.Emit(OpCodes.Conv_U1);
		}
		public void Conv_U2()
		{
			fIL.Emit(OpCodes.Conv_U2);
		}
		public void Conv_U4()
		{
			fIL.Emit(OpCodes.Conv_U4);
		}
		public void Conv_U8()
		{
			fIL.Emit(OpCodes.Conv_U8);
		}
	
		public void Cpobj(Type aType)
		{
			fIL.Emit(OpCodes.Cpobj, aType);
		}
	
		public void Div()
		{
			fIL.Emit(OpCodes.Div);
		}
		/// <summary>
		/// Treats both operands as unsigned. For example, int32 -1 divided by 2 gives 2147483647,
		/// whereas Div gives 0. Integer division by zero throws DivideByZeroException in both
		/// forms.
		/// </summary>
		public void Div_Un()
		{
			fIL.Emit(OpCodes.Div_Un);
		}
	
		public void Dup()
		{
			fIL.Emit(OpCodes.Dup);
		}
	
		/// <summary>
		/// Valid only as the last instruction of a filter block, with the filter's int32 decision
		/// on the stack.
		/// </summary>
		public void Endfilter()
		{
			fIL.Emit(OpCodes.Endfilter);
		}
	
		public void Endfinally()
		{
			fIL.Emit(OpCodes.Endfinally);
		}
		#endregion
		/// <summary>
		/// Closes the innermost try region opened on the same generator. ILGenerator places the
		/// region's end label here, so exception blocks must be closed in the reverse order they
		/// were opened.
		/// </summary>
		public void EndExceptionBlock()
		{
			fIL.EndExceptionBlock();
		}
		#region OpCodes.8 2
		/// <summary>
		/// Zeroes the value type found at the address on the stack, and pushes nothing.
		/// </summary>
		public void Initobj(Type aType)
		{
			fIL.Emit(OpCodes.Initobj, aType);
		}
		public void Initblk()
		{
			fIL.Emit(OpCodes.Initblk);
		}
		#endregion
		#region OpCodes.8 3
		public void Isinst(Type aType)
		{
			fIL.Emit(OpCodes.Isinst, aType);
		}
	
		/// <summary>
		/// The evaluation stack must be empty; control passes to the target method, which receives
		/// the current method's arguments.
		/// </summary>
		public void Jmp(MethodInfo aMethod)
		{
			fIL.Emit(OpCodes.Jmp, aMethod);
		}
	
		/// <summary>
		/// The short operand matches ldarg's two-byte index. In an instance method, index 0 is the
		/// "this" reference.
		/// </summary>
		public void Ldarg(short aIndex)
		{
			fIL.Emit(OpCodes.Ldarg, aIndex);
		}
		public void Ldarg_0()
		{
			fIL.Emit(OpCodes.Ldarg_0);
		}
		public void Ldarg_1()
		{
			fIL.Emit(OpCodes.Ldarg_1);
		}
		public void Ldarg_2()
		{
			fIL.Emit(OpCodes.Ldarg_2);
		}
		public void Ldarg_3()
		{
			fIL.Emit(OpCodes.Ldarg_3);
		}
		public void Ldarg_S(byte aIndex)
		{
			fIL.Emit(OpCodes.Ldarg_S, aIndex);
		}
	
		public void Ldarga(short aIndex)
		{
			fIL.Emit(OpCodes.Ldarga, aIndex);
		}
		public void Ldarga_S(byte aIndex)
		{
			fIL.Emit(OpCodes.Ldarga_S, aIndex);
		}
	
		public void Ldc_I4(int aNum)
		{
			fIL.Emit(OpCodes.Ldc_I4, aNum);
		}
		public void Ldc_I4_0()
		{
			fIL.Emit(OpCodes.Ldc_I4_0);
		}
		public void Ldc_I4_1()
		{
			fIL.Emit(OpCodes.Ldc_I4_1);
		}
		public void Ldc_I4_2()
		{
			fIL.Emit(OpCodes.Ldc_I4_2);
		}
		public void Ldc_I4_3()
		{
			fIL.Emit(OpCodes.Ldc_I4_3);
		}
		public void Ldc_I4_4()
		{
			fIL.Emit(OpCodes.Ldc_I4_4);
		}
		public void Ldc_I4_5()
		{
			fIL.Emit(OpCodes.Ldc_I4_5);
		}
		public void Ldc_I4_6()
		{
			fIL.Emit(OpCodes.Ldc_I4_6);
		}
		public void Ldc_I4_7()
		{
			fIL.Emit(OpCodes.Ldc_I4_7);
		}
		public void Ldc_I4_8()
		{
			fIL.Emit(OpCodes.Ldc_I4_8);
		}
		public void Ldc_I4_M1()
		{
			fIL.Emit(OpCodes.Ldc_I4_M1);
		}
		/// <summary>
		/// ldc.i4.s sign-extends its one-byte operand, so the byte overload passes its raw bits.
		/// For example, byte 200 pushes -56, not 200.
		/// </summary>
		public void Ldc_I4_S(byte aNum)
		{
			fIL.Emit(OpCodes.Ldc_I4_S, aNum);
		}
		/// <summary>
		/// Covers the intended range of -128 to 127 directly.
		/// </summary>
		public void Ldc_I4_S(sbyte aNum)
		{
			fIL.Emit(OpCodes.Ldc_I4_S, aNum);
		}
	
		public void Ldc_I8(long aNum)
		{
			fIL.Emit(OpCodes.Ldc_I8, aNum);
		}
	
		public void Ldc_R4(float aNum)
		{
			fIL.Emit(OpCodes.Ldc_R4, aNum);
		}
		public void Ldc_R8(double aNum)
		{
			fIL.Emit(OpCodes.Ldc_R8, aNum);
		}
	
		public void Ldelem(Type aType)
		{
			fIL.Emit(OpCodes.Ldelem, aType);
		}
		public void Ldelem_I()
		{
			fIL.Emit(OpCodes.Ldelem_I);
		}
		public void Ldelem_I1()
		{
			fIL.Emit(OpCodes.Ldelem_I1);
		}
		public void Ldelem_I2()
		{
			fIL.Emit(OpCodes.Ldelem_I2);
		}
		public void Ldelem_I4()
		{
			fIL.Emit(OpCodes.Ldelem_I4);
		}
		public void Ldelem_I8()
		{
			fIL.Emit(OpCodes.Ldelem_I8);
		}
		public void Ldelem_R4()
		{
			fIL.Emit(OpCodes.Ldelem_R4);
		}
		public void Ldelem_R8()
		{
			fIL.Emit(OpCodes.Ldelem_R8);
		}
		/// <summary>
		/// Like the other Ldelem forms, expects the array and then the index on the stack, and
		/// throws IndexOutOfRangeException when the index is outside the array.
		/// </summary>
		public void Ldelem_Ref()
		{
			fIL.Emit(OpCodes.Ldelem_Ref);
		}
		public void Ldelem_U1()
		{
			fIL.Emit(OpCodes.Ldelem_U1);
		}
		public void Ldelem_U2()
		{
			fIL.Emit(OpCodes.Ldelem_U2);
		}
		/// <summary>
		/// Zero-extends the element to int32 on the stack, as Ldind_U1, Ldind_U2 and Ldind_U4 do
		/// for values read through an address.
		/// </summary>
		public void Ldelem_U4()
		{
			fIL.Emit(OpCodes.Ldelem_U4);
		}
	
		public void Ldelema(Type aType)
		{
			fIL.Emit(OpCodes.Ldelema, aType);
		}
	
		public void Ldfld(FieldInfo aField)
		{
			fIL.Emit(OpCodes.Ldfld, aField);
		}
	
		public void Ldflda(FieldInfo aField)
		{
			fIL.Emit(OpCodes.Ldflda, aField);
		}
	
		public void Ldftn(MethodInfo aMethod)
		{
			fIL.Emit(OpCodes.Ldftn, aMethod);
		}
	
		public void Ldind_I()
		{
			fIL.Emit(OpCodes.Ldind_I);
		}
		public void Ldind_I1()
		{
			fIL.Emit(OpCodes.Ldind_I1);
		}
		public void Ldind_I2()
		{
			fIL.Emit(OpCodes.Ldind_I2);
		}
		public void Ldind_I4()
		{
			fIL.Emit(OpCodes.Ldind_I4);
		}
		public void Ldind_I8()
		{
			fIL.Emit(OpCodes.Ldind_I8);
		}
		public void Ldind_R4()
		{
			fIL.Emit(OpCodes.Ldind_R4);
		}
		public void Ldind_R8()
		{
			fIL.Emit(OpCodes.Ldind_R8);
		}
		public void Ldind_Ref()
		{
			fIL.Emit(OpCodes.Ldind_Ref);
		}
		public void Ldind_U1()
		{
			fIL.Emit(OpCodes.Ldind_U1);
		}
		public void Ldind_U2()
		{
			fIL.Emit(OpCodes.Ldind_U2);
		}
		public void Ldind_U4()
		{
			fIL.Emit(OpCodes.Ldind_U4);
		}
	
		/// <summary>
		/// Pushes the length as a native unsigned integer, so callers that need an int32 follow it
		/// with a conversion such as Conv_I4.
		/// </summary>
		public void Ldlen()
		{
			fIL.Emit(OpCodes.Ldlen);
		}
	
		/// <summary>
		/// The LocalBuilder overloads resolve the local's index at emit time. The short- and
		/// byte-index overloads rely on the caller knowing the declaration order.
		/// </summary>
		public void Ldloc(LocalBuilder aLocalVar)
		{
			fIL.Emit(OpCodes.Ldloc, aLocalVar);
		}
		public void Ldloc(short aIndex)
		{
			fIL.Emit(OpCodes.Ldloc, aIndex);
		}
		public void Ldloc_0()
		{
			fIL.Emit(OpCodes.Ldloc_0);
		}
		public void Ldloc_1()
		{
			fIL.Emit(OpCodes.Ldloc_1);
		}
		public void Ldloc_2()
		{
			fIL.Emit(OpCodes.Ldloc_2);
		}
		public void Ldloc_3()
		{
			fIL.Emit(OpCodes.Ldloc_3);
		}
		public void Ldloc_S(LocalBuilder aLocalVar)
		{
			fIL.Emit(OpCodes.Ldloc_S, aLocalVar);
		}
		/// <summary>
		/// The one-byte operand limits this form to local indices 0 through 255.
		/// </summary>
		public void Ldloc_S(byte aIndex)
		{
			fIL.Emit(OpCodes.Ldloc_S, aIndex);
		}
	
		public void Ldloca(short aIndex)
		{
			fIL.Emit(OpCodes.Ldloca, aIndex);
		}
		public void Ldloca_S(byte aIndex)
		{
			fIL.Emit(OpCodes.Ldloca_S, aIndex);
		}
	
		public void Ldnull()
		{
			fIL.Emit(OpCodes.Ldnull);
		}
	
		public void Ldobj(Type aType)
		{
			fIL.Emit(OpCodes.Ldobj, aType);
		}
	
		public void Ldsfld(FieldInfo aField)
		{
			fIL.Emit(OpCodes.Ldsfld, aField);
		}
	
		public void Ldsflda(FieldInfo aField)
		{
			fIL.Emit(OpCodes.Ldsflda, aField);
		}
	
		public void Ldstr(string aStr)
		{
			fIL.Emit(OpCodes.Ldstr, aStr);
		}
	
		/// <summary>
		/// Pushes a runtime handle for the member or type, not the member itself.
		/// </summary>
		public void Ldtoken(MethodInfo aMethod)
		{
			fIL.Emit(OpCodes.Ldtoken, aMethod);
		}
		public void Ldtoken(FieldInfo aField)
		{
			fIL.Emit(OpCodes.Ldtoken, aField);
		}
		public void Ldtoken(Type aType)
		{
			fIL.Emit(OpCodes.Ldtoken, aType);
		}
	
		public void Ldvirtftn(MethodInfo aMethod)
		{
			fIL.Emit(OpCodes.Ldvirtftn, aMethod);
		}
	
		/// <summary>
		/// Leave is the branch used to exit a try or catch region; it empties the evaluation stack
		/// and runs any enclosing finally blocks on the way out.
		/// </summary>
		public void Leave(Label aLabel)
		{
			fIL.Emit(OpCodes.Leave, aLabel);
		}
		public void Leave_S(Label aLabel)
		{
			fIL.Emit(OpCodes.Leave_S, aLabel);
		}
	
		/// <summary>
		/// Allocates the byte count on the stack frame and pushes its address. The memory is
		/// released when the method returns.
		/// </summary>
		public void Localloc()
		{
			fIL.Emit(OpCodes.Localloc);
		}
	
		public void Mkrefany(Type aType)
		{
			fIL.Emit(OpCodes.Mkrefany, aType);
		}
	
		public void Mul()
		{
			fIL.Emit(OpCodes.Mul);
		}
		public void Mul_Ovf()
		{
			fIL.Emit(OpCodes.Mul_Ovf);
		}
		public void Mul_Ovf_Un()
		{
			fIL.Emit(OpCodes.Mul_Ovf_Un);
		}
	
		public void Neg()
		{
			fIL.Emit(OpCodes.Neg);
		}
	
		public void Newarr(Type aType)
		{
			fIL.Emit(OpCodes.Newarr, aType);
		}
	
		/// <summary>
		/// The constructor's arguments must already be on the stack; the new object replaces them.
		/// </summary>
		public void Newobj(ConstructorInfo aCtorInfo)
		{
			fIL.Emit(OpCodes.Newobj, aCtorInfo);
		}
	
		public void Nop()
		{
			fIL.Emit(OpCodes.Nop);
		}
	
		public void Not()
		{
			fIL.Emit(OpCodes.Not);
		}
	
		public void Or()
		{
			fIL.Emit(OpCodes.Or);
		}
	
		public void Pop()
		{
			fIL.Emit(OpCodes.Pop);
		}
	
		public void Prefix1()
		{
			fIL.Emit(OpCodes.Prefix1);
		}
		public void Prefix2()
		{
			fIL.Emit(OpCodes.Prefix2);
		}
		public void Prefix3()
		{
			fIL.Emit(OpCodes.Prefix3);
		}
		public void Prefix4()
		{
			fIL.Emit(OpCodes.Prefix4);
		}
		public void Prefix5()
		{
			fIL.Emit(OpCodes.Prefix5);
		}
		public void Prefix6()
		{
			fIL.Emit(OpCodes.Prefix6);
		}
		public void Prefix7()
		{
			fIL.Emit(OpCodes.Prefix7);
		}
	
		public void Prefixref()
		{
			fIL.Emit(OpCodes.Prefixref);
		}
	
		/// <summary>
		/// Readonly, Tailcall, Volatile and Unaligned are prefixes. Each must be emitted
		/// immediately before the instruction it modifies.
		/// </summary>
		public void Readonly()
		{
			fIL.Emit(OpCodes.Readonly);
		}
	
		public void Refanytype()
		{
			fIL.Emit(OpCodes.Refanytype);
		}
	
		public void Refanyval(Type aType)
		{
			fIL.Emit(OpCodes.Refanyval, aType);
		}
	
		public void Rem()
		{
			fIL.Emit(OpCodes.Rem);
		}
		public void Rem_Un()
		{
			fIL.Emit(OpCodes.Rem_Un);
		}
	
		public void Ret()
		{
			fIL.Emit(OpCodes.Ret);
		}
	
		public void Rethrow()
		{
			fIL.Emit(OpCodes.Rethrow);
		}
	
		public void Shl()
		{
			fIL.Emit(OpCodes.Shl);
		}
		/// <summary>
		/// Shr keeps the sign bit and Shr_Un fills with zeros. For example, int32 -8 shifted right
		/// by 1 gives -4 with Shr and 2147483644 with Shr_Un.
		/// </summary>
		public void Shr()
		{
			fIL.Emit(OpCodes.Shr);
		}
		public void Shr_Un()
		{
			fIL.Emit(OpCodes.Shr_Un);
		}
	
		/// <summary>
		/// Pushes the size in bytes of the given value type as an unsigned int32.
		/// </summary>
		public void Sizeof(Type aType)
		{
			fIL.Emit(OpCodes.Sizeof, aType);
		}
	
		public void Starg(short aIndex)
		{
			fIL.Emit(OpCodes.Starg, aIndex);
		}
		public void Starg_S(byte aIndex)
		{
			fIL.Emit(OpCodes.Starg_S, aIndex);
		}
	
		/// <summary>
		/// Expects the array, the index and then the value on the stack, and throws
		/// IndexOutOfRangeException when the index is outside the array.
		/// </summary>
		public void Stelem(Type aType)
		{
			fIL.Emit(OpCodes.Stelem, aType);
		}
		public void Stelem_I()
		{
			fIL.Emit(OpCodes.Stelem_I);
		}
		public void Stelem_I1()
		{
			fIL.Emit(OpCodes.Stelem_I1);
		}
		public void Stelem_I2()
		{
			fIL.Emit(OpCodes.Stelem_I2);
		}
		public void Stelem_I4()
		{
			fIL.Emit(OpCodes.Stelem_I4);
		}
		public void Stelem_I8()
		{
			fIL.Emit(OpCodes.Stelem_I8);
		}
		public void Stelem_R4()
		{
			fIL.Emit(OpCodes.Stelem_R4);
		}
		public void Stelem_R8()
		{
			fIL.Emit(OpCodes.Stelem_R8);
		}
		public void Stelem_Ref()
		{
			fIL.Emit(OpCodes.Stelem_Ref);
		}
	
		public void Stfld(FieldInfo aField)
		{
			fIL.Emit(OpCodes.Stfld, aField);
		}
	
		public void Stind_I()
		{
			fIL.Emit(OpCodes.Stind_I);
		}
		public void Stind_I1()
		{
			fIL.Emit(OpCodes.Stind_I1);
		}
		public void Stind_I2()
		{
			fIL.Emit(OpCodes.Stind_I2);
		}
		public void Stind_I4()
		{
			fIL.Emit(OpCodes.Stind_I4);
		}
		public void Stind_I8()
		{
			fIL.Emit(OpCodes.Stind_I8);
		}
		public void Stind_R4()
		{
			fIL.Emit(OpCodes.Stind_R4);
		}
		public void Stind_R8()
		{
			fIL.Emit(OpCodes.Stind_R8);
		}
		public void Stind_Ref()
		{
			fIL.Emit(OpCodes.Stind_Ref);
		}
	
		public void Stloc(LocalBuilder aLocalVar)
		{
			fIL.Emit(OpCodes.Stloc, aLocalVar);
		}
		public void Stloc(short aIndex)
		{
			fIL.Emit(OpCodes.Stloc, aIndex);
		}
		public void Stloc_0()
		{
			fIL.Emit(OpCodes.Stloc_0);
		}
		public void Stloc_1()
		{
			fIL.Emit(OpCodes.Stloc_1);
		}
		public void Stloc_2()
		{
			fIL.Emit(OpCodes.Stloc_2);
		}
		public void Stloc_3()
		{
			fIL.Emit(OpCodes.Stloc_3);
		}
		public void Stloc_S(LocalBuilder aLocalVar)
		{
			fIL.Emit(OpCodes.Stloc_S, aLocalVar);
		}
		public void Stloc_S(byte aIndex)
		{
			fIL.Emit(OpCodes.Stloc_S, aIndex);
		}
	
		public void Stobj(Type aType)
		{
			fIL.Emit(OpCodes.Stobj, aType);
		}
	
		public void Stsfld(FieldInfo aField)
		{
			fIL.Emit(OpCodes.Stsfld, aField);
		}
	
		public void Sub()
		{
			fIL.Emit(OpCodes.Sub);
		}
		public void Sub_Ovf()
		{
			fIL.Emit(OpCodes.Sub_Ovf);
		}
		public void Sub_Ovf_Un()
		{
			fIL.Emit(OpCodes.Sub_Ovf_Un);
		}
	
		/// <summary>
		/// Jumps to aLabels[i] for an unsigned int32 index i on the stack. An index outside the
		/// table falls through; with three labels, index 5 continues at the next instruction.
		/// </summary>
		public void Switch(Label[] aLabels)
		{
			fIL.Emit(OpCodes.Switch, aLabels);
		}
	
		public void Tailcall()
		{
			fIL.Emit(OpCodes.Tailcall);
		}
	
		public void Throw()
		{
			fIL.Emit(OpCodes.Throw);
		}
	
		public void Unaligned(Label aLabel)
		{
			fIL.Emit(OpCodes.Unaligned, aLabel);
		}
		/// <summary>
		/// The byte operand is the alignment the next memory access may assume.
		/// </summary>
		public void Unaligned(byte aIndex)
		{
			fIL.Emit(OpCodes.Unaligned, aIndex);
		}
	
		/// <summary>
		/// Unbox leaves the address of the boxed value on the stack, whereas Unbox_Any leaves the
		/// value itself.
		/// </summary>
		public void Unbox(Type aType)
		{
			fIL.Emit(OpCodes.Unbox, aType);
		}
	
		public void Unbox_Any(Type aType)
		{
			fIL.Emit(OpCodes.Unbox_Any, aType);
		}
	
		public void Volatile()
		{
			fIL.Emit(OpCodes.Volatile);
		}
	
		public void Xor()
		{
			fIL.Emit(OpCodes.Xor);
		}
		#endregion
		#endregion OpCodes
        #region OpCodes Extended
		/// <summary>
		/// Expects two operands already on the stack and pushes 1 or 0. Unsigned types need Clt_Un
		/// because a signed compare reads 4294967295u as -1, so 4294967295u &lt; 1u would yield 1
		/// under Clt and 0 under Clt_Un. Every other type, Double and Single included, uses Clt,
		/// which yields 0 when either operand is NaN.
		/// </summary>
		public void XEmitLess(EnStdType aStdType)
		{
            switch (aStdType)
            {
                case EnStdType.UInt32:
                case EnStdType.UInt64:
                    fIL.Emit(OpCodes.Clt_Un);
                    break;
                default:
                    fIL.Emit(OpCodes.Clt);
                    break;
            }       
		}

		/// <summary>
		/// The mirror of XEmitLess. Only UInt32 and UInt64 take the unsigned compare; all other
		/// types compare signed, or ordered for floating point.
		/// </summary>
		public void XEmitGreat(EnStdType aStdType)
		{
            switch (aStdType)
            {
                case EnStdType.UInt32:
                case EnStdType.UInt64:
                    fIL.Emit(OpCodes.Cgt_Un);
                    break;
                default:
                    fIL.Emit(OpCodes.Cgt);
                    break;
            }
		}

		/// <summary>
		/// Computes a &lt;= b as "a &gt; b is false": the compare result is tested against 0 with
		/// Ceq. For example, 2 &lt;= 5 gives Cgt = 0, then 0 == 0 pushes 1. Floating point uses
		/// Cgt_Un so that a NaN operand makes the compare yield 1 and the final result 0, keeping
		/// NaN &lt;= x false.
		/// </summary>
		public void XEmitLessEqual(EnStdType aStdType)
		{
            switch (aStdType)
            {
                case EnStdType.UInt32:
                case EnStdType.UInt64:
                case EnStdType.Double:
                case EnStdType.Single:
                    fIL.Emit(OpCodes.Cgt_Un);
                    fIL.Emit(OpCodes.Ldc_I4_0);
                    fIL.Emit(OpCodes.Ceq);
                    break;
                default:
                    fIL.Emit(OpCodes.Cgt);
                    fIL.Emit(OpCodes.Ldc_I4_0);
                    fIL.Emit(OpCodes.Ceq);
                    break;
            }  
 
		}

		/// <summary>
		/// Computes a &gt;= b as "a &lt; b is false", using the same Ceq-with-zero inversion.
		/// Clt_Un on floats yields 1 for NaN, so NaN &gt;= x ends as 0.
		/// </summary>
		public void XEmitGreatEqual(EnStdType aStdType)
		{
            switch (aStdType)
            {
                case EnStdType.UInt32:
                case EnStdType.UInt64:
                case EnStdType.Double:
                case EnStdType.Single:
                    fIL.Emit(OpCodes.Clt_Un);
                    fIL.Emit(OpCodes.Ldc_I4_0);
                    fIL.Emit(OpCodes.Ceq);
                    break;
                default:
                    fIL.Emit(OpCodes.Clt);
                    fIL.Emit(OpCodes.Ldc_I4_0);
                    fIL.Emit(OpCodes.Ceq);
                    break;
            }             
		}
		
		/// <summary>
		/// Pushes zero with the stack type the comparison needs, because IL does not compare int32
		/// with int64 or float directly. Int64, UInt64 and their enum kinds widen to int64, Double
		/// becomes float64 and Single becomes float32; all other types keep the int32 zero.
		/// </summary>
		public void XLoadZero(EnStdType aStdType)
		{
			Ldc_I4_0();
            switch (aStdType)
            {
                case EnStdType.Int64:
                case EnStdType.UInt64:
                case EnStdType.EnumInt64:
                case EnStdType.EnumUInt64:
                    Conv_I8();
                    break;
                case EnStdType.Double:
                    Conv_R8();
                    break;
                case EnStdType.Single:
                    Conv_R4();
                    break;
            }
		}

		/// <summary>
		/// Ceq handles every primitive stack type, so the type argument is not consulted here.
		/// </summary>
		public void XEmitEqual(EnStdType aStdType)
		{
            fIL.Emit(OpCodes.Ceq);
		}

		/// <summary>
		/// Inverts the equality result by comparing it with 0. For example, with 3 and 3, Ceq gives
		/// 1, and 1 == 0 pushes 0.
		/// </summary>
		public void XEmitNonEqual(EnStdType aStdType)
		{
            fIL.Emit(OpCodes.Ceq);
            fIL.Emit(OpCodes.Ldc_I4_0);
            fIL.Emit(OpCodes.Ceq);
		}

		#endregion OpCodes Extended
		#endregion Methods
	}
}
