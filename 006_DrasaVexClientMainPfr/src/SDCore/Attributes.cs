/*
 * Types for bindable records. A record knows its parent and the property holding it and is told of
 * dependent or child property changes. The enums give a property's shape, its combinable flags,
 * and where a dependent property lives.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Pfr.SDCore
{
	public interface IOiBindableRecord
	{
		IOiBindableRecord Parent { get;set; }
		OiPropertyInfoBase InParentProperty { get;set; }
		bool IsUnleashed { get;set; }

		void OperateDependentPropertyChanged(OiPropertyInfoBase aMasterPropInfo, OiPropertyInfoBase aSlavePropInfo);
		void OperateChildPropertyChanged(OiPropertyInfoBase aPropInfo);
	}

	public enum OiPropStructuralType
	{
		Simple,
		SubRecord,
		List
	}
	[Flags]
	public enum OiPropertyFlags
	{
		None = 0x0000,
		SubRecord = 0x0001,
		List = 0x0002,
		ReadOnly = 0x0004,
		AutoCreate = 0x0008,
		Calculable = 0x0010,
		Unleashable = 0x0020
	}

	public enum OiDependentPropertyPlace
	{
		None,
		ThisRecord,
		ParentRecord
	}
}
