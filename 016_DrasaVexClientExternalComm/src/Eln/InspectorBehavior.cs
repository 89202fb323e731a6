/*
 * Endpoint behavior whose only work is adding one MessageInspector to a client runtime; its
 * binding, dispatch and validation hooks do nothing.
 */
namespace DrasaVex.Client.ExternalComm.Eln
{
    using System.ServiceModel.Description;
    using System.ServiceModel.Channels;
    using System.ServiceModel.Dispatcher;

    public class InspectorBehavior : IEndpointBehavior
    {
        /// <summary>
        /// Created once per behavior, so each client this behavior is attached to gets this same
        /// inspector object.
        /// </summary>
        private readonly MessageInspector _messageInspector = new MessageInspector();

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        { }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        { }

        public void Validate(ServiceEndpoint endpoint)
        { }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            clientRuntime.MessageInspectors.Add(_messageInspector);
        }

    }
    
}
