namespace DrasaVex.Domain.Enums
{
    /// <summary>
    /// Records how distribution handled a document; 0 means it was not distributed.
    /// </summary>
    public enum ScatterAction
    {
        // не распределялось 
        NoScatter = 0,

        // создан
        Create = 1,

        // заменен
        Replace = 2,

        // создан с признаком корректировки
        CreateCorrect = 3,
        Incorrect = 100,
        New = Create,
        NoAction = NoScatter,
        Nothing = NoScatter,
        Overwrite = Replace,
        Rewrite = Replace,
        Unknown = 101,
        Undefined = Unknown, ChangeStatus = 102,
        // names the desktop client (020) uses
        CorrectAndReplace = 1000,
        CreateCorrectAndReplace = 1001,
        CreateNew = Create,
        DoNothing = NoScatter,
        Error = Unknown,
    }
}
