// Stand-in for CSLA .NET (not served): server side of the data portal, object factory base, WCF pair.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Principal;
using System.ServiceModel;
using System.Threading.Tasks;
using Csla.Core;

namespace Csla.Server
{
    public interface IObjectFactoryLoader
    {
        Type GetFactoryType(string factoryName);
        object GetFactory(string factoryName);
    }

    public interface IDataPortalExceptionInspector
    {
        void InspectException(Type objectType, object businessObject, object criteria, string methodName, Exception ex);
    }

    public interface IDataPortalServer
    {
        Task<DataPortalResult> Create(Type objectType, object criteria, DataPortalContext context, bool isSync);
        Task<DataPortalResult> Fetch(Type objectType, object criteria, DataPortalContext context, bool isSync);
        Task<DataPortalResult> Update(object obj, DataPortalContext context, bool isSync);
        Task<DataPortalResult> Delete(Type objectType, object criteria, DataPortalContext context, bool isSync);
    }

    /// <summary>Carries the original exception as text, so it crosses the wire whatever its type.</summary>
    [Serializable]
    public class GenericBusinessException : Exception
    {
        public GenericBusinessException(Exception wrapped)
            : base(wrapped.Message, wrapped.InnerException == null ? null : new GenericBusinessException(wrapped.InnerException))
        { OriginalType = wrapped.GetType().FullName; OriginalStackTrace = wrapped.StackTrace; }
        protected GenericBusinessException(SerializationInfo info, StreamingContext context) : base(info, context)
        { OriginalType = info.GetString("OriginalType"); OriginalStackTrace = info.GetString("OriginalStackTrace"); }
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("OriginalType", OriginalType);
            info.AddValue("OriginalStackTrace", OriginalStackTrace);
        }
        public string OriginalType { get; }
        public string OriginalStackTrace { get; }
        public override string ToString()
            => OriginalType + ": " + Message + (InnerException == null ? "" : " ---> " + InnerException) + Environment.NewLine + OriginalStackTrace;
    }

    [Serializable]
    public class DataPortalContext
    {
        public DataPortalContext(IPrincipal principal, bool isRemotePortal)
        {
            Principal = principal;
            IsRemotePortal = isRemotePortal;
            ClientContext = ApplicationContext.ClientContext;
            GlobalContext = ApplicationContext.GlobalContext;
        }
        public IPrincipal Principal { get; }
        public bool IsRemotePortal { get; }
        public ContextDictionary ClientContext { get; }
        public ContextDictionary GlobalContext { get; }
    }

    [Serializable]
    public class DataPortalResult
    {
        public DataPortalResult() { }
        public DataPortalResult(object returnObject) { ReturnObject = returnObject; }
        public DataPortalResult(object returnObject, Exception ex) { ReturnObject = returnObject; Error = ex; }
        public object ReturnObject { get; set; }
        public Exception Error { get; set; }
        public ContextDictionary GlobalContext { get; set; }
    }

    [Serializable]
    internal sealed class EmptyCriteria
    {
        public static readonly EmptyCriteria Instance = new EmptyCriteria();
    }

    /// <summary>Factory loader and exception inspector, from appSettings CslaObjectFactoryLoader / CslaDataPortalExceptionInspector.</summary>
    public static class FactoryDataPortal
    {
        private static IObjectFactoryLoader _loader;
        private static IDataPortalExceptionInspector _inspector;
        private static bool _inspectorRead;

        public static IObjectFactoryLoader FactoryLoader
        {
            get
            {
                if (_loader == null)
                {
                    var name = ConfigurationManager.AppSettings["CslaObjectFactoryLoader"];
                    _loader = string.IsNullOrWhiteSpace(name) ? new DefaultLoader() : (IObjectFactoryLoader)Activator.CreateInstance(Type.GetType(name, true));
                }
                return _loader;
            }
            set => _loader = value;
        }

        public static IDataPortalExceptionInspector ExceptionInspector
        {
            get
            {
                if (!_inspectorRead)
                {
                    var name = ConfigurationManager.AppSettings["CslaDataPortalExceptionInspector"];
                    if (!string.IsNullOrWhiteSpace(name)) _inspector = (IDataPortalExceptionInspector)Activator.CreateInstance(Type.GetType(name, true));
                    _inspectorRead = true;
                }
                return _inspector;
            }
            set { _inspector = value; _inspectorRead = true; }
        }

        private sealed class DefaultLoader : IObjectFactoryLoader
        {
            public Type GetFactoryType(string factoryName) => Type.GetType(factoryName);
            public object GetFactory(string factoryName) => Activator.CreateInstance(Type.GetType(factoryName, true));
        }
    }

    /// <summary>Runs one portal operation here: through the [ObjectFactory] factory or the object's DataPortal_XYZ.</summary>
    internal static class Portal
    {
        internal static bool IsCommand(Type t)
        {
            for (; t != null; t = t.BaseType)
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(CommandBase<>)) return true;
            return false;
        }

        internal static string MethodName(string op, object arg, bool factory)
        {
            if (op != "Update") return factory ? op : "DataPortal_" + op;
            if (IsCommand(arg.GetType())) return factory ? "Execute" : "DataPortal_Execute";
            if (factory) return "Update";
            var s = arg as ITrackStatus;
            return s == null ? "DataPortal_Update" : s.IsDeleted ? "DataPortal_DeleteSelf" : s.IsNew ? "DataPortal_Insert" : "DataPortal_Update";
        }

        /// <summary>The method of that name taking no argument (no criteria) or one the argument fits, most specific first.</summary>
        internal static MethodInfo Find(Type t, string name, object arg)
        {
            bool none = arg is EmptyCriteria;
            for (; t != null; t = t.BaseType)
            {
                var found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && Fits(m.GetParameters(), arg, none))
                    .OrderByDescending(m => m.GetParameters().Select(p => Depth(p.ParameterType)).FirstOrDefault())
                    .FirstOrDefault();
                if (found != null) return found;
            }
            return null;
        }

        private static bool Fits(ParameterInfo[] ps, object arg, bool none)
        {
            if (none) return ps.Length == 0;
            if (ps.Length != 1) return false;
            var pt = ps[0].ParameterType;
            return arg == null ? !pt.IsValueType || Nullable.GetUnderlyingType(pt) != null : pt.IsInstanceOfType(arg);
        }

        private static int Depth(Type t) { int d = 0; for (; t != null; t = t.BaseType) d++; return d; }

        internal static object Invoke(MethodInfo m, object target, object arg)
        {
            try { return m.Invoke(target, arg is EmptyCriteria ? new object[0] : new[] { arg }); }
            catch (TargetInvocationException e) when (e.InnerException != null) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        private static MethodInfo Need(Type t, string name, object arg)
            => Find(t, name, arg) ?? throw new MissingMethodException(t.FullName, name + "(" + (arg is EmptyCriteria ? "" : arg?.GetType().Name ?? "null") + ")");

        internal static DataPortalResult Run(string op, Type type, object arg, DataPortalContext context)
        {
            var saved = ApplicationContext.CallScope;
            bool remote = context != null && context.IsRemotePortal;
            if (remote)
                ApplicationContext.CallScope = new ApplicationContext.Scope
                {
                    User = context.Principal,
                    Client = context.ClientContext ?? new ContextDictionary(),
                    Global = context.GlobalContext ?? new ContextDictionary()
                };
            try
            {
                var result = new DataPortalResult(Execute(op, type, arg));
                if (remote) result.GlobalContext = ApplicationContext.GlobalContext;
                return result;
            }
            catch (Exception ex)
            {
                try { FactoryDataPortal.ExceptionInspector?.InspectException(type, op == "Update" ? arg : null, op == "Update" ? null : arg, op, ex); }
                catch (Exception replaced) { ex = replaced; }
                return new DataPortalResult(null, ex) { GlobalContext = remote ? ApplicationContext.GlobalContext : null };
            }
            finally
            {
                if (remote) ApplicationContext.CallScope = saved;
            }
        }

        private static object Execute(string op, Type type, object arg)
        {
            var fa = type.GetCustomAttribute<ObjectFactoryAttribute>(true);
            if (fa != null)
            {
                var factory = FactoryDataPortal.FactoryLoader.GetFactory(fa.FactoryTypeName)
                    ?? throw new InvalidOperationException("Object factory not found: " + fa.FactoryTypeName);
                var m = Need(factory.GetType(), MethodName(op, arg, true), arg);
                var r = Invoke(m, factory, arg);
                return m.ReturnType == typeof(void) && op == "Update" ? arg : r;
            }
            if (op == "Update")
            {
                var name = MethodName(op, arg, false);
                var bb = arg as Core.BusinessBase;
                if (!(name == "DataPortal_DeleteSelf" && bb.IsNew)) Invoke(Need(type, name, EmptyCriteria.Instance), arg, EmptyCriteria.Instance);
                var t = arg as IPortalTarget;
                if (bb != null && name == "DataPortal_DeleteSelf") t.MarkNewCore();
                else if (bb != null) t.MarkOldCore();
                return arg;
            }
            var obj = Activator.CreateInstance(type, true);
            var method = op == "Create" && arg is EmptyCriteria ? Find(type, "DataPortal_Create", arg) : Need(type, MethodName(op, arg, false), arg);
            if (obj is IPortalTarget pt && op != "Delete") { if (op == "Create") pt.MarkNewCore(); else pt.MarkOldCore(); }
            if (method != null) Invoke(method, obj, arg);
            return op == "Delete" ? null : obj;
        }
    }

    /// <summary>Base of the object factories: state and field access on the objects they build.</summary>
    public abstract class ObjectFactory
    {
        private static IPortalTarget T(object obj) => obj as IPortalTarget ?? throw new ArgumentException("Not a business object: " + obj?.GetType());
        protected void LoadProperty(object obj, IPropertyInfo propertyInfo, object newValue) => T(obj).LoadField(propertyInfo, newValue);
        protected void LoadProperty<P>(object obj, PropertyInfo<P> propertyInfo, P newValue) => T(obj).LoadField(propertyInfo, newValue);
        protected object ReadProperty(object obj, IPropertyInfo propertyInfo) => T(obj).ReadField(propertyInfo);
        protected P ReadProperty<P>(object obj, PropertyInfo<P> propertyInfo) => (P)T(obj).ReadField(propertyInfo);
        // The factories also mark plain lists of children (021's DocumentEditFactory, DocumentInfoFactory: OiDataList): nothing to mark there.
        static bool Plain(object obj) => obj is System.Collections.IList && !(obj is IPortalTarget);
        protected void MarkOld(object obj) { if (!Plain(obj)) T(obj).MarkOldCore(); }
        protected void MarkNew(object obj) { if (!Plain(obj)) T(obj).MarkNewCore(); }
        protected void MarkAsChild(object obj) => T(obj).MarkAsChildCore();
        protected void CheckRules(object obj) => T(obj).CheckAllRules();
        protected void SetIsReadOnly(object obj, bool value) { if (!Plain(obj)) T(obj).SetReadOnlyCore(value); }
        protected IDisposable BypassPropertyChecks(object obj)
        {
            var t = T(obj);
            t.SetBypass(true);
            return new Restore(() => t.SetBypass(false));
        }
        protected List<C> GetDeletedList<C>(object obj) => ((IHasDeleted<C>)obj).DeletedList;
        protected List<C> GetDeletedList<TList, C>(BusinessListBase<TList, C> list) => ((IHasDeleted<C>)list).DeletedList;
    }
}

