/*
 * Gives a read-only view of one state agency office and of a list of such offices, both filled on
 * the server by the factories named in their ObjectFactory attributes. A single office is fetched
 * either by its Guid or by a GetByCodeCriteria holding a code and an agency type. The list is
 * fetched with a StateAgencyTypeCriteria. The properties have getters only, so callers cannot
 * change the loaded values.
 */
using System;
using Csla;
using Csla.Server;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.StateAgencyOffice.Criteria;

namespace DrasaVex.Domain.StateAgencyOffice.Info
{
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.StateAgencyOffice.Info.StateAgencyOfficeInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class StateAgencyOfficeInfo : ReadOnlyBase<StateAgencyOfficeInfo>
    {
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
        public Guid Id
        {
            get { return GetProperty(IdProperty); }
        }

        public static readonly PropertyInfo<string> CodeProperty = RegisterProperty<string>(c => c.Code);
        public string Code
        {
            get { return GetProperty(CodeProperty); }
        }

        public static readonly PropertyInfo<string> NameProperty = RegisterProperty<string>(c => c.Name);
        public string Name
        {
            get { return GetProperty(NameProperty); }
        }

        public static readonly PropertyInfo<string> FullNameProperty = RegisterProperty<string>(c => c.FullName);
        public string FullName
        {
            get { return GetProperty(FullNameProperty); }
        }

        public static readonly PropertyInfo<Guid> StateAgencyIdProperty = RegisterProperty<Guid>(c => c.StateAgencyId);
        public Guid StateAgencyId
        {
            get { return GetProperty(StateAgencyIdProperty); }
        }

        /// <summary>
        /// AgencyTypeProperty backs the Type property; the names differ, so search for both when
        /// changing either.
        /// </summary>
        public static readonly PropertyInfo<StateAgencyType> AgencyTypeProperty = RegisterProperty<StateAgencyType>(c => c.Type);
        public StateAgencyType Type
        {
            get { return GetProperty(AgencyTypeProperty); }
        }

        /// <summary>
        /// The bare Guid is the criteria object here, while the code lookups below pass a
        /// GetByCodeCriteria. CSLA matches the factory's Fetch overload to the criteria type, so
        /// the two kinds of lookup reach different overloads.
        /// </summary>
        public static StateAgencyOfficeInfo GetStateAgencyOfficeInfo(Guid id) => DataPortal.Fetch<StateAgencyOfficeInfo>(id);

        /// <summary>An office of the financial-market regulator (the only kind the B2W import asks for by code).</summary>
        public static StateAgencyOfficeInfo GetStateAgencyOfficeInfoByCode(string code) => GetByCodeAndType(code, StateAgencyType.Cbr);

        public static StateAgencyOfficeInfo GetByCodeAndType(string code, StateAgencyType saType)
        {
            // A null code reaches the server as an empty string because the criteria constructor
            // converts it.
            return DataPortal.Fetch<StateAgencyOfficeInfo>(new GetByCodeCriteria(code, saType));
        }
    }

    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.StateAgencyOffice.Info.StateAgencyOfficeInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class StateAgencyOfficeInfoList : ReadOnlyListBase<StateAgencyOfficeInfoList, StateAgencyOfficeInfo>
    {
        /// <summary>
        /// Passes the criteria to the list factory's fetch unchanged.
        /// </summary>
        public static StateAgencyOfficeInfoList GetAllStateAgencyOffice(
            StateAgencyTypeCriteria criteria)
        {
            return DataPortal.Fetch<StateAgencyOfficeInfoList>(criteria);
        }
    }
}
