using System.Collections .Generic ;

namespace DrasaVex.CoreLib
{
	/// <summary>
	/// Описывает ФИО.
	/// Пришлось определить два интерфейса, чтобы можно было приводить в используемый на данный момент тип.
	/// </summary>
	public interface IOiReadOnlyFio
	{
		/// <summary>
		/// Фамилия.
		/// </summary>
		string Surname  { get; }

		/// <summary>
		/// Имя.
		/// </summary>
		string Name  { get; }

		/// <summary>
		/// Отчество.
		/// </summary>
		string Patronymic  { get; }
	}

	/// <summary>
	/// Описывает ФИО.
	/// Пришлось определить два интерфейса, чтобы можно было приводить в изменяемый тип.
	/// </summary>
	public interface IOiFio : IOiReadOnlyFio 
	{
		/// <summary>
		/// Фамилия.
		/// </summary>
		new string Surname { get; set; }

		/// <summary>
		/// Имя.
		/// </summary>
		new string Name { get; set; }

		/// <summary>
		/// Отчество.
		/// </summary>
		new string Patronymic { get; set; }
	}
}
