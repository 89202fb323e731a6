/*
 * Provides typed read and write access to cells that hold text, each addressed by a PfrKey plus
 * table, line, mini, micro and nano numbers. SdCellsStorageEx turns ints, decimals, doubles,
 * dates, bools and enums into strings on the way in and parses them on the way out, with a
 * fallback default or null when parsing fails. PropertyToCellRule links one record property to one
 * cell: it shifts its key by an offset, then picks the matching getter or setter by rule type and
 * the Nullable flag. SDContent pairs a cell storage with a set of express fields, backed either by
 * a MemCellsStorage or by a TableCellsStorage.
 */
using System;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Pfr.Utils;
using Meta = DrasaVex.CoreLib.Meta;

namespace DrasaVex.Client.Main.Pfr.SDCore
{
    #region SdCellsStorageEx
    //
    // SdCellsStorageEx
    //
    
    internal static class SdCellsStorageEx
    {
        /// <summary>
        /// Returns the stored text unparsed, asking the storage with null as its fallback.
        /// </summary>
        public static string  GetString( this ISdCellsStorage aStorage, PfrKey aKey, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum )
        {
            return aStorage.GetValue( aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum, null );
        }
        
        // Integers
        
        public static int  GetInt( this ISdCellsStorage aStorage, PfrKey aKey, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum, int aDefault = 0 )
        {
            // Every numeric getter below follows the same shape: fetch the text with a null
            // fallback, try to parse it, and return the parsed value or the fallback.
            int v_Result;
            string v_Value = aStorage.GetValue( aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum, null );
            // Example: a cell holding "42" yields 42; text that Stable.TryStrToInt rejects yields
            // aDefault, which is 0 unless the caller passes another.
            if( Stable.TryStrToInt( v_Value, out v_Result ) )
                return v_Result;
            else
                return aDefault;
        }
        public static int?  GetNuInt( this ISdCellsStorage aStorage, PfrKey aKey, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum )
        {
            // Unlike GetInt, this separates a cell that failed to parse (null) from one that
            // really holds 0.
            int v_Result;
            string v_Value = aStorage.GetValue( aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum, null );
            if( Stable.TryStrToInt( v_Value, out v_Result ) )
                return v_Result;
            else
                return null;
        }
        
        public static void  SetValue( this ISdCellsStorage aStorage, PfrKey aKey, int aValue, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum )
        {
            // Ints are written with StableToString, the Stable-side counterpart of the
            // Stable.TryStrToInt parse used by the getters.
            aStorage.SetValue( aKey, aValue.StableToString(), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum );
        }
        public static void  SetValue( this ISdCellsStorage aStorage, PfrKey aKey, int? aValue, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum )
        {
            // A null value removes the cell instead of storing empty text, so a later nullable
            // read has nothing to parse and returns null.
            if( aValue != null )
                aStorage.SetValue( aKey, aValue.Value.StableToString(), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum );
            else
                aStorage.RemoveValue( aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum );
        }
        
        // Decimals
        
        public static decimal  GetMoney( this ISdCellsStorage aStorage, PfrKey aKey, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum, decimal aDefault = (decimal)0.0 )
        {
            decimal v_Result;
            string v_Value = aStorage.GetValue( aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum, null );
            // Parses with Stable.TryStrToDecimal; a failed parse returns aDefault (0 by default).
            if( Stable.TryStrToDecimal( v_Value, out v_Result ) )
                return v_Result;
            else
                return aDefault;
        }
        public static decimal?  GetNuMoney( this ISdCellsStorage aStorage, PfrKey aKey, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum )
        {
            decimal v_Result;
            string v_Value = aStorage.GetValue( aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum, null );
            // Returns null rather than 0 when the text cannot be parsed as a decimal.
            if( Stable.TryStrToDecimal( v_Value, out v_Result ) )
                return v_Result;
            else
                return null;
        }
        
        // Decimals (with decimal separator)
        
