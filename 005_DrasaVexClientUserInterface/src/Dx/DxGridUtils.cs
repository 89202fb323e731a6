/*
 * Extension helpers over a DevExpress GridView read and set the current row the same way whether
 * or not multi-select is on: with multi-select the selected-rows list counts, otherwise the
 * focused row handle does, and int.MinValue means no row. Single-row getters report nothing unless
 * exactly one row is selected, while list getters return every selected row. Setters turn a data
 * source index or a row object into a row handle, then focus and select it. ShiftSelectedRowBy
 * swaps two entries of an IList data source and moves the focus with them. The custom-draw helpers
 * change one cell's color or image.
 */
using System.Collections.Generic;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.UserInterface.Dx
{
	public static class DxGridUtils
	{
		#region basic selected-row utils

		/// <summary>
		/// With multi-select on, this is true only for exactly one selected row; otherwise any
		/// focused handle other than int.MinValue counts, negative handles included.
		/// </summary>
		public static bool IsOneRowSelected( this GridView aView )
		{
			// znazorneno na "this" pouziti kompilatorem optimalizovaneho kodu
			if( aView == null ) return false;
			if( aView.IsMultiSelect )
			{
				return aView.SelectedRowsCount == 1;
			}
			return aView.FocusedRowHandle != System.Int32.MinValue;
		}

		/// <summary>
		/// Differs from IsOneRowSelected only under multi-select, where any positive count of
		/// selected rows passes.
		/// </summary>
		public static bool IsAnyRowSelected( this GridView aView )
		{
			// znazorneno na "this" pouziti kompilatorem optimalizovaneho kodu
			if( aView == null ) return false;
			if( aView.IsMultiSelect )
			{
				return aView.SelectedRowsCount > 0;
			}
			return aView.FocusedRowHandle != System.Int32.MinValue;
		}

		/// <summary>
		/// Returns null for a null view, for zero or several selected rows under multi-select, or
		/// when no row is focused.
		/// </summary>
		public static object GetSelectedRowObject( this GridView aView )
		{
			if( aView == null ) return null;
			
			if( aView.IsMultiSelect )
			{
				if( aView.SelectedRowsCount != 1 ) return null;
				int lRowHandle = aView.GetSelectedRows()[ 0 ];
				return aView.GetRow( lRowHandle );
			}
			else 
			{
				int lRowHandle = aView.FocusedRowHandle;
				if( lRowHandle != int.MinValue ) return aView.GetFocusedRow();
				return null;
			}
		}

		/// <summary>
		/// Each row is cast with as, so rows of another type are dropped without error, and the
		/// result is never null, even for a null view.
		/// </summary>
		public static List<T> GetSelectedRowsList<T>( this GridView aView )
			where T : class
		{
			// pozn: bezpecnejsi pristup, kazdy prvek overuje, zda je instancni typu
			if( aView == null ) return new List<T>();
			if( aView.IsMultiSelect )
			{
				int[] lRows = aView.GetSelectedRows();
				if( lRows.IsNullOrEmpty() ) return new List<T>();

				List<T> lRetList = new List<T>( lRows.Length );
				foreach( int lRowHandle in lRows ) 
				{
					T lRow = aView.GetRow( lRowHandle ) as T;
					if( lRow != null ) lRetList.Add( lRow );
				}
				return lRetList;
			}
			else
			{
				int lRowHandle = aView.FocusedRowHandle;
				if( lRowHandle != int.MinValue )
				{
					T lRow = aView.GetRow( lRowHandle ) as T;
					if( lRow != null ) return new List<T>( 1 ) { lRow };
					return new List<T>();
				}
				return new List<T>();
			}
		}

		// #472 pro efektivitu nad kolekcemi pridano <T> generic
		public static T[] GetSelectedRowsObjects<T>( this GridView aView ) 
		{
			if( aView == null ) return null;
			if( aView.IsMultiSelect )
			{
				int[] lRows = aView.GetSelectedRows();
				if( lRows == null || lRows.Length == 0 ) return new T[0];
				int lCount = lRows.Length;
				T[] lRet = new T[ lCount ];
				for( int i = 0; i < lCount; i ++ ) lRet[ i ] = (T) aView.GetRow( lRows[ i ] );
				return lRet;
			}
			else 
			{
				int lRowHandle = aView.FocusedRowHandle;
				if( lRowHandle != int.MinValue ) return new T[] { (T) aView.GetRow( lRowHandle ) };
				return new T[0];
			}
		}

		/// <summary>
		/// Under multi-select, returns int.MinValue unless exactly one row is selected; otherwise
		/// returns the focused handle as it is, which may itself be int.MinValue.
		/// </summary>
		public static int GetSelectedRowHandle( this GridView aView )
		{
			// beru kompilatorem optimalizovany kod vyuzitim this
			if( aView == null ) return int.MinValue;
			if( aView.IsMultiSelect )
			{
				if( aView.SelectedRowsCount != 1 ) return int.MinValue;
				return aView.GetSelectedRows()[ 0 ];
			}
			return aView.FocusedRowHandle;
		}

		/// <summary>
		/// Maps the single selected row handle to its data source index, with -1 meaning there is
		/// no single selection.
		/// </summary>
		public static int GetSelectedRowDataSourceIndex( this GridView aView )
		{
			// prevzat kod z SolrerixPGrid.GetSelectedRowDataSourceIndex()
			if( aView == null ) return -1;
			if( aView.IsMultiSelect )
			{
				if( aView.SelectedRowsCount != 1 ) return -1;
				int lRowIndex = aView.GetSelectedRows()[ 0 ];
				return aView.GetDataSourceRowIndex( lRowIndex );
			}
			else 
			{
				int lRowHandle = aView.FocusedRowHandle;
				if( lRowHandle != int.MinValue ) return aView.GetDataSourceRowIndex( lRowHandle );
				return -1;
			}
		}

		/// <summary>
		/// Untyped form of the generic GetSelectedRowsObjects with no cast; a null view yields
		/// null.
		/// </summary>
		public static object[] GetSelectedRowsObjects( this GridView aView )
		{
			if( aView == null ) return null;
			if( aView.IsMultiSelect )
			{
				int[] lRows = aView.GetSelectedRows();
				if( lRows == null || lRows.Length == 0 ) return new object[ 0 ];
				int lCount = lRows.Length;
				object[] lRet = new object[ lCount ];
				for( int i = 0; i < lCount; i ++ ) lRet[ i ] = aView.GetRow( lRows[ i ] );
				return lRet;
			}
			else 
			{
				int lRowHandle = aView.FocusedRowHandle;
				if( lRowHandle != int.MinValue ) return new object[] { aView.GetRow( lRowHandle ) };
				return new object[ 0 ];
			}
		}

		public static void SetSelectedRowDataSourceIndex( this GridView aView, int aDataSourceIndex )
		{
			int lRowHandle = aView.GetRowHandle( aDataSourceIndex );
			aView.FocusedRowHandle = lRowHandle;
			aView.SelectRow( lRowHandle );
		}

		/// <summary>
		/// When the object is not found, the current focus and selection stay unchanged.
		/// </summary>
		public static void SetSelectedRowObject( this GridView aView, object aObject )
		{
			int lRowHandle = aView.FindRowHandleByRowObject( aObject );
			if( lRowHandle != int.MinValue )
			{
				aView.FocusedRowHandle = lRowHandle;
				aView.SelectRow( lRowHandle );
			}
		}

		/// <summary>
		/// Linear scan of data rows 0 to DataRowCount-1 by reference identity, so an equal but
		/// distinct object is not found; a null object or no match gives int.MinValue.
		/// </summary>
		public static int FindRowHandleByRowObject( this GridView aView, object aObject )
		{
			if( aObject != null )
			{
				int lRowCount = aView.DataRowCount;
				for( int lRowHandle = 0; lRowHandle < lRowCount; lRowHandle++ )
				{
					if( object.ReferenceEquals( aObject, aView.GetRow( lRowHandle ) ) ) return lRowHandle;
				}
			}
			return int.MinValue;
		}

		/// <summary>
		/// Refreshes only the first row that holds this exact instance, found with the same
		/// reference scan as FindRowHandleByRowObject.
		/// </summary>
		public static void RefreshRowByRowObject( this GridView aView, object aObject )
		{
			if( aObject != null )
			{
				int lRowCount = aView.DataRowCount;
				for( int lRowHandle = 0; lRowHandle < lRowCount; lRowHandle++ )
				{
					if( object.ReferenceEquals( aObject, aView.GetRow( lRowHandle ) ) )
					{
						aView.RefreshRow( lRowHandle );
						return;
					}
				}
			}
		}
		
		// extension? (vratit selected cilenj? cim preposobit aktualni fokus a radek, aby kurzor byl na radku spravnem)
		public static void MoveCursorToRow( this GridView aView, int aIndex )
		{
			int lRowHandle = aView.GetRowHandle( aIndex );
			aView.FocusedRowHandle = lRowHandle;
			aView.SelectRow( lRowHandle );
		}

		/// <summary>
		/// Swaps the selected item with the item aShiftBy places away in the IList data source and
		/// moves the focus along. It returns false with nothing changed when there is no IList
		/// source, fewer than two items, no single valid selected row, or a target outside the
		/// list. Example: with five items and index 3 selected, a shift of 1 swaps items 3 and 4,
		/// while a shift of 2 returns false.
		/// </summary>
		public static bool ShiftSelectedRowBy( this GridView aView, int aShiftBy )
		{
			// #424
			// prevzato z SolrerixPGrid.MovePositionTo( int aShiftBy )
            // #424 pouzit zde this, pro kompilatorem optimalizovany kod
			if( aShiftBy == 0 ) return false; // shift by zero = no efect

			System.Collections.IList lData = aView.DataSource as System.Collections.IList; // #521
			if( lData == null ) return false;

			int lCount = lData.Count;
			if( lCount < 2 ) return false; // net reason to shift at fewer that 2 items

			int lFromRowHandle = aView.GetSelectedRowHandle();

			int lFromIndex = aView.GetDataSourceRowIndex( lFromRowHandle );
			// Rejects any selected handle whose data source index falls outside the list, so the
			// swap below always indexes valid entries.
			if( lFromIndex < 0 || lFromIndex >= lCount ) return false;

			int lToIndex = lFromIndex + aShiftBy;
			if( lToIndex < 0 || lToIndex >= lCount ) return false; // no need to limit shift to posible place. If failed, no change is made.

            aView.GetRowHandle( lToIndex );

			// The swap writes straight into the IList, so the row count stays the same and only
			// the contents of two rows change.
			object lItem = lData[ lFromIndex ];
			lData[ lFromIndex ] = lData[ lToIndex ];
			lData[ lToIndex ] = lItem;

			// Focus moves by the same number of rows as the swap so the cursor follows the moved
			// item; under multi-select the newly focused row is also selected.
			aView.MoveBy( aShiftBy );
			if( aView.FocusedRowHandle >= 0 ) aView.SelectRow( aView.FocusedRowHandle );

			// Redraws both swapped rows so the grid shows their new contents.
			aView.RefreshRow( lFromIndex );
			aView.RefreshRow( lToIndex );
			return true;
		}

		#endregion

		#region basic custom draw events utils

		/// <summary>
		/// Changes only the foreground color of the cell being drawn.
		/// </summary>
		public static void SetColor( this RowCellCustomDrawEventArgs e, System.Drawing.Color aColor )
		{
			e.Appearance.ForeColor = aColor;
		}

		/// <summary>
		/// Puts a context image on a text-based cell's view info and recalculates that view info so
		/// the image is laid out before drawing; a null image or a cell editor that is not
		/// text-based leaves the cell unchanged.
		/// </summary>
		public static void SetImage( this RowCellCustomDrawEventArgs e, System.Drawing.Image aImage )
		{
			if( aImage != null )
			{
				DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo lCell = e.Cell as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo;
				DevExpress.XtraEditors.ViewInfo.TextEditViewInfo lCellInfo = lCell.ViewInfo as DevExpress.XtraEditors.ViewInfo.TextEditViewInfo;
				if( lCellInfo != null )
				{
					lCellInfo.ContextImage = aImage;
					lCellInfo.CalcViewInfo();
				}
			}
		}

		#endregion
	}
}
