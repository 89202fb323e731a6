/*
 * Holds a read-only snapshot of a legal person record and builds a display label from it. The CSLA
 * data portal fills it: GetByTaxPayerId passes a taxpayer Guid to DataPortal.Fetch, and the
 * ObjectFactory attribute sends that call to the named server factory, which loads the managed
 * properties. Once it is returned, callers can only read the values. GetTaxPayerLabel then
 * combines Inn, Kpp and one of the two names into a single string.
 */
using System;

using Csla;
using DrasaVex.Domain.Enums;
// ReSharper disable InconsistentNaming


// ReSharper disable once CheckNamespace
namespace DrasaVex.Domain.LegalPerson.Info
{
	/// <summary>
	/// Serializable lets the data portal copy the object across a process or network boundary when
	/// it is returned to the caller. The ObjectFactory attribute makes the data portal create the
	/// named factory type and call its fetch method, so no DataPortal_Fetch override exists in this
	/// class. Both assembly-qualified names must stay in step with the server assembly.
	/// </summary>
	[Serializable]
	[Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.LegalPerson.Info.LegalPersonInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
	public class LegalPersonInfo : ReadOnlyBase<LegalPersonInfo>
	{
		#region Properties

		// ReSharper disable once InconsistentNaming
		public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
		/// <summary>
		/// Every property below reads a managed field through GetProperty. A field the factory
		/// never loaded returns the default of its type: Guid.Empty here, null for strings and
		/// nullable Guids, 0 for OkfsId and OkopfId, and false for IsSameAddress.
		/// </summary>
		public Guid Id
		{
			get { return GetProperty(IdProperty); }
		}


		// ReSharper disable once InconsistentNaming
		public static readonly PropertyInfo<Guid> SubjectIdProperty = RegisterProperty<Guid>(c => c.SubjectId);
		/// <summary>
		/// This is a non-nullable Guid, so a missing value shows up as Guid.Empty rather than null,
		/// and callers must test for that.
		/// </summary>
		public Guid SubjectId
		{
			get { return GetProperty(SubjectIdProperty); }
		}


		// ReSharper disable once InconsistentNaming
		public static readonly PropertyInfo<Guid?> TaxpayerIdProperty = RegisterProperty<Guid?>(c => c.TaxpayerId);
		/// <summary>
		/// This is nullable, unlike Id and SubjectId, so callers must handle null. Nothing in this
		/// class ties it to the argument given to GetByTaxPayerId.
		/// </summary>
		public Guid? TaxpayerId
		{
			get { return GetProperty(TaxpayerIdProperty); }
		}


		// ReSharper disable once InconsistentNaming
		public static readonly PropertyInfo<string> InnProperty = RegisterProperty<string>(c => c.Inn);
		/// <summary>
		/// GetTaxPayerLabel reads this value and Kpp directly, so a null here appears as an empty
		/// slot in the label.
		/// </summary>
		public string Inn
		{
			get { return GetProperty(InnProperty); }
		}


		// ReSharper disable once InconsistentNaming
		public static readonly PropertyInfo<string> KppProperty = RegisterProperty<string>(c => c.Kpp);
		public string Kpp
		{
			get { return GetProperty(KppProperty); }
		}


		// ReSharper disable once InconsistentNaming
		public static readonly PropertyInfo<string> ShortNameProperty = RegisterProperty<string>(c => c.ShortName);
		public string ShortName
		{
			get { return GetProperty(ShortNameProperty); }
		}


		// ReSharper disable once InconsistentNaming
		public static readonly PropertyInfo<string> FullNameProperty = RegisterProperty<string>(c => c.FullName);
		public string FullName
		{
			get { return GetProperty(FullNameProperty); }
		}


		// ReSharper disable once InconsistentNaming
		public static readonly PropertyInfo<TaxPayerTypeEnum> TaxpayerTypeProperty = RegisterProperty<TaxPayerTypeEnum>(c => c.TaxpayerType);
		/// <summary>
		/// An enum property; if the factory never loads it, it reads as the enum's zero value.
		/// </summary>
		public TaxPayerTypeEnum TaxpayerType
		{
			get { return GetProperty(TaxpayerTypeProperty); }
		}


		// ReSharper disable once InconsistentNaming
		public static readonly PropertyInfo<Guid?> RegAddressIdProperty = RegisterProperty<Guid?>(c => c.RegAddressId);
		public Guid? RegAddressId
		{
			get { return GetProperty(RegAddressIdProperty); }
		}


		// ReSharper disable once InconsistentNaming
		public static readonly PropertyInfo<bool> IsSameAddressProperty = RegisterProperty<bool>(c => c.IsSameAddress);
		/// <summary>
		/// This flag is stored independently of RegAddressId and PostAddressId. Nothing in this
		/// class derives one address id from the other based on it.
		/// </summary>
		public bool IsSameAddress
		{
			get { return GetProperty(IsSameAddressProperty); }
		}


		// ReSharper disable once InconsistentNaming
		public static readonly PropertyInfo<Guid?> PostAddressIdProperty = RegisterProperty<Guid?>(c => c.PostAddressId);
		public Guid? PostAddressId
		{
			get { return GetProperty(PostAddressIdProperty); }
		}


		// ReSharper disable once InconsistentNaming
		public static readonly PropertyInfo<string> PhoneProperty = RegisterProperty<string>(c => c.Phone);
		public string Phone
		{
			get { return GetProperty(PhoneProperty); }
		}


		// ReSharper disable once InconsistentNaming
		public static readonly PropertyInfo<string> FaxProperty = RegisterProperty<string>(c => c.Fax);
		public string Fax
		{
			get { return GetProperty(FaxProperty); }
		}


		// ReSharper disable once InconsistentNaming
		public static readonly PropertyInfo<string> EmailProperty = RegisterProperty<string>(c => c.Email);
		public string Email
		{
			get { return GetProperty(EmailProperty); }
		}


		// ReSharper disable once InconsistentNaming
		public static readonly PropertyInfo<string> OgrnProperty = RegisterProperty<string>(c => c.Ogrn);
		public string Ogrn
		{
			get { return GetProperty(OgrnProperty); }
		}


		// ReSharper disable once InconsistentNaming
		public static readonly PropertyInfo<string> PfrNumberProperty = RegisterProperty<string>(c => c.PfrNumber);
		public string PfrNumber
		{
			get { return GetProperty(PfrNumberProperty); }
		}


		// ReSharper disable once InconsistentNaming
		public static readonly PropertyInfo<string> FssRegNumberProperty = RegisterProperty<string>(c => c.FssRegNumber);
		public string FssRegNumber
		{
			get { return GetProperty(FssRegNumberProperty); }
		}


		// ReSharper disable once InconsistentNaming
		public static readonly PropertyInfo<string> FssAddCodeProperty = RegisterProperty<string>(c => c.FssAddCode);
		public string FssAddCode
		{
			get { return GetProperty(FssAddCodeProperty); }
		}


		// ReSharper disable once InconsistentNaming
		public static readonly PropertyInfo<Guid?> InnRegCertificateIdProperty = RegisterProperty<Guid?>(c => c.InnRegCertificateId);
		public Guid? InnRegCertificateId
		{
			get { return GetProperty(InnRegCertificateIdProperty); }
		}


		// ReSharper disable once InconsistentNaming
		public static readonly PropertyInfo<string> OkpoProperty = RegisterProperty<string>(c => c.Okpo);
		public string Okpo
		{
			get { return GetProperty(OkpoProperty); }
		}


		// ReSharper disable once InconsistentNaming
		public static readonly PropertyInfo<string> OkoguProperty = RegisterProperty<string>(c => c.Okogu);
		public string Okogu
		{
			get { return GetProperty(OkoguProperty); }
		}


		// ReSharper disable once InconsistentNaming
		public static readonly PropertyInfo<string> OkatoProperty = RegisterProperty<string>(c => c.Okato);
		public string Okato
		{
			get { return GetProperty(OkatoProperty); }
		}


		// ReSharper disable once InconsistentNaming
		public static readonly PropertyInfo<string> OktmoProperty = RegisterProperty<string>(c => c.Oktmo);
		public string Oktmo
		{
			get { return GetProperty(OktmoProperty); }
		}


		// ReSharper disable once InconsistentNaming
		public static readonly PropertyInfo<string> IndustryNameProperty = RegisterProperty<string>(c => c.IndustryName);
		public string IndustryName
		{
			get { return GetProperty(IndustryNameProperty); }
		}


		// ReSharper disable once InconsistentNaming
		public static readonly PropertyInfo<string> OkvedCodeProperty = RegisterProperty<string>(c => c.OkvedCode);
		public string OkvedCode
		{
			get { return GetProperty(OkvedCodeProperty); }
		}


		// ReSharper disable once InconsistentNaming
		public static readonly PropertyInfo<string> OkvedNameProperty = RegisterProperty<string>(c => c.OkvedName);
		public string OkvedName
		{
			get { return GetProperty(OkvedNameProperty); }
		}


		// ReSharper disable once InconsistentNaming
		public static readonly PropertyInfo<string> OkfsCodeProperty = RegisterProperty<string>(c => c.OkfsCode);
		public string OkfsCode
		{
			get { return GetProperty(OkfsCodeProperty); }
		}


		// ReSharper disable once InconsistentNaming
		public static readonly PropertyInfo<string> OkfsNameProperty = RegisterProperty<string>(c => c.OkfsName);
		public string OkfsName
		{
			get { return GetProperty(OkfsNameProperty); }
		}


		// ReSharper disable once InconsistentNaming
		public static readonly PropertyInfo<int> OkfsIdProperty = RegisterProperty<int>(c => c.OkfsId);
		/// <summary>
		/// An int id, while OkopfId below is a long. Changing either type must match what the
		/// factory loads, or the load will fail on the type mismatch.
		/// </summary>
		public int OkfsId
		{
			get { return GetProperty(OkfsIdProperty); }
		}


		// ReSharper disable once InconsistentNaming
		public static readonly PropertyInfo<string> OkopfCodeProperty = RegisterProperty<string>(c => c.OkopfCode);
		public string OkopfCode
		{
			get { return GetProperty(OkopfCodeProperty); }
		}


		// ReSharper disable once InconsistentNaming
		public static readonly PropertyInfo<string> OkopfNameProperty = RegisterProperty<string>(c => c.OkopfName);
		public string OkopfName
		{
			get { return GetProperty(OkopfNameProperty); }
		}


		// ReSharper disable once InconsistentNaming
		public static readonly PropertyInfo<long> OkopfIdProperty = RegisterProperty<long>(c => c.OkopfId);
		public long OkopfId
		{
			get { return GetProperty(OkopfIdProperty); }
		}


		// ReSharper disable once InconsistentNaming
		public static readonly PropertyInfo<string> BookRegNumberProperty = RegisterProperty<string>(c => c.BookRegNumber);
		public string BookRegNumber
		{
			get { return GetProperty(BookRegNumberProperty); }
		}


		// ReSharper disable once InconsistentNaming
		public static readonly PropertyInfo<string> BookOrderNumberProperty = RegisterProperty<string>(c => c.BookOrderNumber);
		public string BookOrderNumber
		{
			get { return GetProperty(BookOrderNumberProperty); }
		}


		// ReSharper disable once InconsistentNaming
		public static readonly PropertyInfo<Guid?> ParentOfficeSubjectIdProperty = RegisterProperty<Guid?>(c => c.ParentOfficeSubjectId);
		/// <summary>
		/// This is the only property with a setter. The setter is private and calls LoadProperty,
		/// which stores the value without running CSLA authorization or business rules, as fits a
		/// read-only object.
		/// </summary>
		public Guid? ParentOfficeSubjectId
		{
			get { return GetProperty(ParentOfficeSubjectIdProperty); }
			private set { LoadProperty(ParentOfficeSubjectIdProperty, value); }
		}

		#endregion

		#region Factory Methods

		/// <summary>
		/// This is the only way this class offers to obtain an instance. The Guid becomes the fetch
		/// criteria, so the factory's fetch method must accept a single Guid. Whatever that method
		/// throws on failure or missing data reaches the caller through the data portal.
		/// </summary>
		public static LegalPersonInfo GetByTaxPayerId(Guid taxPayerId)
		{
			// Depending on data portal configuration, this can run locally or on a remote server.
			// In the remote case the result comes back as a serialized copy.
			return DataPortal.Fetch<LegalPersonInfo>(taxPayerId);
		}

		#endregion

		#region UI Logic

		/// <summary>
		/// The label is built only from values already loaded, with no further data access. For
		/// example, Inn "7701", Kpp "0101" and ShortName "Alpha" give "[7701/0101] Alpha".
		/// </summary>
		public string GetTaxPayerLabel()
		{
			// A null or empty ShortName falls back to FullName, but a ShortName that is only
			// whitespace is kept as it is. FullName is not checked, so if both names are null or
			// empty the label ends right after "] ".
			var shortOrFullName = string.IsNullOrEmpty(ShortName) ? FullName : ShortName;
			// string.Format renders a null argument as an empty string. So with Kpp null and
			// ShortName "Alpha", the result is "[7701/] Alpha" rather than an exception.
			return string.Format("[{0}/{1}] {2}", Inn, Kpp, shortOrFullName);
		}

		#endregion
	}
}
