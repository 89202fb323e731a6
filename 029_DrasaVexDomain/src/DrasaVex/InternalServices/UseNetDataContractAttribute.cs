/*
 * Replaces the WCF message formatter of a marked operation, on both client and service, with one
 * that binary-formats the parameter array as the request body and the single result as the reply
 * body. Each body is one XML element whose text is base64. The element is named after the
 * operation, or the operation plus Response, in the contract namespace. Both ends must mark the
 * same operation, since each side reads only what the other side's Formatter writes. Out and ref
 * parameters are never sent back, because the reply carries only the result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Xml;

namespace DrasaVex.InternalServices
{
    /// <summary>
    /// Serializes the operation's messages with their full types (the runtime's binary formatter,
    /// carried as base64 in the element), so arbitrary objects can be passed as object parameters
    /// and results. Mono's NetDataContractSerializer cannot read back objects inside object arrays.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class UseNetDataContractAttribute : Attribute, IOperationBehavior
    {
        public void AddBindingParameters(OperationDescription description, BindingParameterCollection parameters) { }

        public void ApplyClientBehavior(OperationDescription description, ClientOperation proxy)
        {
            proxy.Formatter = new Formatter(description);
            // Setting both flags makes WCF call this formatter instead of passing the message
            // through untouched.
            proxy.SerializeRequest = proxy.DeserializeReply = true;
        }

        public void ApplyDispatchBehavior(OperationDescription description, DispatchOperation dispatch)
        {
            dispatch.Formatter = new Formatter(description);
            dispatch.DeserializeRequest = dispatch.SerializeReply = true;
        }

        public void Validate(OperationDescription description) { }

        /// <summary>The request body is the parameter array, the reply body the result, both typed.</summary>
        private class Formatter : IClientMessageFormatter, IDispatchMessageFormatter
        {
            private readonly OperationDescription _op;
            private readonly XmlObjectSerializer _request;
            private readonly XmlObjectSerializer _reply;

            public Formatter(OperationDescription op)
            {
                _op = op;
                // IsStartObject and a verifying ReadObject both check these element names.
                _request = new TypedSerializer(op.Name, op.DeclaringContract.Namespace);
                _reply = new TypedSerializer(op.Name + "Response", op.DeclaringContract.Namespace);
            }

            /// <summary>
            /// In a WCF description, Messages[0] is the request and Messages[1] the reply. A
            /// one-way operation has no reply entry, so Action(1) gives null.
            /// </summary>
            private string Action(int i) { return _op.Messages.Count > i ? _op.Messages[i].Action : null; }

            public Message SerializeRequest(MessageVersion version, object[] parameters)
            {
                return Message.CreateMessage(version, Action(0), parameters, _request);
            }

            public object DeserializeReply(Message message, object[] parameters)
            {
                // An empty reply body yields null. Otherwise the whole result is read back through
                // the reply serializer.
                return message.IsEmpty ? null : message.GetBody<object>(_reply);
            }

            public void DeserializeRequest(Message message, object[] parameters)
            {
                var values = message.GetBody<object[]>(_request);
                if (values != null)
                    Array.Copy(values, parameters, Math.Min(values.Length, parameters.Length));
            }

            public Message SerializeReply(MessageVersion version, object[] parameters, object result)
            {
                return Message.CreateMessage(version, Action(1), result, _reply);
            }
        }

        /// <summary>One element whose text is the base64 of the binary-formatted object.</summary>
        public class TypedSerializer : XmlObjectSerializer
        {
            private readonly string _name;
            private readonly string _ns;

            public TypedSerializer(string name, string ns)
            {
                _name = name;
                _ns = ns;
            }

            public override void WriteStartObject(XmlDictionaryWriter writer, object graph)
            {
                writer.WriteStartElement(_name, _ns);
            }

            public override void WriteObjectContent(XmlDictionaryWriter writer, object graph)
            {
                // A null graph leaves the element empty, and ReadObject turns that back into null.
                if (graph == null)
                    return;
                using (var ms = new MemoryStream())
                {
                    new BinaryFormatter().Serialize(ms, graph);
                    var bytes = ms.ToArray();
                    // The bytes are written as base64 text, about four characters for every three
                    // bytes.
                    writer.WriteBase64(bytes, 0, bytes.Length);
                }
            }

            public override void WriteEndObject(XmlDictionaryWriter writer)
            {
                writer.WriteEndElement();
            }

            public override bool IsStartObject(XmlDictionaryReader reader)
            {
                return reader.IsStartElement(_name, _ns);
            }

            public override object ReadObject(XmlDictionaryReader reader, bool verifyObjectName)
            {
                reader.MoveToContent();
                // Emptiness is read before ReadStartElement. An empty element is consumed whole
                // and has no end tag, so the method must return before ReadEndElement.
                bool empty = reader.IsEmptyElement;
                if (verifyObjectName)
                    reader.ReadStartElement(_name, _ns);
                else
                    reader.ReadStartElement();
                if (empty)
                    return null;
                object result = null;
                // Only a text node is decoded. Any other content leaves the result null.
                if (reader.NodeType == XmlNodeType.Text)
                {
                    var bytes = reader.ReadContentAsBase64();
                    using (var ms = new MemoryStream(bytes))
                        result = new BinaryFormatter().Deserialize(ms);
                }
                // Consumes the closing tag so the reader stands just after the body.
                reader.ReadEndElement();
                return result;
            }
        }
    }
}
