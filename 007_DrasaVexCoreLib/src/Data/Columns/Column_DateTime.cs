/*
 * Stores one non-nullable DateTime per row and converts it to and from the DateTime, nullable
 * DateTime and string accessors. Any input that cannot give a date becomes default(DateTime): a
 * null nullable, a null or empty string, or an unparseable string.
 */
using System;
using DrasaVex.Core;

namespace DrasaVex.CoreLib.Data.Columns;

internal class Column_DateTime : ValuedColumn<DateTime>
{
	public override OiDataType Type => OiDataType.DateTime;

	public override Type TypeInfo => typeof(DateTime);


	internal override DateTime GetAs_DateTime(int aRowIndex) => ExactGetValue(aRowIndex);

	internal override DateTime? GetAs_NuDateTime(int aRowIndex) => ExactGetValue(aRowIndex);


	internal override string? GetAs_String(int aRowIndex) => Stable.StableToString(ExactGetValue(aRowIndex));


	internal override void SetFrom_DateTime(int aRowIndex, DateTime aValue)
	{
		ExactSetValue(aRowIndex, aValue);
	}

	/// <summary>
	/// A null result from Stable.StrToDate counts as a parse failure and falls through to the
	/// default value, so a bad string never leaves the old row value in place.
	/// </summary>
	internal override void SetFrom_String(int aRowIndex, string? aValue)
	{
		if (aValue.NotNullOrEmpty())
		{
			var dateValue = Stable.StrToDate(aValue);
			if (dateValue != null)
			{
				ExactSetValue(aRowIndex, dateValue.Value);
				return;
			}
		}
		ExactSetValue(aRowIndex, default(DateTime));
	}

	internal override void SetFrom_NuDateTime(int aRowIndex, DateTime? aValue)
	{
		if (aValue != null)
		{
			ExactSetValue(aRowIndex, aValue!.Value);
			return;
		}
		ExactSetValue(aRowIndex, default(DateTime));
	}

}
