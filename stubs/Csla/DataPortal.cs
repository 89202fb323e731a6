// Stand-in for CSLA .NET (not served): client side of the data portal (in-process or through a proxy).
using System;
using System.Collections;
using System.Configuration;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Csla.DataPortalClient;
using Csla.Server;

namespace Csla
{
    public static class DataPortal
    {
        public static T Create<T>() => (T)Run("Create", typeof(T), EmptyCriteria.Instance);
        public static T Create<T>(object criteria) => (T)Run("Create", typeof(T), criteria);
        public static T Fetch<T>() => (T)Run("Fetch", typeof(T), EmptyCriteria.Instance);
        public static T Fetch<T>(object criteria) => (T)Run("Fetch", typeof(T), criteria);
        public static void Delete<T>(object criteria) => Run("Delete", typeof(T), criteria);
        public static T Update<T>(T obj) => (T)Run("Update", obj.GetType(), obj);
        public static T Execute<T>(T command) => Update(command);

        public static Task<T> CreateAsync<T>() => Task.Run(() => Create<T>());
        public static Task<T> CreateAsync<T>(object criteria) => Task.Run(() => Create<T>(criteria));
        public static Task<T> FetchAsync<T>() => Task.Run(() => Fetch<T>());
        public static Task<T> FetchAsync<T>(object criteria) => Task.Run(() => Fetch<T>(criteria));
        public static Task<T> ExecuteAsync<T>(T command) => Task.Run(() => Execute(command));
        public static Task DeleteAsync<T>(object criteria) => Task.Run(() => Delete<T>(criteria));
        public static Task<DataPortalResult<T>> UpdateAsync<T>(T obj) => Task.Run(() => new DataPortalResult<T>(Update(obj), null, null));

        /// <summary>Creates a child object here, without the portal: marks it child and new, runs Child_Create.</summary>
        public static T CreateChild<T>()
        {
            var obj = Activator.CreateInstance(typeof(T), true);
            if (obj is Core.IPortalTarget t) { t.MarkAsChildCore(); t.MarkNewCore(); }
            var m = Portal.Find(typeof(T), "Child_Create", EmptyCriteria.Instance);
            if (m != null) Portal.Invoke(m, obj, EmptyCriteria.Instance);
            return (T)obj;
        }

        private static object Run(string op, Type type, object arg)
        {
            DataPortalResult r;
            try
            {
                var proxy = GetProxy();
                if (proxy == null || !proxy.IsServerRemote || IsRunLocal(op, type, arg))
                {
                    // a call over another WCF client of this thread (the query service's) may have left its completed scope current too
                    if (proxy is DataPortalClient.WcfProxy) DataPortalClient.WcfProxy.DropLeftScope();
                    r = Portal.Run(op, type, arg, null);
                }
                else
                {
                    var principal = ApplicationContext.User;
                    var ctx = new DataPortalContext(principal != null && principal.GetType().IsSerializable ? principal : null, true);
                    var task = op == "Create" ? proxy.Create(type, arg, ctx, true)
                        : op == "Fetch" ? proxy.Fetch(type, arg, ctx, true)
                        : op == "Delete" ? proxy.Delete(type, arg, ctx, true)
                        : proxy.Update(arg, ctx, true);
                    r = task.GetAwaiter().GetResult();
                    if (r.GlobalContext != null)
                    {
                        var g = ApplicationContext.GlobalContext;
                        g.Clear();
                        foreach (DictionaryEntry e in r.GlobalContext) g[e.Key] = e.Value;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new DataPortalException(string.Format("DataPortal.{0} failed ({1})", op, ex.Message), ex, op == "Update" ? arg : null);
            }
            if (r.Error != null)
                throw new DataPortalException(string.Format("DataPortal.{0} failed ({1})", op, r.Error.Message), r.Error, r.ReturnObject);
            return r.ReturnObject;
        }

        private static string _proxyName;
        private static Type _proxyType;

        /// <summary>appSetting CslaDataPortalProxy names the proxy type; none (or "Local") runs in-process.</summary>
        private static IDataPortalProxy GetProxy()
        {
            var name = ConfigurationManager.AppSettings["CslaDataPortalProxy"];
            if (string.IsNullOrWhiteSpace(name) || name == "Local") return null;
            if (name != _proxyName) { _proxyType = Type.GetType(name, true); _proxyName = name; }
            return (IDataPortalProxy)Activator.CreateInstance(_proxyType);
        }

        /// <summary>A [RunLocal] target method runs on the client even when a remote proxy is set.</summary>
        private static bool IsRunLocal(string op, Type type, object arg)
        {
            try
            {
                var fa = type.GetCustomAttribute<ObjectFactoryAttribute>(true);
                var ft = fa == null ? type : FactoryDataPortal.FactoryLoader.GetFactoryType(fa.FactoryTypeName);
                var m = ft == null ? null : Portal.Find(ft, Portal.MethodName(op, arg, fa != null), arg);
                return m != null && m.IsDefined(typeof(RunLocalAttribute), true);
            }
            catch { return false; }
        }
    }

    [Serializable]
    public class DataPortalResult<T>
    {
        public DataPortalResult(T obj, Exception error, object userState) { Object = obj; Error = error; UserState = userState; }
        public T Object { get; }
        public Exception Error { get; }
        public object UserState { get; }
    }

    [Serializable]
    public class DataPortalException : Exception
    {
        public DataPortalException(string message, Exception ex, object businessObject) : base(message, ex) { BusinessObject = businessObject; }
        protected DataPortalException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        [field: NonSerialized] public object BusinessObject { get; }

        /// <summary>The original exception raised by the factory or business object.</summary>
        public Exception BusinessException
        {
            get
            {
                var e = InnerException;
                while ((e is TargetInvocationException || e is DataPortalException || e is AggregateException) && e.InnerException != null) e = e.InnerException;
                return e;
            }
        }
    }
}
