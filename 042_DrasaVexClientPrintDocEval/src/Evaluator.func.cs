/*
 * Routes function calls found in print-document expressions to their evaluators and sorts values
 * into the evaluator's coarse type set. EvalCallFunction splits the call text into a name and an
 * argument string, lowercases the name and hands the trimmed arguments to one Eval method per
 * function; several names have a second alias that goes to the same method. SmVarType maps a
 * value's VB variant type to TSmVarType. EvalCell and WriteToCell hold no logic.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using RENBERIO.SysLib.Lib2;

namespace DrasaVex.Client.PrintDoc.Eval
{
	public partial class Evaluator
	{

		/// <summary>
		/// Returns whatever the chosen evaluator returns, as an untyped object, so callers must
		/// check its type themselves, for example with SmVarType.
		/// </summary>
		private object EvalCallFunction(string Operand)
		{
			object Found = null;
			// S becomes the function name, taken by _Lib2.Token with "(" as the delimiter.
			var S = _Lib2.Token(Operand, "(", 1);
			// Mid is 1-based, so starting at S.Length + 2 skips the name and the "(", and the
			// length drops the last character, expected to be ")". Example: "Round(x, 2)" has
			// length 11 and S = "Round" has length 5, so Mid(7, 4) gives "x, 2".
			var P = Strings.Trim(Strings.Mid(Operand, S.Length + 2, Operand.Length - S.Length - 2));
			// Only the lowercased name is compared with the nf constants, so a name matches only
			// if its lowercase form equals one of them.
			switch(Strings.LCase(S))
			{
				case nfIF   : Found = EvalIf(P) ; break;
				case nfIF2  : Found = EvalIf(P) ; break;
				case nfRound   : Found = EvalRound(P) ; break;
				case nfMax   : Found = EvalMax(P) ; break;
				case nfMax2  : Found = EvalMax(P) ; break;
				case nfZaprosString   : Found = EvalZaprosString(P) ; break;
				case nfZaprosStrings   : Found = EvalZaprosStrings(P) ; break;
				case nfInputMoreData   : Found = EvalInputMoreData(P) ; break;
				case nfShowTxt   : Found = EvalShowTxt(P) ; break;
				// Both date aliases share one branch and ignore P, so any arguments given to them
				// are dropped.
				case nfCurrentDate   : 
				case nfCurrentDate2  : 
										Found = EvalCurrentDate(); 
										break;
				case nfDay   : Found = EvalDay(P) ; break;
				case nfDay2  : Found = EvalDay(P) ; break;
				case nfMonth   : Found = EvalMonth(P) ; break;
				case nfMonth2  : Found = EvalMonth(P) ; break;
				case nfRMonth2  : Found = EvalRMonth(P) ; break;
				case nfQuarter   : Found = EvalQuarter(P) ; break;
				case nfQuarter2  : Found = EvalQuarter(P) ; break;
				case nfYear  : Found = EvalYear(P) ; break;
				case nfYear2  : Found = EvalYear(P) ; break;
				case nfBOY  : Found = EvalBOY(P) ; break;
				case nfFor   : Found = EvalFor(P) ; break;
				case nfToStr   : Found = EvalToStr(P) ; break;
				case nfToStrEx   : Found = EvalToStrEx(P) ; break;
				case nfFormatN   : Found = EvalFormatN(P) ; break;
				case nfTokop   : Found = EvalTokop(P) ; break;
				case nfStrZero   : Found = EvalStrZero(P) ; break;
				case nfEmpty   : Found = EvalEmpty(P); break;
				case nfEmpty2   : Found = EvalEmpty(P) ; break;
				case nfEsliX   : Found = EvalEsliX(P); break;
				case nfPadLeft   : Found = EvalPadLeft(P) ; break;
				case nfPadRight   : Found = EvalPadRight(P) ; break;
				case nfToken   : Found = EvalToken(P) ; break;
				case nfInt   : Found = EvalInt(P) ; break;
				case nfMod   : Found = EvalMod(P); break;
				case nfSubstr   : Found = EvalSubstr(P) ; break;
				case nfRight   : Found = EvalRight(P) ; break;
				case nfLeft   : Found = EvalLeft(P) ; break;
				case nfLen   : Found = EvalLen(P) ; break;
				case nfDtoS   : Found = EvalDtos(P) ; break;
				case nfSummPropis   : Found = EvalSummPropis(P) ; break;
				case nfInserterDelimiter   : Found = EvalInserterDelimiter(P) ; break;
				case nfSpaceInNChar   : Found = EvalSpaceInNChar(P) ; break;
				case nfUCase   : Found = EvalUCase(P) ; break;
				case nfSpaces   : Found = EvalSpaces(P) ; break;
				case nfPenka   : Found = EvalPenka(P) ; break;
				// These evaluators take P by ref, but P is not read after the switch, so any
				// change they make to it has no effect on the result.
				case nfInstr   : Found = EvalInstr(ref P) ; break;
				case nfAdres   : Found = EvalAdres(P) ; break;
				case nfMantis   : Found = EvalMantis(P) ; break;
				case nfRepla   : Found = EvalRepla(P) ; break;
				case nfToInt   : Found = EvalToInt(ref P) ; break;
				case nfPageNo2   : Found = EvalPageNo2(ref P) ; break;
				case nfRepeat   : Found = EvalRepeat(ref P) ; break;
				case nfInsertSpacesInText   : Found = EvalInsertSpacesInText(ref P) ; break;
				case nfNVL   : Found = EvalNVL(ref P) ; break;
				case nfTranslit_RU_ENG   : Found = EvalTranslit_RU_ENG(ref P) ; break;
				case nfSHybridization   : Found = EvalSHybridization(ref P) ; break;
				case nfReplace   : Found = EvalReplace(ref P) ; break;
				case nfReplace2   : Found = EvalReplace(ref P) ; break;
				case nfLineBreaking   : Found = EvalLineBreaking(ref P) ; break;
				case nfCountToken   : Found = EvalCountToken(ref P) ; break;
				case nfChr   : Found = EvalChr(ref P) ; break;
				case nfTextByCode   : Found = EvalTextByCode(ref P) ; break;
				case nfSclon   : Found = EvalSclon(ref P); break;
				case nfВычислить   : Found = EvalВычислить(ref P); break;
				// An unknown name is passed to DoError with the original-case name; if DoError
				// returns, Found is still null and null is returned.
				default      :DoError("Неизвестная функция: " + S, "EvalCallFunction()") ; break;
			}

			return Found;
		}

		/// <summary>
		/// Gives null for every cell reference.
		/// </summary>
		private object EvalCell(string Cell)
		{
			return null;
		}

		/// <summary>
		/// The value is not stored anywhere.
		/// </summary>
		private void WriteToCell(string Cell, object Value)
		{
		}

		/// <summary>
		/// Sorts a value into text, number, date, yes/no or empty by its VB variant type. Any
		/// variant type not listed here is reported as svtNull, as is
		/// a null value.
		/// </summary>
		private TSmVarType SmVarType(object Value)
		{
			switch(Information.VarType(Value))
			{	case VariantType.String 		: 	return TSmVarType.svtCharacter		;
				case VariantType.Short  		: 	return TSmVarType.svtNumeric		;
				case VariantType.Integer		: 	return TSmVarType.svtNumeric	    ;
				case VariantType.Single 		: 	return TSmVarType.svtNumeric		;
				case VariantType.Double 		: 	return TSmVarType.svtNumeric		;
				case VariantType.Currency		: 	return TSmVarType.svtNumeric		;
				case VariantType.Byte   		: 	return TSmVarType.svtNumeric		;
				case VariantType.Long   		: 	return TSmVarType.svtNumeric		;
				case VariantType.Decimal		: 	return TSmVarType.svtNumeric		;
				case VariantType.Date   		: 	return TSmVarType.svtDate			;
				case VariantType.Boolean		: 	return TSmVarType.svtBoolean		;
				// VarType reports some CLR types that have no VB variant equivalent as
				// UserDefinedType. Of these, only a UInt32 counts as numeric, so a uint is
				// svtNumeric and any other such type is svtNull. Value is not null on this branch,
				// so GetType is safe to call here.
				case VariantType.UserDefinedType: 	if (Type.GetTypeCode(Value.GetType()) == TypeCode.UInt32)
													{ return TSmVarType.svtNumeric ;}
													else
														return TSmVarType.svtNull		;
				default                 		: 	return TSmVarType.svtNull			;
		    }
		}
	}
}
