/*
 * A record for an employee position that holds a short and a full name. Fetch loads an
 * EmployeePositionInfo through Csla.DataPortal by ID and copies both names into the record's data.
 * The static constructor registers the two descriptors before setting Provider.
 */
using System;

using DrasaVex.Client.Main.Common.Records.Core;

namespace DrasaVex.Client.Main.Common.Records
{
	/// <summary>
	/// Должность сотрудника.
	/// </summary>
	public class EmployeePosition : RecordBase<EmployeePosition, Guid>, RecordBase<EmployeePosition, Guid>.IDataProvider
	{
		#region boilerplate-code
		#region declarations
		private static readonly PropertyInfo<String> PShortName;
		private static readonly PropertyInfo<String> PFullName;
		#endregion declarations

		#region static constructor
		static EmployeePosition()
		{
			PShortName = SimpleProperty<String>();
			PFullName = SimpleProperty<String>();
			Provider = new EmployeePosition();
		}
		#endregion static constructor

		#region constructor
		public EmployeePosition()
		{
		}
		#endregion constructor

		#region properties
		/// <summary>Краткое наименование.</summary>
		public String ShortName { get { return PShortName.Get(this); } }
		/// <summary>Полное наименование (полинее на 1 слово, на усмотрение заказчика).</summary>
		public String FullName { get { return PFullName.Get(this); } }
		#endregion properties

		#region methods
		/// <summary>
		/// This Fetch is a public method that fills the IDataProvider role; the name values are
		/// stored exactly as the data portal returns them.
		/// </summary>
		public void Fetch(Guid aID, RecordBase<EmployeePosition, Guid>.Data aData)
		{
			DrasaVex.Domain.EmployeePosition.Info.EmployeePositionInfo item =
				Csla.DataPortal.Fetch<DrasaVex.Domain.EmployeePosition.Info.EmployeePositionInfo>(aID);
			aData.Set(PShortName, item.ShortName);
			aData.Set(PFullName, item.FullName);
		}
		#endregion methods
		#endregion boilerplate-code
	}
}
