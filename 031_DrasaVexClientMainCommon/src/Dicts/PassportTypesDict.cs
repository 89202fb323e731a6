/*
 * Keeps a process-wide cache of the certificate types in one group, loaded on first use from
 * CertificateTypeInfoList.GetRecordsByGroup and kept for the life of the process. Every public
 * lookup calls EnsureDictLoaded first, so callers need no set-up call. The shared state is the
 * loaded list plus two maps, one keyed by Id and one by Code without regard to letter case. The
 * ID-based helpers treat 0 and unknown IDs alike and return "" or 0 instead of failing, and the
 * nullable overloads turn null into the same empty result.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using DrasaVex.Domain.CertificateType.Info;
using DrasaVex.Domain.Queries;

namespace DrasaVex.Client.Main.Common.Dicts
{
    public static class PassportTypesDict
    {
        /// <summary>
        /// The loaded list, which GetAllPassportTypes returns as is. It stays null until the first
        /// lookup, and that null is what triggers loading.
        /// </summary>
        static CertificateTypeInfoList fAllItems;

        static Dictionary<int, CertificateTypeInfo> fAllItems_ByID;
        /// <summary>
        /// Keyed with StringComparer.InvariantCultureIgnoreCase, so codes that differ only in
        /// letter case reach the same entry.
        /// </summary>
        static Dictionary<string, CertificateTypeInfo> fAllItems_ByCode;

        public static CertificateTypeInfoList GetAllPassportTypes()
        {
            EnsureDictLoaded();
            return fAllItems;
        }

        public static CertificateTypeInfo GetByID(int aID)
        {
            EnsureDictLoaded();
            // The helpers below test a miss as null.
            return CoreLib.Stuff.GetValueDef(fAllItems_ByID, aID);
        }

        public static CertificateTypeInfo GetByCode(string aKey)
        {
            EnsureDictLoaded();
            return CoreLib.Stuff.GetValueDef(fAllItems_ByCode, aKey);
        }

        public static CertificateTypeInfo GetByB2W_ID(int aID)
        {
            EnsureDictLoaded();
            // Looks the argument up in the Id-keyed map, which is the only integer index LoadDict
            // builds.
            return CoreLib.Stuff.GetValueDef(fAllItems_ByID, aID);
        }

        public static int GetIDByB2WID(int aB2W_ID)
        {
            EnsureDictLoaded();
            // Returns 0 for an ID that is not in the map; otherwise it returns the Id of the
            // matching item.
            var xItem = CoreLib.Stuff.GetValueDef(fAllItems_ByID, aB2W_ID);
            if (xItem == null)
                return 0;
            return xItem.Id;
        }

        public static int? GetIDByB2WID(int? aB2W_ID)
        {
            EnsureDictLoaded();
            // A null argument and an ID with no matching item both give null, not 0.
            if (aB2W_ID != null)
            {
                var xItem = CoreLib.Stuff.GetValueDef(fAllItems_ByID, aB2W_ID.Value);
                if (xItem != null)
                    return xItem.Id;
            }
            return null;
        }

        public static string GetNameByID(int aID)
        {
            EnsureDictLoaded();
            // 0 is rejected before the lookup, so it gives "" just like an unknown ID.
            if (aID != 0)
            {
                var xItem = CoreLib.Stuff.GetValueDef(fAllItems_ByID, aID);
                if (xItem != null)
                    return xItem.Name;
            }
            return "";
        }

        public static string GetNameByID(int? aID)
        {
            if (aID != null)
                return GetNameByID(aID.Value);
            else
                return "";
        }

        public static string GetAbbrevNameByID(int aID)
        {
            EnsureDictLoaded();
            if (aID != 0)
            {
                var xItem = CoreLib.Stuff.GetValueDef(fAllItems_ByID, aID);
                // Falls back to Name when AbbrevName is null or empty.
                if (xItem != null)
                    if (CoreLib.Stuff.NotNullOrEmpty(xItem.AbbrevName))
                        return xItem.AbbrevName;
                    else
                        return xItem.Name;
            }
            return "";
        }

        public static string GetAbbrevNameByID(int? aID)
        {
            if (aID != null)
                return GetAbbrevNameByID(aID.Value);
            else
                return "";
        }

        public static string GetCodeByID(int aID)
        {
            EnsureDictLoaded();
            if (aID != 0)
            {
                var xItem = CoreLib.Stuff.GetValueDef(fAllItems_ByID, aID);
                if (xItem != null)
                    return xItem.Code;
            }
            return "";
        }

        public static string GetCodeByID(int? aID)
        {
            if (aID != null)
                return GetCodeByID(aID.Value);
            else
                return "";
        }

        #region Данные для ручного исправления паспорта, когда имеется недействительный российский internal-паспорт

        /// <summary>
        /// A fixed ID that is not read from the loaded data, so GetByID returns null for it if the
        /// group has no such item.
        /// </summary>
        public static int RussianPassportTypeId
        {
            get { return 17; }
        }

        public static int OtherDocsPassportTypeId
        {
            get { return 91; }
        }

        #endregion

        static void EnsureDictLoaded()
        {
            // Only fAllItems is checked. LoadDict assigns it last, after the maps are built.
            // There is no locking.
            if (fAllItems == null)
                LoadDict();
        }

        static void LoadDict()
        {
            // The maps are built in locals, so the static fields are never left half-filled while
            // the loop runs.
            var xItems = CertificateTypeInfoList.GetRecordsByGroup(3);
            var xByID = new Dictionary<int, CertificateTypeInfo>();

            var xByCode = new Dictionary<string, CertificateTypeInfo>(StringComparer.InvariantCultureIgnoreCase);

            foreach (var xItem in xItems)
            {
                CoreLib.Stuff.Enrich(xByID, xItem.Id, xItem);
                // Items with a null or empty Code are left out of the code map, so GetByCode
                // cannot find them, though they remain in the list and in the Id map.
                if (CoreLib.Stuff.NotNullOrEmpty(xItem.Code))
                    CoreLib.Stuff.Enrich(xByCode, xItem.Code, xItem);
            }
            fAllItems_ByID = xByID;
            fAllItems_ByCode = xByCode;
            // If GetRecordsByGroup or Enrich throws, fAllItems stays null and the next lookup runs
            // the whole load again.
            fAllItems = xItems;
        }
    }
}
