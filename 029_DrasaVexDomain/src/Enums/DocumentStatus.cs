namespace DrasaVex.Domain.Enums
{
	public enum DocumentStatus
	{
		/// <summary>
		/// The values are ordered as a progression from 0 to 4, so code may compare them
		/// numerically.
		/// </summary>
		NotExist = 0,
		InProgress = 1,
		New = InProgress,
		Ready = 2,
		Passed = 3,
		Corrected = 4,
		InWorking = InProgress, Completed = Ready, Delivered = Passed, Archived = Corrected,
	}
}
