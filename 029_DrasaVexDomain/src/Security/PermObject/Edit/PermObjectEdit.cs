/*
 * Editable link record that ties an object, by ObjectId, to a permission block, by PermBlockId,
 * under its own Id. The three Guid values sit in CSLA registered storage and are accessed through
 * GetProperty and SetProperty. Persistence runs through CSLA's data portal to the factory named in
 * the ObjectFactory attribute.
 */
using System;
using Csla;
using Csla.Serialization;
using Csla.Server;

namespace DrasaVex.Domain.Security.PermObject.Edit
{
    /// <summary>
    /// No validation rules are declared here, so an empty Guid is accepted for any of the three
    /// ids.
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Security.PermObject.Edit.PermObjectEditFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class PermObjectEdit : BusinessBase<PermObjectEdit>
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);

        /// <summary>
        /// Идентификатор
        /// </summary>
        public Guid Id
        {
            get { return GetProperty(IdProperty); }
            set { SetProperty(IdProperty, value); }
        }

        /// <summary>
        /// Идентификатор объекта
        /// </summary>
        public static readonly PropertyInfo<Guid> ObjectIdProperty = RegisterProperty<Guid>(c => c.ObjectId);

        /// <summary>
        /// Идентификатор объекта
        /// </summary>
        public Guid ObjectId
        {
            get { return GetProperty(ObjectIdProperty); }
            set { SetProperty(ObjectIdProperty, value); }
        }

        /// <summary>
        /// Идентификатор блока разрешений
        /// </summary>
        public static readonly PropertyInfo<Guid> PermBlockIdProperty = RegisterProperty<Guid>(c => c.PermBlockId);

        /// <summary>
        /// Идентификатор блока разрешений
        /// </summary>
        public Guid PermBlockId
        {
            get { return GetProperty(PermBlockIdProperty); }
            set { SetProperty(PermBlockIdProperty, value); }
        }
    }
}
