using System;


namespace DrasaVex.Domain.QueryRecords.Pfr
{
	//
	// Результат объединения Группы сведений о ФЛ (PfrMerge_Group).
	//
[Serializable] public class PfrMerge_Result
	{
		//
		// Значение поля HashID из сведений об объединении,
		// по которым сформирован данный результат.
		//
	public Guid HashID;

		//
		// Если True, объединение успешно (без ошибок), в противном случае
		// результат объединени неизвестен.
		//
	public bool Result;

		//
		// Не пустое значение свидетельствует о сбое в объединении.
		//
	public string ErrorMessage;
	}

}
