/*
 * Builds read-only PfrSubdocInfoList collections from PostgreSQL rows read through an EF6 context
 * obtained from Csla's DbContextManager. One Fetch selects the subdocuments of a volume and maps
 * them as they are. The other selects the subdocuments of a document through a join on volumes,
 * optionally narrowed to given ids. It then adds to each row a cell value stored under key 403 and
 * sorts the rows before mapping them. Both paths resolve a connection string from the criteria's
 * base name and materialize rows inside the context scope. Each then passes the list to a
 * LoadFromTable overload, which unlocks the collection, fills the items and locks it again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Server;
using DrasaVex.Domain.Pfr.PfrSubdoc.Criteria;
using DrasaVex.Domain.Pfr.PfrSubdoc.Info;
using DrasaVex.Server.Factory.Main.PgSql.Util;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.PgSql.Pfr.PfrSubdoc.Info
{
    public class PfrSubdocInfoListFactory : ObjectFactory
    {
        /// <summary>
        /// RunLocal keeps this data portal call in the calling process instead of routing it to a
        /// remote server.
        /// </summary>
        [RunLocal]
        public PfrSubdocInfoList Fetch(PfrSubdocCriteria criteria)
        {
            List<B2NPfrSubdoc> list;

            string connectionString = ServerUtils.GetConnectionString(criteria.BaseName);
            
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager(connectionString))
            {
                // ToList runs the query while the context is still open; a deferred query would
                // otherwise execute after the manager is disposed.
                list = ctx.DbContext.B2NPfrSubdoc.Where(w => w.VolumeId == criteria.VolumeId).ToList();
            }
            // Results keep database order, and the Kind property stays unset on this path.
            return LoadFromTable(list);
        }

        [RunLocal]
        public PfrSubdocInfoList Fetch(DocPfrSubdocCriteria criteria)
        {

            List<B2NPfrSubdoc> list;
            List<SubdocExt> large;

            string connectionString = ServerUtils.GetConnectionString(criteria.BaseName);
            
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager(connectionString))
            {
                // A null id list counts as empty, which disables the id filter: with null, every
                // subdocument of the document is returned, while {5, 7} keeps only those two ids.
                var listsubdoc = criteria.ListSubdocumentId ?? new List<long>();
                var sublist = from s in ctx.DbContext.B2NPfrSubdoc
                           join v in ctx.DbContext.B2NPfrVolume on s.VolumeId equals v.Id
                           where v.DocId == criteria.DocumentId
                           where listsubdoc.Count == 0 || listsubdoc.Any(a=> a.Equals(s.Id))
                           select s;


                list = sublist.ToList();

                // This is LINQ to objects over the fetched list, but cell is still a query against
                // the context, so each subdocument issues its own cell lookups, and the block must
                // stay inside the using. A subdocument with no key-403 cell gets KindValue "0".
                large = (from s in list
                         let cell = ctx.DbContext.B2NPfrCell.Where(c => c.Key == 403 && c.SubdocId == s.Id)
                         select new SubdocExt()
                      {
                          // CorrType and RepMonth go through Convert.ToByte, so a stored value
                          // above 255 throws OverflowException and aborts the whole fetch.
                          // VolumeId is cast to int.
                          Id = s.Id,
                          VolumeId = (int)s.VolumeId,
                          PfrPersonId = s.PfrPersonId,
                          SubdocType = s.SubdocType,
                          CorrType = new byte?(Convert.ToByte(s.Corrtype)),
                          Data1 = s.Data1,
                          Data2 = s.Data2,
                          Data3 = s.Data3,
                          Name = s.Name,
                          Patronymic = s.Patronymic,
                          SurName = s.Surname,
                          RepYear = s.Repyear,
                          RepMonth = new byte?(Convert.ToByte(s.Repmonth)),
                          Num = s.Num,
                          KindValue = cell.FirstOrDefault(f => f.SubdocId == s.Id) == null ? "0" : cell.FirstOrDefault(f => f.SubdocId == s.Id).Value,
                          Inn = s.Inn,
                          Snils = s.Snils,
                          BirthDate = s.Birthdate
                      }).ToList();
            }

            return LoadFromTable(large);
        }

        private PfrSubdocInfoList LoadFromTable(List<SubdocExt> list)
        {

            var infoList = new PfrSubdocInfoList();
            // The list is read-only by default, so it is unlocked for the Add calls and relocked
            // before it is returned.
            SetIsReadOnly(infoList, false);

            // Sorting is by surname, then by KindValue as a string, not as a number, so "10" sorts
            // before "9".
            list = list.OrderBy(o => o.SurName).ThenBy(o => o.KindValue).ToList();
            foreach (var item in list)
            {
                var infoItem = new PfrSubdocInfo();


                // LoadProperty sets values without running business rules or marking the object
                // changed, so freshly fetched items are not flagged as edited.
                LoadProperty(infoItem, PfrSubdocInfo.IdProperty, item.Id);
                LoadProperty(infoItem, PfrSubdocInfo.VolumeIdProperty, item.VolumeId);
                LoadProperty(infoItem, PfrSubdocInfo.PfrPersonIdProperty, item.PfrPersonId);
                LoadProperty(infoItem, PfrSubdocInfo.SubdocTypeProperty, item.SubdocType);
                LoadProperty(infoItem, PfrSubdocInfo.CorrTypeProperty, item.CorrType);
                LoadProperty(infoItem, PfrSubdocInfo.Data1Property, item.Data1);
                LoadProperty(infoItem, PfrSubdocInfo.Data2Property, item.Data2);
                LoadProperty(infoItem, PfrSubdocInfo.Data3Property, item.Data3);
                LoadProperty(infoItem, PfrSubdocInfo.NameProperty, item.Name);
                LoadProperty(infoItem, PfrSubdocInfo.PatronymicProperty, item.Patronymic);
                LoadProperty(infoItem, PfrSubdocInfo.SurNameProperty, item.SurName);
                LoadProperty(infoItem, PfrSubdocInfo.RepYearProperty, item.RepYear);
                LoadProperty(infoItem, PfrSubdocInfo.RepMonthProperty, item.RepMonth);
                LoadProperty(infoItem, PfrSubdocInfo.NumProperty, item.Num);
                LoadProperty(infoItem, PfrSubdocInfo.KindProperty, item.KindValue);
                LoadProperty(infoItem, PfrSubdocInfo.InnProperty, item.Inn);
                LoadProperty(infoItem, PfrSubdocInfo.SnilsProperty, item.Snils);
                LoadProperty(infoItem, PfrSubdocInfo.BirthDateProperty, item.BirthDate);
                infoList.Add(infoItem);
            }
            SetIsReadOnly(infoList, true);

            return infoList;
        }
        /// <summary>
        /// Handles the volume path: the entity's fields are copied as stored, with no byte
        /// conversion, no Kind value and no sorting.
        /// </summary>
        private PfrSubdocInfoList LoadFromTable(List<B2NPfrSubdoc> list)
        {

            var infoList = new PfrSubdocInfoList();
            SetIsReadOnly(infoList, false);
            foreach (var item in list)
            {
                var infoItem = new PfrSubdocInfo();

                LoadProperty(infoItem, PfrSubdocInfo.IdProperty, item.Id);
                LoadProperty(infoItem, PfrSubdocInfo.VolumeIdProperty, item.VolumeId);
                LoadProperty(infoItem, PfrSubdocInfo.PfrPersonIdProperty, item.PfrPersonId);
                LoadProperty(infoItem, PfrSubdocInfo.SubdocTypeProperty, item.SubdocType);
                LoadProperty(infoItem, PfrSubdocInfo.CorrTypeProperty, item.Corrtype);
                LoadProperty(infoItem, PfrSubdocInfo.Data1Property, item.Data1);
                LoadProperty(infoItem, PfrSubdocInfo.Data2Property, item.Data2);
                LoadProperty(infoItem, PfrSubdocInfo.Data3Property, item.Data3);
                LoadProperty(infoItem, PfrSubdocInfo.NameProperty, item.Name);
                LoadProperty(infoItem, PfrSubdocInfo.PatronymicProperty, item.Patronymic);
                LoadProperty(infoItem, PfrSubdocInfo.SurNameProperty, item.Surname);
                LoadProperty(infoItem, PfrSubdocInfo.RepYearProperty, item.Repyear);
                LoadProperty(infoItem, PfrSubdocInfo.RepMonthProperty, item.Repmonth);
                LoadProperty(infoItem, PfrSubdocInfo.NumProperty, item.Num);

                infoList.Add(infoItem);
            }
            SetIsReadOnly(infoList, true);

            return infoList;
        }
    }
}
