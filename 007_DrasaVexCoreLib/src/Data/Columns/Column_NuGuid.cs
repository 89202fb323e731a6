/*
 * Stores a nullable Guid per row. An empty row reads as Guid.Empty through the non-nullable getter
 * and as null through the nullable and string getters.
 */
using System;
using DrasaVex.Core;

namespace DrasaVex.CoreLib.Data.Columns;

internal class Column_NuGuid : NullableColumn<Guid>
{
	public override OiDataType Type => OiDataType.NuGuid;

	public override Type TypeInfo => typeof(Guid?);


	internal override Guid GetAs_Guid(int aRowIndex) => HasValue(aRowIndex) ? GetNonNullValue(aRowIndex) : Guid.Empty;

	internal override Guid? GetAs_NuGuid(int aRowIndex) => ExactGetValue(aRowIndex);


	internal override string? GetAs_String(int aRowIndex) => HasValue(aRowIndex) ? GetNonNullValue(aRowIndex).ToString() : null;


	internal override void SetFrom_Guid(int aRowIndex, Guid aValue)
	{
		SetNonNullValue(aRowIndex, aValue);
	}

	internal override void SetFrom_String(int aRowIndex, string? aValue)
	{
		// Any string that Guid.TryParse rejects, e.g. "abc", clears the row, unlike the
		// non-nullable Guid column, which stores Guid.Empty.
		if (aValue.NotNullOrEmpty() && Guid.TryParse(aValue, out var guidValue))
		{
			SetNonNullValue(aRowIndex, guidValue);
		}
		else SetToNull(aRowIndex);
	}

	internal override void SetFrom_NuGuid(int aRowIndex, Guid? aValue) => ExactSetValue(aRowIndex, aValue);

}
