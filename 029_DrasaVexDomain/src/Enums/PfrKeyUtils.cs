namespace DrasaVex.Domain.Enums
{
	public static class PfrKeyUtils
	{
		/// <summary>
		/// Смещение значения PfrKey
		/// </summary>
		/// <param name="aBase">текущее значение</param>
		/// <param name="aOffsetBy">на какое значение необходимо смещение</param>
		/// <remarks>для преобразования формата B2W</remarks>
		public static PfrKey OffsetBy(this PfrKey aBase, PfrKey aOffsetBy)
		{
			// The sum of the two underlying values is cast back without a range check, so the
			// result may be a value with no named member. For example, 3 offset by 2 gives
			// (PfrKey)5.
			return (PfrKey)((int)aBase + (int)aOffsetBy);
		}
	}
}