namespace Csla.DataPortalClient
{
    using Csla.Server;

    public interface IDataPortalProxy : IDataPortalServer
    {
        bool IsServerRemote { get; }
    }

    /// <summary>Client side of Csla.Server.Hosts.IWcfPortal; client configs name the endpoint's contract by the server's name.</summary>
    [ServiceContract(Name = "IWcfPortal", Namespace = Wire.Ns, ConfigurationName = "Csla.Server.Hosts.IWcfPortal")]
    public interface IWcfPortal
    {
        [OperationContract] Stream Call(Stream request);
    }

    /// <summary>Sends each call (BinaryFormatter-packed, as a stream body) over a fresh WCF channel to Csla.Server.Hosts.WcfPortal.</summary>
    public class WcfProxy : IDataPortalProxy
    {
        public static string DefaultEndPoint { get; set; } = "WcfDataPortal";
        public virtual bool IsServerRemote => true;

        protected virtual ChannelFactory<IWcfPortal> GetChannelFactory() => new ChannelFactory<IWcfPortal>(DefaultEndPoint);

        public Task<DataPortalResult> Create(Type objectType, object criteria, DataPortalContext context, bool isSync) => Send("Create", objectType, criteria, context, isSync);
        public Task<DataPortalResult> Fetch(Type objectType, object criteria, DataPortalContext context, bool isSync) => Send("Fetch", objectType, criteria, context, isSync);
        public Task<DataPortalResult> Update(object obj, DataPortalContext context, bool isSync) => Send("Update", obj.GetType(), obj, context, isSync);
        public Task<DataPortalResult> Delete(Type objectType, object criteria, DataPortalContext context, bool isSync) => Send("Delete", objectType, criteria, context, isSync);

