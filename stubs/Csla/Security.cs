// Stand-in for CSLA .NET (not served): application context and principal/identity bases.
using System;
using System.Security.Principal;
using System.Threading;
using Csla.Core;

namespace Csla
{
    /// <summary>
    /// User and context dictionaries. On the client they are process-wide; a call that came in over
    /// the remote portal gets its own scope (user, client and global context from the caller).
    /// </summary>
    public static class ApplicationContext
    {
        internal sealed class Scope
        {
            public IPrincipal User;
            public ContextDictionary Client = new ContextDictionary(), Global = new ContextDictionary(), Local = new ContextDictionary();
        }

        private static readonly Scope Process = new Scope();
        private static readonly AsyncLocal<Scope> Call = new AsyncLocal<Scope>();
        internal static Scope Current => Call.Value ?? Process;
        internal static Scope CallScope { get => Call.Value; set => Call.Value = value; }

        public static IPrincipal User
        {
            get => Current.User ?? Thread.CurrentPrincipal;
            // Only the current scope changes here and Thread.CurrentPrincipal stays as it was.
            // CSLA's default context manager sets the thread principal.
            set => Current.User = value;
        }
        public static ContextDictionary ClientContext => Current.Client;
        public static ContextDictionary GlobalContext => Current.Global;
        public static ContextDictionary LocalContext => Current.Local;
    }
}

namespace Csla.Security
{
    [Serializable]
    public class CslaPrincipal : GenericPrincipal
    {
        public CslaPrincipal() : base(new GenericIdentity(string.Empty), new string[0]) { }
        public CslaPrincipal(IIdentity identity) : base(identity, new string[0]) { }
    }

    [Serializable]
    public abstract class CslaIdentityBase<T> : ReadOnlyBase<T>, IIdentity where T : CslaIdentityBase<T>
    {
        public static readonly PropertyInfo<string> NameProperty = RegisterProperty<string>(c => c.Name);
        public static readonly PropertyInfo<bool> IsAuthenticatedProperty = RegisterProperty<bool>(c => c.IsAuthenticated);
        public static readonly PropertyInfo<string> AuthenticationTypeProperty = RegisterProperty<string>(c => c.AuthenticationType, null, "Csla");

        public string Name { get => ReadProperty(NameProperty); protected set => LoadProperty(NameProperty, value); }
        public bool IsAuthenticated { get => ReadProperty(IsAuthenticatedProperty); protected set => LoadProperty(IsAuthenticatedProperty, value); }
        public string AuthenticationType { get => ReadProperty(AuthenticationTypeProperty); protected set => LoadProperty(AuthenticationTypeProperty, value); }
    }
}
