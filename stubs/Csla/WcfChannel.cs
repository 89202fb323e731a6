// Stand-in for CSLA .NET (not served): [UseNetDataContract] on a WCF operation sends its arguments and
// result as whole .NET objects (BinaryFormatter, base64 in the message body), so object-typed parameters work.
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Xml;

namespace Csla.Server.Hosts.WcfChannel
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class UseNetDataContractAttribute : Attribute, IOperationBehavior
    {
        public void AddBindingParameters(OperationDescription description, BindingParameterCollection parameters) { }
        public void Validate(OperationDescription description) { }
        /// <summary>
        /// This formatter replaces WCF's own formatter with BinaryFormatter data in a base64
        /// element, while CSLA's attribute swaps the operation's DataContractSerializer behavior
        /// for NetDataContractSerializer, so messages from the two don't match on the wire.
        /// </summary>
        public void ApplyClientBehavior(OperationDescription description, ClientOperation proxy)
        {
            proxy.Formatter = new Formatter(description);
            proxy.SerializeRequest = proxy.DeserializeReply = true;
        }
        public void ApplyDispatchBehavior(OperationDescription description, DispatchOperation dispatch)
        {
            dispatch.Formatter = new Formatter(description);
            dispatch.DeserializeRequest = dispatch.SerializeReply = true;
        }

        private sealed class Formatter : IClientMessageFormatter, IDispatchMessageFormatter
        {
            private readonly string _action, _replyAction;
            public Formatter(OperationDescription d)
            {
                _action = d.Messages[0].Action;
                _replyAction = d.Messages.Count > 1 ? d.Messages[1].Action : null;
            }

            public Message SerializeRequest(MessageVersion version, object[] parameters) => Message.CreateMessage(version, _action, new Body(parameters));
            public object DeserializeReply(Message message, object[] parameters) => Read(message);
            public void DeserializeRequest(Message message, object[] parameters)
            {
                var args = (object[])Read(message);
                Array.Copy(args, parameters, Math.Min(args.Length, parameters.Length));
            }
            public Message SerializeReply(MessageVersion version, object[] parameters, object result) => Message.CreateMessage(version, _replyAction, new Body(result));

            private static object Read(Message message)
            {
                if (message.IsFault) throw new System.ServiceModel.FaultException(MessageFault.CreateFault(message, int.MaxValue), message.Headers.Action);
                using (var r = message.GetReaderAtBodyContents())
                using (var ms = new MemoryStream(Convert.FromBase64String(r.ReadElementContentAsString())))
                    return new BinaryFormatter().Deserialize(ms);
            }
        }

        private sealed class Body : BodyWriter
        {
            private readonly object _value;
            public Body(object value) : base(true) { _value = value; }
            protected override void OnWriteBodyContents(XmlDictionaryWriter writer)
            {
                using (var ms = new MemoryStream())
                {
                    new BinaryFormatter().Serialize(ms, _value);
                    writer.WriteStartElement("Data", "urn:csla-standin:netdatacontract");
                    writer.WriteBase64(ms.GetBuffer(), 0, (int)ms.Length);
                    writer.WriteEndElement();
                }
            }
        }
    }
}