        private Task<DataPortalResult> Send(string op, Type type, object arg, DataPortalContext context, bool isSync)
        {
            Func<DataPortalResult> call = () =>
            {
                var request = Wire.Pack(new object[] { op, type, arg, context });
                var factory = GetChannelFactory();
                var channel = factory.CreateChannel();
                try
                {
                    object response;
                    using (var s = channel.Call(new MemoryStream(request))) response = Wire.Unpack(Wire.ReadAll(s));
                    ((IClientChannel)channel).Close();
                    return (DataPortalResult)response;
                }
                catch { ((IClientChannel)channel).Abort(); throw; }
                finally { try { factory.Close(); } catch { factory.Abort(); } DropLeftScope(); }
            };
            return isSync ? Task.FromResult(call()) : Task.Run(call);
        }

        /// <summary>
        /// Mono's WCF client leaves a TransactionScope current on the calling thread, and later [RunLocal] factories there fail
        /// in Npgsql and EF ("The current TransactionScope is already complete") or, when it is not complete, enlist in it and
        /// their writes are never committed: it is dropped (no own code of the client opens a TransactionScope).
        /// </summary>
        internal static void DropLeftScope()
        {
            var t = typeof(System.Transactions.Transaction);
            var ambient = t.GetField("ambient", BindingFlags.Static | BindingFlags.NonPublic);
            var tx = ambient?.GetValue(null);
            var scope = tx == null ? null : t.GetField("scope", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(tx);
            if (scope != null)
                ambient.SetValue(null, null);
        }
    }

