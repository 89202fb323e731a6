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
		Accepted = 100,
		AccountantControl = 101,
		Acknowledged = 102,
		Confirmed = 103,
		Denied = 104,
		Draft = InProgress,
		Edited = InProgress,
		Error = 105,
		FLCCorrect = 106,
		FLCError = 107,
		Filled = Ready,
		FormalLogicalCheck = 108,
		Intermediate = 109,
		NotAccepted = 110,
		NotSigned = 111,
		Opened = 112,
		Original = 113,
		Paid = 114,
		ReadyToSend = Ready,
		Received = 115,
		Registered = 116,
		Rejected = 117,
		Send = Passed,
		Sended = Passed,
		SendingAccepted = 118,
		Sent = Passed,
		Sign = 119,
		Signed = 120,
		Test = 121,
		WaitForSend = 122,
		WaitSign = 123,
		Formed = Ready,
	}
}
