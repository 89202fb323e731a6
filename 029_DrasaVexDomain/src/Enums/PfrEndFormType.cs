namespace DrasaVex.Domain.Enums
{
    /// <summary>
    /// Numbers are not in declaration order and were added over time, so a new form must take an
    /// unused value. The highest used here is 40, and 14 to 40 are not contiguous.
    /// </summary>
    public enum PfrEndFormType
    {
        None = 0,

        /// <summary>
        /// Пенсионные отчисления ежемесячно
        /// </summary>
        Adv11 = 1,                      
        /// <summary>
        /// Ndfl2 and Ndfl6 form versions are spread across the value range; 14, 16, 23 and 29 are
        /// all Ndfl2 variants.
        /// </summary>
        Ndfl2_2010 = 14,

        /// <summary>
        /// Сведения о трудовой деятельности
        /// </summary>
        Szv41 = 2,                      
        Szv42 = 3,
        Ndfl6_2021 = 32,
        SzvStage_2017 = 26,
        SzvStagePension_2017 = 27,
        
        /// <summary>
        /// Форма доп. отрасл. информации ежемесячно
        /// </summary>
        Adv1 = 4,                       
        
        /// <summary>
        /// Форма доп. отрасл. информации ежегодно
        /// </summary>
        Adv2 = 5,                       
        
        /// <summary>
        /// Форма выборочной доп. отрасл. информации ежемесячно
        /// </summary>
        Adv3 = 6,                       
        
        /// <summary>
        /// Пояснительная записка
        /// </summary>
        ExplanNote = 7,                 
        
        /// <summary>
        /// Персон. сведения о страхователе
        /// </summary>            
        Szv61 = 8,
        
        /// <summary>
        /// Индивид. сведения о страхователе
        /// </summary>                    
        Szv62 = 9,
        
        /// <summary>
        /// Доп. отрасл. информация за год
        /// </summary>                    
        Adv62 = 10,
        
        /// <summary>
        /// Подтверждение получения СЗВ-6
        /// </summary>                    
        Spv61 = 11,

        /// <summary>
        /// Подтверждение СЗВ-6
        /// </summary>
        Spv62 = 20,                     
        
        /// <summary>
        /// Расчет по страховым взносам
        /// </summary>
        Dsv1 = 12,
        
        /// <summary>
        /// Документ учета
        /// </summary>                      
        Dsv3 = 13,

        /// <summary>
        /// Other Ndfl2 and Ndfl6 versions, kept apart from the Ndfl2_2010 and Ndfl6_2021 entries
        /// above.
        /// </summary>
        Ndfl2_2011 = 16,
        Ndfl2_2015 = 23,
        Ndfl2_2018 = 29,
        Ndfl6_2022 = 34,
        Ndfl6_2024 = 40,

        /// <summary>
        /// Персон. сведения о страхователе
        /// </summary>        
        Szv63 = 15,

        /// <summary>
        /// Индивид. сведения о страхователе
        /// </summary>                
        Szv64 = 17,

        /// <summary>
        /// Письменное уведомление/запрос в ПФР (РВ-1), 2014
        /// </summary>            
        Rsv115_2014 = 18,

        /// <summary>
        /// Расчет по начисленным и уплаченным страховым взносам
        /// </summary>
        Rsv16_2014 = 19,

        Rsv16_2015 = 21,

        Rsv115_2015 = 22,

        /// <summary>
        /// Сведения о трудовой деятельности (СЗВ-М)
        /// </summary>
        SzvM = 24,
        /// <summary>
        /// Newer SZV-M version; SzvM = 24 stays for earlier periods.
        /// </summary>
        SzvM_2023 = 36,

        /// <summary>
        /// One member per version of the insurance-contributions calculation, each with its own
        /// value.
        /// </summary>
        Rsv_2017 = 25,
        Rsv_2020 = 30,
        Rsv_2022 = 35,
        Rsv_2023 = 37,

        /// <summary>
        /// Корректирующие формы ПФР 2017
        /// </summary>
        SzvCorr_2017 = 28,
        // names the personified-form export (006) uses
        Ndfl2015 = Ndfl2_2015, FederalTax_Pril_1_2017_V2015 = Ndfl2_2015, eNdfl2 = Ndfl2_2015,
        Ndfl2018 = Ndfl2_2018, FederalTax_Pril_1_2017_V2018 = Ndfl2_2018, eNdfl2_2_NEW = Ndfl2_2018,
        Ndfl2021 = Ndfl6_2021, FederalTax_Pril_1_2021 = Ndfl6_2021, eNdfl6_Old = Ndfl6_2021,
        Ndfl2022 = Ndfl6_2022, FederalTax_Pril_1_2022 = Ndfl6_2022, eNdfl6_2021 = Ndfl6_2022,
        Ndfl2024 = Ndfl6_2024, BoundNdflData = Ndfl6_2024, eNdfl6_New = Ndfl6_2024,
        SzvMexport2016 = SzvM, SZVM = SzvM, eSZV_M = SzvM,
        SzvMexport2023 = SzvM_2023, SZVM_SP = SzvM_2023, eSZV_M_new = SzvM_2023,
        SzvStage2017 = SzvStage_2017, SzvStage = SzvStage_2017, eSZV_K = SzvStage_2017,
        SzvStageWithOktmo2017 = SzvStagePension_2017, SzvStagePension = SzvStagePension_2017, eSZV_K_PENS = SzvStagePension_2017,
        Rsv2017 = Rsv_2017, Rsv = Rsv_2017, eDSV3_2017 = Rsv_2017,
        Rsv2020 = Rsv_2020, eDSV3_2020 = Rsv_2020,
        Rsv2022 = Rsv_2022, eDSV3_2022 = Rsv_2022,
        Rsv2023 = Rsv_2023, DataRsv = Rsv_2023, eDSV3_2023 = Rsv_2023,
    }
}
