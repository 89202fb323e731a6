/*
 * Loads and saves editable address records held in B2NPfrAddress. Both Fetch overloads end in
 * LoadFromDto, which copies every column onto a new PfrAddressEdit and marks it old. Update passes
 * InsertObject and UpdateObject to the base PerformStandardUpdate, which picks one by the object's
 * new or dirty state. Both of those use FillDtoFields to copy the properties back onto a row
 * before SaveChanges.
 */
namespace DrasaVex.Server.Factory.Main.PgSql.PfrAddress.Edit
{
    using Csla;
    using Csla.Data.EF6;
    using DrasaVex.Domain.PfrAddress.Edit;
    using DrasaVex.Server.Factory.Main.PgSqlServer;
	using DrasaVex.Domain.Enums;
    using System.Linq;
    using DrasaVex.Server.Factory.Main.PgSql.Util;

    public class PfrAddressEditFactory : OiEditObjectFactory<PfrAddressEdit>
	{
        [RunLocal]
        public PfrAddressEdit Fetch(System.Guid aID)
		{
			B2NPfrAddress obj;
            using (var ctx = ServerUtils.GetDbManager())
            {
                obj = ctx.DbContext.B2NPfrAddress.FirstOrDefault(x => x.Id == aID);
            }

            return LoadFromDto(obj);
        }

        [RunLocal]
        public PfrAddressEdit Fetch(B2NPfrAddress aDto)
        {
            return LoadFromDto(aDto);
        }

        [RunLocal]
        public PfrAddressEdit Update(PfrAddressEdit aObj)
		{
			// Overrides the base Update, which otherwise throws NotSupportedException; the base
			// helper decides which of the two delegates runs.
			return PerformStandardUpdate(aObj, InsertObject, UpdateObject);
        }

        public PfrAddressEdit LoadFromDto(B2NPfrAddress aDto)
        {
            if (aDto == null)
                return null;
            var result = new PfrAddressEdit();
            LoadProperty(result, PfrAddressEdit.IdProperty, aDto.Id);
            // AddressType is stored as a number and is cast to PfrAddressType here and back to
            // short in FillDtoFields, so the two casts must stay in step. An unknown number
            // becomes an undefined enum value rather than an error.
            LoadProperty(result, PfrAddressEdit.AddressTypeProperty, (PfrAddressType)aDto.AddressType);
            LoadProperty(result, PfrAddressEdit.KladrCodeProperty, aDto.KladrCode);
            LoadProperty(result, PfrAddressEdit.CountryIdProperty, aDto.CountryId);
            LoadProperty(result, PfrAddressEdit.ZipCodeProperty, aDto.ZipCode);
            LoadProperty(result, PfrAddressEdit.RegionIdProperty, aDto.RegionId);
            LoadProperty(result, PfrAddressEdit.AreaProperty, aDto.Area);
            LoadProperty(result, PfrAddressEdit.CityProperty, aDto.City);
            LoadProperty(result, PfrAddressEdit.LocalityProperty, aDto.Locality);
            LoadProperty(result, PfrAddressEdit.StreetProperty, aDto.Street);
            LoadProperty(result, PfrAddressEdit.HouseProperty, aDto.House);
            LoadProperty(result, PfrAddressEdit.BuildProperty, aDto.Build);
            LoadProperty(result, PfrAddressEdit.ApartmentProperty, aDto.Apartment);
            LoadProperty(result, PfrAddressEdit.AbAreaProperty, aDto.AbArea);
            LoadProperty(result, PfrAddressEdit.AbCityProperty, aDto.AbCity);
            LoadProperty(result, PfrAddressEdit.AbLocalityProperty, aDto.AbLocality);
            LoadProperty(result, PfrAddressEdit.AbStreetProperty, aDto.AbStreet);
            LoadProperty(result, PfrAddressEdit.AbHouseProperty, aDto.AbHouse);
            LoadProperty(result, PfrAddressEdit.AbBuildProperty, aDto.AbBuild);
            LoadProperty(result, PfrAddressEdit.AbApartmentProperty, aDto.AbApartment);
            LoadProperty(result, PfrAddressEdit.NonStructProperty, aDto.NonStruct);
            // MarkOld clears the new and dirty state, so a later Update takes the update path
            // instead of inserting a second row.
            MarkOld(result);
            return result;
        }

        /// <summary>
        /// Copies every edited property, Id included, onto the row and serves both insert and
        /// update. Only CountryId and RegionId pass through Stuff.ZeroToNull.
        /// </summary>
        private static void FillDtoFields(B2NPfrAddress aDto, PfrAddressEdit aRecord)
        {
            aDto.Id = aRecord.Id;
            aDto.AddressType = (short)aRecord.AddressType;
            aDto.KladrCode = aRecord.KladrCode;
            aDto.CountryId = DrasaVex.CoreLib.Stuff.ZeroToNull(aRecord.CountryId);
            aDto.ZipCode = aRecord.ZipCode;
            aDto.RegionId = DrasaVex.CoreLib.Stuff.ZeroToNull(aRecord.RegionId);
            aDto.Area = aRecord.Area;
            aDto.City = aRecord.City;
            aDto.Locality = aRecord.Locality;
            aDto.Street = aRecord.Street;
            aDto.House = aRecord.House;
            aDto.Build = aRecord.Build;
            aDto.Apartment = aRecord.Apartment;
            aDto.AbArea = aRecord.AbArea;
            aDto.AbCity = aRecord.AbCity;
            aDto.AbLocality = aRecord.AbLocality;
            aDto.AbStreet = aRecord.AbStreet;
            aDto.AbHouse = aRecord.AbHouse;
            aDto.AbBuild = aRecord.AbBuild;
            aDto.AbApartment = aRecord.AbApartment;
            aDto.NonStruct = aRecord.NonStruct;
        }

        /// <summary>
        /// When no row carries the object's Id, nothing is saved and no error is raised.
        /// PerformStandardUpdate still marks the object old.
        /// </summary>
        private void UpdateObject(PfrAddressEdit aObj)
		{
            using (var ctx = ServerUtils.GetDbManager())
            {
                var dtoObj = ctx.DbContext.B2NPfrAddress.FirstOrDefault(x => x.Id == aObj.Id);
                if (dtoObj != null)
                {
                    FillDtoFields(dtoObj, aObj);
                    ctx.DbContext.SaveChanges();
                }
            }
        }

        private void InsertObject(PfrAddressEdit aObj)
		{
            // An empty Id gets a fresh Guid before FillDtoFields copies it, so the new row and the
            // business object share one key.
            if (DrasaVex.CoreLib.Stuff.IsEmpty(aObj.Id))
                aObj.Id = System.Guid.NewGuid();

            using (var ctx = ServerUtils.GetDbManager())
            {
                var dtoObj = new B2NPfrAddress();
                FillDtoFields(dtoObj, aObj);

                ctx.DbContext.B2NPfrAddress.Add(dtoObj);
                ctx.DbContext.SaveChanges();
            }
        }
    }
}
