/*
 * Typed get and set helpers over a CSLA ContextDictionary. Each pair shares one private string
 * key, so callers can store and read the security mode, login mode, debug and logging flags, user
 * key, domain user key and database type without repeating keys or casts. Most getters cast the
 * stored value directly, so the matching setter must run in the same context first.
 */
using System;
using Csla.Core;
using DrasaVex.Core;

namespace DrasaVex.Domain.Security
{
    public static class ContextDictionaryExtensions
    {
        /// <summary>
        /// Changing a key string stops reads of any values already stored under the old key.
        /// </summary>
        private const string SecurityModeKey = "SecurityMode";
        private const string LoginModeKey = "LoginMode";
        private const string IsDebugKey = "IsDebug";
        private const string GnivcTesterInstalledKey = "GnivcTesterInstalled";
        private const string NeedLogEventKey = "NeedLogEvent";
        private const string UserKey = "UserKey";
        private const string DomainUserOsKey = "DomainUserOSKey";
        private const string DbType = "DbType";

        public static Enum.SecurityMode GetSecurityMode(this ContextDictionary instance)
        {
            // ContextDictionary gives null for a missing key, and unboxing null to an enum or bool
            // throws, so an unset mode fails here instead of falling back to a default.
            return (Enum.SecurityMode) instance[SecurityModeKey];
        }

        public static void SetSecurityMode(this ContextDictionary instance, Enum.SecurityMode secMode)
        {
            instance[SecurityModeKey] = secMode;
        }

        public static Enum.LoginMode GetLoginMode(this ContextDictionary instance)
        {
            return (Enum.LoginMode)instance[LoginModeKey];
        }

        public static void SetLoginMode(this ContextDictionary instance, Enum.LoginMode loginMode)
        {
            instance[LoginModeKey] = loginMode;
        }

        public static bool GetIsDebug(this ContextDictionary instance)
        {
            return (bool)instance[IsDebugKey];
        }

        public static void SetIsDebugMode(this ContextDictionary instance, bool isDebug)
        {
            instance[IsDebugKey] = isDebug;
        }

        public static bool GetGnivcTesterInstalled(this ContextDictionary instance)
        {
            return (bool)instance[GnivcTesterInstalledKey];
        }

        public static void SetGnivcTesterInstalled(this ContextDictionary instance, bool val)
        {
            instance[GnivcTesterInstalledKey] = val;
        }

        public static bool GetNeedLogEvent(this ContextDictionary instance)
        {
            return (bool)instance[NeedLogEventKey];
        }

        public static void SetNeedLogEvent(this ContextDictionary instance, bool val)
        {
            instance[NeedLogEventKey] = val;
        }

        public static Guid? GetUserKey(this ContextDictionary instance)
        {
            // This is the only getter that checks Contains first. An absent user key therefore
            // reads as null instead of throwing, and a stored null also reads as null.
            return instance.Contains(UserKey) ? (Guid?)instance[UserKey] : null;
        }

        public static void SetUserKey(this ContextDictionary instance, Guid? val)
        {
            instance[UserKey] = val;
        }

        public static string GetDomainUserOsKey(this ContextDictionary instance)
        {
            // This is a reference cast, so a missing key returns null rather than throwing.
            return (string)instance[DomainUserOsKey];
        }

        public static void SetDomainUserOsKey(this ContextDictionary instance, string val)
        {
            instance[DomainUserOsKey] = val;
        }
        
        public static DbEngineType GetDbType(this ContextDictionary instance)
        {
            // Follows the same unboxing rule as the other value getters: SetDbType must have run
            // in this context first.
            return (DbEngineType)instance[DbType];
        }

        public static void SetDbType(this ContextDictionary instance, DbEngineType val)
        {
            instance[DbType] = val;
        }
    }
}
