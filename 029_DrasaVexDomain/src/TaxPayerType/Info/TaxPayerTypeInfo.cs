/*
 * A read-only CSLA record holding a tax payer type's number and name, filled only through its
 * constructor.
 */
using System;

using Csla;

using DrasaVex.Domain.Enums;


namespace DrasaVex.Domain.TaxPayerType.Info
{
	[Serializable]
	public class TaxPayerTypeInfo : ReadOnlyBase<TaxPayerTypeInfo>
	{
		/// <summary>
		/// Registered statically so the property's value is kept in CSLA's field store and read
		/// back by GetProperty.
		/// </summary>
		public static readonly PropertyInfo<int> IdProperty = RegisterProperty(c => c.Id);

		public int Id
		{
			get { return GetProperty(IdProperty); }
		}

		public static readonly PropertyInfo<String> NameProperty = RegisterProperty(c => c.Name);

		public String Name
		{ get { return GetProperty(NameProperty); } }

		/// <summary>
		/// The enum value is stored as its int, so Id gives the number behind the enum member;
		/// LoadProperty sets values without going through any setter.
		/// </summary>
		public TaxPayerTypeInfo(TaxPayerTypeEnum id, String name)
		{
			LoadProperty(IdProperty, (int)id);
			LoadProperty(NameProperty, name);
		}
	}
}
