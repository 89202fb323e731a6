/*
 * Computes the largest of a ";"-separated list of expressions. Each item is split off with Razbor,
 * evaluated with EvalExpression and folded into a running maximum, whose type, as SmVarType
 * reports it, picks the comparison. A null on either side is first replaced by the zero value of
 * the other side's type.
 */
using System;
using RENBERIO.SysLib; 

namespace DrasaVex.Client.PrintDoc.Eval
{
    public partial class Evaluator
    {

        #region "System Functions"

        /// <summary>
        /// The first expression is evaluated before the loop, so a single-item list returns that
        /// item's value unchanged.
        /// </summary>
        private object EvalMax(String Params)
        {
            dynamic retValue;
            String pCString, wDelimiter, pParams;

            Razbor(Params, out pCString, out wDelimiter, out pParams, ";");
            retValue = this.EvalExpression(pCString);

            while (pParams != "")
            {
                this.Razbor(pParams, out pCString, out wDelimiter, out pParams, ";");
                dynamic wNewValue = this.EvalExpression(pCString);

                // A null running value becomes the zero of the new value's type, e.g. null then -3
                // gives 0, then Math.Max(0, -3) = 0.
                if (retValue == null)
                    switch ((TSmVarType)SmVarType(wNewValue))
                    {
                        case TSmVarType.svtNumeric:
                            retValue = (Double)0;
                            break;

                        case TSmVarType.svtBoolean:
                            retValue = false;
                            break;

                        case TSmVarType.svtDate:
                            retValue = DateTime.MinValue;
                            break;

                        case TSmVarType.svtCharacter:
                            retValue = "";
                            break;
                    }

                // Likewise, a null item compares as the running value's zero, so it can raise a
                // negative numeric maximum to 0.
                if (wNewValue == null)
                    switch ((TSmVarType)SmVarType(retValue))
                    {
                        case TSmVarType.svtNumeric:
                            wNewValue = (Double)0;
                            break;

                        case TSmVarType.svtBoolean:
                            wNewValue = false;
                            break;

                        case TSmVarType.svtDate:
                            wNewValue = DateTime.MinValue;
                            break;

                        case TSmVarType.svtCharacter:
                            wNewValue = "";
                            break;
                    }

                // If both values are null, or the type is none of these four, retValue is left
                // unchanged.
                if (retValue != null)
                    switch ((TSmVarType)SmVarType(retValue))
                    {
                        case TSmVarType.svtNumeric:
                            retValue = Math.Max(retValue, wNewValue);
                            break;

                        case TSmVarType.svtBoolean:
                            // For booleans the maximum is logical OR: once true is seen it stays.
                            retValue = (retValue || wNewValue);
                            break;

                        case TSmVarType.svtDate:
                            // A strict greater-than keeps the earlier value on ties.
                            if (wNewValue > retValue)
                                retValue = wNewValue;
                            break;

                        case TSmVarType.svtCharacter:
                            // Strings are ordered with BadCompareStrings, and an equal string
                            // keeps the earlier value.
                            if (BadCompareStrings(wNewValue, ">", retValue))
                                retValue = wNewValue;
                            break;
                    }
            }

            return retValue;
        }

        #endregion
    }
}
