/*
 * Builds and caches a flat list of licences taken from WcfLicsQueries.GetAllLics_Solo(false).
 * GetFufloAdaptedLics builds the list on its first call, or on the first call after
 * InvalidateCache clears it, and returns that same list to later callers. While building, licences
 * marked IsBad are skipped. PBULServer and PBULRent licences are kept only when bound to an INN,
 * and ConfigInstall, Options and OI2Next licences are always kept. Any other main type is dropped,
 * and each kept licence is copied into a FufloAdapdedLic.
 */
using System.Collections.Generic;
using DrasaVex.Domain.Queries;
using DrasaVex.Domain.QueryRecords.Solver;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Solver
{
    /// <summary>
    /// Plain record filled by BuildFufloAdaptedLics. Giin is filled only for OI2Next, and
    /// TermQuartal is computed from the month rather than read from the licence.
    /// </summary>
    public class FufloAdapdedLic
    {
        public System.Guid ID;

        public SolvMainType MainType;
        public SolvSubType SubType;
        public SolvBindType BindType;

        public int TermYear;
        public int TermQuartal;
        public int TermMonth;

        public string Inn;
        public string Kpp;
        public string Giin;

        public int UsersCount;
        public int BranchesCount;
        public int WorkersCount;

        public string Anchor;
    }
}

namespace DrasaVex.Client.Solver.LicList
{
    internal static class FufloSupport
    {
        /// <summary>
        /// A null value means the list has not been built, or was invalidated and must be rebuilt.
        /// </summary>
        private static List<FufloAdapdedLic> fFufloLics;

        public static void InvalidateCache()
        {
            fFufloLics = null;
        }

        /// <summary>
        /// Every caller gets the same cached list instance until InvalidateCache is called.
        /// </summary>
        public static IReadOnlyCollection<FufloAdapdedLic> GetFufloAdaptedLics()
        {
            if (fFufloLics == null)
            {
                fFufloLics = BuildFufloAdaptedLics();
            }

            return fFufloLics;
        }

        private static List<FufloAdapdedLic> BuildFufloAdaptedLics()
        {
            var vRecs = new List<FufloAdapdedLic>();
            var vLics = WcfLicsQueries.GetAllLics_Solo(false);
            foreach (var vLic in vLics)
            {
                // Bad licences are dropped before any type checks.
                if (vLic.IsBad)
                    continue;

                var vUsedLic = false;
                // The raw numeric fields are cast straight to the enums, with no range check.
                var vLicMainType = (SolvMainType)vLic.MainType;
                var vLicSubType = (SolvSubType)vLic.SubType;
                var vLicBindType = (SolvBindType)vLic.BindType;
                
                switch (vLicMainType)
                {
                    case SolvMainType.PBULServer:
                        // Both INN binding kinds qualify; any other binding drops the server
                        // licence.
                        if (vLicBindType == SolvBindType.BoundToInn || vLicBindType == SolvBindType.BoundToInn2)
                        {
                            vUsedLic = true;
                        }

                        break;

                    case SolvMainType.PBULRent:
                        if (vLicBindType == SolvBindType.BoundToInn || vLicBindType == SolvBindType.BoundToInn2)
                        {
                            vUsedLic = true;
                        }

                        break;

                    case SolvMainType.ConfigInstall:
                        // Пока лицензии на IKS не анализируем
                        vUsedLic = true;
                        break;

                    case SolvMainType.Options:
                        vUsedLic = true;
                        break;

                    case SolvMainType.OI2Next:
                        // Лицензии на сервер - еще не анализируем, здесь разбираем только старые
                        vUsedLic = true;
                        break;
                }

                if (vUsedLic)
                {
                    var vRec = new FufloAdapdedLic
                    {
                        ID = vLic.ID,
                        MainType = vLicMainType,
                        SubType = vLicSubType,
                        BindType = vLicBindType,
                        TermYear = vLic.TermYear,
                        TermMonth = vLic.TermMonth,
                        TermQuartal = vLic.TermMonth / 3,
                        Inn = vLic.Inn,
                        Kpp = vLic.Kpp,
                        Giin = vLicMainType == SolvMainType.OI2Next? vLic.SID :null,
                        UsersCount = vLic.UsersCount,
                        BranchesCount = vLic.BranchesCount,
                        WorkersCount = vLic.ItemsCount,
                        Anchor = vLic.Anchor
                    };

                    vRecs.Add(vRec);

                }
            }

            return vRecs;
        }
    }
}
