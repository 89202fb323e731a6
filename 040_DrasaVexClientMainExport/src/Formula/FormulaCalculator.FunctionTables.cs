/*
 * Holds the calculator's static lookup tables. One table maps function names to handlers, with
 * several English names sharing a handler with a Cyrillic alias. A second table maps $-prefixed
 * macro names to handlers that also take a write-mode flag and an imported value. The handlers are
 * static and receive the calculator instance as their first argument. The file also defines helper
 * types: one saves and restores the calculator's positions, one pairs a document id with its cell
 * storage, and others describe list columns. It also has character tables for date patterns and
 * token splitting.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Enums;


namespace DrasaVex.Client.Main.Export.Formula
{
  internal partial class FormulaCalculator
  {
    /// <summary>
    /// A snapshot of the calculator's four position indexes that is written back on Dispose, so a
    /// using block can move the calculator and still have its position restored; IntStoreIndexes
    /// must run first, or Dispose does nothing.
    /// </summary>
    public class IndexsesKeeper : IDisposable
    {
      /// <summary>
      /// Records the current indexes and remembers aSrc so Dispose knows which calculator to
      /// restore; calling it again replaces the earlier snapshot.
      /// </summary>
      internal void IntStoreIndexes(FormulaCalculator aSrc)
      {
        SheetIndex = aSrc.SheetIndex;
        RowIndex = aSrc.RowIndex;
        PseudoIndex = aSrc.PseudoIndex;
        MultiFilesIndex = aSrc.MultiFilesIndex;
        fSrc = aSrc;
      }

      public void Dispose()
      {
        if (fSrc != null)
        {
          // Writes the saved indexes back before calling ReleaseIndexKeeper, then clears fSrc so
          // that a second Dispose changes nothing.
          fSrc.SheetIndex = SheetIndex;
          fSrc.RowIndex = RowIndex;
          fSrc.PseudoIndex = PseudoIndex;
          fSrc.MultiFilesIndex = MultiFilesIndex;
          fSrc.ReleaseIndexKeeper();
          fSrc = null;
        }
      }

      /// <summary>
      /// Saved copies of the calculator's indexes, filled by IntStoreIndexes.
      /// </summary>
      private int SheetIndex;
      private int RowIndex;
      private int PseudoIndex;
      private int MultiFilesIndex;
      private FormulaCalculator fSrc;
    }
    /// <summary>
    /// A plain holder for the same four indexes, with no restore behaviour.
    /// </summary>
    private class IndexesContext
    {
      public int SheetIndex;
      public int RowIndex;
      public int PseudoIndex;
      public int MultiFilesIndex;
    }

    /// <summary>
    /// Ties a document id to the cell storage that holds that document's values.
    /// </summary>
    internal class DocumentContext
    {
      public Guid DocID;
      public IKprCellsStorage Cells;
    }

    private enum EnListCreateType
    {
      T1 = 0,
      T2 = 1,
      T3 = 2
    }

    /// <summary>
    /// Handlers return nothing, so any result has to be written into aResult or through aThis;
    /// aArgs carries the call's arguments and aItem the parsed call node.
    /// </summary>
    private delegate void FunctionHandler(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult);
    /// <summary>
    /// Keys compare case-insensitively under the invariant culture, so IfEqual and IFEQUAL find the
    /// same handler, and a new entry that differs from an existing key only in case throws when the
    /// type is initialised. The final sentinel key maps to a null handler, so code reading this
    /// table can get null back for it. FormulaItem.PostCompile rewrites bare identifiers named nn
    /// and xxx into iTable and iRow function items, while the nn and xxx keys here bind their own
    /// handlers.
    /// </summary>
    private static Dictionary<string, FunctionHandler> cListOfFunctions_Functions = new Dictionary<string, FunctionHandler>(StringComparer.InvariantCultureIgnoreCase)
    {
      { "IFNOTLESS", F_IfNotLess },
      { "ЕСЛИНЕМЕНЬШЕ", F_IfNotLess },
      { "IFNOTMORE", F_IfNotMore },
      { "ЕСЛИНЕБОЛЬШЕ", F_IfNotMore },
      { "IFLESS", F_IfLess },
      { "ЕСЛИМЕНЬШЕ", F_IfLess },
      { "IFMORE", F_IfMore },
      { "ЕСЛИБОЛЬШЕ", F_IfMore },
      { "IFEQUAL", F_IfEqual },
      { "IfEqualStr", F_IfEqualStr },
      { "ЕСЛИРАВНО", F_IfEqual },
      { "IFEMPTY", F_IfEmpty },
      { "ЕСЛИПУСТО", F_IfEmpty },
      { "NVL", F_Nvl },
      { "SUBTRACT", F_Subtract },
      { "РАЗНОСТЬ", F_Subtract },
      { "EQUAL", F_Equal },
      { "РАВНО", F_Equal },
      { "Total", F_Total },
      { "ИТОГО", F_Total },
      { "SUM", F_Sum },
      { "СУММА", F_Sum },
      { "MULTIPLY", F_Multiply },
      { "ПРОИЗВЕД", F_Multiply },
      { "MAX", F_Max },
      { "МАКС", F_Max },
      { "MIN", F_Min },
      { "МИН", F_Min },
      { "DEVIDE", F_Divide },
      { "ДЕЛИТЬ", F_Divide },
      { "SETVARIABLE", F_SetVariable },
      { "INT", F_Int },
      { "ЦЕЛОЕ", F_Int },
      { "MOD", F_Mod },
      { "Round", F_Round },
      { "ОКР", F_Round },
      { "DATETIME", F_DateTime },
      { "DateSerial", F_DateSerial },
      { "DateStr", F_DateStr },
      { "ToDate", F_ToDate },
      { "DateInt", F_DateInt },
      { "DateAdd", F_DateAdd },
      { "CONCAT", F_Concat },
      { "DECODE", F_Decode },
      { "TOKEN", F_Token },
      { "TOKEN1", F_Token1 },
      { "NUMTOKEN1", F_NumToken1 },
      { "LFT", F_Left },
      { "RGHT", F_Right },
      { "SUBSTR", F_SubStr },
      { "LENGTH", F_Length },
      { "CHR", F_Chr },
      { "TrimStr", F_TrimStr },
      { "FindStr", F_FindStr },
      { "Repl", F_Repl },
      { "Upper", F_Upper },
      { "Lower", F_Lower },
      { "StrAdd", F_StrAdd },
      { "Translit_RU_ENG", F_Translit_RU_ENG },
      { "CheckPattern", F_CheckPattern },
      { "CountryData", F_CountryData },
      { "DecSep", F_DecSep },
      { "ConcatPattern", F_ConcatPattern },
      { "GUID", F_Guid },
      { "CheckGUID", F_CheckGuid },
      { "Utoch", F_Utoch },
      { "Year", F_Year },
      { "Period", F_Period },
      { "ПЕРИОД", F_Period },
      { "IsQuarter", F_IsQuarter },
      { "ЕСЛИКВАРТАЛ", F_IsQuarter },
      { "QuarterNumber", F_QuarterNumber },
      { "НОМЕРКВАРТАЛА", F_QuarterNumber },
      { "MonthNumber", F_MonthNumber },
      { "НОМЕРМЕСЯЦА", F_MonthNumber },
      { "IsInoe", F_IsInoe },
      { "IfSponsor", F_IfSponsor },
      { "ЕСЛИЮЛ", F_IfSponsor },
      { "IfBranch", F_IfBranch },
      { "Inn", F_Inn },
      { "ИНН", F_Inn },
      { "Kpp", F_Kpp },
      { "КПП", F_Kpp },
      { "TaxVariant", F_TaxVariant },
      { "BossExist", F_BossExist },
      { "DocumentInputDate", F_DocumentInputDate },
      { "DocumentNumber", F_DocumentNumber },
      { "DocumentData", F_DocumentData },
      { "DocumentPeriodOutput", F_DocumentPeriodOutput },
      { "DocumentPeriodInput", F_DocumentPeriodInput },
      { "kbk", F_Kbk },
      { "IfN2M", F_IfN2M },
      { "IfB2", F_IfB2 },
      { "IfB2N", F_IfB2N },
      { "IfB2Veb", F_IfB2Veb },
      { "GetKey", F_GetKey },
      { "SetKey", F_SetKey },
      { "OfKey", F_OfKey },
      { "nn", F_nn },
      { "xxx", F_xxx },
      { "zzz", F_zzz },
      { "BuildKey", F_BuildKey },
      { "ListCreate", F_ListCreate },
      { "ListCreate2", F_ListCreate2 },
      { "ListCreate3", F_ListCreate3 },
      { "ListCount", F_ListCount },
      { "ListNotEmpty", F_ListNotEmpty },
      { "ListSelectRows", F_ListSelectRows },
      { "ListJoin", F_ListJoin },
      { "ListUnique", F_ListUnique },
      { "ListUnique2", F_ListUnique2 },
      { "ListEqual", F_ListEqual },
      { "ListSelect", F_ListSelect },
      { "ListData", F_ListData },
      { "ListByValues", F_ListByValues },
      { "ListSum", F_ListSum },
      { "IfExistTable", F_IfExistTable },
      { "ЕСЛИЕСТЬТАБЛИЦА", F_IfExistTable },
      { "IfExistRow", F_IfExistRow },
      { "DynamicValue", F_DynamicValue },
      { "ЗНАЧЕНИЕСТРОКИ", F_DynamicValue },
      { "DynamicCount", F_DynamicCount },
      { "ЧИСЛОСТРОК", F_DynamicCount },
      { "ValueFind", F_ValueFind },
      { "UseAdd", F_UseAdd },
      { "UseCheck", F_UseCheck },
      { "SetDynamicRow", F_SetDynamicRow },
      { "MoveValues", F_MoveValues },
      { "DictName", F_DictName },
      { "ListDict", F_ListDict },
      { "TaxpayerDataByGINN", F_TaxpayerDataByGINN },
      { "FromUtoch", F_FromUtoch },
      { "iRow", F_iRow },
      { "iTable", F_iTable },
      { "Dbg", F_Dbg },
      { "Dbg2", F_Dbg2 },
      { "---EOL---", null }
    };

    private struct ListVarColumn
    {
      public ListVarColType Type;
      public CellKey Key;
    }
    private enum ListVarColType
    {
      None,
      Key,
      TableNum,
      RowNum,
      TableNumPlus1,
      RowNumPlus1
    }

    /// <summary>
    /// Has the same shape as FunctionHandler with two extra inputs, aWriteMode and aImportedValue,
    /// passed alongside the arguments.
    /// </summary>
    private delegate void MacrosHandler(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult);
    /// <summary>
    /// Keys include the leading $ and use the same case-insensitive invariant comparison as the
    /// function table, so $guid and $GUID match. As in that table, a key that duplicates another
    /// apart from case throws at type initialisation, and the closing sentinel maps to a null
    /// handler.
    /// </summary>
    private static Dictionary<string, MacrosHandler> cListOfFunctions_Macroses = new Dictionary<string, MacrosHandler>(StringComparer.InvariantCultureIgnoreCase)
    {
      { "$FileID", M_FileID },
      { "$FileName", M_FileName },
      { "$DocumentData", M_DocumentData },
      { "$DocumentPart", M_DocumentPart },
      { "$GUID", M_Guid },
      { "$PropGet", M_PropGet },
      { "$PropSet", M_PropSet },
      { "$PropClear", M_PropClear },

      { "$Concat", M_Concat },
      { "$Version", M_Version },
      { "$Taxpayer", M_Taxpayer },
      { "$TaxpayerIdentityCard", M_TaxpayerIdentityCard },
      { "$TaxpayerAddress", M_TaxpayerAddress },
      { "$TaxpayerAddressU", M_TaxpayerAddressU },
      { "$TaxpayerAddressP", M_TaxpayerAddressP },
      { "$TaxpayerType", M_TaxpayerType },
      { "$TaxpayerFIO", M_TaxpayerFio },
      { "$ExchangeType", M_ExchangeType },
      { "$SenderPost", M_SenderPost },
      { "$SenderFIO", M_SenderFio },
      { "$SenderPhone", M_SenderPhone },
      { "$SenderEmail", M_SenderEmail },
      { "$Sender", M_Sender },
      { "$RecipientID", M_RecipientID },
      { "$SignExist", M_SignExists },
      { "$SignFIO", M_SignFio },
      { "$SignsCount", M_SignsCount },
      { "$SignsIndex", M_SignsIndex },
      { "$Boss", M_Boss },
      { "$PresentDocument", M_PresentDocument },
      { "$PresentName", M_PresentName },
      { "$PresentIdentityCard", M_PresentIdentityCard },
      { "$PresentFIO", M_PresentFio },
      { "$PresentExist", M_PresentExists },
      { "$DocumentKND", M_DocumentKnd },
      { "$DocumentPeriod", M_DocumentPeriod },
      { "$Year", M_Year },
      { "$Utoch", M_Utoch },
      { "$InstanceNumber", M_InstanceNumber },
      
      { "$DocumentSigns", M_DocumentSigns },
      { "$Document", M_Document },
      { "$DocumentCount", M_DocumentCount },
      { "$Occurs", M_Occurs },
      { "$Data", M_Data },

      { "$FileCreate", M_FileCreate },
      { "$FileLoad", M_FileLoad },
      { "$FileAdd", M_FileAdd },
      { "$PFRPackNumUnique", M_PFRPackNumUnique },
      { "$AccStreamType", M_AccStreamType },
      { "$Attr", M_Attr },
      { "$AddDynamic", M_AddDynamic },
      { "$AddExternalFile", M_AddExternalFile },

      { "$---EOL---", null }
    };

    /// <summary>
    /// These are parallel arrays: the character at index i of c_ToDate_From pairs with the one at
    /// index i of c_ToDate_To, so both must keep the same length (nine) and order. The targets are
    /// .NET custom date-format letters, where d is day, M is month and y is year, while a lowercase
    /// m would mean minutes. For example, 'Y' pairs with 'y' and 'm' with 'M', and the Cyrillic
    /// letters pair with the same three targets.
    /// </summary>
    private static readonly char[] c_ToDate_From = { 'm', 'D', 'Y', 'д', 'м', 'г', 'Д', 'М', 'Г' };
    private static readonly char[] c_ToDate_To = { 'M', 'd', 'y', 'd', 'M', 'y', 'd', 'M', 'y' };
    /// <summary>
    /// Whitespace, line breaks, common punctuation, brackets, arithmetic operators, quotes and two
    /// control characters.
    /// </summary>
    private static readonly char[] cDefaultTokenDelimiters = { '\t', '\x000d', '\x000a', ' ', ',', '.', ';', ':', '!', '(', '/', '\\', '(', ')', '^', '#', '&', '%', '+', '-', '*', '=', '"', '\x001a', '\0' };
  }
}
