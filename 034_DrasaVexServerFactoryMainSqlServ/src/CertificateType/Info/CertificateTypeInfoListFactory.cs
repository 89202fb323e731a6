/*
 * Reads every certificate type in one group, highest OrderNum first, and returns them as a
 * read-only CertificateTypeInfoList of filled CertificateTypeInfo items.
 */
namespace DrasaVex.Server.Factory.Main.SqlServer.CertificateType.Info
{
    using System.Collections.Generic;
    using System.Linq;
    using Csla.Data.EF6;
    using Csla.Server;
    using Domain.CertificateType.Info;

    /// <summary>
    /// Класс-фабрика для CertificateTypeInfoList
    /// </summary>
    public class CertificateTypeInfoListFactory : ObjectFactory
    {
        /// <summary>
        /// Fetch по коду группы типов
        /// </summary>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public CertificateTypeInfoList Fetch(int groupId)
        {
            CertificateTypeInfoList tmpList = new CertificateTypeInfoList();
            // The list is made writable so Add works, and it is locked again after filling.
            SetIsReadOnly(tmpList, false);
            List<B2NCertificateType> tmpDTOList;

            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // ToList runs the query while the context is open. Rows come in descending
                // OrderNum, so OrderNum 1, 3, 2 comes back as 3, 2, 1. A group with no types gives
                // an empty list.
                tmpDTOList = ctx.DbContext.B2NCertificateType.Where(ct => ct.GroupId == groupId).OrderByDescending(ct => ct.OrderNum).ToList();
            }

            CertificateTypeInfo tmpInf;
            foreach (B2NCertificateType tmpDTO in tmpDTOList)
            {
                tmpInf = new CertificateTypeInfo();

                LoadProperty(tmpInf, CertificateTypeInfo.IdProperty, tmpDTO.Id);
                LoadProperty(tmpInf, CertificateTypeInfo.CodeProperty, tmpDTO.Code);
                LoadProperty(tmpInf, CertificateTypeInfo.NameProperty, tmpDTO.Name);
                LoadProperty(tmpInf, CertificateTypeInfo.AbbrevNameProperty, tmpDTO.AbbrevName);

                tmpList.Add(tmpInf);
            }
            // The list is read-only again before it is returned, so callers cannot add or remove
            // items.
            SetIsReadOnly(tmpList, true);

            return tmpList;
        }
    }
}
