using System;

namespace DrasaVex.Domain.PfrPerson.Info
{
	/// <summary>
	/// Класс: PfrPersonsListItem<br/>
	/// Элемент списка: PfrPersonsList<br/>
	/// </summary>
	[Serializable]
	public class PfrPersonsListItem
	{
		/// <summary>
		/// Идентификатор<br/>
		/// </summary>
		public Guid ID { get; set; }
		/// <summary>
		/// Фамилия<br/>
		/// </summary>
		public string Surname { get; set; }
		/// <summary>
		/// Имя<br/>
		/// </summary>
		public string Name { get; set; }
		/// <summary>
		/// Отчество<br/>
		/// </summary>
		public string Patronymic { get; set; }
		/// <summary>
		/// СНИЛС<br/>
		/// </summary>
		public string Snils { get; set; }
		/// <summary>
		/// ИНН<br/>
		/// </summary>
		public string Inn { get; set; }
		/// <summary>
		/// Дата увольнения<br/>
		/// </summary>
		public DateTime? DismissDate { get; set; }
		/// <summary>
		/// Табельный номер<br/>
		/// </summary>
		public string TabNumber { get; set; }
	}
}
