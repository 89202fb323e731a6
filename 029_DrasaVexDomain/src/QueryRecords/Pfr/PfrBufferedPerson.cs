/*
 * Serializable flat record of one person's data tied to a sub-document by SubDocID and
 * PfrPersonID: names, identifiers, birth details, citizenship, contact and residence fields, and
 * two address blocks. It has no methods, so it enforces no rules of its own. The nullable dates,
 * ids and country and region numbers can stay null when a value is absent. The enum and bool
 * fields always hold a value, which is their default when never set.
 */
using System;

using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.QueryRecords.Pfr
{

[Serializable] public class PfrBufferedPerson
	{
	public long SubDocID;
	public Guid PfrPersonID;
	public string Surname;
	public string Name;
	public string Patrobymic;
	public string TabNumber;
	public string Snils;
	public string Inn;
	public DateTime? DismissDate;
	public DateTime? BirthDate;
	public PfrBirthPlaceType BirthPlaceType;
	public string BirthCountry;
	public string BirthRegion;
	public string BirthDistrict;
	public string BirthCity;
	public BioGender Gender;

	public int? CitizenshipCountryId;

	/// <summary>
	/// The Pasp-prefixed fields form one group led by the nullable PaspId, so the whole group can
	/// be absent or only partly filled.
	/// </summary>
	public Guid? PaspId;
	public int? PaspTypeId;
	public string PaspSeries;
	public string PaspNumber;
	public DateTime? PaspIssueDate;
	public string PaspIssueOrg;
	public string PaspIssueOrgCode;
	public bool IsActualAddress;
	public string HomePhone;
	public string WorkPhone;
	public PfrResidentStatus ResidentStatus;
	public int? ForeignCountryId;
	public string ForeignAddress;
	public string ForeignInn;

	/// <summary>
	/// The Ra- and Aa-prefixed fields are two address blocks with the same layout, each led by a
	/// nullable id and an address type. Only the Aa block also carries AaRegionCode and
	/// AaRegionName.
	/// </summary>
	public Guid? RaId;
	public PfrAddressType RaAddressType;
	public string RaKladrCode;
	public int? RaCountryId;
	public string RaZipCode;
	public int? RaRegionId;
	public string RaArea;
	public string RaCity;
	public string RaLocality;
	public string RaStreet;
	public string RaHouse;
	public string RaBuild;
	public string RaApartment;
	public string RaAbArea;
	public string RaAbCity;
	public string RaAbLocality;
	public string RaAbStreet;
	public string RaAbHouse;
	public string RaAbBuild;
	public string RaAbApartment;
	public string RaNonStruct;

	public Guid? AaId;
	public PfrAddressType AaAddressType;
	public string AaKladrCode;
	public int? AaCountryId;
	public string AaZipCode;
	public int? AaRegionId;
	public string AaRegionCode;
	public string AaRegionName;
	public string AaArea;
	public string AaCity;
	public string AaLocality;
	public string AaStreet;
	public string AaHouse;
	public string AaBuild;
	public string AaApartment;
	public string AaAbArea;
	public string AaAbCity;
	public string AaAbLocality;
	public string AaAbStreet;
	public string AaAbHouse;
	public string AaAbBuild;
	public string AaAbApartment;
	public string AaNonStruct;
	}

}
