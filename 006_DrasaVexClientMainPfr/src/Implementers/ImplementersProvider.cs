/*
 * Static registry that maps document template IDs to document implementers and subdocument types
 * to subdocument implementers, together with data cached from them. The static constructor first
 * fills two arrays of 201 slots with Empty placeholders and then registers the concrete
 * implementers. That order matters because AddSdi overwrites the placeholders. Subdocument lookups
 * always return a non-null object, while document lookups return null for an unknown template.
 * AddSdi asks each implementer once for its flags, caption and sort weight, and the later
 * static-data queries read only that stored copy.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Pfr.Concrete.Common.Stub;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Implementers
{
    internal static class ImplementersProvider
    {
        /// <summary>
        /// Keyed by template ID; each ID holds a single implementer instance shared by every
        /// lookup.
        /// </summary>
        private static readonly Dictionary<Int32, IPfrDocImplementer> fDocImplementers;
        /// <summary>
        /// Indexed by the integer value of PfrSubDocType; 201 slots cover values 0 to 200.
        /// </summary>
        private static readonly IPfrSubDocImplementer[] fSubDocImplementers;
        private static readonly SubDocStaticData[] fSubDocsStaticData;

        static ImplementersProvider()
        {
            fDocImplementers = new Dictionary<Int32, IPfrDocImplementer>();
            fSubDocImplementers = new IPfrSubDocImplementer[201];
            fSubDocsStaticData = new SubDocStaticData[201];

            // Pre-filling every slot means an in-range type that was never registered yields
            // SDI.Empty and SubDocStaticData.Empty rather than null.
            for (Int32 i = 0; i <= 200; i++) {
                fSubDocImplementers[i] = SDI.Empty;
                fSubDocsStaticData[i] = SubDocStaticData.Empty;
            }

            // Must run after the fill loop; otherwise the placeholders would replace the
            // registered entries.
            FillDocImplementers();
            FillSubDocImplementers();
        }

        public static Boolean HasDocImplementer(Int32 aTemplateID)
        {
            return fDocImplementers.ContainsKey(aTemplateID);
        }

        public static IPfrDocImplementer GetDocImplementer(Int32 aTemplateID)
        {
            IPfrDocImplementer implementer = null;
            // An unknown template returns null here, unlike the subdocument lookups, which return
            // Empty objects.
            if (fDocImplementers.TryGetValue(aTemplateID, out implementer)) return implementer;
            return null;
        }

        public static IPfrSubDocImplementer GetSubDocImplementer(PfrSubDocType aSubDocType)
        {
            Int32 subDocType = (Int32)aSubDocType;
            // For example, a cast value of 250 or of -1 yields SDI.Empty without touching the
            // array; an in-range but unregistered value yields the Empty placeholder stored by the
            // constructor.
            if (subDocType < 0 || subDocType > 200) return SDI.Empty;

            return fSubDocImplementers[subDocType];
        }

        public static SubDocStaticData GetSubDocStaticData(PfrSubDocType aSubDocType)
        {
            Int32 subDocType = (Int32)aSubDocType;
            if (subDocType < 0 || subDocType > 200) return SubDocStaticData.Empty;

            return fSubDocsStaticData[subDocType];
        }

        public static Boolean IsSpecialSubDocument(PfrSubDocType aSubDocType)
        {
            // Reads the cached data, so the implementer itself is not called; unregistered types
            // report whatever IsSpecial holds in SubDocStaticData.Empty.
            return GetSubDocStaticData(aSubDocType).IsSpecial;
        }

        #region Private Methods...

        private static void AddDi(Int32 aTemplateID, IPfrDocImplementer aImplementer)
        {
            // Dictionary.Add throws on a duplicate template ID; inside the static constructor that
            // turns into a TypeInitializationException on any later use of this class.
            fDocImplementers.Add(aTemplateID, aImplementer);
        }

        private static void AddSdi(PfrSubDocType aSubDocType, IPfrSubDocImplementer aImplementer)
        {
            Int32 subDocType = (Int32)aSubDocType;
            // There is no range check here, unlike the getters: a type value above 200 or below 0
            // throws during static initialization, and registering the same type twice keeps only
            // the last implementer.
            fSubDocImplementers[subDocType] = aImplementer;
            SubDocStaticData data = new SubDocStaticData();
            fSubDocsStaticData[subDocType] = data;

            data.IsSpecial = aImplementer.IsSpecial();
            data.CaptionRule = aImplementer.CaptionRule();
            // Only the Static rule gets its caption computed here, once and with a null argument;
            // for other rules Caption is left unset by this method.
            if (data.CaptionRule == SubDocCaptionRule.Static) data.Caption = aImplementer.GetCaption(null);

            // The sort weight is also read once at registration, so later changes inside the
            // implementer are not seen by GetSubDocStaticData.
            data.SortWeight = aImplementer.GetSortWeight();
        }

        #endregion Private Methods...

        #region Private static functions

        private static void FillDocImplementers()
        {
            // Template IDs are distinct, because AddDi would throw on a repeat.
            AddDi(605, new Concrete.Ndfl.Ndfl_2015.ImplDoc());      //  НДФЛ 2015
            AddDi(825, new Concrete.Ndfl.Ndfl_2021.ImplDoc());  //  НДФЛ 2021
            AddDi(908, new Concrete.Ndfl.Ndfl_2022.ImplDoc());  //  НДФЛ 2022
            AddDi(994, new Concrete.Ndfl.Ndfl_2024.ImplDoc());  //  НДФЛ 2024

            AddDi(623, new Concrete.SzvM.SzvM_2016.ImplDoc());      //  СЗВ-М 2016
            AddDi(934, new Concrete.SzvM.SzvM_2023.ImplDoc());  //  СЗВ-М 2023

            AddDi(638, new DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2017.ImplDoc());  //  РСВ 2017
            AddDi(780, new DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2020.ImplDoc());  //  РСВ 2020
            AddDi(918, new DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2022.ImplDoc());  //  РСВ 2022
            AddDi(940, new DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2023.ImplDoc());  //  РСВ 2023
            AddDi(1035, new DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2025.ImplDoc());  //  РСВ 2025
            AddDi(1090, new DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2026.ImplDoc());  //  РСВ 2026

            AddDi(660, new Concrete.SzvStage.SzvStage_2017.ImplDoc());        //  ИС 2017
            // Templates 660 and 661 use different implementer classes from the same namespace.
            AddDi(661, new Concrete.SzvStage.SzvStage_2017.ImplDoc_Pension());  //  ИС 2017, пенсионные

            AddDi(961, new Concrete.Efs.Efs_2023.ImplDoc_Td());  //  ЕФС 2023
            AddDi(963, new Concrete.Efs.Efs_2023.ImplDoc_Quart());  //  ЕФС 2023, квартальный
        }

        private static void FillSubDocImplementers()
        {
            // Every registration also fills the matching slot of fSubDocsStaticData through
            // AddSdi.
            AddSdi(PfrSubDocType.Ndfl2Data2015, new Concrete.Ndfl.Ndfl_2015.ImplSubDoc());
            AddSdi(PfrSubDocType.Ndfl2Options2017, new DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2017.ImplSubDoc());
            AddSdi(PfrSubDocType.Ndfl6Data2021, new Concrete.Ndfl.Ndfl_2021.ImplSubDoc());
            AddSdi(PfrSubDocType.Ndfl6Options2021, new Concrete.Ndfl.NdflOpt_2021.ImplSubDoc());
            AddSdi(PfrSubDocType.Ndfl6Data2022, new Concrete.Ndfl.Ndfl_2022.ImplSubDoc());
            AddSdi(PfrSubDocType.Ndfl6Options2022, new Concrete.Ndfl.NdflOpt_2022.ImplSubDoc());
            AddSdi(PfrSubDocType.Ndfl6Data2024, new Concrete.Ndfl.Ndfl_2024.ImplSubDoc());
            AddSdi(PfrSubDocType.Ndfl6Options2024, new Concrete.Ndfl.NdflOpt_2024.ImplSubDoc());

            AddSdi(PfrSubDocType.SzvMData, new Concrete.SzvM.SzvM_2016.ImplSubDoc());
            AddSdi(PfrSubDocType.SzvMHeader, new Concrete.SzvM.SzvMOpt_2016.ImplSubDoc());
            AddSdi(PfrSubDocType.SzvMData2023, new Concrete.SzvM.SzvM_2023.ImplSubDoc());

            AddSdi(PfrSubDocType.RsvData2017, new DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2017.ImplSubDoc_Data());
            AddSdi(PfrSubDocType.RsvOptions2017, new DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2017.ImplSubDoc_Options());
            AddSdi(PfrSubDocType.RsvData2020, new DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2020.ImplSubDoc_Data());
            AddSdi(PfrSubDocType.RsvOptions2020, new DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2020.ImplSubDoc_Options());
            AddSdi(PfrSubDocType.RsvData2022, new DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2022.ImplSubDoc_Data());
            AddSdi(PfrSubDocType.RsvOptions2022, new DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2022.ImplSubDoc_Options());
            AddSdi(PfrSubDocType.RsvData2023, new DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2023.ImplSubDoc_Data());
            AddSdi(PfrSubDocType.RsvOptions2023, new DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2023.ImplSubDoc_Options());
            AddSdi(PfrSubDocType.RsvData2025, new DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2025.ImplSubDoc_Data());
            AddSdi(PfrSubDocType.RsvOptions2025, new DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2025.ImplSubDoc_Options());
            AddSdi(PfrSubDocType.RsvData2026, new DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2026.ImplSubDoc_Data());
            AddSdi(PfrSubDocType.RsvOptions2026, new DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2026.ImplSubDoc_Options());

            AddSdi(PfrSubDocType.SzvStage2017, new Concrete.SzvStage.SzvStage_2017.ImplSubDoc_StageData());
            AddSdi(PfrSubDocType.SzvStage2017_Def, new Concrete.SzvStage.SzvStage_2017.ImplSubDoc_StageOptions());
            AddSdi(PfrSubDocType.SzvStagePension2017, new Concrete.SzvStage.SzvStage_2017.ImplSubDoc_PensionData());
            AddSdi(PfrSubDocType.SzvStagePension2017_Def, new Concrete.SzvStage.SzvStage_2017.ImplSubDoc_PensionOptions());

            // All three types use separate implementer classes from the same namespace.
            AddSdi(PfrSubDocType.Efs2023, new Concrete.Efs.Efs_2023.ImplSubDoc_Data());
            AddSdi(PfrSubDocType.EfTd2023, new Concrete.Efs.Efs_2023.ImplSubDoc_TdData());
            AddSdi(PfrSubDocType.Efs2023_Orders, new Concrete.Efs.Efs_2023.ImplSubDoc_Orders());
        }

        #endregion Private static functions
    }
}
