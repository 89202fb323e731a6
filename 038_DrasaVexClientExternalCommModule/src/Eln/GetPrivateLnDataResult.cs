/*
 * Result of a private LN data request, with a success flag, request id, numeric status and message
 * texts.
 */
namespace DrasaVex.Client.ExternalComm.Module.Interface.Eln
{
    public class GetPrivateLnDataResult
    {
        public bool Success { get; set; }
        public string RequestId { get; set; }
        public int Status { get; set; }
        public string Mess { get; set; }
        public string Desc { get; set; }
    }
}
