/*
 * Wraps one ExistingPerson for a linking list, carrying a selection flag, an added flag and the
 * match flags gathered for it. The V-prefixed properties read the wrapped person's fields and
 * return null when no person is set.
 */
#region Using directives

using System;

using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Common.Dicts;

#endregion

namespace DrasaVex.Client.Main.Pfr.PfrPersons.Linking
{
    internal class DictPerson
    {
        public Boolean IsSelected { get; set; }
        public Boolean IsAdded { get; set; }

        public ExistingPerson ExistingPerson;
        /// <summary>
        /// DictPersonsList combines this with bitwise OR, so it accumulates every match kind the
        /// person was added with.
        /// </summary>
        public EnLinkMatch LinkMatches;

        public String VSurname { get { return (ExistingPerson == null) ? null : ExistingPerson.Surname; } }
        public String VName { get { return (ExistingPerson == null) ? null : ExistingPerson.Name; } }
        public String VPatronymic { get { return (ExistingPerson == null) ? null : ExistingPerson.Patronymic; } }
        public String VInn { get { return (ExistingPerson == null) ? null : ExistingPerson.Inn; } }
        public String VSnils { get { return (ExistingPerson == null) ? null : ExistingPerson.Snils; } }
        /// <summary>
        /// Joins series and number with a space and trims the result, then appends a space and the
        /// passport type name looked up by PassportCertType.
        /// </summary>
        public String VPassport
        {
            get
            {
                String lResult = null;
                if (ExistingPerson != null)
                {
                    lResult = Stuff.XTrim(ExistingPerson.PassportSeries + " " + ExistingPerson.PassportNumber);
                    lResult = lResult + " " + PassportTypesDict.GetNameByID(ExistingPerson.PassportCertType);
                }
                return lResult;
            }
        }
        public DateTime? VBirthDate { get { return (ExistingPerson == null) ? null : ExistingPerson.BirthDate; } }
    }
}
