using System;
using Csla;
using Csla.Serialization;
using Csla.Core;
using Csla.Serialization.Mobile;


namespace DrasaVex.Domain.DocType.Info
{
    /// <summary>
    /// Список информации о типах документов
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.DocType.Info.DocTypeInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class DocTypeInfoList : ReadOnlyListBase<DocTypeInfoList, DocTypeInfo>
    
    {
        #region Методы

        /// <summary>
        /// Получить список для ИД-ков
        /// </summary>
        /// <param name="id">ИД для выборки</param>
        /// <returns>Список типов документов</returns>
        public static DocTypeInfoList GetList(Guid? id)
        {
            // A nullable id is passed as the criteria, so the factory receives either a Guid or
            // null. How null is handled is up to DocTypeInfoListFactory.
            return DataPortal.Fetch<DocTypeInfoList>(id);
        }

        #endregion

    }
}