        public static decimal  GetDecimal( this ISdCellsStorage aStorage, PfrKey aKey, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum, decimal aDefault = (decimal)0.0 )
        {
            decimal v_Result;
            string v_Value = aStorage.GetValue( aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum, null );
            // Uses the same Stable.TryStrToDecimal parse as GetMoney, so for the same cell the two
            // getters return the same value.
            if( Stable.TryStrToDecimal( v_Value, out v_Result ) )
                return v_Result;
            else
                return aDefault;
        }
        public static decimal?  GetNuDecimal( this ISdCellsStorage aStorage, PfrKey aKey, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum )
        {
            decimal v_Result;
            string v_Value = aStorage.GetValue( aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum, null );
            if( Stable.TryStrToDecimal( v_Value, out v_Result ) )
                return v_Result;
            else
                return null;
        }
        
        public static void  SetValue( this ISdCellsStorage aStorage, PfrKey aKey, decimal aValue, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum )
        {
            // Decimals are stored as text via StableToString, the form that the Stable decimal
            // parse reads.
            aStorage.SetValue( aKey, aValue.StableToString(), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum );
        }
        public static void  SetValue( this ISdCellsStorage aStorage, PfrKey aKey, decimal? aValue, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum )
        {
            // A null decimal removes the cell rather than writing 0.
            if( aValue != null )
                aStorage.SetValue( aKey, aValue.Value.StableToString(), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum );
            else
                aStorage.RemoveValue( aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum );
        }
        
        // Doubles
        
        public static double  GetDouble( this ISdCellsStorage aStorage, PfrKey aKey, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum, double aDefault = (double)0.0 )
        {
            double v_Result;
            string v_Value = aStorage.GetValue( aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum, null );
            // Parses with Stable.TryStrToDbl and falls back to aDefault (0.0 by default) on
            // failure.
            if( Stable.TryStrToDbl( v_Value, out v_Result ) )
                return v_Result;
            else
                return aDefault;
        }
        public static double?  GetNuDouble( this ISdCellsStorage aStorage, PfrKey aKey, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum )
        {
            double v_Result;
            string v_Value = aStorage.GetValue( aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum, null );
            // A cell that fails to parse reads as null, not 0.0.
            if( Stable.TryStrToDbl( v_Value, out v_Result ) )
                return v_Result;
            else
                return null;
        }
        
        public static void  SetValue( this ISdCellsStorage aStorage, PfrKey aKey, double aValue, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum )
        {
            aStorage.SetValue( aKey, aValue.StableToString(), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum );
        }
        public static void  SetValue( this ISdCellsStorage aStorage, PfrKey aKey, double? aValue, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum )
        {
            // A null double removes the cell.
            if( aValue != null )
                aStorage.SetValue( aKey, aValue.Value.StableToString(), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum );
            else
                aStorage.RemoveValue( aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum );
        }
        
        // Dates
        
        public static DateTime?  GetDate( this ISdCellsStorage aStorage, PfrKey aKey, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum )
        {
            // Takes no default: the result of Stable.StrToDate on the fetched text is returned
            // directly.
            return Stable.StrToDate( aStorage.GetValue( aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum, null ) );
        }
        
        public static void  SetValue( this ISdCellsStorage aStorage, PfrKey aKey, DateTime aValue, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum )
        {
            // The date is written with StableToString, so GetDate reads it back through
            // Stable.StrToDate.
            aStorage.SetValue( aKey, aValue.StableToString(), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum );
        }
        public static void  SetValue( this ISdCellsStorage aStorage, PfrKey aKey, DateTime? aValue, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum )
        {
            // A null date removes the cell.
            if( aValue != null )
                aStorage.SetValue( aKey, aValue.Value.StableToString(), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum );
            else
                aStorage.RemoveValue( aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum );
        }
        
        // Bools
        
        public static bool  GetBool( this ISdCellsStorage aStorage, PfrKey aKey, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum, bool aDefault = false )
        {
            // The parsing and the fallback to aDefault are both left to ConvertUtils.StrToBool.
            return ConvertUtils.StrToBool( aStorage.GetValue( aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum, null ), aDefault );
        }
        public static bool?  GetNuBool( this ISdCellsStorage aStorage, PfrKey aKey, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum )
        {
            // Whether the result is null or a value depends entirely on ConvertUtils.StrToNuBool.
            return ConvertUtils.StrToNuBool( aStorage.GetValue( aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum, null ) );
        }
        
