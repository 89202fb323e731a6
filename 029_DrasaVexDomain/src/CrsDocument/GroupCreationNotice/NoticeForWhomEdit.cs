/*
 * Holds the details of the institution a group-creation notice is addressed to: an identifier,
 * name, country, country code and address. It converts them to and from a list of five strings in
 * that order. Export turns null fields into empty strings, and import fills missing trailing
 * positions with empty strings.
 */
#region

using System;
using System.Collections.Generic;
using DrasaVex.Core;
using Csla;
using System.ComponentModel.DataAnnotations;

#endregion

namespace DrasaVex.Domain.CrsDocument.GroupCreationNotice
{
    [Serializable]
    public class NoticeForWhomEdit : BusinessBase<NoticeForWhomEdit>
    {
        public static readonly PropertyInfo<string> GiinProperty = RegisterProperty(c => c.Giin);
        public static readonly PropertyInfo<string> NameProperty = RegisterProperty(c => c.Name);
        public static readonly PropertyInfo<string> CountryProperty = RegisterProperty(c => c.Country);
        public static readonly PropertyInfo<string> CountryCodeProperty = RegisterProperty(c => c.CountryCode);
        public static readonly PropertyInfo<string> AddressProperty = RegisterProperty(c => c.Address);


        public string Giin{
            get { return GetProperty(GiinProperty); }
            set { SetProperty(GiinProperty, value); }
        }
        public string Name
        {
            get { return GetProperty(NameProperty); }
            set { SetProperty(NameProperty, value); }
        }
        public string Country
        {
            get { return GetProperty(CountryProperty); }
            set { SetProperty(CountryProperty, value); }
        }
        public string CountryCode
        {
            get { return GetProperty(CountryCodeProperty); }
            set { SetProperty(CountryCodeProperty, value); }
        }
        public string Address
        {
            get { return GetProperty(AddressProperty); }
            set { SetProperty(AddressProperty, value); }
        }

        
        /// <summary>
        /// Null fields become empty strings, so the result always has exactly five non-null
        /// entries.
        /// </summary>
        public List<string> ToArrayString()
        {
            return new List<string>()
                       {
                           Giin ?? "",
                           Name ?? "" ,
                           Country ?? "" ,
                           CountryCode ?? "",
                           Address ?? ""
                       };
        }

        public void FromArrayString(List<string> mas)
        {
            // A null list leaves all fields unchanged. A list shorter than five is padded in place
            // with empty strings, so the caller's list grows; for example a two-item list becomes
            // five items and the last three fields are set to empty.
            if (mas == null)
                return;

            while (mas.Count < 5) mas.Add("");


            // After padding, indexes 0 to 4 always exist; any items past the fifth are ignored.
            Giin = mas[0];
            Name = mas[1];
            Country = mas[2];
            CountryCode = mas[3];
            Address = mas[4];
        }
    }
}
