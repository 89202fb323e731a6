using System;


namespace DrasaVex.Domain.QueryRecords.Pfr
{

	//
	// Сведения об ОС для загрузки импорта сырых данных о ФЛ бюджетной формы 6-НДФЛ.
	//
[Serializable] public class PfrRawPersonImportOptions
	{
		//
		// Если True, включает принудительную связку импортируемого ФЛ с таковым из
		// базы ПФР по полям ФИО и паспорт.
		//
	public bool LinkByFioAndPassport;

		//
		// Если True, имеет смысл в сочетании с LinkByFioAndPassport - создавать
		// новую карточку из исходных данных в случае, если связать таковую с существующей по ФИО и
		// паспорту не получилось.
		//
	public bool CreateIfNotFound;
	}

}
