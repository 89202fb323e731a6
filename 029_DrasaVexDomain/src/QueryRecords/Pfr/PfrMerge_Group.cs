using System;
using DrasaVex.Domain.QueryRecords.TrRecords;


namespace DrasaVex.Domain.QueryRecords.Pfr
{

	//
	// Сведения о группе сведений о ФЛ, подлежащих объединению.
	//
[Serializable] public class PfrMerge_Group
	{
		//
		// Хэш, присвоенный группе при ее разборе.
		//
	public Guid HashID;

		//
		// Сведения о ФЛ, взятые из одной из карточек ФЛ.
		//
	public TrPfrPerson Record;

		//
		// Идентификатор сведений о ФЛ, на которые двигают все остальные.
		//
	public Guid MainPersonID;

		//
		// Идентификатор сведений о ФЛ, которые двигают на главные
		// сведения (MainPersonID).
		//
	public Guid[] MergingPersonIDs;
	}

}
