/*
 * Builds read-only lists of PFR subdocument info objects from a SQL Server database, which is
 * picked per call by the criteria's base name. One Fetch selects subdocuments by volume id and
 * copies their columns directly. The other joins subdocuments to volumes to filter by document id,
 * can narrow the result to listed subdocument ids, and adds a kind value read from the cell with
 * key 403. Both paths end in a LoadFromTable overload that unlocks the collection, fills it with
 * LoadProperty and locks it again; SubdocExt carries the combined row from the query to the
 * loader.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data;
using DrasaVex.Domain;
using DrasaVex.Server.Factory.Main.SqlServer.Util;
using DrasaVex.Domain.Pfr.PfrSubdoc.Info;
using DrasaVex.Domain.Pfr.PfrSubdoc.Criteria;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.SqlServer.Pfr.PfrSubdoc.Info
{
    /// <summary>
    /// Фабрика объектов БО типа "Информация о СЗВ(Объекта)". 
    /// </summary>
    public class PfrSubdocInfoListFactory : ObjectFactory
    {
        /// <summary>
        /// Инициализация коллекции параметров объектов БО типа "Информация о СЗВ(Объекта)" согласно проверяемыми условиямв БД. 
        /// </summary>
        /// <param name="criteria">Критерий выбора объектов БО типа "Информация о СЗВ(Объекта)" 
        /// по идентификатору тома и имени базы</param>
        [RunLocal]
        public PfrSubdocInfoList Fetch(PfrSubdocCriteria criteria)
        {
            List<B2NPfrSubdoc> list;
            string innerConnectionString = ServerUtils.GetConnectionString(criteria.BaseName);
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager(innerConnectionString))
            {
                // ToList runs the query inside the using block, while the managed context is still
                // open, so the rows are loaded before the context is released.
                list = ctx.DbContext.B2NPfrSubdoc.Where(w => w.VolumeId == criteria.VolumeId).ToList();
            }
            // This overload copies rows in the order the database returns them and does not fill
            // Kind, Inn, Snils or BirthDate.
            return LoadFromTable(list);
        }

        /// <summary>
        /// Инициализация коллекции параметров объектов БО типа "Информация о СЗВ(Объекта)" согласно проверяемыми условиямв БД. 
        /// </summary>
        /// <param name="criteria">Критерий выбора объектов БО типа "Информация о СЗВ(Объекта)" 
        /// по идентификатору документа и имени базы</param>
        [RunLocal]
        public PfrSubdocInfoList Fetch(DocPfrSubdocCriteria criteria)
        {
            List<B2NPfrSubdoc> list;
            List<SubdocExt> subdoclst;

            string innerConnectionString = ServerUtils.GetConnectionString(criteria.BaseName);
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager(innerConnectionString))
            {               

                // A null id list is treated as empty, and an empty list turns the id filter off,
                // so every subdocument in the document's volumes is returned.
                var listsubdoc = criteria.ListSubdocumentId ?? new List<long>();

                // The join on VolumeId is what ties subdocuments to a document, because the
                // document id is stored only on the volume. The Any over the local id list is
                // translated by Entity Framework into a membership test in SQL.
                var tmp = 
                    from s in ctx.DbContext.B2NPfrSubdoc
                    join v in ctx.DbContext.B2NPfrVolume on s.VolumeId equals v.Id 
                    where v.DocId == criteria.DocumentId 
                    where listsubdoc.Count == 0 
                         || listsubdoc.Any(a => a.Equals(s.Id))
                    select s;

                list = tmp.ToList();

                // This projection runs in memory over the loaded list, but each cell query is
                // still an Entity Framework query against the open context. It has to finish,
                // which ToList ensures, before the using block ends.
                subdoclst = (from s in list
                    select
                        new
                        {
                            // Each subdocument is paired with a deferred query for its cells with
                            // key 403. KindValue takes the Value of the first such cell, or "0"
                            // when there is none.
                            s = s,
                            cell = ctx.DbContext.B2NPfrCell.Where(f => f.Key == 403 && f.SubdocId == s.Id)
                        }).Select(
                            l =>
                                new SubdocExt()
                                {
                                    Id = l.s.Id,
                                    VolumeId = l.s.VolumeId,
                                    PfrPersonId = l.s.PfrPersonId,
                                    SubdocType = l.s.SubdocType,
                                    CorrType = l.s.Corrtype,
                                    Data1 = l.s.Data1,
                                    Data2 = l.s.Data2,
                                    Data3 = l.s.Data3,
                                    Name = l.s.Name,
                                    Patronymic = l.s.Patronymic,
                                    SurName = l.s.Surname,
                                    RepYear = l.s.Repyear,
                                    RepMonth = l.s.Repmonth,
                                    Num = l.s.Num,
                                    KindValue = (l.cell.FirstOrDefault(f => f.SubdocId == l.s.Id) == null ? "0" : l.cell.FirstOrDefault(f => f.SubdocId == l.s.Id).Value),
                                    Inn = l.s.Inn,
                                    Snils = l.s.Snils,
                                    BirthDate = l.s.Birthdate
                                }).ToList();
            }

            // The SubdocExt overload is used here because it is the one that sorts the rows and
            // loads the Kind property.
            return LoadFromTable(subdoclst);
        }

        #region Служебные методы
        /// <summary>
        /// Fills a new collection from the combined rows. It sorts them first, so the output order
        /// does not depend on the query.
        /// </summary>
        private PfrSubdocInfoList LoadFromTable(List<SubdocExt> list)
        {
            var tmpCol = new PfrSubdocInfoList();

            // The collection is unlocked first because adding items is rejected while it is
            // read-only.
            SetIsReadOnly(tmpCol, false);

            // OrderBy is stable, so sorting by SurName and then by KindValue leaves KindValue as
            // the main key, with surname order kept inside each kind. For example, (B,"1"),
            // (A,"1"), (C,"0") becomes C, A, B. Kinds compare as strings, not numbers.
            list = list.OrderBy(o => o.SurName).OrderBy(o => o.KindValue).ToList();

            foreach (var column in list)
            {
                PfrSubdocInfo tmpL = new PfrSubdocInfo();
                LoadProperty(tmpL, PfrSubdocInfo.IdProperty, column.Id);
                LoadProperty(tmpL, PfrSubdocInfo.VolumeIdProperty, column.VolumeId);
                LoadProperty(tmpL, PfrSubdocInfo.PfrPersonIdProperty, column.PfrPersonId);
                LoadProperty(tmpL, PfrSubdocInfo.SubdocTypeProperty, column.SubdocType);
                LoadProperty(tmpL, PfrSubdocInfo.CorrTypeProperty, column.CorrType);
                LoadProperty(tmpL, PfrSubdocInfo.Data1Property, column.Data1);
                LoadProperty(tmpL, PfrSubdocInfo.Data2Property, column.Data2);
                LoadProperty(tmpL, PfrSubdocInfo.Data3Property, column.Data3);
                LoadProperty(tmpL, PfrSubdocInfo.NameProperty, column.Name);
                LoadProperty(tmpL, PfrSubdocInfo.PatronymicProperty, column.Patronymic);
                LoadProperty(tmpL, PfrSubdocInfo.SurNameProperty, column.SurName);
                LoadProperty(tmpL, PfrSubdocInfo.RepYearProperty, column.RepYear);
                LoadProperty(tmpL, PfrSubdocInfo.RepMonthProperty, column.RepMonth);
                LoadProperty(tmpL, PfrSubdocInfo.NumProperty, column.Num);
                // Kind is loaded only on this path, because the plain subdocument row has no kind
                // value.
                LoadProperty(tmpL, PfrSubdocInfo.KindProperty, column.KindValue);
                LoadProperty(tmpL, PfrSubdocInfo.InnProperty, column.Inn);
                LoadProperty(tmpL, PfrSubdocInfo.SnilsProperty, column.Snils);
                LoadProperty(tmpL, PfrSubdocInfo.BirthDateProperty, column.BirthDate);

                tmpCol.Add(tmpL);
            }

            // The collection is locked again, so callers get a list that cannot be changed.
            SetIsReadOnly(tmpCol, true);
            return tmpCol;
        }

        /// <summary>
        /// Copies the plain subdocument rows field by field, keeping the database order.
        /// </summary>
        private PfrSubdocInfoList LoadFromTable(List<B2NPfrSubdoc> list)
        {
            var tmpCol = new PfrSubdocInfoList();

            SetIsReadOnly(tmpCol, false);
            foreach (var column in list)
            {
                PfrSubdocInfo tmpL = new PfrSubdocInfo();
                LoadProperty(tmpL, PfrSubdocInfo.IdProperty, column.Id);
                LoadProperty(tmpL, PfrSubdocInfo.VolumeIdProperty, column.VolumeId);
                LoadProperty(tmpL, PfrSubdocInfo.PfrPersonIdProperty, column.PfrPersonId);
                LoadProperty(tmpL, PfrSubdocInfo.SubdocTypeProperty, column.SubdocType);
                LoadProperty(tmpL, PfrSubdocInfo.CorrTypeProperty, column.Corrtype);
                LoadProperty(tmpL, PfrSubdocInfo.Data1Property, column.Data1);
                LoadProperty(tmpL, PfrSubdocInfo.Data2Property, column.Data2);
                LoadProperty(tmpL, PfrSubdocInfo.Data3Property, column.Data3);
                LoadProperty(tmpL, PfrSubdocInfo.NameProperty, column.Name);
                LoadProperty(tmpL, PfrSubdocInfo.PatronymicProperty, column.Patronymic);
                LoadProperty(tmpL, PfrSubdocInfo.SurNameProperty, column.Surname);
                LoadProperty(tmpL, PfrSubdocInfo.RepYearProperty, column.Repyear);
                LoadProperty(tmpL, PfrSubdocInfo.RepMonthProperty, column.Repmonth);
                LoadProperty(tmpL, PfrSubdocInfo.NumProperty, column.Num);

                tmpCol.Add(tmpL);
            }

            SetIsReadOnly(tmpCol, true);
            return tmpCol;
        }

        #endregion
    }


    /// <summary>
    /// An in-memory row that holds a subdocument's columns together with its kind value, filled
    /// only by the document-based Fetch.
    /// </summary>
    public class SubdocExt 
    {
        public long Id { get; set; }
        public int VolumeId { get; set; }
        public Guid? PfrPersonId { get; set; }
        public Int16 SubdocType { get; set; }
        public Byte? CorrType { get; set; }
        public string Data1 { get; set; }
        public string Data2 { get; set; }
        public string Data3 { get; set; }
        public string Name { get; set; }
        public string Patronymic { get; set; }
        public string SurName { get; set; }
        public Int16? RepYear { get; set; }
        public Byte? RepMonth { get; set; }
        public int? Num { get; set; }
        /// <summary>
        /// Holds the Value of the cell with key 403, or "0" when the subdocument has no such cell.
        /// </summary>
        public string KindValue { get; set; }
        public string Inn { get; set; }
        public DateTime? BirthDate { get; set; }
        public string Snils { get; set; }
    }
}
