using System;


namespace DrasaVex.Domain.QueryRecords.Pfr
{

	//
	// Результат обработки одного подчиненного документа
	// в NDFL6Pfr!ExternalPersonLinker.ProcessLinks.
	//
[Serializable] public class PfrLinker_SubDocResult
	{
		//
		// ИД. подчиненного документа.
		//
	public long SubDocID;

		//
		// Ид. сведений ФЛ с которыми в результате
		// обработки произведена связка подчиненного документа.
		//
	public Guid PfrPersonID;
	}

}
