/*
 * Read-only CSLA object describing one document: its Guid id, name, correction and instance
 * numbers, state, number, sign date and comment. Every property has only a getter, so values can
 * only be loaded through the registered PropertyInfo fields. Nothing outside the object can change
 * them after loading.
 */
using System;
using Csla;
using Csla.Serialization;
using System.ComponentModel.DataAnnotations;
using DrasaVex.Core;

namespace DrasaVex.Domain.CrsDocument.Info
{
    [Serializable]
    public class CrsDocumentInfo : ReadOnlyBase<CrsDocumentInfo>
    {
        /// <summary>
        /// The Guid is the only non-string value here.
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty =
            RegisterProperty<Guid>(p => p.Id);
        public Guid Id
        {
            get { return GetProperty(IdProperty); }
        }

        public static readonly PropertyInfo<String> NameProperty =
            RegisterProperty<String>(p => p.Name);
        public String Name
        {
            get { return GetProperty(NameProperty); }
        }

        public static readonly PropertyInfo<String> CorrectionNoProperty =
            RegisterProperty<String>(c => c.CorrectionNo);
        public String CorrectionNo
        {
            get { return GetProperty(CorrectionNoProperty); }
        }

        public static readonly PropertyInfo<String> InstanceNoProperty =
            RegisterProperty<String>(c => c.InstanceNo);
        public String InstanceNo
        {
            get { return GetProperty(InstanceNoProperty); }
        }

        public static readonly PropertyInfo<String> StateProperty =
            RegisterProperty<String>(c => c.State);
        public String State
        {
            get { return GetProperty(StateProperty); }
        }

        public static readonly PropertyInfo<String> NumberProperty =
            RegisterProperty<String>(c => c.Number);
        public String Number
        {
            get { return GetProperty(NumberProperty); }
        }

        /// <summary>
        /// The sign date is kept as text, so no date parsing or culture formatting is applied on
        /// this object.
        /// </summary>
        public static readonly PropertyInfo<String> DayteSignProperty =
            RegisterProperty<String>(c => c.DayteSign);
        public String DayteSign
        {
            get { return GetProperty(DayteSignProperty); }
        }

        /// <summary>
        /// Like the other string properties, Comment may be null if it was never loaded.
        /// </summary>
        public static readonly PropertyInfo<String> CommentProperty =
            RegisterProperty<String>(c => c.Comment);
        public String Comment
        {
            get { return GetProperty(CommentProperty); }
        }
    }
}
