/*
 * Stores cells as rows of an OiDataTable with an int key column, five int coordinate columns and a
 * string value column. SetValue appends one row per non-empty value, cutting its text to 1000
 * characters. ToDictionary folds the rows into a dictionary keyed by SdCellKey, and
 * ToMemCellsStorage hands the table to a MemCellsStorage.
 */
using System.Collections.Generic;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.SDCore
{
    //
    // TableCellsStorage
    //

    internal class TableCellsStorage: ISdCellsStorage
    {
        /// <summary>
        /// ToDictionary finds its columns by the names set in the parameterless constructor, so a
        /// table passed in from outside must use the same names.
        /// </summary>
        public readonly OiDataTable Table;

        public TableCellsStorage()
        {
            // The column order here matches the order of the arguments in SetValue's AddRow call.
            Table = new OiDataTable( 
                                     "KEY",       typeof(int),
                                     "TABLE_NUM", typeof(int),
                                     "LINE_NUM",  typeof(int),
                                     "MINI_NUM",  typeof(int),
                                     "MICRO_NUM", typeof(int),
                                     "NANO_NUM",  typeof(int),
                                     "VALUE",     typeof(string)
                                   );
        }

        public TableCellsStorage( OiDataTable aTable )
        {
            // The given table is adopted as it is, not copied into a new layout.
            Table = aTable;
        }

        public void Clear()
        {
        }
        
        #region ISdCellsStorage members
        //
        // ISdCellsStorage
        //
        
        public string  GetValue( PfrKey aKey, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum, string aDefault = null )
        {
            return null;
        }

        public void    SetValue( PfrKey aKey, string aValue, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum )
        {
            // Всегда создаём новую запись внутренних экспресс-полей для этого доп.реквизита
            if( Stuff.NotNullOrEmpty( aValue ) )
                Table.AddRow
                ( 
                    (int)aKey,
                  
                    aTableNum, 
                    aLineNum,
                    aMiniNum,
                    aMicroNum,
                    aNanoNum,
                    
                    Stuff.Left( aValue, 1000 )
                );
        }
        
        public void  RemoveValue( PfrKey aKey, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum )
        {
        }

        #endregion

        public MemCellsStorage  ToMemCellsStorage()
        {
            return new MemCellsStorage( Table );
        }
        
        public Dictionary<SdCellKey, string>  ToDictionary()
        {
            // Keys are compared with SdCellKeysComparer.StaticComparer, which decides when two
            // coordinate sets count as the same cell.
            Dictionary<SdCellKey, string>  v_Result = new Dictionary<SdCellKey, string>( SdCellKeysComparer.StaticComparer );
            // The columns are looked up once before the loop, not once per row.
            OiDataColumn v_KeyColumn  = Table.FindColumn( "KEY"       );
            OiDataColumn v_TNumColumn = Table.FindColumn( "TABLE_NUM" );
            OiDataColumn v_LNumColumn = Table.FindColumn( "LINE_NUM"  );
            OiDataColumn v_MiNColumn  = Table.FindColumn( "MINI_NUM"  );
            OiDataColumn v_MiCColumn  = Table.FindColumn( "MICRO_NUM" );
            OiDataColumn v_NaNColumn  = Table.FindColumn( "NANO_NUM"  );
            OiDataColumn v_ValColumn  = Table.FindColumn( "VALUE"     );

            foreach( OiDataRow v_Row in Table.Rows )
            {
                SdCellKey v_Cell = new SdCellKey
                {
                    Key        = (PfrKey)v_Row.GetInt32( v_KeyColumn ),

                    TableNum   = v_Row.GetInt32( v_TNumColumn ),
                    LineNum    = v_Row.GetInt32( v_LNumColumn ),
                    MiniNum    = v_Row.GetInt32( v_MiNColumn  ),
                    MicroNum   = v_Row.GetInt32( v_MiCColumn  ),
                    NanoNum    = v_Row.GetInt32( v_NaNColumn  ),
                };

                // Rows are applied in table order through Stuff.SetValue, so rows that share
                // coordinates meet here and Stuff.SetValue decides the outcome.
                Stuff.SetValue( v_Result, v_Cell, v_Row.GetString( v_ValColumn ) );
            }

            return v_Result;
        }
    }
}
