/*
 * Stores one non-nullable Guid per row. String and nullable inputs that carry no Guid are stored
 * as default(Guid), which is Guid.Empty, so a later read cannot tell a missing value from a real
 * empty Guid.
 */
using System;
using DrasaVex.Core;

namespace DrasaVex.CoreLib.Data.Columns;

internal class Column_Guid : ValuedColumn<Guid>
{
	public override OiDataType Type => OiDataType.Guid;

	public override Type TypeInfo => typeof(Guid);


	public bool IsEmpty(int aRowIndex) => ExactGetValue(aRowIndex).IsEmpty();


	internal override Guid GetAs_Guid(int aRowIndex) => ExactGetValue(aRowIndex);

	internal override Guid? GetAs_NuGuid(int aRowIndex) => ExactGetValue(aRowIndex);


	internal override string GetAs_String(int aRowIndex) => ExactGetValue(aRowIndex).ToString();


	internal override void SetFrom_Guid(int aRowIndex, Guid aValue)
	{
		ExactSetValue(aRowIndex, aValue);
	}

	/// <summary>
	/// If Guid.TryParse rejects the string, e.g. "abc", the row is set to Guid.Empty rather than
	/// keeping its previous value.
	/// </summary>
	internal override void SetFrom_String(int aRowIndex, string? aValue)
	{
		if (aValue.NotNullOrEmpty() && Guid.TryParse(aValue, out var guidValue))
		{
			ExactSetValue(aRowIndex, guidValue);
			return;
		}
		ExactSetValue(aRowIndex, default(Guid));
	}

	internal override void SetFrom_NuGuid(int aRowIndex, Guid? aValue)
	{
		if (aValue != null)
		{
			ExactSetValue(aRowIndex, aValue!.Value);
			return;
		}
		ExactSetValue(aRowIndex, default(Guid));
	}

}
