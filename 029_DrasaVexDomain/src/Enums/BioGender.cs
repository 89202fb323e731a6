namespace DrasaVex.Domain.Enums
{
	/// <summary>
	/// Пол
	/// </summary>
	public enum BioGender
	{
		/// <summary>
		/// Нет
		/// </summary>
		None,

		/// <summary>
		/// Мужской
		/// </summary>
		Male,

		/// <summary>
		/// Женский
		/// </summary>
		Female
	}
}
