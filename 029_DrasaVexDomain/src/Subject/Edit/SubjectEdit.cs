/*
 * Holds the editable fields of a subject: a Guid key, two text codes, a name and a SubjectType.
 * Each property keeps its value in a registered field through GetProperty and SetProperty, so
 * assignments go through the base class's change tracking. The class-level attribute routes data
 * portal calls to the named factory type rather than to methods on this class.
 */
using System;
using Csla;
using Csla.Serialization;
using Csla.Core;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.Subject.Edit
{
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Subject.Edit.SubjectEditFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class SubjectEdit : BusinessBase<SubjectEdit>
    {
        public static readonly PropertyInfo<System.Guid> IdProperty = RegisterProperty<System.Guid>(c => c.Id);

        public System.Guid Id
        {
            get { return GetProperty(IdProperty); }
            set { SetProperty(IdProperty, value); }
        }

        public static readonly PropertyInfo<string> InnProperty = RegisterProperty<string>(c => c.Inn);

        public string Inn
        {
            get { return GetProperty(InnProperty); }
            set { SetProperty(InnProperty, value); }
        }

        public static readonly PropertyInfo<string> KppProperty = RegisterProperty<string>(c => c.Kpp);
        public string Kpp
        {
            get { return GetProperty(KppProperty); }
            set { SetProperty(KppProperty, value); }
        }

        /// <summary>
        /// This is registered against the Name property, so the field's name is Name even though
        /// the static is called ShortNameProperty.
        /// </summary>
        public static readonly PropertyInfo<string> ShortNameProperty = RegisterProperty<string>(c => c.Name);
        public string Name
        {
            get { return GetProperty(ShortNameProperty); }
            set { SetProperty(ShortNameProperty, value); }
        }

        public static readonly PropertyInfo<SubjectType> TypeProperty = RegisterProperty<SubjectType>(c => c.Type);
        public SubjectType Type
        {
            get { return GetProperty(TypeProperty); }
            set { SetProperty(TypeProperty, value); }
        }


        public SubjectEdit()
        {
            
        }
    }

}
