/*
 * Maps a currency table row into an NsiCurrencyInfo, either by looking it up by Id through the EF6
 * context or from an entity the caller already holds. Both overloads share LoadFromDto, so a
 * missing row or a null entity yields null instead of an object.
 */
using Csla;
using Csla.Server;
using System.Data.SqlClient;
using Csla.Data.EF6;
using DrasaVex.Domain.NsiCurrency.Info;
using System;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.SqlServer.NsiCurrency.Info
{
    public class NsiCurrencyInfoFactory : ObjectFactory
    {
        [RunLocal()]
        public NsiCurrencyInfo Fetch(int aID)
        {
            B2NNsiCurrency entity = null;

            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                entity = ctx.DbContext.B2NNsiCurrency.FirstOrDefault(a => a.Id == aID);
            }

            return LoadFromDto(entity);
        }

        /// <summary>
        /// Lets a caller that already holds the entity build the info object without another
        /// database query.
        /// </summary>
        [RunLocal()]
        public NsiCurrencyInfo Fetch(B2NNsiCurrency aDto)
        {
            B2NNsiCurrency entity = aDto;

            return LoadFromDto(entity);
        }

        private NsiCurrencyInfo LoadFromDto(B2NNsiCurrency aDto)
        {
            if (aDto == null)
            {
                return null;
            }

            var root = new NsiCurrencyInfo();

            LoadProperty<int>(root, NsiCurrencyInfo.IdProperty, aDto.Id);
            LoadProperty<String>(root, NsiCurrencyInfo.CurrNameProperty, aDto.CurrName);
            LoadProperty<string>(root, NsiCurrencyInfo.IsoCodeProperty, aDto.IsoCode);
            // The entity's NumberCode feeds the NumCodeProperty, so the names differ between the
            // two types.
            LoadProperty<string>(root, NsiCurrencyInfo.NumCodeProperty, aDto.NumberCode);

            return root;
        }
    }
}
