/*
 * Maps each end form type to a new instance of its sheaf class, which ExportSheafManager uses when
 * it needs a fresh sheaf.
 */
using System;

using DrasaVex.Domain.Enums;

using DrasaVex.Client.Main.Pfr.Export.Ndfl;
using DrasaVex.Client.Main.Pfr.Export.Rsv;
using DrasaVex.Client.Main.Pfr.Export.SzvM;
using DrasaVex.Client.Main.Pfr.Export.SzvStage;

namespace DrasaVex.Client.Main.Pfr.Export
{
    internal static class PfrEndFormDispatcher
    {
        public static PfrExportSheafBase CreateNewSheaf(PfrEndFormType aEndFormType)
        {
            switch (aEndFormType)
            {
                case PfrEndFormType.Ndfl2_2015:
                    return new Sheaf_Ndfl_2015();

                case PfrEndFormType.Ndfl2_2018:
                    return new Sheaf_Ndfl_2018();

                case PfrEndFormType.Ndfl6_2021:
                    return new Sheaf_Ndfl_2021();

                case PfrEndFormType.Ndfl6_2022:
                    return new Sheaf_Ndfl_2022();

                case PfrEndFormType.Ndfl6_2024:
                    return new Sheaf_Ndfl_2024();

                case PfrEndFormType.SzvM:
                    return new Sheaf_SzvM_2016();

                case PfrEndFormType.SzvM_2023:
                    return new Sheaf_SzvM_2023();

                case PfrEndFormType.SzvStage_2017:
                    // Both SzvStage variants share one sheaf class, and the constructor flag is
                    // true only for the pension variant.
                    return new Sheaf_SzvStage_2017(false);

                case PfrEndFormType.SzvStagePension_2017:
                    return new Sheaf_SzvStage_2017(true);

                case PfrEndFormType.Rsv_2017:
                    return new Sheaf_Rsv_2017();

                case PfrEndFormType.Rsv_2020:
                    return new Sheaf_Rsv_2020();

                case PfrEndFormType.Rsv_2022:
                    return new Sheaf_Rsv_2022();

                case PfrEndFormType.Rsv_2023:
                    return new Sheaf_Rsv_2023();

                // An unmapped type throws ArgumentException with its numeric value in the message,
                // so each new end form type needs a case here.
                default:
                    throw new ArgumentException("Неизвестный тип пачки " + ((Int32)aEndFormType).ToString());
            }
        }
    }
}