        public static void  SetValue( this ISdCellsStorage aStorage, PfrKey aKey, bool aValue, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum )
        {
            aStorage.SetValue( aKey, ConvertUtils.BoolToString( aValue ), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum );
        }
        public static void  SetValue( this ISdCellsStorage aStorage, PfrKey aKey, bool? aValue, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum )
        {
            // Unlike the other nullable setters, a null bool is not removed here; it is passed to
            // ConvertUtils.BoolToString and whatever text that returns is written.
            aStorage.SetValue( aKey, ConvertUtils.BoolToString( aValue ), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum );
        }

        // Enums
        
        public static T  GetEnum<T>( this ISdCellsStorage aStorage, PfrKey aKey, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum, T aDefault = default(T) ) where T: struct
        {
            // Enums are stored as their integer value. Example: a cell holding "2" parses to 2,
            // which Meta.NumericCastTo<T> turns into a T; unparsable text gives aDefault.
            if( Stable.TryStrToInt( aStorage.GetValue( aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum, null ), out int v_Result, 0 ) )
                return Meta.NumericCastTo<T>.From( v_Result );
            else
                return aDefault;
        }
        public static T?  GetNuEnum<T>( this ISdCellsStorage aStorage, PfrKey aKey, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum ) where T: struct
        {
            // The same parse as GetEnum, but the cast targets T?, and a failed parse returns null.
            if( Stable.TryStrToInt( aStorage.GetValue( aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum, null ), out int v_Result, 0 ) )
                return Meta.NumericCastTo<T?>.From( v_Result );
            else
                return null;
        }
        
        public static void  SetEnum<T>( this ISdCellsStorage aStorage, PfrKey aKey, T aValue, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum ) where T: struct
        {
            // The enum is turned into an int before formatting, so the cell holds digits, which is
            // the form GetEnum and GetNuEnum parse.
            int v_Value = Meta.NumericCastTo<int>.From( aValue );
            aStorage.SetValue( aKey, v_Value.StableToString(), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum );
        }
        public static void  SetEnum<T>( this ISdCellsStorage aStorage, PfrKey aKey, T? aValue, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum ) where T: struct
        {
            // A null enum removes the cell, the same way the other nullable setters do.
            if( aValue != null )
            {
                int v_Value = Meta.NumericCastTo<int>.From( aValue.Value );
                aStorage.SetValue( aKey, v_Value.StableToString(), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum );
            }
            else
                aStorage.RemoveValue( aKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum );
        }
    }
    #endregion

    #region PropertyToCellRule
    //
    // PropertyToCellRule
    //
    
    internal class PropertyToCellRule
    {
        public CellRuleType         Type;          // Тип правила всегда задан
        public OiPropertyInfoBase   Prop;          // Базовый вид простого свойства
        public PfrKey               Key;           // Ключ для чтения / записи
    
        /// <summary>
        /// Selects the nullable getters and setters in ExecuteSimpleRead and ExecuteSimpleWrite, so
        /// that a cell which fails to parse reads as null rather than 0. Date ignores this flag and
        /// always takes the nullable path.
        /// </summary>
        public bool                 Nullable;      // Простые поля из списков;   Делать null вместо нуля при записи в таблицу внутр.атрибутов
        public ExpressFieldType     ExpressField;  // Экспресс поля для списков
        public ListDimension        ListDim;       // Размерность списка
        public PfrKey               Offset;        // Смещение для списков
        /// <summary>
        /// Only the Int, Enum and Bool branches of ExecuteSimpleWrite check this flag; Money,
        /// Decimal and Double write a zero as text.
        /// </summary>
        public bool                 ConvertZeroToNull;// При записи нулевого значения - удаляем его из таблицы внутр.атрибутов
        public Type                 EnumType;      // Vals как Enum из списков
    
        public Type                 SubRecordType; // Для простых записей и списков записей
        
