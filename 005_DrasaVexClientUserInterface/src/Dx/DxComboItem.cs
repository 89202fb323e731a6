/*
 * Typed items for a DevExpress ComboBoxEdit pair a value and an optional payload with the text the
 * combo displays through ToString. Static helpers build these items and map between a value and
 * the selected index. Reading returns the selected item's Value or a default. Setting and finding
 * scan the items in order, compare values with Object.Equals, and fall back to an index the caller
 * supplies.
 */
using System;
using DevExpress.XtraEditors;

namespace DrasaVex.Client.UserInterface.Dx
{
	public class DxComboItem<TValue>
	{
		public TValue Value;
		public object Data;
		public string Text;

		public DxComboItem( TValue aValue, string aText )
		{
			Value = aValue;
			Text = aText;
		}

		public DxComboItem( TValue aValue, object aData, string aText )
		{
			Value = aValue;
			Data = aData;
			Text = aText;
		}

		/// <summary>
		/// The list shows each item by its ToString result, so this text is the visible label.
		/// </summary>
		public override string ToString()
		{
			return Text;
		}
	}

	public static class DxComboItem
	{
		public static DxComboItem<TValue> Create<TValue>( TValue aValue, string aText )
		{
			return new DxComboItem<TValue>( aValue, aText );
		}

		public static DxComboItem<TValue> Create<TValue>( TValue aValue, object aData, string aText )
		{
			return new DxComboItem<TValue>( aValue, aData, aText );
		}

		/// <summary>
		/// Returns aDefault when nothing is selected or when the selected entry is not a
		/// DxComboItem of exactly this TValue, for example a plain string item, or an item built
		/// with int when long is requested.
		/// </summary>
		public static TValue DxiGetValue<TValue>( this ComboBoxEdit aEdit, TValue aDefault = default( TValue ) )
		{
			if( aEdit.SelectedIndex == -1 ) return aDefault;
			DxComboItem<TValue> lItem = aEdit.SelectedItem as DxComboItem<TValue>;
			if( lItem == null ) return aDefault;
			return lItem.Value;
		}

		/// <summary>
		/// Selects the first item whose Value equals aValue and returns true. On a null or empty
		/// list, or when nothing matches, it selects aDefaultIndex (-1 leaves nothing selected) and
		/// returns false.
		/// </summary>
		public static bool DxiSetValue<TValue>( this ComboBoxEdit aEdit, TValue aValue, int aDefaultIndex = -1 ) where TValue :  IEquatable<TValue>
		{
			if( aEdit.Properties.Items == null )
			{
				aEdit.SelectedIndex = aDefaultIndex;
				return false;
			}
			int lCount = aEdit.Properties.Items.Count;
			if( lCount == 0 )
			{
				aEdit.SelectedIndex = aDefaultIndex;
				return false;
			}
			// najdi prvek v kolekci
			int lFoundIndex = -1;
			for( int i = 0; i < lCount; i++ )
			{
				DxComboItem<TValue> lItem = aEdit.Properties.Items[ i ] as DxComboItem<TValue>;
				if( lItem != null )
				{
					// Object.Equals treats two nulls as equal, so a null aValue matches an item
					// whose Value is null.
					if( Object.Equals( lItem.Value, aValue ) )
					{
						lFoundIndex = i;
						break;
					}
				}
			}
			// nastav nacteny index, nebo defaultni index
			if( lFoundIndex >= 0 )
			{
				aEdit.SelectedIndex = lFoundIndex;
				return true;
			}
			aEdit.SelectedIndex = aDefaultIndex;
			return false;
		}

		/// <summary>
		/// Same scan as DxiSetValue but leaves the selection alone: returns the first matching
		/// index or aDefaultIndex.
		/// </summary>
		public static int DxiFindValue<TValue>( this ComboBoxEdit aEdit, TValue aValue, int aDefaultIndex = -1 ) where TValue : IEquatable<TValue>
		{
			if( aEdit.Properties.Items == null ) return aDefaultIndex;
			int lCount = aEdit.Properties.Items.Count;
			if( lCount == 0 ) return aDefaultIndex;
			// najdi prvek v kolekci
			for( int i = 0; i < lCount; i++ )
			{
				DxComboItem<TValue> lItem = aEdit.Properties.Items[ i ] as DxComboItem<TValue>;
				if( lItem != null )
				{
					if( Object.Equals( lItem.Value, aValue ) )
					{
						return i;
					}
				}
			}
			return aDefaultIndex;
		}
	}
}
