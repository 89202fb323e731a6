namespace DrasaVex.Domain.Enums
{
    /// <summary>
    /// Implicit values from 0; the first two members are actions and the rest describe errors, so
    /// the order has to stay fixed.
    /// </summary>
    public enum ScatterStreamAction
    {
        //---Действия распределения потока---

        // создан
        Create,        

        // заменен
        Replace,

        //---Пояснения ошибок----

        // Не достаточно данных
        // Недостаточно данных для распределения налоговой отчетности по нескольким отчетным органам в случаях:
        // - организация не состоит на учете в налоговой инспекции (например, находится в процессе создания или ликвидации)
        // - для обязательной отчетности физического лица в сведениях о налоговом органе прикрепления отсутствуют сведения о территории по месту учета и ИФНС.
        // - для клиента не заведены актуальные данные (Например нет основного вида деятельности или принадлежности к Юр. лицу)
        InsufficientData,

        // Код не определен
        // Отчетный орган не определен в случаях:
        // - данные о территориальном учете в ПФР и ФСС не определены.
        // - Не заведены фильтры
        UnknownCode,

        // Код определен не правильно
        IncorrectCode,
        ActionAssign = 100,
        CreateNew = Create,
        Disable = 101,
        Edit = 102,
        Green = 103,
        ResetForSelection = 104,
        AddNewStream = Create, ImportNew = Create, UseExistingStream = Replace,
        NoKppOrReceiverCode = InsufficientData, NoReceiverCode = UnknownCode, NoStateAgencyOfficeCodeInDictionary = IncorrectCode,
        // names the desktop client (020) uses
        Empty = 1000,
        Lack = 1001,
        Nothing_NotEnoughData = Green,
        Nothing_ReceiverCodeIsNotRecognizableAsUinOfStateAgency = Disable,
        Nothing_ReceiverCodeIsNotValid = 1004,
        Unknown = 1005,
        Update = Edit,
    }
}
