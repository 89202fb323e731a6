using System;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Common.Records
{
	/// <summary>
	/// Key of a legal entity together with the source its data comes from; both fields are public
	/// and writable.
	/// </summary>
	public struct TLegalPersonExID
	{
		#region properties
		/// <summary>Возвращает / задает идентификатор юрлица.</summary>
		public Guid LegalPersonID;
		/// <summary>Возвращает / задает источник информации о юрлице.</summary>
		public EnLegalPersonExOrigin Origin;
		#endregion properties

		#region methods
		public TLegalPersonExID(EnLegalPersonExOrigin aOrigin, Guid aLegalPersonID)
		{
			this.LegalPersonID = aLegalPersonID;
			this.Origin = aOrigin;
		}

		/// <summary>
		/// Создает новый экземпляр структуры по типу налогоплательщика и идентификатору.
		/// </summary>
		public TLegalPersonExID(TaxPayerTypeEnum aTaxpayerType, Guid aLegalPersonID)
		{
			// Maps the taxpayer type to a data source; BaseTaxPayer maps to the Bank origin, and
			// unknown types fall to None, which IsEmpty treats as empty.
			switch (aTaxpayerType)
			{
				case TaxPayerTypeEnum.Credit:
					Origin = EnLegalPersonExOrigin.Bank;
					break;
				case TaxPayerTypeEnum.Insurance:
					Origin = EnLegalPersonExOrigin.Insurance;
					break;
				case TaxPayerTypeEnum.ForeignOrgRep:
					Origin = EnLegalPersonExOrigin.Foreign;
					break;
				case TaxPayerTypeEnum.Budget:
					Origin = EnLegalPersonExOrigin.Budgetary;
					break;
				case TaxPayerTypeEnum.None:
				default:
					Origin = EnLegalPersonExOrigin.None;
					break;
			}
			LegalPersonID = aLegalPersonID;
		}

		/// <summary>
		/// Возвращает истину, если экземпляр структуры пустой.
		/// </summary>
		public bool IsEmpty()
		{
			// A key without a source counts as empty even when the id is set.
			if (Origin == EnLegalPersonExOrigin.None)
				return true;
			return LegalPersonID.IsEmpty();
		}
		#endregion methods
	}
}
