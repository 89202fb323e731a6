using Csla;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Common.Records.Core;
using DrasaVex.Domain;
using DrasaVex.Domain.NsiRegion.Info;

namespace DrasaVex.Client.Main.Common.Records
{
	/// <summary>
	/// Запись, описывающая справочник "Регионы РФ".
	/// </summary>
	public class Region: RecordBase<Region, int>, RecordBase<Region, int>.IDataProvider
	{
		///<summary>
		/// Код соответствующей записи справочника "Регионы РФ".
		///</summary>
		private static readonly PropertyInfo<string> PCode = SimpleProperty<string>();
		///<summary>
		/// Полное наименование соответствующей записи справочника "Регионы РФ".
		///</summary>
		private static readonly PropertyInfo<string> PFullName = SimpleProperty<string>();
		///<summary>
		/// Краткое наименование соответствующей записи справочника "Регионы РФ".
		///</summary>
		private static readonly PropertyInfo<string> PShortName = SimpleProperty<string>();
		///<summary>
		/// Сокращение соответствующей записи справочника "Регионы РФ".
		///</summary>
		private static readonly PropertyInfo<string> PAbbrev = SimpleProperty<string>();

		static Region()
		{
			// The static constructor installs an instance as the data provider, so every load of a
			// Region record goes through the Fetch method below.
			Provider = new Region();
			// Region records are flagged immutable and kept in memory after use, so a region
			// loaded once is served from the cache rather than fetched again.
			IsDataImmutable = true;
			KeepInMemoryAfterUsage = true;
		}

		/// <summary><see cref="PCode">...</see></summary>
		public string Code { get { return PCode.Get(this); } }
		/// <summary><see cref="PFullName">...</see></summary>
		public string FullName { get { return PFullName.Get(this); } }
		/// <summary><see cref="PShortName">...</see></summary>
		public string ShortName { get { return PShortName.Get(this); } }
		/// <summary><see cref="PAbbrev">...</see></summary>
		public string Abbrev { get { return PAbbrev.Get(this); } }

		/// <summary>
		/// Производит чтение данных из базы данных. Метод <see cref="RecordBase{T,ID}.FetchData">FetchData</see>
		/// создает объект данных, передавая созданной сущности.
		/// </summary>
		/// <param name="aID">Идентификатор записи.</param>
		/// <param name="aData">Объект данных.</param>
		public void Fetch(int aID, Data aData)
		{
			// A missing region is left to whatever DataPortal.Fetch does, since no null check is
			// made before reading the info fields.
			var info = DataPortal.Fetch<RegionInfo>(aID);
			aData.Set(PCode, info.Code);
			aData.Set(PFullName, info.FullName);
			aData.Set(PShortName, info.ShortName);
			aData.Set(PAbbrev, info.Abbrev);
		}
	}
}
