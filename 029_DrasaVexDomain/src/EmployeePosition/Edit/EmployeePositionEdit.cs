/*
 * Editable CSLA business object for an employee position, holding an id, a short name, a full name
 * and an order number. The static New and Get methods call DataPortal.Create and DataPortal.Fetch,
 * and the ObjectFactory attribute routes these to the named server factory. Get passes the id as
 * the fetch criteria. The setters go through SetProperty, so a changed value marks the object
 * dirty in CSLA's tracking.
 */
using System;
using Csla;
using Csla.Server;

using System.Data.SqlClient;

namespace DrasaVex.Domain.EmployeePosition.Edit
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.EmployeePosition.Edit.EmployeePositionEditFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class EmployeePositionEdit : BusinessBase<EmployeePositionEdit>
    {        
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c=>c.Id);
        public Guid Id
        {
            get { return GetProperty(IdProperty); }
            set { SetProperty(IdProperty, value); }
        }

        public static readonly PropertyInfo<string> ShortNameProperty = RegisterProperty<string>(c => c.ShortName);
        public string ShortName
        {
            get { return GetProperty(ShortNameProperty); }
            set { SetProperty(ShortNameProperty, value); }
        }

        public static readonly PropertyInfo<string> FullNameProperty = RegisterProperty<string>(c => c.FullName);
        public string FullName
        {
            get { return GetProperty(FullNameProperty); }
            set { SetProperty(FullNameProperty, value); }
        }

        public static readonly PropertyInfo<int> OrderNumProperty = RegisterProperty<int>(c=>c.OrderNum);
        public int OrderNum
        {
            get { return GetProperty(OrderNumProperty); }
            set { SetProperty(OrderNumProperty, value); }
        }

        public static EmployeePositionEdit New()
        {
            return DataPortal.Create<EmployeePositionEdit>();
        }

        public static EmployeePositionEdit Get(Guid id) {
            return DataPortal.Fetch<EmployeePositionEdit>(id);
        }

        /// <summary>
        /// The data portal needs a parameterless constructor to create instances. Because it is
        /// public, callers can also use new directly, which skips the factory's create step that
        /// New goes through.
        /// </summary>
        public EmployeePositionEdit() 
        {
        }
    }
}
