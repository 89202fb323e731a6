/*
 * Describes one document type as a read-only CSLA object whose nine registered values are exposed
 * only through getters. There are two ways to get an instance. CreateInfo builds it in memory and
 * loads each value directly. GetDocTypeInfo asks the CSLA data portal to fetch it by identifier,
 * and the ObjectFactory attribute routes that request to the named server-side factory type.
 * Because there are no setters, values cannot change through the public members after either path.
 */
using System;
using Csla;
using Csla.Serialization;
using Csla.Core;
using System.Linq.Expressions;
using DrasaVex.Domain.Enums;


namespace DrasaVex.Domain.DocType.Info
{
    /// <summary>
    /// Информация об типе документа
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.DocType.Info.DocTypeInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class DocTypeInfo : ReadOnlyBase<DocTypeInfo>
    {
        #region Методы

        #region Factory Methods

        /// <summary>
        /// Создание экземпляра по значениям свойств. Используйте фабрику для создания экземпляра.
        /// </summary>
        /// <param name="id">ИД типа документа</param>
        /// <returns>Экземпляр класса DocTypeInfo</returns>
        public static DocTypeInfo CreateInfo(Guid? id, string TypeName, string Description, string RegularName,
            string KND, int OrderNum, bool IsAccumulable, DocumentUnit scaleIndex, DocTypeGroupNoEnum docTypeGroup)
        {
            // ReadOnlyBase has no SetProperty, so LoadProperty is how values are placed into the
            // field manager here; it skips authorization and rule checks.
            DocTypeInfo result = new DocTypeInfo();
            result.LoadProperty(propId, id);
            result.LoadProperty(propTypeName, TypeName);
            result.LoadProperty(propDescription, Description);
            result.LoadProperty(propRegularName, RegularName);
            result.LoadProperty(propKND, KND);
            result.LoadProperty(OrderNumProperty, OrderNum);
            result.LoadProperty(propIsAccumulable, IsAccumulable);
            // The scaleIndex argument is stored as UnitDefault; the parameter and property names
            // differ.
            result.LoadProperty(propUnitDefault, scaleIndex);
            result.LoadProperty(DocTypeGroupNoProperty, docTypeGroup);
            return result;
        }
        #endregion

        #region Загрузка по ИД

        public static DocTypeInfo GetDocTypeInfo(Guid aID)
        {
            // With the ObjectFactory attribute, the data portal calls a fetch on the named factory
            // type, not a DataPortal_Fetch on this class. The non-nullable Guid is passed as the
            // criteria.
            return DataPortal.Fetch<DocTypeInfo>(aID);
        }

        #endregion

        #endregion

        #region Свойства

        #region Makers
        /// <summary>
        /// Each static PropertyInfo, registered from the lambda's property name, is the key that
        /// CreateInfo's LoadProperty calls and the getters' GetProperty calls share.
        /// </summary>
        public static readonly PropertyInfo<Guid?> propId =
            RegisterProperty<Guid?>(c => c.Id);
        /// <summary>
        /// Nullable, since CreateInfo accepts and stores a null id as given.
        /// </summary>
        public Guid? Id
        {
            // GetProperty applies CSLA read-authorization, returning the type's default when
            // reading is not allowed.
            get { return GetProperty(propId); }
        }

        public static readonly PropertyInfo<String> propTypeName =
            RegisterProperty<String>(c => c.TypeName);
        public String TypeName
        {
            get { return GetProperty(propTypeName); }
        }

        public static readonly PropertyInfo<String> propDescription =
            RegisterProperty<String>(c => c.Description);
        public String Description
        {
            get { return GetProperty(propDescription); }
        }

        public static readonly PropertyInfo<String> propRegularName =
            RegisterProperty<String>(c => c.RegularName);
        public String RegularName
        {
            get { return GetProperty(propRegularName); }
        }

        public static readonly PropertyInfo<String> propKND =
            RegisterProperty<String>(c => c.KND);
        public String KND
        {
            get { return GetProperty(propKND); }
        }

        public static readonly PropertyInfo<int> OrderNumProperty =
            RegisterProperty<int>(c => c.OrderNum);
        public int OrderNum
        {
            get { return GetProperty(OrderNumProperty); }
        }

        public static readonly PropertyInfo<bool> propIsAccumulable =
            RegisterProperty<bool>(c => c.IsAccumulable);
        public bool IsAccumulable
        {
            get { return GetProperty(propIsAccumulable); }
        }

        public static readonly PropertyInfo<DocumentUnit> propUnitDefault =
            RegisterProperty<DocumentUnit>(c => c.UnitDefault);
        public DocumentUnit UnitDefault
        {
            get { return GetProperty(propUnitDefault); }
        }

        public static readonly PropertyInfo<DocTypeGroupNoEnum> DocTypeGroupNoProperty =
RegisterProperty<DocTypeGroupNoEnum>(x => x.DocTypeGroupNo);
        public DocTypeGroupNoEnum DocTypeGroupNo
        {
            // ReadProperty returns the stored value without the read-authorization check that the
            // other getters go through.
            get { return ReadProperty(DocTypeGroupNoProperty); }
        }

        #endregion
        #endregion
    }
}
