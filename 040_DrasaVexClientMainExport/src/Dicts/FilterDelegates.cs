/*
 * Declares three boolean predicate delegates: one tests an ExportFilterContext, two test
 * RecognizedData with identical signatures but distinct types.
 */
using DrasaVex.Client.Main.Export.Recognizing;

namespace DrasaVex.Client.Main.Export.Dicts
{
    internal delegate bool ExportFilterCondition(ExportFilterContext aContext);

    internal delegate bool ImportFilterCondition(RecognizedData aData);

    internal delegate bool ImportIdentificationRuleFilter(RecognizedData aData);
}
