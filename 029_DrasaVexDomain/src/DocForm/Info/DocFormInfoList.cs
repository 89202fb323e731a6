using System;

using Csla;
using Csla.Serialization;
using Csla.Server;

using DrasaVex.Domain.DocForm.Criteria;

namespace DrasaVex.Domain.DocForm.Info
{
    /// <summary>
    /// Список типов документов. 
    /// </summary>
    [Serializable]
    [ObjectFactory(@"DrasaVex.Server.Factory.Main.SqlServer.DocForm.Info.DocFormInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class DocFormInfoList : Csla.ReadOnlyListBase<DocFormInfoList, DocFormInfo>
    {
        #region Factory Methods

        /// <summary>
        /// Получить список объектов информации о типах документов, на вход принимает идентификатор Id
        /// <see cref="DocFormInfo"/>.
        /// </summary>
        /// <param name="formId">Код записи.</param>
        /// <returns>Список типов документов <see cref="DocFormInfoList"/></returns>
        public static DocFormInfoList GetList(Guid? formId)
        {
            // A null formId is passed to the data portal unchanged; how it is handled is up to the
            // server factory.
            return DataPortal.Fetch<DocFormInfoList>(formId);
        }

        /// <summary>
        /// Получить список объектов информации о типах документов, на вход принимает код типа документа и первый год дерева.
        /// <see cref="DocFormInfo"/>.
        /// </summary>
        /// <param name="docTypeId">Код типа документа.</param>
        /// <param name="firstYearInTree">Первый год в дереве документов.</param>
        /// <returns>Список типов документов <see cref="DocFormInfoList"/></returns>
        public static DocFormInfoList GetHistoryForDocType(Guid docTypeId, int firstYearInTree)
        {
            // firstYearInTree travels with the type id in the criteria, so the server can cut the
            // history off by that year.
            return DataPortal.Fetch<DocFormInfoList>(new DocFormHistoryCriteria(docTypeId, firstYearInTree));
        }

        #endregion
    }
}
