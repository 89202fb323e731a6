/*
 * Flags enum whose single option bit is DontSearchWow6432.
 */
using System;

namespace DrasaVex.CoreLib
{
	[Flags]
	public enum StuffRegistry
	{
		None = 0,
		DontSearchWow6432 = 1,
	};
}
