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
		Female,
		// names the personified-form editors (006) use
		NoGender = None, NotSelected = None, Null = None, Undefined = None, Unknown = None, male = Male, female = Female,
	}
}
