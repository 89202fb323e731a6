/*
 * Holds the contact people of a group-creation notice as editable business objects, each with
 * first, last and middle names, an email and a phone. A contact counts as empty when all five
 * fields are blank, and as valid when it is empty or has every field filled except the middle
 * name. The list converts its contacts to and from rows of five strings. When importing rows, a
 * list that holds only a single empty contact has that contact filled in place instead of gaining
 * a new one.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Core;
using Csla;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;

#endregion

namespace DrasaVex.Domain.CrsDocument.GroupCreationNotice
{
    [Serializable]
    public class NoticeContactEdit : BusinessBase<NoticeContactEdit>
    {
        public static readonly PropertyInfo<string> FirstNameProperty = RegisterProperty(c => c.FirstName);
        public static readonly PropertyInfo<string> LastNameProperty = RegisterProperty(c => c.LastName);
        public static readonly PropertyInfo<string> MiddleNameProperty = RegisterProperty(c => c.MiddleName);
        public static readonly PropertyInfo<string> EmailProperty = RegisterProperty(c => c.Email);
        public static readonly PropertyInfo<string> PhoneProperty = RegisterProperty(c => c.Phone);

        public string FirstName{
            get { return GetProperty(FirstNameProperty); }
            set { SetProperty(FirstNameProperty, value); }
        }
        public string LastName
        {
            get { return GetProperty(LastNameProperty); }
            set { SetProperty(LastNameProperty, value); }
        }
        public string MiddleName
        {
            get { return GetProperty(MiddleNameProperty); }
            set { SetProperty(MiddleNameProperty, value); }
        }
        public string Email
        {
            get { return GetProperty(EmailProperty); }
            set { SetProperty(EmailProperty, value); }
        }
        public string Phone
        {
            get { return GetProperty(PhoneProperty); }
            set { SetProperty(PhoneProperty, value); }
        }

        /// <summary>
        /// True only when all five fields are null, empty or whitespace, so a contact holding only
        /// a middle name is not empty.
        /// </summary>
        public bool IsEmpty()
        {
            return string.IsNullOrWhiteSpace(FirstName) && string.IsNullOrWhiteSpace(LastName) &&
                   string.IsNullOrWhiteSpace(MiddleName) && string.IsNullOrWhiteSpace(Email) &&
                   string.IsNullOrWhiteSpace(Phone);
        }

        /// <summary>
        /// An empty contact passes, so a blank placeholder row does not fail validation; otherwise
        /// the middle name is the only optional field.
        /// </summary>
        public bool IsValid()
        {

            return IsEmpty() || (
                       !string.IsNullOrWhiteSpace(FirstName) && !string.IsNullOrWhiteSpace(LastName) &&
                       !string.IsNullOrWhiteSpace(Email) && !string.IsNullOrWhiteSpace(Phone)
                );
        }
    }

    [Serializable]
    public class NoticeContactEditList : BusinessListBase<NoticeContactEditList, NoticeContactEdit>
    {
        /// <summary>
        /// Produces one five-element row per contact in the order first, last, middle name, email,
        /// phone, which is the order the import method reads back; null fields stay null in the
        /// row.
        /// </summary>
        public List<string[]> ToArrayString()
        {
            return this.Select(one => 
                            new[]
                            {
                                one.FirstName,
                                one.LastName,
                                one.MiddleName,
                                one.Email,
                                one.Phone
                            }).ToList();
        }

        /// <summary>
        /// Existing contacts are never cleared: rows are written into the single empty placeholder
        /// if there is one and otherwise appended.
        /// </summary>
        public void FromArrayString(List<string[]> mas)
        {
            if (mas == null)
                return;

            bool isFirstAlreadyAdded=false;

            foreach (var one in mas)
            {
                // A short row ends the whole import rather than skipping that row, and contacts
                // already filled from earlier rows are kept.
                if (one.Length < 5)
                    return;

                NoticeContactEdit oneEdit = null;
                // The placeholder is reused only while the list has exactly one blank contact.
                // Example: one blank contact plus two rows gives two contacts, because after the
                // first row fills it, it is no longer empty. An all-blank row leaves it empty, so
                // the next row would overwrite it again.
                if (Count == 1 && this[0].IsEmpty())
                {
                    oneEdit = this[0];
                    isFirstAlreadyAdded = true;
                }
                else
                {
                    oneEdit = DataPortal.CreateChild<NoticeContactEdit>();
                    isFirstAlreadyAdded = false;
                }
                oneEdit.FirstName = one[0];
                oneEdit.LastName = one[1];
                oneEdit.MiddleName = one[2];
                oneEdit.Email = one[3];
                oneEdit.Phone = one[4];
                // The reused placeholder is already in the list, so only a newly created child is
                // added.
                if (!isFirstAlreadyAdded)
                    Add(oneEdit);
            }
        }

        /// <summary>
        /// Every contact must pass; an empty list is valid.
        /// </summary>
        public bool IsValid()
        {
            return this.All(a => a.IsValid());
        }
    }

}
