using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Xml;

namespace DrasaVex.InternalServices
{
    /// <summary>
    /// Serializes the operation's messages with the NetDataContractSerializer (type names travel
    /// with the data), so arbitrary objects can be passed as object parameters and results.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class UseNetDataContractAttribute : Attribute, IOperationBehavior
    {
        public void AddBindingParameters(OperationDescription description, BindingParameterCollection parameters) { }

        public void ApplyClientBehavior(OperationDescription description, ClientOperation proxy)
        {
            Replace(description);
        }

        public void ApplyDispatchBehavior(OperationDescription description, DispatchOperation dispatch)
        {
            Replace(description);
        }

        public void Validate(OperationDescription description) { }

        private static void Replace(OperationDescription description)
        {
            var dcs = description.Behaviors.Find<DataContractSerializerOperationBehavior>();
            if (dcs == null || dcs is NetDataContractOperationBehavior)
                return;
            description.Behaviors.Remove(dcs);
            description.Behaviors.Add(new NetDataContractOperationBehavior(description));
        }

        private class NetDataContractOperationBehavior : DataContractSerializerOperationBehavior
        {
            public NetDataContractOperationBehavior(OperationDescription operation) : base(operation) { }

            public override XmlObjectSerializer CreateSerializer(Type type, string name, string ns, IList<Type> knownTypes)
            {
                return new NetDataContractSerializer(name, ns);
            }

            public override XmlObjectSerializer CreateSerializer(Type type, XmlDictionaryString name, XmlDictionaryString ns, IList<Type> knownTypes)
            {
                return new NetDataContractSerializer(name, ns);
            }
        }
    }
}
