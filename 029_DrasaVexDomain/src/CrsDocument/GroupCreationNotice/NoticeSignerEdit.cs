/*
 * Holds one signer's details as a CSLA editable object and converts them to and from a positional
 * list of strings. ToArrayString writes the fields in a fixed order, and FromArrayString reads
 * them back by index. Both switch layout on the same knd value, "1114702", so the two methods must
 * keep identical index orders. Otherwise a round trip shifts Emp and EmpId into the wrong fields.
 */
using System;
using System.Collections.Generic;
using Csla;
using System.Linq;
using DrasaVex.Core;

namespace DrasaVex.Domain.CrsDocument.GroupCreationNotice
{
    [Serializable]
    public class NoticeSignerEdit : BusinessBase<NoticeSignerEdit>
    {
        /// <summary>
        /// Each property pair follows the CSLA managed-field pattern: the static PropertyInfo
        /// registers the name, and SetProperty marks the object dirty and raises change
        /// notification.
        /// </summary>
        public static readonly PropertyInfo<string> SignCodeProperty = RegisterProperty<string>(c => c.SignCode);
        public string SignCode
        {
            get { return GetProperty(SignCodeProperty); }
            set { SetProperty(SignCodeProperty, value); }
        }

        public static readonly PropertyInfo<string> SignProperty = RegisterProperty<string>(c => c.Sign);
        public string Sign
        {
            get { return GetProperty(SignProperty); }
            set { SetProperty(SignProperty, value); }
        }

        public static readonly PropertyInfo<string> PositionProperty = RegisterProperty<string>(c => c.Position);
        public string Position
        {
            get { return GetProperty(PositionProperty); }
            set { SetProperty(PositionProperty, value); }
        }

        public static readonly PropertyInfo<string> InnProperty = RegisterProperty<string>(c => c.Inn);
        public string Inn
        {
            get { return GetProperty(InnProperty); }
            set { SetProperty(InnProperty, value); }
        }

        public static readonly PropertyInfo<string> FirstNameProperty = RegisterProperty<string>(c => c.FirstName);
        public string FirstName
        {
            get { return GetProperty(FirstNameProperty); }
            set { SetProperty(FirstNameProperty, value); }
        }

        public static readonly PropertyInfo<string> LastNameProperty = RegisterProperty<string>(c => c.LastName);
        public string LastName
        {
            get { return GetProperty(LastNameProperty); }
            set { SetProperty(LastNameProperty, value); }
        }

        public static readonly PropertyInfo<string> MiddleNameProperty = RegisterProperty<string>(c => c.MiddleName);
        public string MiddleName
        {
            get { return GetProperty(MiddleNameProperty); }
            set { SetProperty(MiddleNameProperty, value); }
        }

        public static readonly PropertyInfo<string> EmailProperty = RegisterProperty<string>(c => c.Email);
        public string Email
        {
            get { return GetProperty(EmailProperty); }
            set { SetProperty(EmailProperty, value); }
        }

        public static readonly PropertyInfo<string> PhoneProperty = RegisterProperty<string>(c => c.Phone);
        public string Phone
        {
            get { return GetProperty(PhoneProperty); }
            set { SetProperty(PhoneProperty, value); }
        }

        public static readonly PropertyInfo<DateTime?> CreationDateProperty = RegisterProperty<DateTime?>(c => c.CreationDate);
        public DateTime? CreationDate
        {
            get { return GetProperty(CreationDateProperty); }
            set { SetProperty(CreationDateProperty, value); }
        }

        public static readonly PropertyInfo<string> EmpProperty = RegisterProperty<string>(c => c.Emp);
        public string Emp
        {
            get { return GetProperty(EmpProperty); }
            set { SetProperty(EmpProperty, value); }
        }

        public static readonly PropertyInfo<string> EmpIdProperty = RegisterProperty<string>(c => c.EmpId);
        public string EmpId
        {
            get { return GetProperty(EmpIdProperty); }
            set { SetProperty(EmpIdProperty, value); }
        }

        public static readonly PropertyInfo<string> ForCodeProperty = RegisterProperty<string>(c => c.ForCode);
        public string ForCode
        {
            get { return GetProperty(ForCodeProperty); }
            set { SetProperty(ForCodeProperty, value); }
        }

        public static readonly PropertyInfo<string> ForProperty = RegisterProperty<string>(c => c.For);
        public string For
        {
            get { return GetProperty(ForProperty); }
            set { SetProperty(ForProperty, value); }
        }

        public static readonly PropertyInfo<string> AddInfoProperty = RegisterProperty<string>(c => c.AddInfo);
        public string AddInfo
        {
            get { return GetProperty(AddInfoProperty); }
            set { SetProperty(AddInfoProperty, value); }
        }

        /// <summary>
        /// Layout for knd "1114702" has 15 entries: 0 date, 1–9 signer fields, then For, ForCode,
        /// AddInfo, Emp, EmpId at 10–14. Any other knd, including the default "", gives 12 entries
        /// with Emp at 10 and EmpId at 11.
        /// </summary>
        public List<string> ToArrayString(string knd = "")
        {
            var r = new List<string>();
            // A missing date still takes slot 0 as "", so the later indexes never shift.
            if (CreationDate != null)
                r.Add(CreationDate.Value.ToString("dd.MM.yyyy"));
            else
                r.Add("");
            // Null fields are written as "", so every slot holds a string and a reader cannot tell
            // null from empty.
            r.Add(Sign ?? "");
            r.Add(SignCode ?? "");
            r.Add(Position ?? "");
            r.Add(Inn ?? "");
            r.Add(FirstName ?? "");
            r.Add(LastName ?? "");
            r.Add(MiddleName ?? "");
            r.Add(Email ?? "");
            r.Add(Phone ?? "");
            // Only this exact code adds For, ForCode and AddInfo, which also moves Emp and EmpId
            // from slots 10–11 to 13–14.
            if (knd == "1114702")
            {
                r.Add(For ?? "");
                r.Add(ForCode ?? "");
                r.Add(AddInfo ?? "");
                r.Add(Emp ?? "");
                r.Add(EmpId ?? "");
            }
            else
            {
                r.Add(Emp ?? "");
                r.Add(EmpId ?? "");
            }
            return r;
        }

        /// <summary>
        /// Reads the layout written by ToArrayString and must be given the same knd to map slots
        /// correctly.
        /// </summary>
        public void FromArrayString(List<string> mas, string knd = "")
        {
            // A null list leaves every property unchanged.
            if (mas == null) return;
            while (mas.Count < 15) mas.Add("");
            // A blank date leaves CreationDate as it was rather than clearing it. Text not
            // matching dd.MM.yyyy makes ParseExact throw before any other field is set.
            if (!string.IsNullOrWhiteSpace(mas[0]))
                CreationDate = DateTime.ParseExact(mas[0], "dd.MM.yyyy", B2Culture.ClientCulture);
            Sign = mas[1];
            SignCode = mas[2];
            Position = mas[3];
            Inn = mas[4];
            FirstName = mas[5];
            LastName = mas[6];
            MiddleName = mas[7];
            Email = mas[8];
            Phone = mas[9];
            // In the other branch For, ForCode and AddInfo are not touched and keep their previous
            // values.
            if (knd == "1114702")
            {
                For = mas[10];
                ForCode = mas[11];
                AddInfo = mas[12];
                Emp = mas[13];
                EmpId = mas[14];
            }
            else
            {
                Emp = mas[10];
                EmpId = mas[11];
            }
        }
    }

}
