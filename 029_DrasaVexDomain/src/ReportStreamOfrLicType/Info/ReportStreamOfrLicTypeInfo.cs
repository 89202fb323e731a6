/*
 * Read-only row describing a reporting-stream licence type: an integer Id, a code, a short name
 * and a full name, each with a display caption. It has no setters or loading methods of its own.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Csla;

namespace DrasaVex.Domain.ReportStreamOfrLicType.Info
{
    [Serializable]
    public class ReportStreamOfrLicTypeInfo : ReadOnlyBase<ReportStreamOfrLicTypeInfo>
    {
        #region Свойства

        public static readonly PropertyInfo<int> IdProperty = RegisterProperty<int>(c => c.Id);
        [DisplayName("Идентификатор")]
        public int Id
        {
            // GetProperty goes through CSLA's read-authorization check. A caller denied read
            // access gets the type default (0 here) instead of the stored Id, and the same applies
            // to the other getters.
            get { return GetProperty(IdProperty); }
        }

        public static readonly PropertyInfo<string> CodeProperty = RegisterProperty<string>(c => c.Code);
        [DisplayName("Код")]
        public string Code
        {
            get { return GetProperty(CodeProperty); }
        }

        public static readonly PropertyInfo<string> ShortNameProperty = RegisterProperty<string>(c => c.ShortName);
        [DisplayName("Наименование")]
        public string ShortName
        {
            get { return GetProperty(ShortNameProperty); }
        }

        [Display(AutoGenerateField = false)]
        public static readonly PropertyInfo<string> FullNameProperty = RegisterProperty<string>(c => c.FullName);
        [DisplayName("Полное наименование")]
        public string FullName
        {
            get { return GetProperty(FullNameProperty); }
        }

        #endregion
	
    }
}