        public void  ExecuteSimpleRead( OiBindableRecordBase aRecord, ISdCellsStorage aCells, DrasaVex.Domain.Interfaces.IPfrSubDocExpressFields aExFields, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum, PfrKey aKeyOffset )
        {
            // The offset is applied before any access, so the same rule can reach a different cell
            // on each call by being given a different aKeyOffset.
            PfrKey v_ReadKey = PfrKeyUtils.OffsetBy( Key, aKeyOffset );
            switch( Type )
            {
            // Rule types that are not listed leave the property as it is.
            default: // Простое из списка
                break;
            
            case CellRuleType.String:
                Prop.SetFrom_String( aRecord, aCells.GetString(   v_ReadKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum ), false );
                break;
              
            case CellRuleType.Int:
                if( Nullable )
                    Prop.SetFrom_NuInt( aRecord, aCells.GetNuInt( v_ReadKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum ), false );
                else
                    Prop.SetFrom_Int(   aRecord, aCells.GetInt(   v_ReadKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum, 0 ), false );
                break;
              
            case CellRuleType.Money:
            // Money and Decimal read through the same GetMoney or GetNuMoney calls.
            case CellRuleType.Decimal:
                if( Nullable )
                    Prop.SetFrom_NuDec( aRecord, aCells.GetNuMoney( v_ReadKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum ), false );
                else
                    Prop.SetFrom_Dec(   aRecord, aCells.GetMoney(   v_ReadKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum ), false );
                break;
                
            case CellRuleType.Double:
                if( Nullable )
                    Prop.SetFrom_NuDouble( aRecord, aCells.GetNuDouble( v_ReadKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum ), false );
                else
                    Prop.SetFrom_Double(   aRecord, aCells.GetDouble(   v_ReadKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum ), false );
                break;
              
            case CellRuleType.Date:
                // Always reads a DateTime?, whatever Nullable says.
                Prop.SetFrom_NuDate( aRecord, aCells.GetDate( v_ReadKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum ), false );
                break;
              
            case CellRuleType.Bool:
                if( Nullable )
                    Prop.SetFrom_NuBool( aRecord, aCells.GetNuBool( v_ReadKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum ), false );
                else
                    Prop.SetFrom_Bool(   aRecord, aCells.GetBool(   v_ReadKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum ), false );
                break;
              
            case CellRuleType.Enum:
                // The enum is read as a plain int through GetInt or GetNuInt; turning it into the
                // enum type is left to Prop.SetFrom_Int or Prop.SetFrom_NuInt.
                if( Nullable )
                    Prop.SetFrom_NuInt( aRecord, aCells.GetNuInt( v_ReadKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum ), false );
                else
                    Prop.SetFrom_Int(   aRecord, aCells.GetInt(   v_ReadKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum ), false );
                break;
        
            case CellRuleType.RecsList:
                // Callers must handle RecsList rules some other way; passing one in raises
                // InvalidOperationException.
                throw new InvalidOperationException( "Неверная обработка списка." );
                
            case CellRuleType.RecsChildOiDoc:
                // Child-document rules touch no cell in this method.
                break;
            }
        }

