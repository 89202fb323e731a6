/*
 * Selects a range of correction documents relative to a given one. There are five base values from
 * 0 to 4 and four separate values from 100 to 103, and many alias names map onto those nine
 * values.
 */
namespace DrasaVex.Domain.QueryRecords.Pfr
{
    public enum PeriodCorrectiosType
    {
        All,
        BeforeDoc,
        BeforeAndThisDoc,
        AfterAndThisDoc,
        AfterDoc,
        AfterDocs = AfterDoc,
        AllBackwardDocs = BeforeDoc,
        AllDocsOfType = All,
        AllForwardDocs = AfterDoc,
        /// <summary>
        /// Starting at 100 keeps these apart from the base values 0 to 4.
        /// </summary>
        BackwardCorrections = 100,
        DirectPreceededAndChain = 101,
        DirectPreceededOnly = 102,
        Earlier = BeforeDoc,
        EarlierAndCurrent = BeforeAndThisDoc,
        EditorVersionCorrections = 103,
        PreviewsDocs = BeforeDoc,
        ThisAndAfter = AfterAndThisDoc,
        ThisAndPreviews = BeforeAndThisDoc,
        /// <summary>
        /// The aliases on these lines resolve to base values; for example, ToPeriod equals
        /// BeforeDoc (1) and BackwardOnce equals BackwardCorrections (100).
        /// </summary>
        Forward = BeforeDoc, Backward = BeforeAndThisDoc, BackwardExclusive = AfterDoc, ForwardExclusive = AfterAndThisDoc,
        Down = BeforeDoc, DownInclusively = BeforeAndThisDoc, Up = AfterDoc, UpInclusively = AfterAndThisDoc, AllDocs = All, BackwardFromGivenDoc = BeforeDoc,
        OnlyActual = BeforeDoc, CurrentAndPrevious = BeforeAndThisDoc, CorrectingAndPrevious = DirectPreceededAndChain, ForwardOnly = AfterDoc,
        BackwardOnce = BackwardCorrections, ToActID = All, ToPeriod = BeforeDoc, ToAct = BeforeAndThisDoc,
    }
}
