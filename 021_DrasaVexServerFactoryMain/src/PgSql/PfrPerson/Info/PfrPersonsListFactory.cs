/*
 * Lists every person recorded under one employer taxpayer id, using the default database manager.
 * Fetch reads all matching rows and copies the name, SNILS, INN, tab number and dismissal date of
 * each into a plain list item. It then loads those items into a PfrPersonsList, which is unlocked
 * only while they are set. No matches give an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Csla;
using DrasaVex.Domain.PfrPerson.Info;
using DrasaVex.Server.Factory.Main.PgSql.Util;
using DrasaVex.Server.Factory.Main.PgSqlServer;

using Csla.Server;


namespace DrasaVex.Server.Factory.Main.PgSql.PfrPerson.Info
{
    public class PfrPersonsListFactory : ObjectFactory
    {
        public PfrPersonsList Fetch(Guid aTaxpayerID)
        {
            List<B2NPfrPersons> res;

            // No base name is taken here, so the rows always come from the connection the
            // parameterless manager supplies.
            using (var ctx = ServerUtils.GetDbManager())
            {   
                res = ctx.DbContext.B2NPfrPersons
                    .Where(p => p.EmployerTpId == aTaxpayerID)
                    .ToList()
                    ;
            }

            // Plain items are built here, and only this small set of columns is carried into the
            // list.
            var dtoList = new List<PfrPersonsListItem>();
            foreach (B2NPfrPersons el in res)
            {
                var dto = new PfrPersonsListItem();

                dto.ID = el.Id;
                dto.Surname = el.Surname;
                dto.Name = el.Name;
                dto.Patronymic = el.Patronymic;

                dto.Snils = el.Snils;
                dto.Inn = el.Inn;
                dto.TabNumber = el.TabNumber;
                dto.DismissDate = el.DismissDate;

                dtoList.Add(dto);
            }
            
            var lst = new PfrPersonsList();
            // The list is read-only to callers; it is opened just for this load and closed before
            // it is returned.
            SetIsReadOnly(lst, false);
            LoadProperty(lst, PfrPersonsList.ItemsProperty, dtoList);
            SetIsReadOnly(lst, true);
            return lst;
        
        }

    }
}
