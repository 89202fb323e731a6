/*
 * Converts between the export module's B2W enums and the domain's ReportStreamType and
 * StateAgencyType, and turns them into display names and database IDs. Report-stream type IDs come
 * from a dictionary built once from WcfReportStreamQueries on first use. State-agency IDs come
 * from a fixed switch instead. Values with no mapping yield a sentinel, None, an empty string or
 * an empty Guid rather than throwing.
 */
using System;
using System.Collections.Generic;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using DrasaVex.Domain.ReportStream.Info;
using DrasaVex.Domain.StateAgencyOffice.Info;

namespace DrasaVex.Client.Main.Export.Dicts
{
    public static class B2WEnumsConverters
    {
        /// <summary>
        /// A -1 sentinel meaning "no agency", returned for contora types without a counterpart and
        /// tested for in B2WContoraType_To_StateAgencyID.
        /// </summary>
        public const StateAgencyType StateAgencyType_None = (StateAgencyType)(-1);

        /// <summary>
        /// Stays null until the first call to Needs_ReportStreamDicts fills it.
        /// </summary>
        static Dictionary<B2WAccStreamType, Guid> fB2WAccStreamType_To_ReportStreamTypeID_Dict;


        /// <summary>
        /// Any value without a case returns (ReportStreamType)(-1), e.g. Registar or None.
        /// </summary>
        public static ReportStreamType B2WAccStreamType_To_ReportStreamType(B2WAccStreamType aValue)
        {
            switch (aValue)
            {
                case B2WAccStreamType.Imns: return ReportStreamType.Fns;
                case B2WAccStreamType.PfrFss: return ReportStreamType.Fss;
                case B2WAccStreamType.IndNdfl: return ReportStreamType.Pfr;
                case B2WAccStreamType.RosStat: return ReportStreamType.RosStat;
                case B2WAccStreamType.RosTech: return ReportStreamType.Rpn;
                case B2WAccStreamType.Alcohol: return ReportStreamType.FsRar;
                case B2WAccStreamType.Ofr: return ReportStreamType.FinMarket;

                case B2WAccStreamType.HuntHub: return ReportStreamType.RosFinMon;
                case B2WAccStreamType.TaxMon: return ReportStreamType.TaxMon;

                case B2WAccStreamType.B2B: return ReportStreamType.B2B;
                case B2WAccStreamType.Warrants: return ReportStreamType.TrustMcd;


                default: return (ReportStreamType)(-1);

            }
        }

        /// <summary>
        /// Mirrors the method above, so mapped values round-trip, e.g. Imns → Fns → Imns; unmatched
        /// values return None.
        /// </summary>
        public static B2WAccStreamType ReportStreamType_To_B2WAccStreamType(ReportStreamType aValue)
        {
            switch (aValue)
            {
                case ReportStreamType.Fns: return B2WAccStreamType.Imns;
                case ReportStreamType.Fss: return B2WAccStreamType.PfrFss;
                case ReportStreamType.Pfr: return B2WAccStreamType.IndNdfl;
                case ReportStreamType.RosStat: return B2WAccStreamType.RosStat;
                case ReportStreamType.Rpn: return B2WAccStreamType.RosTech;
                case ReportStreamType.FsRar: return B2WAccStreamType.Alcohol;
                case ReportStreamType.FinMarket: return B2WAccStreamType.Ofr;

                case ReportStreamType.RosFinMon: return B2WAccStreamType.HuntHub;
                case ReportStreamType.TaxMon: return B2WAccStreamType.TaxMon;
                case ReportStreamType.B2B: return B2WAccStreamType.B2B;
                case ReportStreamType.TrustMcd: return B2WAccStreamType.Warrants;


                default: return B2WAccStreamType.None;

            }
        }

        /// <summary>
        /// Returns an empty Guid when the type has no entry, since TryGetValue writes the default
        /// value on a miss.
        /// </summary>
        public static Guid B2WAccStreamType_To_ReportStreamTypeID(B2WAccStreamType aValue)
        {
            Needs_ReportStreamDicts();
            Guid rez;
            rez = new Guid();
            fB2WAccStreamType_To_ReportStreamTypeID_Dict.TryGetValue(aValue, out rez);
            return rez;
        }

        /// <summary>
        /// Builds the map once from every report-stream type row, keyed by the B2W type that the
        /// row's Code converts to.
        /// </summary>
        static void Needs_ReportStreamDicts()
        {
            if (fB2WAccStreamType_To_ReportStreamTypeID_Dict == null)
            {
                var aDict = new Dictionary<B2WAccStreamType, Guid>();

                var aTypes = WcfReportStreamQueries.GetAllReportStreamTypes_Solo();

                foreach (OiDataRow aType in aTypes.Rows)
                {
                    ReportStreamType code = (ReportStreamType)aType.GetInt32("Code");
                    Guid id = aType.GetGuid("ID");


                    B2WAccStreamType B2WAccStreamType = B2WEnumsConverters.ReportStreamType_To_B2WAccStreamType(code);
                    // Rows whose code maps to None are skipped; Add would throw if two rows mapped
                    // to the same B2W type.
                    if (B2WAccStreamType != B2WAccStreamType.None)
                        aDict.Add(B2WAccStreamType, id);
                }
                // The field is assigned only after the loop finishes, so a failure while loading
                // leaves it null and the next call tries again.
                fB2WAccStreamType_To_ReportStreamTypeID_Dict = aDict;
            }
        }

