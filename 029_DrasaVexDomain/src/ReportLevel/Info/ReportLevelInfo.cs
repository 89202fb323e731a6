/*
 * Read-only description of a report level, filled by the server factory named in its ObjectFactory
 * attribute. Its managed properties have only getters going through GetProperty, so callers cannot
 * change loaded values. isActive alone is a plain unregistered property that any caller may set.
 */
using System;
using Csla;
using Csla.Serialization;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.ReportPeriod.Info;

namespace DrasaVex.Domain.ReportLevel.Info
{
    /// <summary>
    /// Информация об уровне презентации формы
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportLevel.Info.ReportLevelInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ReportLevelInfo : ReadOnlyBase<ReportLevelInfo>
    {
        /// <summary>
        /// Each PropertyInfo is registered once per type with the CSLA field manager, and the
        /// lambda names the property so the registration matches its getter.
        /// </summary>
        public static readonly PropertyInfo<Guid> propId = RegisterProperty<Guid>(c => c.Id);
        public Guid Id
        {
            get { return GetProperty(propId); }
        }
        //---
        public static readonly PropertyInfo<string> propName = RegisterProperty<string>(c => c.Name);
        public string Name
        {
            get { return GetProperty(propName); }
        }
        //---
        public static readonly PropertyInfo<int> propNavOrderNum = RegisterProperty<int>(c => c.NavOrderNum);
        public int NavOrderNum
        {
            get { return GetProperty(propNavOrderNum); }
        }
        //---
        public static readonly PropertyInfo<string> propAlias = RegisterProperty<string>(c => c.Alias);
        public string Alias
        {
            get { return GetProperty(propAlias); }
        }
        //---
        public static readonly PropertyInfo<bool> propVisible = RegisterProperty<bool>(c => c.Visible);
        /// <summary>
        /// GetProperty applies CSLA read authorization, so a caller denied read access gets the
        /// type default, false here, instead of the stored flag.
        /// </summary>
        public bool Visible
        {
            get { return GetProperty(propVisible); }
        }

        /// <summary>
        /// Существует активный период данного уровня (true) или нет(false)
        /// </summary>
        public bool isActive { get; set; }

        public static readonly PropertyInfo<string> propLevelType = RegisterProperty<string>(c => c.LevelType);
        public string LevelType
        {
            get { return GetProperty(propLevelType); }
        }

    }
}
