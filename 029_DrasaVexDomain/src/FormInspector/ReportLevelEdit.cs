/*
 * Holds one editable report level: an id, a name, a navigation order number, an alias, a
 * visibility flag and a level type, each a CSLA managed property. Unlike the profile classes, it
 * has no plain fields or callbacks. Every change goes through SetProperty, which handles dirty
 * tracking and change notification.
 */
using System;
using System.Linq.Expressions;
using Csla;

namespace DrasaVex.Domain.FormInspector
{
    [Serializable()]
    public class ReportLevelEdit
        : BusinessBase<ReportLevelEdit>
    {
        /// <summary>
        /// RegisterProperty reads the property name from the lambda, so GetProperty and SetProperty
        /// need no string names.
        /// </summary>
        public static readonly PropertyInfo<Guid> propId = RegisterProperty<Guid>(c => c.Id);
        public Guid Id
        {
            get { return GetProperty(propId); }
            set { SetProperty(propId, value); }
        }

        public static readonly PropertyInfo<string> propName = RegisterProperty<string>(c => c.Name);
        public string Name
        {
            get { return GetProperty(propName); }
            set { SetProperty(propName, value); }
        }

        public static readonly PropertyInfo<int> propNavOrderNum = RegisterProperty<int>(c => c.NavOrderNum);
        public int NavOrderNum
        {
            get { return GetProperty(propNavOrderNum); }
            set { SetProperty(propNavOrderNum, value); }
        }

        public static readonly PropertyInfo<string> propAlias = RegisterProperty<string>(c => c.Alias);
        public string Alias
        {
            get { return GetProperty(propAlias); }
            set { SetProperty(propAlias, value); }
        }

        /// <summary>
        /// Until they are set, Visible reads as false and Id as Guid.Empty, the defaults of their
        /// types.
        /// </summary>
        public static readonly PropertyInfo<bool> propVisible = RegisterProperty<bool>(c => c.Visible);
        public bool Visible
        {
            get { return GetProperty(propVisible); }
            set { SetProperty(propVisible, value); }
        }

        public static readonly PropertyInfo<string> propLevelType = RegisterProperty<string>(c => c.LevelType);
        public string LevelType
        {
            get { return GetProperty(propLevelType); }
            set { SetProperty(propLevelType, value); }
        }
    }
}
