/*
 * Holds one editable link record: a B2N Guid, an optional B2W integer code, a B2W object type and
 * a context string. Its values pass through CSLA's GetProperty and SetProperty, so each assignment
 * goes through CSLA's property authorization and rule checks and marks the object as changed. It
 * has no factory attribute or data methods of its own; the list type creates it as a child item.
 */
using System;
using System.Data.SqlClient;
using Csla;
using DrasaVex.Domain.B2WMasterImport.B2NImportLinkB2W.Command;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.B2WMasterImport.B2NImportLinkB2W.Edit
{
    [Serializable]
    public class B2NImportLinkEdit : BusinessBase<B2NImportLinkEdit>
    {
        #region Свойства

        public static readonly PropertyInfo<Guid> B2NIdProperty = RegisterProperty<Guid>(c => c.B2NId);
        /// <summary>
        /// Уникальный код объекта в B2Next
        /// </summary>
        public Guid B2NId
        {
            get { return GetProperty(B2NIdProperty); }
            set { SetProperty(B2NIdProperty, value); }
        }

        /// <summary>
        /// Nullable, so a link can be kept without a B2W code; AddElem passes its idW argument
        /// straight through.
        /// </summary>
        public static readonly PropertyInfo<int?> B2WIdProperty = RegisterProperty<int?>(c => c.B2WId);
        /// <summary>
        /// Код объекта в B2W
        /// </summary>
        public int? B2WId
        {
            get { return GetProperty(B2WIdProperty); }
            set { SetProperty(B2WIdProperty, value); }
        }
        
        public static readonly PropertyInfo<B2WObjectType> B2WObjectTypeProperty = RegisterProperty<B2WObjectType>(c => c.B2WObjectType);
        /// <summary>
        /// Тип объекта в B2W
        /// </summary>
        public B2WObjectType B2WObjectType
        {
            get { return GetProperty(B2WObjectTypeProperty); }
            set { SetProperty(B2WObjectTypeProperty, value); }
        }

        public static readonly PropertyInfo<string> B2ContextProperty = RegisterProperty<string>(c => c.B2Context);
        /// <summary>
        /// Контекст связи
        /// </summary>
        public string B2Context
        {
            get { return GetProperty(B2ContextProperty); }
            set { SetProperty(B2ContextProperty, value); }
        }
        #endregion
    }
}
