/*
 * Read-only lookup of employee positions. EmployeePositionInfoList.GetAll fetches the whole list
 * with DataPortal.Fetch and no criteria, and the ObjectFactory attribute sends that call to the
 * named list factory. Each element is an EmployeePositionInfo that exposes Id, ShortName and
 * FullName through getters only, so their values come only from whatever loads them.
 */
using System;

using Csla;

namespace DrasaVex.Domain.EmployeePosition.Info
{
	#region Классы поиска

	#region Информационный список которые удовлетворяют задаваемым критериям

	/// <summary>
	/// Ограниченный список объектов (для просмотра)
	/// </summary>
	[Serializable]
	[Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.EmployeePosition.Info.EmployeePositionInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
	public class EmployeePositionInfoList : ReadOnlyListBase<EmployeePositionInfoList, EmployeePositionInfo>
	{
		/// <summary>
		/// Получение всего списка без критериев поиска
		/// </summary>
		/// <returns></returns>
		public static EmployeePositionInfoList GetAll()
		{
			// No criteria argument is passed, so the factory's parameterless fetch is matched and
			// the result is the full, unfiltered list.
			return DataPortal.Fetch<EmployeePositionInfoList>();
		}
	}

	#endregion

	//--------------------------------------------------------------------------

	#region Информационный объект  которые удовлетворяют задаваемым критериям

	/// <summary>
	/// Ограниченный список объектов (для поиска)
	/// </summary>
	[Serializable]
	[Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.EmployeePosition.Info.EmployeePositionInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
	public class EmployeePositionInfo : ReadOnlyBase<EmployeePositionInfo>
	{
		/// <summary>
		/// ID объекта
		/// </summary>
		public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<System.Guid>(c => c.Id);
		/// <summary>
		/// ID объекта
		/// </summary>
		public Guid Id
		{
			// GetProperty applies read authorization, unlike ReadProperty. There is no setter, so
			// the value can only be set from outside this class.
			get { return GetProperty(IdProperty); }
		}
		/// <summary>
		/// Короткое имя 
		/// </summary>
		public static readonly PropertyInfo<string> ShortNameProperty = RegisterProperty<string>(c => c.ShortName);
		/// <summary>
		/// Короткое имя объекта
		/// </summary>
		public string ShortName
		{
			get { return GetProperty(ShortNameProperty); }
		}

		/// <summary>
		/// Полное имя
		/// </summary>
		public static readonly PropertyInfo<string> FullNameProperty = RegisterProperty<string>(c => c.FullName);
		/// <summary>
		/// Полное имя объекта
		/// </summary>
		public string FullName
		{
			get { return GetProperty(FullNameProperty); }
		}
	}

	#endregion

	#endregion
}
