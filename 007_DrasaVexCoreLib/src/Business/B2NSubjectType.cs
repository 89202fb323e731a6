namespace DrasaVex.CoreLib.Business
{
	/// <summary>B2NSubject.Type (short) values the server queries filter representatives by (as the PostgreSQL factories compare them).</summary>
	public enum B2NSubjectType : short
	{
		/// <summary>Private person (type 0).</summary>
		Individual = 0,
		/// <summary>Legal person acting as a representative (type 3).</summary>
		LegalPerson = 3,
	}
}
