using System;
using DrasaVex.Domain.Enums;


namespace DrasaVex.Domain.QueryRecords.Pfr
{

	//
	// Сведения о предопределенной связи для обработки в операции NDFL6Pfr!ExternalPersonLinker.ProcessLinks
	//
[Serializable] public class PfrLinker_Link
	{
		//
		// Установка определенной связи для произвольного документа.
		//
	public EnPfrLink_Action Action;
	/// <summary>
	/// Used for a single document; SubDocIDs is filled instead when several are linked.
	/// </summary>
	public long SubDocID;

		//
		// Установка определенной ссылки для нескольких подчиненных документов документа сведений.
		// Заполняется вместо SubDocID.
		//
	public long[] SubDocIDs;

	/// <summary>
	/// Bit flags; AddFieldFlag ORs new flags in without clearing earlier ones.
	/// </summary>
	public EnPfrLink_Fields DictFields;

		//
		// Определенная связь.
		//
	public Guid PfrPersonID;

		//
		// Информация для нахождения или создания подходящей карточки сведений о ФЛ в базе УО.
		//
	public string Surname;
	public string Name;
	public string Patronymic;
	public string Inn;
	public string Snils;
	public int PassportType;
	public string SerNum;
	public string PaspSeries;
	public string PaspNumber;
	public DateTime? BirthDate;
	public PfrResidentStatus ResidentStatus;
	public int? CitizenshipCountryID;
	public string CustomID;

	/// <summary>
	/// Adding the same flag twice leaves DictFields unchanged, since OR is idempotent.
	/// </summary>
	public void AddFieldFlag (
		EnPfrLink_Fields aFlag
		)
		{
		DictFields |= aFlag;
		}
	}

}
