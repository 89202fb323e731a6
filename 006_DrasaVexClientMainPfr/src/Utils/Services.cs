/*
 * Static accessors shared by the module: the Unity container, country, region and passport-type
 * lists, and the document manager. The container, the passport types and the manager are resolved
 * on first use and then cached for the process.
 */
using CommonServiceLocator;
using Unity;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Domain.CertificateType.Info;
using DrasaVex.Domain.NsiCountry.Info;
using DrasaVex.Domain.NsiRegion.Info;

namespace DrasaVex.Client.Main.Pfr.Utils
{
	public static class Services
	{
		private static IUnityContainer fUnity;
		public static IUnityContainer Unity {
			get {
				// The container is fetched from the global service locator only on first access.
				// Later calls return the same instance.
				if (fUnity == null) {
					fUnity = ServiceLocator.Current.GetInstance<IUnityContainer>();
				}
				return fUnity;
			}
		}

		private static CountryInfoList fAllCountries;
		public static CountryInfoList GetAllCountries() {
			// There is no caching at this level: every call asks CountryInfoList again.
			// GetAllRegions does the same with RegionInfoList.
			return CountryInfoList.GetAllCountries();
		}

		private static RegionInfoList fAllRegions;
		public static RegionInfoList GetAllRegions() {
			return RegionInfoList.GetAllRegions();
		}

		private static CertificateTypeInfoList fAllPassportTypes;
		public static CertificateTypeInfoList GetAllPassportTypes() {
			// The passport-type list is loaded once by group and then reused, so later changes to
			// that data are not seen here.
			if (fAllPassportTypes == null) {
				fAllPassportTypes = CertificateTypeInfoList.GetRecordsByGroup(3);
			}
			return fAllPassportTypes;
		}

		public static int GetRussianPassportTypeId() {
			return 17; // "Паспорт гражданина РФ"
		}

		private static IB2DocumentManager fCachedB2DocumentManager;
		public static IB2DocumentManager GetB2DocumentManager() {
			if (fCachedB2DocumentManager == null) {
				// The manager is resolved through a fresh locator lookup rather than the Unity
				// property, and is cached after the first call.
				fCachedB2DocumentManager = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IB2DocumentManager>();
			}
			return fCachedB2DocumentManager;
		}
	}
}
