/*
 * Declares the activity-code confirmation gateway contract, a client for it over BasicHttpBinding,
 * and the message types. Both operations use an empty SOAP action and unwrapped message contracts,
 * so each body member is written straight into the SOAP body. A caller sends confirmOkved, keeps
 * the transportId it gets back, and later sends it as the requestId in getResultById to read the
 * requestStatus and any processing results.
 */
namespace DrasaVex.Client.ExternalComm.OkvedConfirm
{
    using System;
    using System.Configuration;
    using System.ServiceModel;

    // The activity-code confirmation gateway's contract and the message types its callers use. The
    // working and test gateways' addresses are the appSettings named after the endpoint, by
    // default this machine, where no such gateway runs.
    [ServiceContract(Namespace = "http://ru/ibs/fss/okvedconfirm")]
    public interface OkvedConfirmOpenService
    {
        /// <summary>
        /// Action = "" sends the request with an empty SOAP action, so the gateway dispatches on
        /// the body content alone.
        /// </summary>
        [OperationContract(Action = ""), XmlSerializerFormat]
        okvedConfirmResponse confirmOkved(okvedConfirmRequest request);

        [OperationContract(Action = ""), XmlSerializerFormat]
        getResultByIdResponse getResultById(getResultByIdRequest1 request);
    }

    public class OkvedConfirmOpenServiceClient : ClientBase<OkvedConfirmOpenService>, OkvedConfirmOpenService
    {
        public OkvedConfirmOpenServiceClient(string endpointConfigurationName)
            : base(new BasicHttpBinding(), new EndpointAddress(ConfigurationManager.AppSettings[endpointConfigurationName] ?? "http://127.0.0.1:18082/" + endpointConfigurationName))
        { }

        public okvedConfirmResponse confirmOkved(okvedConfirmRequest request) { return Channel.confirmOkved(request); }

        public getResultByIdResponse getResultById(getResultByIdRequest1 request) { return Channel.getResultById(request); }
    }

    public enum enumRequestStatus { REGISTERED, READY_TO_PROCESS, PROCESSING, PROCESSED, PROCESSING_ERROR, NOTFOUND }

    public enum enumOKVEDStatus { REGISTERED, SEND, CONFIRMED, REJECTED, CANCELED }

    /// <summary>
    /// Has no body members, so it sends an empty SOAP body.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public class okvedConfirmRequest
    {
    }

    [MessageContract(IsWrapped = false)]
    public class okvedConfirmResponse
    {
        [MessageBodyMember]
        public OKVEDConfirmationResponse OKVEDConfirmationResponse;
    }

    public class OKVEDConfirmationResponse
    {
        public string transportId { get; set; }
        public enumRequestStatus requestStatus { get; set; }
        /// <summary>
        /// An absent element deserializes as DateTime.MinValue.
        /// </summary>
        public DateTime crDate { get; set; }
        public string errorMessage { get; set; }
    }

    public class systemInfo
    {
        public string specVersion { get; set; }
        public string software { get; set; }
        public string softwareVersion { get; set; }
    }

    public class getResultByIdRequest
    {
        public string requestId { get; set; }
        public systemInfo systemInfo { get; set; }
    }

    /// <summary>
    /// The message wrapper lets the unwrapped contract put the getResultByIdRequest element
    /// straight into the body.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public class getResultByIdRequest1
    {
        [MessageBodyMember]
        public getResultByIdRequest getResultByIdRequest;

        public getResultByIdRequest1(getResultByIdRequest getResultByIdRequest) { this.getResultByIdRequest = getResultByIdRequest; }
    }

    [MessageContract(IsWrapped = false)]
    public class getResultByIdResponse
    {
        /// <summary>
        /// The member is named getResultByIdResponse on the wire even though the field is
        /// getResultByIdResponse1.
        /// </summary>
        [MessageBodyMember(Name = "getResultByIdResponse")]
        public getResultByIdResponse1 getResultByIdResponse1;
    }

    public class getResultByIdResponse1
    {
        public enumRequestStatus requestStatus { get; set; }
        public DateTime crDate { get; set; }
        public processingResult processingResult { get; set; }
    }

    /// <summary>
    /// Carries the result codes and messages together with the confirmation status history, each
    /// entry holding its own date and reason.
    /// </summary>
    public class processingResult
    {
        public resultInfo[] results { get; set; }
        public claimStatusInfo[] claimStatusInfo { get; set; }
    }

    public class resultInfo
    {
        public string code { get; set; }
        public string message { get; set; }
    }

    public class claimStatusInfo
    {
        /// <summary>
        /// XmlSerializer matches these enum values by their exact member names, so text the enum
        /// does not list fails the deserialization.
        /// </summary>
        public enumOKVEDStatus status { get; set; }
        public DateTime createDate { get; set; }
        public string reason { get; set; }
    }
}
