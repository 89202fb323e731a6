/*
 * Maps country reference rows into read-only CountryInfo objects. A single item is fetched either
 * by Id from the database or from a row already loaded, and both paths go through LoadFromDto. The
 * list is filled from all rows ordered by OrderNum descending, then ShortName. Each list row is
 * mapped inline with the same eight properties, so this mapping and LoadFromDto must change
 * together.
 */
using System.Linq;
using System.Data;
using System.Data.Entity;
using System.Data.SqlTypes;
using Csla;
using Csla.Server;
using Csla.Data;
using Csla.Data.EF6;
using DrasaVex.Domain;
using DrasaVex.CoreLib;
using DrasaVex.Domain.NsiCountry.Info;


namespace DrasaVex.Server.Factory.Main.SqlServer.NsiCountry.Info
{
	/// <summary>
	/// Фабрика для сервера. Объект. Чтение и обновление БД.
	/// </summary>
	public class CountryInfoFactory : ObjectFactory
	{
		/// <summary>
		/// Получение данных
		/// </summary>
		/// <returns></returns>
		[RunLocal]
		public CountryInfo Fetch(int aID)
		{
			B2NNsiCountry dto = null;
			using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
				dto = ctx.DbContext.B2NNsiCountry.FirstOrDefault(c => c.Id == aID);
			return LoadFromDto(dto);
		}
		/// <summary>
		/// This overload skips the database and maps a row the caller already holds.
		/// </summary>
		[RunLocal]
		public CountryInfo Fetch(B2NNsiCountry aDto)
		{
			B2NNsiCountry dto = aDto;
			return LoadFromDto(dto);
		}

		private CountryInfo LoadFromDto(B2NNsiCountry aDto)
		{
			// A null row gives a null result, so callers must handle a missing country.
			if (aDto == null) return null;

			CountryInfo item = new CountryInfo();
			LoadProperty(item, CountryInfo.IdProperty, aDto.Id);
			LoadProperty(item, CountryInfo.ShortNameProperty, aDto.ShortName);
			LoadProperty(item, CountryInfo.FullNameProperty, aDto.FullName);
			LoadProperty(item, CountryInfo.NumberCodeProperty, aDto.NumberCode);
			LoadProperty(item, CountryInfo.Alpha2Property, aDto.Alpha2);
			LoadProperty(item, CountryInfo.Alpha3Property, aDto.Alpha3);
			LoadProperty(item, CountryInfo.CommentProperty, aDto.Comment);
			LoadProperty(item, CountryInfo.OrderNumProperty, aDto.OrderNum);

			return (CountryInfo)item;

		}

	}


	/// <summary>
	/// Фабрика для сервера. Список. Чтение из БД.
	/// </summary>
	public class CountryInfoListFactory : ObjectFactory
	{

		public CountryInfoList Fetch()
		{
			CountryInfoList list = new CountryInfoList();
			// Add is refused while the list is read-only, so the flag is cleared for filling.
			SetIsReadOnly(list, false);
			using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
			{
				// Higher OrderNum comes first and ties sort by ShortName: rows (5,"Z"), (1,"B"),
				// (1,"A") come out as Z, A, B.
				var data = ctx.DbContext.B2NNsiCountry.OrderByDescending(c => c.OrderNum).ThenBy(c=>c.ShortName).ToList();
				foreach (B2NNsiCountry dto in data)
				{
					var item = new CountryInfo();
					LoadProperty(item, CountryInfo.IdProperty, dto.Id);
					
					LoadProperty(item, CountryInfo.Alpha2Property, dto.Alpha2);
					LoadProperty(item, CountryInfo.Alpha3Property, dto.Alpha3);
					LoadProperty(item, CountryInfo.CommentProperty, dto.Comment);
					LoadProperty(item, CountryInfo.FullNameProperty, dto.FullName);
					LoadProperty(item, CountryInfo.NumberCodeProperty, dto.NumberCode);
					LoadProperty(item, CountryInfo.ShortNameProperty, dto.ShortName);
					LoadProperty(item, CountryInfo.OrderNumProperty, dto.OrderNum);

					list.Add(item);
				}
			}
			// Locks the list again before it is returned.
			SetIsReadOnly(list, true);
			return list;
		}

	}

}
