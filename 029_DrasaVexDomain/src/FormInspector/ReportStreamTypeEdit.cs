/*
 * Editable CSLA object for one stream type: a Guid, an enum value, a name and a short name. It
 * also keeps a plain reference counter, and it counts as active only while that counter is above
 * zero.
 */
using System;

using Csla;
using Csla.Serialization;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.FormInspector
{
    using ReportStreamType = DrasaVex.Domain.Enums.ReportStreamType;
    [Serializable]
    public class ReportStreamTypeEdit : BusinessBase<ReportStreamTypeEdit>
    {
        #region Business Methods

        public static readonly PropertyInfo<System.Guid> IdProperty = RegisterProperty<System.Guid>(c => c.Id);
        public System.Guid Id
        {
            get { return GetProperty(IdProperty); }
            set { SetProperty(IdProperty, value); }
        }

        public static readonly PropertyInfo<ReportStreamType> TypeEnumProperty = RegisterProperty<ReportStreamType>(c => c.TypeEnum);
        public ReportStreamType TypeEnum
        {
            get { return GetProperty(TypeEnumProperty); }
            set { SetProperty(TypeEnumProperty, value); }
        }

        public static readonly PropertyInfo<string> NameProperty = RegisterProperty<string>(c => c.Name);
        public string Name
        {
            get { return GetProperty(NameProperty); }
            set { SetProperty(NameProperty, value); }
        }

        /// <summary>
        /// Sets all three values through their property setters, so each assignment goes through
        /// SetProperty and can mark the object dirty.
        /// </summary>
        public void SetObject(ReportStreamType typeEnum, string name, string shortName)
        {
            this.TypeEnum = typeEnum;
            this.Name = name;
            this.ShortName = shortName;
        }


        public static readonly PropertyInfo<string> ShortNameProperty = RegisterProperty<string>(c => c.ShortName);
        public string ShortName
        {
            // Uses ReadProperty, which skips CSLA's read authorization check that GetProperty
            // makes for the other properties.
            get { return ReadProperty(ShortNameProperty); }
            set { SetProperty(ShortNameProperty, value); }
        }

        /// <summary>
        /// Plain auto-property, not registered with CSLA, so changing it neither marks the object
        /// dirty nor runs rules.
        /// </summary>
        public int refCnt { get; set; }

        /// <summary>
        /// True only when refCnt is positive: refCnt 3 gives true, while 0 or any negative count
        /// gives false.
        /// </summary>
        public bool Active { get { return refCnt > 0; } }

        #endregion
    }

}
