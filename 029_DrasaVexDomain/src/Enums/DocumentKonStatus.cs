namespace DrasaVex.Domain.Enums
{
	public enum DocumentKonStatus
	{
		/// <summary>
		/// Protocol is negative, so it sorts before NotExist in numeric comparisons.
		/// </summary>
		Protocol = -1,
		NotExist = 0,
		Created = 1,
		Checking = 2,
		CheckedErrors = 3,
		CheckedWarnings = 4,
		CheckedOK = 5,
		Sending = 6,
		Sent = 7,
		Delivered = 8,
		notProcessed = 9,
		Processing = 10,
		ProcessedWarnings = 11,
		ProcessedOK = 12,

		Pfr_notProcessed = 13,
		Pfr_ProcessedOK = 14,
		Sent_SFR = 15,
		/// <summary>
		/// Sent_Rosstat is 18 and is declared out of numeric order. Values 15 to 20 are interleaved
		/// by recipient, not in declaration order.
		/// </summary>
		Sent_Rosstat=18,
		Sfr_notProcessed = 16,
		Sfr_ProcessedOK = 17,

		Rosstat_notProcessed = 19,
		Rosstat_ProcessedOK = 20

	}
}
