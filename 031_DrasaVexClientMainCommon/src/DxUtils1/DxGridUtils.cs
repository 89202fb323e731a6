/*
 * Extension methods on the DevExpress GridView for reading and changing the selected row, plus two
 * helpers for custom cell drawing. Each selection reader checks IsMultiSelect. With it on, it uses
 * the selected-rows list and needs exactly one row, or at least one. With it off, it uses the
 * focused row handle. Row handles are view positions, separate from data-source indexes, and the
 * code converts between them with GetRowHandle and GetDataSourceRowIndex.
 */
namespace DrasaVex.Client.Main.Common.DxUtils1
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;

	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Controls;
	using DevExpress.XtraEditors.Mask;
	using DevExpress.XtraEditors.Repository;
	using DevExpress.XtraEditors.ViewInfo;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Views.Base;
	using DevExpress.XtraGrid.Views.Base.ViewInfo;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraGrid.Views.Grid.ViewInfo;

	using DrasaVex.CoreLib;
	using DrasaVex.CoreLib.Data;

	public static class DxGridUtils
	{
		#region public API

		#region selection
		/// <summary>
		/// A null view counts as no selection; in multi-select mode, two selected rows give false.
		/// </summary>
		public static bool IsOneRowSelected( this GridView aView )
		{
			if( aView == null )
				return false;
			if( aView.IsMultiSelect )
				return aView.SelectedRowsCount == 1;
			else
				return aView.FocusedRowHandle != GridControl.InvalidRowHandle;
		}

		public static bool IsAnyRowSelected( this GridView aView )
		{
			if( aView == null )
				return false;
			if( aView.IsMultiSelect )
				return aView.SelectedRowsCount > 0;
			else
				return aView.FocusedRowHandle != GridControl.InvalidRowHandle;
		}


		/// <summary>
		/// Returns null when more or fewer than one row is selected in multi-select mode, or when
		/// nothing is focused in single mode.
		/// </summary>
		public static object GetSelectedRowObject( this GridView aView )
		{
			if( aView == null )
				return null;

			if( aView.IsMultiSelect ) {
				if( aView.SelectedRowsCount != 1 )
					return null;

				var rows = aView.GetSelectedRows();
				var rowHandle = rows[0];
				return aView.GetRow( rowHandle );
			} else {
				var rowHandle = aView.FocusedRowHandle;
				if( rowHandle != GridControl.InvalidRowHandle )
					return aView.GetFocusedRow();
			}

			return null;
		}


		/// <summary>Получить список выбранных строк</summary>
		public static List<T> GetSelectedRowsList<T>( this GridView aView ) where T : class
		{
			if( aView == null )
				return new List<T>();

			if( aView.IsMultiSelect ) {
				var rows = aView.GetSelectedRows();
				if( rows.IsNullOrEmpty() )
					return new List<T>();

				// Rows whose object is not a T are skipped, so the list can be shorter than the
				// selection; the method never returns null.
				var res = new List<T>( rows.Length );
				foreach( var rowHandle in rows ) {
					var row = aView.GetRow( rowHandle ) as T;
					if( row != null )
						res.Add( row );
				}
				return res;
			} else {
				var rowHandle = aView.FocusedRowHandle;
				if( rowHandle != GridControl.InvalidRowHandle ) {
					var row = aView.GetRow( rowHandle ) as T;
					return row != null ? new List<T> { row } : new List<T>();
				}
				return new List<T>();
			}
		}


		/// <summary>Получить индекс* в масиве выбранных строк,
		/// т.е. тот, что в грид-таблице возвращает GridView.FilteredInRow( Int32 sourceRowHandle ).
		/// Если ни одна строка не выбрана, то возвращается GridControl.InvalidRowHandle( Int32.MinValue )</summary>
		public static int GetSelectedRowHandle( this GridView aView )
		{
			if( aView == null )
				return GridControl.InvalidRowHandle;

			if( aView.IsMultiSelect ) {
				if( aView.SelectedRowsCount != 1 )
					return GridControl.InvalidRowHandle;

				var rows = aView.GetSelectedRows();
				return rows[0];
			} else
				return aView.FocusedRowHandle;
		}


		/// <summary>
		/// Uses -1 rather than InvalidRowHandle to mean there is no single selected row.
		/// </summary>
		public static int GetSelectedRowDataSourceIndex( this GridView aView )
		{
			if( aView == null )
				return -1;

			if( aView.IsMultiSelect ) {
				if( aView.SelectedRowsCount != 1 )
					return -1;

				var rows = aView.GetSelectedRows();
				var rowHandle = rows[0];
				return aView.GetDataSourceRowIndex( rowHandle );
			} else {
				var rowHandle = aView.FocusedRowHandle;
				if( rowHandle != GridControl.InvalidRowHandle )
					return aView.GetDataSourceRowIndex( rowHandle );
			}

			return -1;
		}

		/// <summary>
		/// aView must not be null; the index is turned into a row handle first because focus and
		/// selection work on handles.
		/// </summary>
		public static void SetSelectedRowDataSourceIndex( this GridView aView, int aDataSourceIndex )
		{
			var rowHandle = aView.GetRowHandle( aDataSourceIndex );

			aView.FocusedRowHandle = rowHandle;
			aView.SelectRow( rowHandle );
		}


		public static void SetSelectedRowObject( this GridView aView, object aObject )
		{
			var rowHandle = FindRowHandleByRowObject( aView, aObject );
			if( rowHandle != GridControl.InvalidRowHandle ) {
				aView.FocusedRowHandle = rowHandle;
				aView.SelectRow( rowHandle );
			}
		}

		/// <summary>
		/// A linear scan of handles 0 to DataRowCount-1 that compares by reference, so an equal but
		/// different object is not found.
		/// </summary>
		public static int FindRowHandleByRowObject( this GridView aView, object aObject )
		{
			if( aObject != null ) {
				var n = aView.DataRowCount;
				for( var rowHandle = 0; rowHandle < n; rowHandle++ ) {
					var obj = aView.GetRow( rowHandle );
					if( ReferenceEquals( aObject,	 obj ) )
						return rowHandle;
				}
			}
			// Такой строки нет в источнике данных
			return GridControl.InvalidRowHandle;
		}

        /// <summary>
        /// Uses the same reference scan as FindRowHandleByRowObject, refreshes only the first
        /// match, and does nothing if there is none.
        /// </summary>
        public static void RefreshRowByRowObject( this GridView aView, object aObject )
        {
            if ( aObject != null )
            {
                var n = aView.DataRowCount;
                for ( var rowHandle = 0; rowHandle < n; rowHandle++ )
                {
                    var obj = aView.GetRow( rowHandle );
                    if ( ReferenceEquals( aObject, obj ) )
                    {
                        aView.RefreshRow( rowHandle );
                        return;
                    }
                }
            }
        }

		public static void MoveCursorToRow( this GridView aView, int aIndex )
		{
			int ind = aView.GetRowHandle( aIndex );
			aView.FocusedRowHandle = ind;
			aView.SelectRow( ind );
        }

		/// <summary>
		/// Swaps the selected item with the one aShiftBy positions away in the underlying IList.
		/// For example, with 5 items, the selection at index 3 and aShiftBy -1, items 3 and 2 swap;
		/// with aShiftBy +2, index 5 is out of range, so it returns false and changes nothing.
		/// </summary>
		public static bool ShiftSelectedRowBy( this GridView aView, int aShiftBy )
		{
			if( aShiftBy == 0 )
				return false;

            // Only data sources that implement IList can be reordered; any other source returns
            // false.
            var dataSource = aView.DataSource as System.Collections.IList;
			if( dataSource == null )
				return false;

			var n = dataSource.Count;
			if( n < 2 )
				return false;

            var rowHandle = GetSelectedRowHandle( aView );
            var ind1 = aView.GetDataSourceRowIndex( rowHandle );
			if( ind1 < 0 || ind1 >= n )
				return false;
			var ind2 = ind1 + aShiftBy;
			if( ind2 < 0 || ind2 >= n )
				return false;

			var y1 = aView.GetRowHandle( ind2 );

			var x = dataSource[ind1];
			dataSource[ind1] = dataSource[ind2];
			dataSource[ind2] = x;

			// Moves focus by the same offset so it follows the moved item, then re-selects the new
			// focused row when its handle is a data row.
			aView.MoveBy( aShiftBy );
			if( aView.FocusedRowHandle >= 0 )
				aView.SelectRow( aView.FocusedRowHandle );

			aView.RefreshRow( ind1 );
			aView.RefreshRow( ind2 );

			return true;
		}
		#endregion selection


		#region color & image
		public static void SetColor( this RowCellCustomDrawEventArgs e, Color aColor )
		{
			e.Appearance.ForeColor = aColor;
		}

		/// <summary>
		/// Shows the image inside a text cell by setting ContextImage and recalculating the layout;
		/// a null image or a cell without a TextEditViewInfo leaves the cell unchanged.
		/// </summary>
		public static void SetImage( this RowCellCustomDrawEventArgs e, Image aImage )
		{
			if( aImage != null ) {
				var cell = e.Cell as GridCellInfo;
				var viewInfo = cell.ViewInfo as TextEditViewInfo;
				if( viewInfo != null ) {
					viewInfo.ContextImage = aImage;
					viewInfo.CalcViewInfo();
				}
			}
		}
		#endregion color & image
		#endregion public API
	}
}
