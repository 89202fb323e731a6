/*
 * Indexes an employer's existing persons so that imported records can be matched against them.
 * LoadFromEmployer queries the employer's persons and files each one under up to three normalised
 * keys: full name, INN and SNILS. The Find methods build the same key from their arguments and
 * look it up. FindByPassportAndFio narrows the full-name matches by passport type, series and
 * number. All lookups share the maps filled by LoadFromEmployer, so it must run before any search.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Containers;
using DrasaVex.CoreLib.Data;
using System.Text;
using DrasaVex.Domain.Queries;
using DrasaVex.Domain.Util;
using DrasaVex.Domain;

namespace DrasaVex.Client.Main.Pfr.Import.Common
{
    /// <summary>
    /// Holds one person row as read from the query, with no changes; a single instance may be
    /// referenced from several of the index maps at once.
    /// </summary>
    internal class FoundPfrPerson2
    {
        public Guid ID;

        public string Surname;
        public string Name;
        public string Patronymic;

        public string Inn;
        public string Snils;

        public int PassportCertType;
        public string PassportSeries;
        public string PassportNumber;
    }

    internal class ExistingPersonsDict
    {
        /// <summary>
        /// Spaces and hyphens are removed from passport series and numbers before comparing, so "12
        /// 34" and "12-34" both become "1234".
        /// </summary>
        private static readonly char[] cPassportNumDeleteChars = new char[] { ' ', '-' };

        readonly MultiMap<string, FoundPfrPerson2> fByFio;
        readonly MultiMap<string, FoundPfrPerson2> fByInn;
        readonly MultiMap<string, FoundPfrPerson2> fBySnils;

        public Guid EmployerID { get; private set; }

        public ExistingPersonsDict()
        {
            // Full-name keys compare case-insensitively under the current culture. The INN and
            // SNILS maps use the MultiMap's default comparer.
            fByFio = new MultiMap<string, FoundPfrPerson2>(StringComparer.CurrentCultureIgnoreCase);
            fByInn = new MultiMap<string, FoundPfrPerson2>();
            fBySnils = new MultiMap<string, FoundPfrPerson2>();
        }

        public void Clear()
        {
            fByFio.Clear();
            fByInn.Clear();
            fBySnils.Clear();
        }

        public void LoadFromEmployer(Guid aEmployerID)
        {
            // Entries are added to the existing maps without clearing them first, so loading a
            // second employer without calling Clear mixes both employers' persons.
            var table = WcfPfrPersonQueries.GetPfrPersonsInfoList_Solo(aEmployerID);
            var pdPersonId = table.FindColumn("PersonID");
            var pdSurname = table.FindColumn("Surname");
            var pdName = table.FindColumn("Name");
            var pdPatronymic = table.FindColumn("Patronymic");
            var pdInn = table.FindColumn("Inn");
            var pdSnils = table.FindColumn("Snils");
            var pdPCertType = table.FindColumn("PCertType");
            var pdPSeries = table.FindColumn("PSeries");
            var pdPNumber = table.FindColumn("PNumber");
            string s;

            FoundPfrPerson2 d = null;
            foreach (OiDataRow dr in table.Rows)
            {
                d = new FoundPfrPerson2
                {
                    ID = dr.GetGuid(pdPersonId),
                    Surname = dr.GetString(pdSurname),
                    Name = dr.GetString(pdName),
                    Patronymic = dr.GetString(pdPatronymic),
                    Inn = dr.GetString(pdInn),
                    Snils = dr.GetString(pdSnils),
                    PassportCertType = dr.GetInt32(pdPCertType),
                    PassportSeries = dr.GetString(pdPSeries),
                    PassportNumber = dr.GetString(pdPNumber),
                };

                // A key that comes out empty is not indexed, so a person with no INN is simply
                // absent from the INN map. The full-name key always contains its two separators,
                // so a person with no name parts is stored under "||".
                s = FioKey(d.Surname, d.Name, d.Patronymic);
                if (s.NotNullOrEmpty())
                {
                    fByFio.Add(s, d);
                }

                s = InnKey(d.Inn);
                if (s.NotNullOrEmpty())
                {
                    fByInn.Add(s, d);
                }

                s = SnilsKey(d.Snils);
                if (s.NotNullOrEmpty())
                {
                    fBySnils.Add(s, d);
                }
            }
        }

        public IReadOnlyList<FoundPfrPerson2> FindByFio(string aSurname, string aName, string aPatronymic)
        {
            string k = FioKey(aSurname, aName, aPatronymic);
            if (k.IsNullOrEmpty())
            {
                return fByFio.EmptyValues;
            }
            return fByFio.GetValues(k);
        }

        public IReadOnlyList<FoundPfrPerson2> FindByInn(string aInn)
        {
            string k = InnKey(aInn);
            if (k.IsNullOrEmpty())
            {
                return fByInn.EmptyValues;
            }
            return fByInn.GetValues(k);
        }

        public IReadOnlyList<FoundPfrPerson2> FindBySnils(string aSnils)
        {
            string k = SnilsKey(aSnils);
            if (k.IsNullOrEmpty())
            {
                return fBySnils.EmptyValues;
            }
            return fBySnils.GetValues(k);
        }

        public IReadOnlyList<FoundPfrPerson2> FindByPassportAndFio(string aSurname, string aName, string aPatronymic, int aPassportTypeId, string aSeries, string aNumber)
        {
            List<FoundPfrPerson2> xResult = null;

            // Series and number are trimmed, stripped of spaces and hyphens, and upper-cased. For
            // example, " 45 06 " becomes "4506". Stored values get the same treatment further
            // below.
            aSeries = aSeries.XTrim().DeleteChars(cPassportNumDeleteChars).XToUpper();
            aNumber = aNumber.XTrim().DeleteChars(cPassportNumDeleteChars).XToUpper();
            // Returns null rather than an empty list when both series and number are blank, so
            // callers must handle null.
            if (aSeries.IsNullOrEmpty() && aNumber.IsNullOrEmpty())
            {
                return null;
            }

            // Candidates come only from the full-name index, so a passport match under a different
            // name is not found.
            var xLocList = this.FindByFio(aSurname, aName, aPatronymic);
            foreach (var xLoc in xLocList)
            {
                if (xLoc.PassportCertType == aPassportTypeId
                    && xLoc.PassportSeries.XTrim().DeleteChars(cPassportNumDeleteChars).XToUpper() == aSeries
                    && xLoc.PassportNumber.XTrim().DeleteChars(cPassportNumDeleteChars).XToUpper() == aNumber)
                {
                    // The list is created only on the first match; with no matches the shared
                    // empty list is returned instead.
                    if (xResult == null)
                    {
                        xResult = new List<FoundPfrPerson2>();
                    }
                    xResult.Add(xLoc);
                }
            }

            if (xResult == null)
            {
                return fByFio.EmptyValues;
            }
            return xResult;
        }

        private static string FioKey(string aSurname, string aName, string aPatronymic)
        {
            // Each part is trimmed, so "Ivanov " and "Ivanov" produce the same key. Case
            // differences are absorbed by the map's comparer.
            aSurname = aSurname.XTrim();
            aName = aName.XTrim();
            aPatronymic = aPatronymic.XTrim();
            return aSurname + "|" + aName + "|" + aPatronymic;
        }

        private static string InnKey(string aInn)
        {
            return aInn.XTrim();
        }

        private static string SnilsKey(string aSnils)
        {
            // Stored and queried SNILS match only if both normalise to the same string through
            // B2Validators.NormalizeSnils.
            return B2Validators.NormalizeSnils(aSnils);
        }

        private static string PassportKey(int aCertType, string aSeries, string aNumber)
        {
            aSeries = aSeries.XTrim().DeleteChars(cPassportNumDeleteChars);
            aNumber = aNumber.XTrim().DeleteChars(cPassportNumDeleteChars);
            if (aSeries.IsNullOrEmpty() && aNumber.IsNullOrEmpty())
            {
                return null;
            }
            return aSeries + "|" + aNumber + "|" + Stable.StableToString(aCertType); 
        }
    }
}
