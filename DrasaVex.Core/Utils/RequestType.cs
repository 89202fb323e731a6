namespace DrasaVex.Core.Utils
{
    /// <summary>Request to the social insurance service about the main activity (OKVED): send the confirmation or ask its result.</summary>
    public enum RequestType { SendOkvedConfirm, GetResultById }
}
