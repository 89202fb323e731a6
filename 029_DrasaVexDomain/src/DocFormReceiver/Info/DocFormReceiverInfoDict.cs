/*
 * Resolves the receiving agency name and office wording for a document form, and builds the status
 * phrase that names that agency. A dictionary of DocFormReceiverInfo keyed by form id is fetched
 * once through the data portal and cached in a static field. Each public lookup tries that
 * dictionary first. When the entry is missing or blank, it falls back to a fixed text chosen by
 * report stream type, or to DefaultAgencyName when no type or form type id is given. "ПФР" becomes
 * "СФР" for periods ending in 2023 or later.
 */
using System;
using System.Collections.Generic;
using Csla;
using Csla.Serialization;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.DocFormReceiver.Info
{
	using ReportStreamType = DrasaVex.Domain.Enums.ReportStreamType;
	[Serializable]
	[Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.DocFormReceiver.Info.DocFormReceiverInfoDictFactory, DrasaVex.Server.Factory.Main.SqlServer")]
	public class DocFormReceiverInfoDict : ReadOnlyBase<DocFormReceiverInfoDict>
	{
		public static readonly PropertyInfo<Dictionary<Guid, DocFormReceiverInfo>> DictProperty = RegisterProperty<Dictionary<Guid, DocFormReceiverInfo>>(c => c.Dict);
		private Dictionary<Guid, DocFormReceiverInfo> Dict => GetProperty(DictProperty);

		private static DocFormReceiverInfoDict _single = null;
		/// <summary>
		/// The first access runs DataPortal.Fetch and stores the result. Every later lookup reuses
		/// that cached dictionary, so later changes in the source are not seen by this cache.
		/// </summary>
		private static DocFormReceiverInfoDict Single => _single ?? (_single = DataPortal.Fetch<DocFormReceiverInfoDict>());

        /// <summary>
        /// Returned when no entry has text and the caller gave no stream type or form type id. The
        /// type fallbacks also return it for stream types they do not list.
        /// </summary>
        public static string DefaultAgencyName = "контролирующий орган";

		/// <summary>
		/// Only two distinct values exist, because every alias equals Sended or SendedQuote.
		/// GetTextAgency therefore treats each alias exactly like its target.
		/// </summary>
		public enum StringBudgetReceiver
		{
			Sended,
			SendedQuote,
			StateAgencyOffice = Sended,
			List = Sended,
			ADDRESSEE = Sended,
			AgencyDocFormReceiver_DativeCase = SendedQuote,
		};

        /// <summary>
        /// Example: a form stored with Agency "ФНС" returns "ФНС". A form missing from the
        /// dictionary, with type Fss and a form type id, returns "ФСС". The same form with a null
        /// type returns DefaultAgencyName. A whitespace-only stored Agency counts as missing.
        /// </summary>
        public static string GetAgency(Guid docFormId, ReportStreamType? type, Guid? docFormTypeId, DateTime? periodEnd = null)
        {
			var result = Single.Dict.TryGetValue(docFormId, out var info);
			if (!result || string.IsNullOrWhiteSpace(info.Agency))
			{
				if (type != null && docFormTypeId != null)
					return GetAgency(type.Value, docFormTypeId.Value, periodEnd);
                else
				    return DefaultAgencyName;
            }
			else
			{
                // Only the year of periodEnd matters. A year of 2023 or later gives "СФР"; an
                // earlier year or a null periodEnd keeps the stored "ПФР".
                if (info.Agency == "ПФР")
                {
                    if (periodEnd != null)
                    {
						if (((DateTime)periodEnd).Year >= 2023)
							return "СФР";
                    }
                }
                return info.Agency;
			}
        }

		public static string GetOffice(Guid docFormId, ReportStreamType? type, Guid? docFormTypeId, DateTime? periodEnd = null)
		{
            var result = Single.Dict.TryGetValue(docFormId, out var info);
            if (!result || string.IsNullOrWhiteSpace(info.Office))
            {
                if (type != null && docFormTypeId != null)
                    return GetOffice(type.Value, docFormTypeId.Value, periodEnd);
                else
                    return DefaultAgencyName;
            }
            else
            {
                // This check reads the stored Agency, not Office. The office text becomes
                // "отделение СФР" only when the entry's agency is "ПФР" and the year is 2023 or
                // later.
                if (info.Agency == "ПФР")
                {
                    if (periodEnd != null)
                    {
                        if (((DateTime)periodEnd).Year >= 2023)
                            return "отделение СФР";
                    }
                }
                return info.Office;
            }
		}

		/// <summary>
		/// Resolves the agency through GetAgency, then wraps it in the phrase for the requested
		/// style; SendedQuote adds double quotes. Example: type Fns with no stored entry gives
		/// "Сдан в ФНС". An empty agency, as B2B or TrustMcd yield, gives "Передан".
		/// </summary>
		public static string GetTextAgency(StringBudgetReceiver typeText, Guid docFormId, ReportStreamType? type, Guid? docFormTypeId, DateTime? periodEnd = null)
		{
			var agency = GetAgency(docFormId, type, docFormTypeId, periodEnd);

			var result = "";
			switch (typeText)
			{
				case StringBudgetReceiver.Sended:
					result = string.IsNullOrWhiteSpace(agency) ? 
						         "Передан" : 
						         $"Сдан в {agency}";
					break;
                    
				case StringBudgetReceiver.SendedQuote:
					result = string.IsNullOrWhiteSpace(agency) ? 
						         "\"Передан\"" : 
						         $"\"Сдан в {agency}\"";
					break;                    
			}

			return result;
		}

        /// <summary>
        /// Used only when the dictionary has no non-blank Agency. periodEnd affects only the Pfr
        /// case, and docFormTypeId only the FinMarket case.
        /// </summary>
        private static string GetAgency(ReportStreamType type, Guid docFormTypeId, DateTime? periodEnd = null)
        {
            switch (type)
            {
                case ReportStreamType.Fns:
                    return "ФНС";
                case ReportStreamType.Fss:
                    return "ФСС";
                case ReportStreamType.Pfr:
                    if (periodEnd != null)
                    {
                        if (((DateTime)periodEnd).Year >= 2023)
                            return "СФР";
                    }

                    return "ПФР";
                case ReportStreamType.RosStat:
                    return "Росстат";
                case ReportStreamType.Rpn:
                    return "Росприроднадзор";
                case ReportStreamType.FsRar:
                    return "ФСРАР";
                case ReportStreamType.FinMarket:
                    // One hard-coded form type id selects "IRS"; every other id in the FinMarket
                    // stream gets "ФНС".
                    if (docFormTypeId == Guid.Parse("074DFAA0-3C8D-480B-AF12-A4AB4EC09A9B"))
                       return "IRS";
                    else
                       return "ФНС";
                case ReportStreamType.RosFinMon:
                    return "ФСФМ";
                // Empty text here makes GetTextAgency choose its "Передан" wording.
                case ReportStreamType.B2B:
                case ReportStreamType.TrustMcd:
                    return "";
                default:
                    return DefaultAgencyName;
            }
        }

		/// <summary>
		/// Mirrors the agency fallback with office wording, but it has no RosFinMon case. That
		/// stream falls to default and gets DefaultAgencyName.
		/// </summary>
		private static string GetOffice(ReportStreamType type, Guid docFormTypeId, DateTime? periodEnd = null)
        {
            switch (type)
            {
                case ReportStreamType.Fns:
                    return "инспекцию ФНС";
                case ReportStreamType.Fss:
                    return "отделение ФСС";
                case ReportStreamType.Pfr:
                    if (periodEnd != null)
                    {
                        if (((DateTime)periodEnd).Year >= 2023)
                            return "отделение СФР";
                    }
                    return "отделение ПФР";
                case ReportStreamType.RosStat:
                    return "отделение Росстата";
                case ReportStreamType.Rpn:
                    return "отделение Росприроднадзора";
                case ReportStreamType.FsRar:
                    return "отделение ФСРАР";
                case ReportStreamType.FinMarket:
                    if (docFormTypeId == Guid.Parse("074DFAA0-3C8D-480B-AF12-A4AB4EC09A9B"))
                        return "IRS";
                    else
                       return "инспекцию ФНС";
                case ReportStreamType.B2B:
                case ReportStreamType.TrustMcd:
                    return "";
                default:
                    return DefaultAgencyName;
            }
        }
	}
}
