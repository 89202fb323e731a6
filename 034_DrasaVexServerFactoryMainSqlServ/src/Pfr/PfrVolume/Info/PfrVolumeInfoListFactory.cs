using Csla;
using Csla.Data.EF6;
using DrasaVex.Domain.Pfr.PfrVolume.Criteria;
using DrasaVex.Domain.Pfr.PfrVolume.Info;
using DrasaVex.Server.Factory.Main.SqlServer.Util;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.SqlServer.Pfr.PfrVolume.Info
{
    /// <summary>
    /// Фабрика объектов БО типа "Информация о tome СЗВ". 
    /// </summary>
    public class PfrVolumeInfoListFactory : Csla.Server.ObjectFactory
    {
        /// <summary>
        /// Инициализация коллекции параметров объектов БО типа "Информация o tome СЗВ" согласно проверяемыми условиямв БД. 
        /// </summary>
        /// <param name="criteria">Критерий выбора объектов БО типа "Информация о tome СЗВ" 
        /// по идентификатору документа и имени базы</param>
        [RunLocal]
        public PfrVolumeInfoList Fetch(PfrVolumeCriteria criteria)
        {
            // The list is read-only by default and is opened only while it is filled.
            PfrVolumeInfoList tmpCol = new PfrVolumeInfoList();

            SetIsReadOnly(tmpCol, false);

            List<B2NPfrVolume> list;

            string innerConnectionString = ServerUtils.GetConnectionString(criteria.BaseName);
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager(innerConnectionString))
            {
                // Only volumes of the given document are loaded. An unknown DocumentId gives an
                // empty list.
                list = ctx.DbContext.B2NPfrVolume.Where(w => w.DocId == criteria.DocumentId).ToList();
            }

            // Volumes are added in the order the database returns them.
            foreach (var column in list)
            {
                PfrVolumeInfo tmpL = new PfrVolumeInfo();
                LoadProperty(tmpL, PfrVolumeInfo.IdProperty, column.Id);
                LoadProperty(tmpL, PfrVolumeInfo.DocIdProperty, column.DocId);
                LoadProperty(tmpL, PfrVolumeInfo.CodeProperty, column.Code);

                tmpCol.Add(tmpL);
            }
            SetIsReadOnly(tmpCol, true);
            return tmpCol;
        }
    }
}
