using System;

namespace DrasaVex.Server.Factory.Main.SqlServer.Util
{
	/// <summary>
	/// Общие запросы БД
	/// </summary>
	public static class CommonQueries
	{
		/// <summary>
		/// Зарезервировать блок последовательных номеров 
		/// </summary>
		/// <param name="aSequenceName">Имя последовательности</param>
		/// <param name="aRangeSize">Сколько нужно номеров</param>
		/// <returns>Первый номер из последовательности</returns>
		public static long ReserveSequenceNumbers_Int64(string aSequenceName, long aRangeSize)
		{
			// A sequence range starts with the returned value and covers aRangeSize numbers; for
			// example, a first value of 100 with a size of 5 reserves 100 through 104.
			long retVal = 0;

			using (var tran = ServerUtils.GetTranManager())
			{
				using (var proc = ServerUtils.OpenStoredProcedure(tran, "sys.sp_sequence_get_range"))
				{
					ServerUtils.AddParam(proc, "@sequence_name", aSequenceName);
					ServerUtils.AddParam(proc, "@range_size", aRangeSize);
					// The first value comes back as a variant because the procedure serves
					// sequences of any numeric type.
					var pValue = ServerUtils.AddOutputParam(proc, "@range_first_value", System.Data.SqlDbType.Variant, 0);

					proc.ExecuteNonQuery();

					// A direct cast to long succeeds only when the sequence holds bigint values;
					// the Int32 version converts instead.
					retVal = (long)pValue.Value;

					tran.Commit();
				}
			}

			return retVal;
		}

		/// <summary>
		/// Зарезервировать блок последовательных номеров 
		/// </summary>
		/// <param name="aSequenceName">Имя последовательности</param>
		/// <param name="aRangeSize">Сколько нужно номеров</param>
		/// <returns>Первый номер из последовательности</returns>
		public static int ReserveSequenceNumbers_Int32(string aSequenceName, int aRangeSize)
		{
			int retVal = 0;

			using (var tran = ServerUtils.GetTranManager())
			{
				using (var proc = ServerUtils.OpenStoredProcedure(tran, "sys.sp_sequence_get_range"))
				{
					ServerUtils.AddParam(proc, "@sequence_name", aSequenceName);
					ServerUtils.AddParam(proc, "@range_size", aRangeSize);
					var pValue = ServerUtils.AddOutputParam(proc, "@range_first_value", System.Data.SqlDbType.Variant, 0);

					proc.ExecuteNonQuery();

					// Convert.ToInt32 throws an OverflowException when the first value does not
					// fit in an int.
					retVal = Convert.ToInt32(pValue.Value);

					tran.Commit();
				}
			}

			return retVal;
		}

		/// <summary>
		/// Вернуть текущую сегодняшнюю дату
		/// </summary>
		public static DateTime UnifiedTodayDate()
		{
			// Both dates use local server time, so every caller gets the same clock source.
			return DateTime.Today;
		}

		/// <summary>
		/// Вернуть текущую дату и время
		/// </summary>
		public static DateTime UnifiedNowDateTime()
		{
			return DateTime.Now;
		}
	}
}
