/*
 * Ties a set of CheckEdit controls used as radio buttons to typed values, built from two to nine
 * value-control pairs in which the first pair is the default. Reading walks the items in order and
 * returns the value of the first checked control, or a default when none is checked. Writing
 * checks each control whose value matches and unchecks the rest, then falls back to the default
 * control or, when disabled controls are avoided, to the first enabled one. The static class
 * covers the two-control boolean case, including a null state with both controls unchecked.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DrasaVex.Client.UserInterface.Dx
{
	#region DxRadioGroupManager definition

	public class DxRadioGroupManager<TValue>
	{
		/// <summary>
		/// Separate Item instance from Items[0] but with the same value and control, so checking
		/// Default.Control also checks the first listed control.
		/// </summary>
		public readonly Item Default;
		/// <summary>
		/// Order matters: the default comes first, and GetValue returns the first checked item in
		/// this order.
		/// </summary>
		public readonly List<Item> Items;

		public DxRadioGroupManager( TValue aDefaultValue, CheckEdit aDefaultControl, TValue aValue2, CheckEdit aControl2 )
		{
			Default = new Item( aDefaultValue, aDefaultControl );
			Items = new List<Item>()
			{
				new Item( aDefaultValue, aDefaultControl ),
				new Item( aValue2, aControl2 ),
			};
		}

		public DxRadioGroupManager( TValue aDefaultValue, CheckEdit aDefaultControl, TValue aValue2, CheckEdit aControl2, TValue aValue3, CheckEdit aControl3 )
		{
			Default = new Item( aDefaultValue, aDefaultControl );
			Items = new List<Item>()
			{
				new Item( aDefaultValue, aDefaultControl ),
				new Item( aValue2, aControl2 ),
				new Item( aValue3, aControl3 ),
			};
		}

		public DxRadioGroupManager( TValue aDefaultValue, CheckEdit aDefaultControl, TValue aValue2, CheckEdit aControl2, TValue aValue3, CheckEdit aControl3, TValue aValue4, CheckEdit aControl4 )
		{
			Default = new Item( aDefaultValue, aDefaultControl );
			Items = new List<Item>()
			{
				new Item( aDefaultValue, aDefaultControl ),
				new Item( aValue2, aControl2 ),
				new Item( aValue3, aControl3 ),
				new Item( aValue4, aControl4 ),
			};
		}

		public DxRadioGroupManager( TValue aDefaultValue, CheckEdit aDefaultControl, TValue aValue2, CheckEdit aControl2, TValue aValue3, CheckEdit aControl3, TValue aValue4, CheckEdit aControl4, TValue aValue5, CheckEdit aControl5 )
		{
			Default = new Item( aDefaultValue, aDefaultControl );
			Items = new List<Item>()
			{
				new Item( aDefaultValue, aDefaultControl ),
				new Item( aValue2, aControl2 ),
				new Item( aValue3, aControl3 ),
				new Item( aValue4, aControl4 ),
				new Item( aValue5, aControl5 ),
			};
		}

		public DxRadioGroupManager( TValue aDefaultValue, CheckEdit aDefaultControl, TValue aValue2, CheckEdit aControl2, TValue aValue3, CheckEdit aControl3, TValue aValue4, CheckEdit aControl4, TValue aValue5, CheckEdit aControl5, TValue aValue6, CheckEdit aControl6 )
		{
			Default = new Item( aDefaultValue, aDefaultControl );
			Items = new List<Item>()
			{
				new Item( aDefaultValue, aDefaultControl ),
				new Item( aValue2, aControl2 ),
				new Item( aValue3, aControl3 ),
				new Item( aValue4, aControl4 ),
				new Item( aValue5, aControl5 ),
				new Item( aValue6, aControl6 ),
			};
		}

		public DxRadioGroupManager( TValue aDefaultValue, CheckEdit aDefaultControl, TValue aValue2, CheckEdit aControl2, TValue aValue3, CheckEdit aControl3, TValue aValue4, CheckEdit aControl4, TValue aValue5, CheckEdit aControl5, TValue aValue6, CheckEdit aControl6, TValue aValue7, CheckEdit aControl7 )
		{
			Default = new Item( aDefaultValue, aDefaultControl );
			Items = new List<Item>()
			{
				new Item( aDefaultValue, aDefaultControl ),
				new Item( aValue2, aControl2 ),
				new Item( aValue3, aControl3 ),
				new Item( aValue4, aControl4 ),
				new Item( aValue5, aControl5 ),
				new Item( aValue6, aControl6 ),
				new Item( aValue7, aControl7 ),
			};
		}

		public DxRadioGroupManager( TValue aDefaultValue, CheckEdit aDefaultControl, TValue aValue2, CheckEdit aControl2, TValue aValue3, CheckEdit aControl3, TValue aValue4, CheckEdit aControl4, TValue aValue5, CheckEdit aControl5, TValue aValue6, CheckEdit aControl6, TValue aValue7, CheckEdit aControl7, TValue aValue8, CheckEdit aControl8 )
		{
			Default = new Item( aDefaultValue, aDefaultControl );
			Items = new List<Item>()
			{
				new Item( aDefaultValue, aDefaultControl ),
				new Item( aValue2, aControl2 ),
				new Item( aValue3, aControl3 ),
				new Item( aValue4, aControl4 ),
				new Item( aValue5, aControl5 ),
				new Item( aValue6, aControl6 ),
				new Item( aValue7, aControl7 ),
				new Item( aValue8, aControl8 ),
			};
		}

		public DxRadioGroupManager( TValue aDefaultValue, CheckEdit aDefaultControl, TValue aValue2, CheckEdit aControl2, TValue aValue3, CheckEdit aControl3, TValue aValue4, CheckEdit aControl4, TValue aValue5, CheckEdit aControl5, TValue aValue6, CheckEdit aControl6, TValue aValue7, CheckEdit aControl7, TValue aValue8, CheckEdit aControl8, TValue aValue9, CheckEdit aControl9 )
		{
			Default = new Item( aDefaultValue, aDefaultControl );
			Items = new List<Item>()
			{
				new Item( aDefaultValue, aDefaultControl ),
				new Item( aValue2, aControl2 ),
				new Item( aValue3, aControl3 ),
				new Item( aValue4, aControl4 ),
				new Item( aValue5, aControl5 ),
				new Item( aValue6, aControl6 ),
				new Item( aValue7, aControl7 ),
				new Item( aValue8, aControl8 ),
				new Item( aValue9, aControl9 ),
			};
		}

		/// <summary>
		/// Falls back to the default value when no control is checked.
		/// </summary>
		public TValue GetValue()
		{
			return GetValue( Default.Value );
		}

		public TValue GetValue( TValue aDefault )
		{
			foreach( Item lItem in Items )
			{
				if( lItem.Control.Checked )
				{
					return lItem.Value;
				}
			}
			return aDefault;
		}

		// #534 verze s moznosti ignorovani disabled
		public void SetValue( TValue aValue, bool aEvadeDisabled = false )
		{
			bool lAnyChcecked = false;
			bool lSetCheck = false;
			foreach( Item lItem in Items )
			{
				lSetCheck = false;
				if( ValuesEqual( aValue, lItem.Value ) )
				{
					if( !aEvadeDisabled || lItem.Control.Enabled ) lSetCheck = true;
				}
				lItem.Control.Checked = lSetCheck;
				// Once any item has been checked, lAnyChcecked stays true for the rest of the
				// loop.
				lAnyChcecked = lAnyChcecked ? true : lSetCheck;
			}
			// Example: values A (default), B and C with C disabled; SetValue(C, true) unchecks all
			// three, then checks A as the first enabled control. If no control is enabled, nothing
			// stays checked.
			if( !lAnyChcecked ) // anything fault - old data or desktop archive, set default item
			{
				if( aEvadeDisabled )
				{
					// when evading disabled controls, choose first enabled control
					foreach( Item lItem in Items )
					{
						if( lItem.Control.Enabled )
						{
							lItem.Control.Checked = true;
							break;
						}
					}
				}
				else
				{
					Default.Control.Checked = true;
				}
			}
		}

		// #533
		public bool AnyChecked()
		{
			foreach( Item lItem in Items )
			{
				if( lItem.Control.Checked ) return true;
			}
			return false;
		}

		private bool ValuesEqual( TValue aValue1, TValue aValue2 )
		{
			// Two nulls are equal and a null never equals a non-null value, which avoids calling
			// Equals on null; for value types both null tests are always false.
			if( aValue1 == null || aValue2 == null ) return aValue1 == null && aValue2 == null;
			return aValue1.Equals( aValue2 );
		}

		/// <summary>
		/// Fixed pairing of a value with the control that represents it.
		/// </summary>
		public class Item
		{
			public readonly TValue Value;
			public readonly CheckEdit Control;

			public Item( TValue aValue, CheckEdit aControl )
			{
				Value = aValue;
				Control = aControl;
			}
		}
	}

	#endregion

	#region extensions for typed DxRadioGroupManager<bool>

	/// <summary>
	/// Helpers for the yes/no case, where one control stands for true and another for false.
	/// </summary>
	public static class DxRadioGroupManager
	{
		/// <summary>
		/// Only the on control decides, so having neither control checked also reads as false.
		/// </summary>
		public static bool GetBool( CheckEdit aOnControl, CheckEdit aOffControl )
		{
			return aOnControl.Checked;
		}

		/// <summary>
		/// Checks the chosen control before unchecking the other one.
		/// </summary>
		public static void SetBool( bool aValue, CheckEdit aOnControl, CheckEdit aOffControl )
		{
			if( aValue )
			{
				aOnControl.Checked = true;
				aOffControl.Checked = false;
			}
			else
			{
				aOffControl.Checked = true;
				aOnControl.Checked = false;
			}
		}

		/// <summary>
		/// Returns null when neither control is checked; if both are checked, true wins.
		/// </summary>
		public static bool? GetNuBool( CheckEdit aOnControl, CheckEdit aOffControl )
		{
			if( aOnControl.Checked ) return true;
			if( aOffControl.Checked ) return false;
			return null;
		}

		/// <summary>
		/// A null value unchecks both controls, which is the state GetNuBool reads back as null.
		/// </summary>
		public static void SetNuBool( bool? aValue, CheckEdit aOnControl, CheckEdit aOffControl )
		{
			if( ! aValue.HasValue ) // aValue is null
			{ 
				aOnControl.Checked = false;
				aOffControl.Checked = false;
			}
			else if( aValue.Value == true )
			{
				aOnControl.Checked = true;
				aOffControl.Checked = false;
			}
			else
			{
				aOffControl.Checked = true;
				aOnControl.Checked = false;
			}
		}

	}

	#endregion
}
