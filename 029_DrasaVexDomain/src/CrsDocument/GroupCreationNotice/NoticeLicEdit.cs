/*
 * Holds the licences listed in a group-creation notice, each with a number, an optional date, a
 * type name and a type code. A licence is empty when all four are unset and valid when it is empty
 * or has all four set. The list exports licences as four-string rows with the date written as
 * dd.MM.yyyy and reads such rows back, parsing the date with the client culture. It can also copy
 * licences from a report-stream licence list. Both imports fill a lone empty licence in place
 * before appending new ones.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Core;
using Csla;
using System.ComponentModel.DataAnnotations;
using DrasaVex.Domain.ReportStreamOfrLicense.Edit;

#endregion

namespace DrasaVex.Domain.CrsDocument.GroupCreationNotice
{
    [Serializable]
    public class NoticeLicEdit : BusinessBase<NoticeLicEdit>
    {
        public static readonly PropertyInfo<string> LicNoProperty = RegisterProperty(c => c.LicNo);
        public static readonly PropertyInfo<DateTime?> LicDateProperty = RegisterProperty(c => c.LicDate);
        public static readonly PropertyInfo<string> LicTypeProperty = RegisterProperty(c => c.LicType);
        public static readonly PropertyInfo<string> LicTypeCodeProperty = RegisterProperty(c => c.LicTypeCode);

        public string LicNo{
            get { return GetProperty(LicNoProperty); }
            set { SetProperty(LicNoProperty, value); }
        }
        public DateTime? LicDate
        {
            get { return GetProperty(LicDateProperty); }
            set { SetProperty(LicDateProperty, value); }
        }
        public string LicType
        {
            get { return GetProperty(LicTypeProperty); }
            set { SetProperty(LicTypeProperty, value); }
        }
        public string LicTypeCode
        {
            get { return GetProperty(LicTypeCodeProperty); }
            set { SetProperty(LicTypeCodeProperty, value); }
        }
        public bool IsEmpty()
        {
            return string.IsNullOrWhiteSpace(LicNo) && !LicDate.HasValue && string.IsNullOrWhiteSpace(LicType) && string.IsNullOrWhiteSpace(LicTypeCode);
        }
        /// <summary>
        /// Unlike contacts, every field including the date is required once any field is set.
        /// </summary>
        public bool IsValid()
        {
            return IsEmpty() || (
                           !string.IsNullOrWhiteSpace(LicNo) && 
                           !string.IsNullOrWhiteSpace(LicType) && !string.IsNullOrWhiteSpace(LicTypeCode) &&
                           LicDate.HasValue
                    );
        }
    }

    [Serializable]
    public class NoticeLicEditList : BusinessListBase<NoticeLicEditList, NoticeLicEdit>
    {
        /// <summary>
        /// Produces rows of number, date, type name and type code; a missing date becomes an empty
        /// string, while null text fields stay null. The date uses a two-digit day, a two-digit
        /// month and a four-digit year separated by dots, which is the pattern the import parses.
        /// </summary>
        public List<string[]> ToArrayString()
        {
            return this.Select(one =>
                            new[]
                            {
                                one.LicNo,
                                one.LicDate.HasValue ? one.LicDate.Value.ToString("dd.MM.yyyy") : "",
                                one.LicType,
                                one.LicTypeCode
                            }).ToList();
        }


        public void FromArrayString(List<string[]> mas)
        {
            if (mas == null)
                return;

            bool isFirstAlreadyAdded = false;

            foreach (var one in mas)
            {
                // A row with fewer than four items stops the import, keeping licences already
                // added.
                if (one.Length < 4)
                    return;

                NoticeLicEdit oneEdit = null;
                // Same placeholder rule as the contact list: only a single empty licence is
                // reused, and once filled, later rows are appended.
                if (Count == 1 && this[0].IsEmpty())
                {
                    oneEdit = this[0];
                    isFirstAlreadyAdded = true;
                }
                else
                {
                    oneEdit = DataPortal.CreateChild<NoticeLicEdit>();
                    isFirstAlreadyAdded = false;
                }
                oneEdit.LicNo = one[0];
                // A blank date leaves LicDate as it was. Text that does not match dd.MM.yyyy makes
                // ParseExact throw, and licences from earlier rows stay in the list.
                if (!string.IsNullOrWhiteSpace(one[1]))
                    oneEdit.LicDate = DateTime.ParseExact(one[1], "dd.MM.yyyy", B2Culture.ClientCulture);
                oneEdit.LicType = one[2];
                oneEdit.LicTypeCode = one[3];

                if (!isFirstAlreadyAdded)
                    Add(oneEdit);
            }
        }

        /// <summary>
        /// Copies each source licence's number, begin date, type name and type code; unlike the row
        /// import, there is no length check and no date parsing.
        /// </summary>
        public void FromListLic(ReportStreamOfrLicenseEditList mas)
        {
            if (mas == null)
                return;

            bool isFirstAlreadyAdded = false;

            foreach (var one in mas)
            {

                NoticeLicEdit oneEdit = null;
                if (Count == 1 && this[0].IsEmpty())
                {
                    oneEdit = this[0];
                    isFirstAlreadyAdded = true;
                }
                else
                {
                    oneEdit = DataPortal.CreateChild<NoticeLicEdit>();
                    isFirstAlreadyAdded = false;
                }
                oneEdit.LicNo = one.LicenseNo;
                // A missing begin date leaves LicDate as it was, so the copied licence fails
                // IsValid unless a date is set later.
                if (one.BeginDate != null)
                    oneEdit.LicDate = one.BeginDate.Value;
                oneEdit.LicType = one.ReportStreamOfrLicTypeName;
                oneEdit.LicTypeCode = one.ReportStreamOfrLicTypeCode;

                if (!isFirstAlreadyAdded)
                    Add(oneEdit);
            }
        }
        /// <summary>
        /// Every licence must pass; an empty list is valid.
        /// </summary>
        public bool IsValid()
        {
            return this.All(a => a.IsValid());
        }
    }

    
}
