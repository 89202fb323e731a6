/*
 * Editable role with an id, name, comment, type, disabled flag and a collection of permission
 * blocks. The static New and Get methods delegate to the data portal. The ObjectFactory attribute
 * routes those calls to the named SQL Server factory type rather than to methods on this class.
 * Every property goes through CSLA managed-property accessors, so setters run business rules and
 * mark the object changed.
 */
using System;
using Csla;
using Csla.Server;
using DrasaVex.Domain.Security.PermBlock.Edit;
using DrasaVex.Domain.Security.Role.Criteria;
using DrasaVex.Domain.Security.Enum;

namespace DrasaVex.Domain.Security.Role.Edit
{
    #region Using

    #endregion

    //Интерфейс элемента списка 
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Security.Role.Edit.RoleEditFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class RoleEdit :
        BusinessBase<RoleEdit>
    {
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
        public Guid Id
        {
            get { return GetProperty(IdProperty); }
            set { SetProperty(IdProperty, value); }
        }

        public static readonly PropertyInfo<string> NameProperty = RegisterProperty<string>(c => c.Name);
        public string Name
        {
            get { return GetProperty(NameProperty); }
            set { SetProperty(NameProperty, value); }
        }

        public static readonly PropertyInfo<string> CommentProperty = RegisterProperty<string>(c => c.Comment);
        public string Comment
        {
            get { return GetProperty(CommentProperty); }
            set { SetProperty(CommentProperty, value); }
        }

        public static readonly PropertyInfo<RoleType> TypeProperty = RegisterProperty<RoleType>(c => c.Type);
        public RoleType Type
        {
            get { return GetProperty(TypeProperty); }
            set { SetProperty(TypeProperty, value); }
        }

        public static readonly PropertyInfo<bool> DisabledProperty = RegisterProperty<bool>(c => c.Disabled);

        public bool Disabled
        {
            get { return GetProperty(DisabledProperty); }
            set { SetProperty(DisabledProperty, value); }
        }

        // Коллекция блоков разрешений, привязанных к роли
        public static readonly PropertyInfo<PermBlockEditList> RolePermBlocksProperty = RegisterProperty<PermBlockEditList>(c => c.RolePermBlocks);

        public PermBlockEditList RolePermBlocks
        {
            get { return GetProperty(RolePermBlocksProperty); }
            set { SetProperty(RolePermBlocksProperty, value); }
        }

        #region Constructor

        /// <summary>
        /// Starts each role with an empty permission block list, so RolePermBlocks is not null
        /// before the factory fills or replaces it.
        /// </summary>
        public RoleEdit()
        {
            RolePermBlocks = new PermBlockEditList();
        }

        #endregion

        #region Factory

        /// <summary>
        /// Passes the criteria to the factory's create step. The role type it carries is the only
        /// input this method supplies for building the new role.
        /// </summary>
        public static RoleEdit New(RoleCreateCriteria criteria)
        {
            return DataPortal.Create<RoleEdit>(criteria);
        }

        /// <summary>
        /// Fetches an existing role by its Guid through the same factory. What happens for an
        /// unknown id is decided there, not here.
        /// </summary>
        public static RoleEdit Get(Guid id)
        {
			return DataPortal.Fetch<RoleEdit>(id);
        }

        #endregion
    }
}
