using System;


namespace DrasaVex.Domain.QueryRecords.Pfr
{

	//
	// Результат загрузки импорта сырых данных о ФЛ бюджетной формы 6-НДФЛ.
	//
[Serializable] public class PfrRawPersonImportResult
	{
		//
		// Если не пустой, означает, что получена связка с существующей или новой
		// карточкой ФЛ.
		//
	public Guid? PfrPersonID;

		//
		// Если True, при обработке создана новая карточка ФЛ, если False - связь
		// установлена с ранее существовавшей карточкой.
		//
	public bool IsCreatedNew;

		//
		// Если не пустой, причина, по которой невозможно идентифицировать
		// карточку ФЛ.
		//
	public string ErrorMessage;
	}

}