        /// <summary>
        /// None gives an empty string and unknown values show their number, e.g. 42 → "??? (42)".
        /// </summary>
        public static string GetReportStreamTypeName(B2WAccStreamType aValue)
        {
            switch (aValue)
            {
                case B2WAccStreamType.None: return "";
                case B2WAccStreamType.Imns: return "Отчетность в ФНС";
                case B2WAccStreamType.PfrFss: return "Страховые взносы в ФСС";
                case B2WAccStreamType.IndNdfl: return "РСВ, НДФЛ и отчетность в СФР";
                case B2WAccStreamType.RosStat: return "Отчетность в Росстат";
                case B2WAccStreamType.RosTech: return "Отчетность в Росприроднадзор";
                case B2WAccStreamType.Alcohol: return "Отчетность в ФСРАР";
                case B2WAccStreamType.Registar: return "Госрегистрация";
                case B2WAccStreamType.Ofr: return "Отчетность организаций финансового рынка (ОФР)";
                case B2WAccStreamType.HuntHub: return "Сообщения в Росфинмониторинг";
                case B2WAccStreamType.TaxMon: return "Документы для налогового мониторинга";
                case B2WAccStreamType.B2B: return "Документы ЭДО B2B (между контрагентами)";
                case B2WAccStreamType.Warrants: return "Доверенности (МЧД)";

                default: return "??? (" + (int)aValue + ")";

            }
        }

        /// <summary>
        /// HuntHub and every unmatched type return the StateAgencyType_None sentinel.
        /// </summary>
        public static StateAgencyType B2WContoraType_To_StateAgencyType(B2WContoraType aContoraType)
        {
            switch (aContoraType)
            {
                case B2WContoraType.Imns: return StateAgencyType.Fns;
                case B2WContoraType.Fss: return StateAgencyType.Fss;
                case B2WContoraType.FSSRAseson: return StateAgencyType.RSA;
                case B2WContoraType.Pfr: return StateAgencyType.Pfr;
                case B2WContoraType.RosStat: return StateAgencyType.RosStat;
                case B2WContoraType.RosTech: return StateAgencyType.Rpn;
                case B2WContoraType.Alcohol: return StateAgencyType.Fsrar;
                case B2WContoraType.HuntHub: return StateAgencyType_None;
                default: return StateAgencyType_None;
            }
        }

        /// <summary>
        /// The sentinel short-circuits to an empty Guid; other agencies are looked up in
        /// StateAgencyType_To_StateAgencyID.
        /// </summary>
        public static Guid B2WContoraType_To_StateAgencyID(B2WContoraType aContoraType)
        {
            StateAgencyType stateAgencyType = B2WContoraType_To_StateAgencyType(aContoraType);

            if (stateAgencyType == StateAgencyType_None) return default(Guid);

            return StateAgencyType_To_StateAgencyID(stateAgencyType);
        }

        /// <summary>
        /// Agency types without a case, including the -1 sentinel, return an empty Guid.
        /// </summary>
        public static Guid StateAgencyType_To_StateAgencyID(StateAgencyType aType)
        {
            switch (aType)
            {
                case StateAgencyType.Pfr: return new Guid("42C476BD-9BA8-4689-ACDD-EB70CF3C75AD");
                case StateAgencyType.Fns: return new Guid("20489780-B09E-4B1C-BEC9-619804C49385");
                case StateAgencyType.Fss: return new Guid("5B7B5772-EA80-4239-9EA8-DEEEACD31500");
                case StateAgencyType.RSA: return new Guid("FEA240C4-1C84-47CA-9351-77AFE9831CEC");
                case StateAgencyType.RosStat: return new Guid("A5EC82AD-715F-4997-ABDC-A5E7F8219621");
                case StateAgencyType.Fsrar: return new Guid("F69F6701-7DE4-4198-BC4A-E1F71836C453");
                case StateAgencyType.Rospotrebnadzor: return new Guid("96B552B2-1C5D-4976-9E3D-8874E6B872F0");
                case StateAgencyType.MRIFNS: return new Guid("0AA40DBF-92DC-4B09-B03E-F6C42E5C2E15");
                case StateAgencyType.Rpn: return new Guid("0D252635-E2F1-4349-88E5-470BC4616B92");
                default: return default(Guid);

            }
        }


    }
}
