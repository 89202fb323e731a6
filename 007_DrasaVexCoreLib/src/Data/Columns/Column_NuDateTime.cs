/*
 * Stores a nullable DateTime per row. The non-nullable read turns an empty row into
 * default(DateTime), and a null or empty string clears the row.
 */
using System;
using DrasaVex.Core;

namespace DrasaVex.CoreLib.Data.Columns;

internal class Column_NuDateTime : NullableColumn<DateTime>
{
	public override OiDataType Type => OiDataType.NuDateTime;

	public override Type TypeInfo => typeof(DateTime?);


	internal override DateTime GetAs_DateTime(int aRowIndex) => HasValue(aRowIndex) ? GetNonNullValue(aRowIndex) : default(DateTime);

	internal override DateTime? GetAs_NuDateTime(int aRowIndex) => ExactGetValue(aRowIndex);


	internal override string? GetAs_String(int aRowIndex) => HasValue(aRowIndex) ? Stable.StableToString(GetNonNullValue(aRowIndex)) : null;


	internal override void SetFrom_DateTime(int aRowIndex, DateTime aValue)
	{
		SetNonNullValue(aRowIndex, aValue);
	}

	internal override void SetFrom_String(int aRowIndex, string? aValue)
	{
		if (aValue.NotNullOrEmpty())
		{
			// An unparseable string passes StrToDate's null result to ExactSetValue instead of
			// calling SetToNull. Only a null or empty string takes the SetToNull branch.
			ExactSetValue(aRowIndex, Stable.StrToDate(aValue));
		}
		else SetToNull(aRowIndex);
	}

	internal override void SetFrom_NuDateTime(int aRowIndex, DateTime? aValue) => ExactSetValue(aRowIndex, aValue);

}
