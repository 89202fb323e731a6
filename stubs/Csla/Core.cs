// Stand-in for CSLA .NET (not served): property metadata, context dictionary, attributes, base interfaces.
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Csla.Core
{
    public interface IPropertyInfo
    {
        string Name { get; }
        string FriendlyName { get; }
        Type Type { get; }
        object DefaultValue { get; }
    }

    /// <summary>
    /// Only Save is declared here. The CSLA interface also carries further save members, such as a
    /// Saved event.
    /// </summary>
    public interface ISavable { object Save(); }

    /// <summary>State the portal, the lists and the parents read from any editable object.</summary>
    public interface ITrackStatus
    {
        bool IsNew { get; }
        bool IsDirty { get; }
        bool IsSelfDirty { get; }
        bool IsValid { get; }
        bool IsSelfValid { get; }
        bool IsDeleted { get; }
        bool IsChild { get; }
    }

    /// <summary>Object-side hooks the data portal, the factories and the rules use.</summary>
    internal interface IPortalTarget
    {
        object ReadField(IPropertyInfo p);
        void LoadField(IPropertyInfo p, object value);
        void MarkOldCore();
        void MarkNewCore();
        void MarkAsChildCore();
        void SetBypass(bool on);
        void CheckAllRules();
        void SetReadOnlyCore(bool value);
    }

    [Serializable]
    public class ContextDictionary : Hashtable
    {
        public ContextDictionary() { }
        protected ContextDictionary(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [Serializable]
    public class ObservableBindingList<T> : BindingList<T>
    {
        /// <summary>Turns list change events off until disposed.</summary>
        public IDisposable SuppressListChangedEvents
        {
            get { var old = RaiseListChangedEvents; RaiseListChangedEvents = false; return new Restore(() => RaiseListChangedEvents = old); }
        }
    }

    internal sealed class Restore : IDisposable
    {
        private Action _a;
        public Restore(Action a) { _a = a; }
        public void Dispose() { _a?.Invoke(); _a = null; }
    }
}

namespace Csla
{
    [Serializable]
    public class PropertyInfo<T> : Core.IPropertyInfo
    {
        private readonly string _friendlyName;
        private readonly bool _hasDefault;
        private readonly T _default;

        public PropertyInfo(string name) : this(name, null) { }
        public PropertyInfo(string name, string friendlyName) { Name = name; _friendlyName = friendlyName; }
        public PropertyInfo(string name, string friendlyName, T defaultValue) : this(name, friendlyName) { _default = defaultValue; _hasDefault = true; }

        public string Name { get; }
        public string FriendlyName => string.IsNullOrEmpty(_friendlyName) ? Name : _friendlyName;
        public Type Type => typeof(T);
        /// <summary>An unset string reads as empty, other types as their default.</summary>
        public T DefaultValue => _hasDefault || typeof(T) != typeof(string) ? _default : (T)(object)string.Empty;
        object Core.IPropertyInfo.DefaultValue => DefaultValue;
        public override string ToString() => Name;
    }

    public interface IBusinessBase : Core.ISavable, Core.ITrackStatus { }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class RunLocalAttribute : Attribute { }
}

namespace Csla.Server
{
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class ObjectFactoryAttribute : Attribute
    {
        public ObjectFactoryAttribute(string factoryType) { FactoryTypeName = factoryType; }
        public string FactoryTypeName { get; }
    }
}

// Namespaces the code imports without using a type from them.
namespace Csla.Serialization { internal static class Placeholder { } }
namespace Csla.Serialization.Mobile { internal static class Placeholder { } }
namespace Csla.Reflection { internal static class Placeholder { } }
namespace Csla.Configuration { internal static class Placeholder { } }
namespace Csla.Threading { internal static class Placeholder { } }
namespace Csla.Validation { internal static class Placeholder { } }
namespace Csla.Properties { internal static class Placeholder { } }
namespace Csla.Core.FieldManager { internal static class Placeholder { } }
