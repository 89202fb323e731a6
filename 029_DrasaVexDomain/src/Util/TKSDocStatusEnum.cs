namespace DrasaVex.Domain.Util
{
    /// <summary>
    /// Status of a document sent over the telecom channel (the TKS_STATUS column, a short);
    /// 0 means not sent.
    /// </summary>
    public static class TKSDocStatusEnum
    {
        public const short Sent = 1;
        public const short achDelivered = 2;
        public const short Accepted = 3;
        public const short Denied = 4;
    }
}