        public void  ExecuteSimpleWrite( OiBindableRecordBase aRecord, ISdCellsStorage aCells, DrasaVex.Domain.Interfaces.IPfrSubDocExpressFields aExFields, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum, PfrKey aKeyOffset )
        {
            // The key is shifted exactly as in ExecuteSimpleRead, so a write followed by a read
            // with the same offset addresses the same cell.
            PfrKey v_WriteKey = PfrKeyUtils.OffsetBy( Key, aKeyOffset );
            switch( Type )
            {
            default: // Простое из списка
                break;

            case CellRuleType.String:
                aCells.SetValue( v_WriteKey, Prop.GetAs_String( aRecord, false ), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum );
                break;
              
            case CellRuleType.Int:
            // Enum shares the Int path: the property is read as an int, which matches the integer
            // form the read side expects.
            case CellRuleType.Enum:
                if( Nullable )
                {
                    int? v_Value = Prop.GetAs_NuInt( aRecord, false );
                    // Example with ConvertZeroToNull set: a value of 0 becomes null, and the int?
                    // SetValue overload then removes the cell; 5 is written as text; a null value
                    // removes the cell in either case.
                    if( ConvertZeroToNull )
                        if( v_Value != null )
                            if( v_Value.Value == 0 )
                                v_Value = null;
                    aCells.SetValue( v_WriteKey, v_Value, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum );
                }
                else
                {
                    int v_Value = Prop.GetAs_Int( aRecord, false );
                    // In the non-nullable case, 0 under ConvertZeroToNull skips the setter and
                    // deletes the cell directly; any other value, including 0 without the flag, is
                    // written.
                    if( ConvertZeroToNull && v_Value == 0 ) // Просто удаляем ячейку
                        aCells.RemoveValue( v_WriteKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum );
                    else
                        aCells.SetValue( v_WriteKey, v_Value, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum );
                }
                break;
              
            case CellRuleType.Money:
            case CellRuleType.Decimal:
                // The nullable decimal setter removes the cell for null; zero is not converted
                // here, so 0 is stored as text.
                if( Nullable )
                    aCells.SetValue( v_WriteKey, Prop.GetAs_NuDec( aRecord, false ), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum );
                else
                    aCells.SetValue( v_WriteKey, Prop.GetAs_Dec(   aRecord, false ), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum );
                break;
                
            case CellRuleType.Double:
                // A nullable double that is null removes the cell; otherwise the value is written
                // through StableToString.
                if( Nullable )
                    aCells.SetValue( v_WriteKey, Prop.GetAs_NuDouble( aRecord, false ), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum );
                else
                    aCells.SetValue( v_WriteKey, Prop.GetAs_Double(   aRecord, false ), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum );
                break;
              
            case CellRuleType.Date:
                // The bool-free DateTime? setter removes the cell when the property holds no date.
                aCells.SetValue( v_WriteKey, Prop.GetAs_NuDate( aRecord, false ), aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum );
                break;
              
            case CellRuleType.Bool:
                if( Nullable )
                {
                    bool? v_Value = Prop.GetAs_NuBool( aRecord, false );
                    // Under ConvertZeroToNull, false is turned into null before writing. That null
                    // then goes to the bool? overload, which hands it to ConvertUtils.BoolToString
                    // instead of removing the cell.
                    if( ConvertZeroToNull )
                        if( v_Value != null )
                            if( !v_Value.Value )
                                v_Value = null;
                    aCells.SetValue( v_WriteKey, v_Value, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum );
                }
                else
                {
                    bool v_Value = Prop.GetAs_Bool( aRecord, false );
                    // Non-nullable false with ConvertZeroToNull removes the cell outright, while
                    // true is always written.
                    if( ConvertZeroToNull && !v_Value ) // Просто удаляем ячейку
                        aCells.RemoveValue( v_WriteKey, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum );
                    else
                        aCells.SetValue( v_WriteKey, v_Value, aTableNum, aLineNum, aMiniNum, aMicroNum, aNanoNum );
                }
                break;
        
            case CellRuleType.RecsList:
                // RecsList is rejected on writes too, which mirrors ExecuteSimpleRead.
                throw new InvalidOperationException( "Неверная обработка списка." );
                
            case CellRuleType.RecsChildOiDoc:
                break;
            }
        }
    }
    #endregion
    
    #region SDContent
    //
    // SDContent
    //
    
    internal class SDContent
    {
        /// <summary>
        /// The cells that PropertyToCellRule reads and writes through the SdCellsStorageEx helpers.
        /// </summary>
        public ISdCellsStorage                             Cells;
        public DrasaVex.Domain.Interfaces.IPfrSubDocExpressFields ExFields;
        
        public static SDContent  CreateAsMemStorage()
        {
            // Builds a MemCellsStorage together with a new PfrSubDocExpressFields instance.
            return new SDContent { Cells = new MemCellsStorage(), ExFields = new DrasaVex.Domain.QueryRecords.Pfr.PfrSubDocExpressFields() };
        }
        public static SDContent  CreateAsTableStorage()
        {
            // The same pairing as CreateAsMemStorage, but the cells are rows in an OiDataTable,
            // and each SetValue appends one row.
            return new SDContent { Cells = new TableCellsStorage(), ExFields = new DrasaVex.Domain.QueryRecords.Pfr.PfrSubDocExpressFields() };
        }
    }
    #endregion
}
