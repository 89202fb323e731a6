/*
 * Fixed TIN entry holding a code and a country for a subject. All four values are loaded in the
 * constructor, and with the class sealed and no setters defined, its state cannot change after
 * creation.
 */
using System;
using Csla;

namespace DrasaVex.Domain.ICRS.Info
{
    [Serializable]
    public sealed class IFatcaTinInfo : ReadOnlyBase<IFatcaTinInfo>
    {
        public static readonly PropertyInfo<int> IdProperty = RegisterProperty<int>(c => c.Id);
        public static readonly PropertyInfo<int?> SubjectIDProperty = RegisterProperty<int?>(c => c.SubjectID);
        public static readonly PropertyInfo<string> TinCodeProperty = RegisterProperty<string>(c => c.TinCode);
        public static readonly PropertyInfo<string> TinCountryProperty = RegisterProperty<string>(c => c.TinCountry);

        /// <summary>
        /// LoadProperty stores each value without running authorization or business rules, which
        /// this class needs because it has no setters. subjecyID may be null, and then the entry
        /// names no subject.
        /// </summary>
        public IFatcaTinInfo(int id, int? subjecyID, string code, string country)
        {
            LoadProperty(IdProperty, id);
            LoadProperty(SubjectIDProperty, subjecyID);
            LoadProperty(TinCodeProperty, code);
            LoadProperty(TinCountryProperty, country);
        }

        public int Id
        {
            get { return GetProperty(IdProperty); }            
        }
        public int? SubjectID
        {
            get { return GetProperty(SubjectIDProperty); }            
        }
        public string TinCode
        {
            get { return GetProperty(TinCodeProperty); }            
        }
        public string TinCountry
        {
            get { return GetProperty(TinCountryProperty); }            
        }
    }
}