    internal static class Wire
    {
        public const string Ns = "urn:csla-standin:wcfportal";
        public static byte[] Pack(object o)
        {
            using (var ms = new MemoryStream()) { new BinaryFormatter().Serialize(ms, o); return ms.ToArray(); }
        }
        public static object Unpack(byte[] data)
        {
            using (var ms = new MemoryStream(data)) return new BinaryFormatter().Deserialize(ms);
        }
        public static byte[] ReadAll(Stream s)
        {
            using (var ms = new MemoryStream()) { s.CopyTo(ms); return ms.ToArray(); }
        }
    }
}

namespace Csla.Server.Hosts
{
    using Csla.DataPortalClient;

    [ServiceContract(Name = "IWcfPortal", Namespace = Wire.Ns)]
    public interface IWcfPortal
    {
        [OperationContract] Stream Call(Stream request);
    }

    /// <summary>The WCF service the application server hosts; runs each request through the local portal.</summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class WcfPortal : IWcfPortal
    {
        public Stream Call(Stream request) => new MemoryStream(Run(Wire.ReadAll(request)));

        private static byte[] Run(byte[] request)
        {
            DataPortalResult result;
            try
            {
                var a = (object[])Wire.Unpack(request);
                result = Portal.Run((string)a[0], (Type)a[1], a[2], (DataPortalContext)a[3]);
            }
            catch (Exception ex) { result = new DataPortalResult(null, ex); }
            try { return Wire.Pack(result); }
            catch (Exception ex)
            {
                return Wire.Pack(new DataPortalResult(null, new GenericBusinessException(result.Error ?? ex)));
            }
        }
    }
}
