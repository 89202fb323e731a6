/*
 * Returns a read-only summary list of all persons whose employer taxpayer id equals the given id,
 * reading through the manager from ServerUtils.GetDbManager rather than a named base.
 */
using System;
using Csla;
using DrasaVex.Domain.PfrPerson.Info;
using Csla.Server;
using DrasaVex.Server.Factory.Main.SqlServer.Util;
using System.Collections.Generic;
using Csla.Data.EF6;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.SqlServer.PfrPerson.Info
{
    /// <summary>
    /// Класс фабрики по созданию списка ФЛ
    /// </summary>
    public class PfrPersonsListFactory : ObjectFactory
    {
        /// <summary>
        /// Получить список ФЛ
        /// </summary>
        /// <param name="aTaxpayerID"></param>
        public PfrPersonsList Fetch(Guid aTaxpayerID)
        {
            List<B2NPfrPersons> regular;

            using (DbContextManager<B2SqlDbContext> ctx = ServerUtils.GetDbManager())
            {
                // No ordering is applied, so items follow the order the database returns, and an
                // id with no persons gives an empty list.
                regular = ctx.DbContext.B2NPfrPersons.Where(p => p.EmployerTpId == aTaxpayerID).ToList();
            }

            // Only summary fields are copied; addresses, the certificate and other person data are
            // not loaded here.
            List<PfrPersonsListItem> items = new List<PfrPersonsListItem>();

            foreach (B2NPfrPersons person in regular)
            {
                PfrPersonsListItem foundpers = new PfrPersonsListItem();

                foundpers.ID = person.Id;
                foundpers.Surname = person.Surname;
                foundpers.Name = person.Name;
                foundpers.Patronymic = person.Patronymic;
                foundpers.Snils = person.Snils;
                foundpers.Inn = person.Inn;
                foundpers.TabNumber = person.TabNumber;
                foundpers.DismissDate = person.DismissDate;

                items.Add(foundpers);
            }

            var list = new PfrPersonsList();
            // The list is writable only while its items property is loaded, and then it is locked.
            SetIsReadOnly(list, false);
            LoadProperty(list, PfrPersonsList.ItemsProperty, items);
            SetIsReadOnly(list, true);

            return list;
        }
    }
}
