/*
 * A combo-box item that carries a typed Value, optional extra Data and the display Text; ToString
 * returns Text, so a list control that shows ToString displays Text. The non-generic static
 * DxComboItem has Create methods that infer TValue from the argument, so Create(5, "five") gives a
 * DxComboItem<int>.
 */
namespace DrasaVex.Client.Main.Common.DxUtils1
{
	using DevExpress.XtraEditors;

	using DrasaVex.CoreLib;
	using DrasaVex.CoreLib.Data;


	#region class DxComboItem
	public class DxComboItem<TValue>
	{
		public TValue Value;
		public object Data;
		public string Text;

		public DxComboItem( TValue aValue, string aText )
		{
			this.Value = aValue;
			this.Text = aText;
		}

		public DxComboItem( TValue aValue, object aData, string aText )
		{
			this.Value = aValue;
			this.Data = aData;
			this.Text = aText;
		}

		public override string ToString()
		{
			return this.Text;
		}
	}
	#endregion class DxComboItem



	#region class DxComboItem
	public static class DxComboItem
	{
		// ReSharper disable once MemberHidesStaticFromOuterClass
		public static DxComboItem<TValue> Create<TValue>( TValue aValue, string aText )
		{
			return new DxComboItem<TValue>( aValue, aText );
		}
		public static DxComboItem<TValue> Create<TValue>( TValue aValue, object aData, string aText )
		{
			return new DxComboItem<TValue>( aValue, aData, aText );
		}
	}
	#endregion class DxComboItem
}
