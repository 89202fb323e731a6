/*
 * Checks how the shared user security context decides a global right from a base permission block
 * and a role's root block, with security switched on and then off. A small ObjectFactory subclass
 * fills read-only CSLA objects straight through LoadProperty. The test swaps the context's user,
 * base block and roles, the application user and the client security mode. Because SC.Obj is one
 * shared object, every one of these is put back in finally.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Csla;
using Csla.Core;
using DrasaVex.Domain.Security;
using DrasaVex.Domain.Security.Context.Role.Info;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Domain.Security.PermBlock.Info;
using Xunit;
using SC = DrasaVex.Domain.Security.Context.User.SC;

namespace DrasaVex.Tests
{
    /// <summary>Rights the security administration (037) sets up: roles and permission blocks applied by the user's security context.</summary>
    public class ControllerTests
    {
        /// <summary>Fills read-only objects the way the server factories do.</summary>
        class Loader : Csla.Server.ObjectFactory
        {
            /// <summary>
            /// Creates T through its non-public constructor (the true argument to Activator). It
            /// then loads each property through LoadProperty, which sets the value without running
            /// the property's rules.
            /// </summary>
            public T Make<T>(params (IPropertyInfo p, object v)[] values)
            {
                var o = (T)Activator.CreateInstance(typeof(T), true);
                foreach (var (p, v) in values) LoadProperty(o, p, v);
                return o;
            }
            /// <summary>
            /// Does the same for an object that already exists, such as the shared context.
            /// </summary>
            public void Load(object o, IPropertyInfo p, object v) => LoadProperty(o, p, v);
        }

        [Fact]
        public void RoleBlockRefusesGlobalRightTheBaseGives()
        {
            var l = new Loader();
            var roleId = Guid.NewGuid();
            var user = new B2NIdentity(true, Guid.NewGuid(), "clerk", UserType.User, new List<Guid> { roleId });
            // base rights: event log and taxpayers; the role's root block masks out the taxpayers right
            var basePb = l.Make<PermBlockInfo>((PermBlockInfo.V1Property, (int)(GlobalPermissions.ReadEventLog | GlobalPermissions.AddDelTaxpayers)));
            var sc = SC.Obj;
            var (oldScUser, oldBasePb, oldRoles) = (sc.User, sc.BasePb, sc.Roles);
            var oldUser = ApplicationContext.User;
            var oldMode = ApplicationContext.ClientContext.Contains("SecurityMode") ? ApplicationContext.ClientContext["SecurityMode"] : null;
            try
            {
                ApplicationContext.User = new B2NPrincipal(user);
                // In the role's root block, M1 masks AddDelTaxpayers and V1 is 0. With security
                // on, the role takes that right away, while ReadEventLog lies outside the mask and
                // keeps the base block's grant.
                var block = l.Make<PermBlockInfo>((PermBlockInfo.BlockTypeProperty, PermissionBlockType.UserRoot),
                    (PermBlockInfo.M1Property, (int)GlobalPermissions.AddDelTaxpayers), (PermBlockInfo.V1Property, 0));
                // The block is stored under the key that GetKey makes for UserRoot with an empty
                // Guid. That is the key the context uses to find a role's root block.
                var role = l.Make<RoleInfo>((RoleInfo.IdProperty, roleId), (RoleInfo.BlockDictProperty,
                    new Dictionary<string, List<PermBlockInfo>> { [PermBlockInfo.GetKey(PermissionBlockType.UserRoot, Guid.Empty)] = new List<PermBlockInfo> { block } }));
                l.Load(sc, SC.UserProperty, user);
                l.Load(sc, SC.BasePbProperty, basePb);
                l.Load(sc, SC.RolesProperty, new ConcurrentDictionary<Guid, RoleInfo>(new[] { new KeyValuePair<Guid, RoleInfo>(roleId, role) }));

                // The security mode is read from ClientContext on each check, so it can be
                // switched after the context is loaded. ImportFromFns30 is granted by neither
                // block and is refused.
                ApplicationContext.ClientContext.SetSecurityMode(SecurityMode.SecurityOn);
                Assert.True(sc.IsGrantForGlobal(GlobalPermissions.ReadEventLog));
                Assert.False(sc.IsGrantForGlobal(GlobalPermissions.AddDelTaxpayers));
                Assert.False(sc.IsGrantForGlobal(GlobalPermissions.ImportFromFns30));

                // With security off, the blocks are ignored and the right the role refused is
                // granted.
                ApplicationContext.ClientContext.SetSecurityMode(SecurityMode.SecurityOff);
                Assert.True(sc.IsGrantForGlobal(GlobalPermissions.AddDelTaxpayers));
            }
            finally
            {
                ApplicationContext.User = oldUser;
                l.Load(sc, SC.UserProperty, oldScUser);
                l.Load(sc, SC.BasePbProperty, oldBasePb);
                l.Load(sc, SC.RolesProperty, oldRoles);
                // If SecurityMode was absent before the test, it is removed rather than set to
                // null, so ClientContext ends as it began.
                if (oldMode == null) ApplicationContext.ClientContext.Remove("SecurityMode"); else ApplicationContext.ClientContext["SecurityMode"] = oldMode;
            }
        }
    }
}
