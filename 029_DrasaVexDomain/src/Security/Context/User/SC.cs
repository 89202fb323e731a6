using Csla;
using Csla.Serialization;
using CommonServiceLocator;
using DrasaVex.Domain.Security.Context.Command;
using DrasaVex.Domain.Security.Context.Role.Info;
using DrasaVex.Domain.Security.PermBlock.Info;
using System;
using System.Collections.Concurrent;
using System.Security.Principal;
using DrasaVex.Domain.Security.Enum;

namespace DrasaVex.Domain.Security.Context.User
{
    [Serializable]
    public class SC : ReadOnlyBase<SC>, ISecurityContext
    {

        /// <summary>
        /// Reads User directly, so this throws where no user is loaded and the caller has not
        /// signed in.
        /// </summary>
        public bool IsAdmin => User.UserType == UserType.Admin;
        #region Business Properties

        public static readonly PropertyInfo<B2NIdentity> UserProperty = RegisterProperty<B2NIdentity>(c => c.User);
        /// <summary> 
        /// Denotes the Logged In Users information: the loaded user, else (the server's shared context) the caller's
        /// </summary>
        public B2NIdentity User => GetProperty(UserProperty) ?? global::Csla.ApplicationContext.User?.Identity as B2NIdentity;

        /// <summary>
        /// Denotes if the security is on or off
        /// </summary>
        public bool IsSecurityOn => global::Csla.ApplicationContext.ClientContext.GetSecurityMode() == SecurityMode.SecurityOn;

        /// <summary>
        /// Denotes whether the client has sent its login information
        /// </summary>
        public bool IsUserAuth => User.IsAuthenticated;

        public static readonly PropertyInfo<PermBlockInfo> BasePbProperty = RegisterProperty<PermBlockInfo>(c => c.BasePb);
        /// <summary>
        /// Denotes the Users Base PB Information
        /// </summary>
        public PermBlockInfo BasePb { get => GetProperty(BasePbProperty); set => LoadProperty(BasePbProperty, value); }

        public static readonly PropertyInfo<ConcurrentDictionary<Guid, RoleInfo>> RolesProperty = RegisterProperty<ConcurrentDictionary<Guid, RoleInfo>>(c => c.Roles);
        /// <summary>
        /// Denotes the collection of the Roles the User has in the System
        /// </summary>
        public ConcurrentDictionary<Guid, RoleInfo> Roles => GetProperty(RolesProperty);

        public bool IsGrantForGlobal(GlobalPermissions perms)
        {
            return _controller.IsGrantForGlobal(perms);
        }

        /// <summary>
        /// Taxpayer and branch checks share one path; both enums are passed to the controller as
        /// plain integers.
        /// </summary>
        private bool IsGrantForTaxPayer(int perms, Guid id)
        {
            return _controller.IsGrantForTaxPayer(perms, id);
        }

        public bool IsGrantForTaxPayer(TaxPayerPermissions perms, Guid id)
        {
            return IsGrantForTaxPayer((int) perms, id);
        }

        public bool IsGrantForTaxPayer(BranchPermissions perms, Guid id)
        {
            return IsGrantForTaxPayer((int)perms, id);
        }
        public bool IsGrantForReportStream(ReportStreamPermissions perms, Guid id)
        {
            return _controller.IsGrantForReportStream(perms, id);
        }

        public bool IsGrantForDoc(DocPermissions perms, Guid id)
        {
            return _controller.IsGrantForDoc(perms, id);
        }
        public bool IsGrantForDocType(DocPermissions perms, Guid docTypeId, Guid reportStreamId)
        {
            return _controller.IsGrantForDocType(perms, docTypeId, reportStreamId);
        }
        #endregion

        #region Common Properties

        private readonly SecController _controller;
        /// <summary>
        /// Private so instances come only from Obj or the load command; every instance gets its own
        /// controller bound to itself.
        /// </summary>
        private SC()
        {
            _controller = new SecController(this);
        }

        private static SC _obj;
        /// <summary>
        /// Lazily creates an empty context on first access; the check-then-assign is not
        /// synchronized, so concurrent first calls can each build an instance and the last write
        /// wins.
        /// </summary>
        public static SC Obj => _obj ?? (_obj = new SC());

        #endregion

        #region Common Methods


        /// <summary>
        /// Does nothing for an unauthenticated user, so Obj keeps whatever context it held before.
        /// </summary>
        /// <summary> Adds (or replaces) a role of the context. </summary>
        public void AddRole(RoleInfo role)
        {
            if (Roles == null) LoadProperty(RolesProperty, new ConcurrentDictionary<Guid, RoleInfo>());
            Roles[role.Id] = role;
        }

        /// <summary> A user's context: the base permission block and the user's roles. </summary>
        public static SC Build(PermBlockInfo basePb, ConcurrentDictionary<Guid, RoleInfo> roles, B2NIdentity user)
        {
            var sc = new SC();
            sc.LoadProperty(UserProperty, user);
            sc.LoadProperty(BasePbProperty, basePb);
            sc.LoadProperty(RolesProperty, roles);
            return sc;
        }

        public static void InitClientSc(B2NIdentity user)
        {
            if (!user.IsAuthenticated)
                return;

            var cmd = LoadUserContextCommand.Execute(user);
            // Replaces the shared instance wholesale with the one built by the load command, so
            // callers holding an earlier reference keep the old permissions.
            _obj = cmd.UserSc;
        }

        #endregion
    }
}
