/*
 * Works in a fixed order. PreparePerson loads the linked directory entry into fPerson, and every
 * Do* method after that reads and writes that entry. Each Do* method sends its values through
 * Take, which records the display name of every field it changes in fChanged. AskAndSave turns
 * that list into a single yes/no prompt. The instance keeps fPerson and fChanged between calls, so
 * Do* methods must not be called until PreparePerson has returned true.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.Domain.PfrPerson.Edit;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.SDCore
{
    /// <summary>
    /// Copies a sub-document's person fields into the person directory: PreparePerson loads the linked person,
    /// each Do* takes a non-empty value that differs, AskAndSave asks once and saves.
    /// </summary>
    internal class PersonToDictCopier
    {
        private PfrPersonEdit fPerson;
        private readonly List<string> fChanged = new List<string>();

        public bool PreparePerson(ISDRootRecord aRecord)
        {
            // A null record or an empty PfrPersonID returns false and leaves fPerson as it was. If
            // GetRecord finds no entry, fPerson becomes null and false is returned as well.
            if (aRecord == null || aRecord.PfrPersonID == Guid.Empty) return false;
            fPerson = PfrPersonEdit.GetRecord(aRecord.PfrPersonID);
            if (fPerson == null) return false;
            // This runs before any DoPassport, which reads fPerson.Passport and sets fields on it.
            fPerson.CreateChild_Passport();
            return true;
        }

        private void Take<T>(string aName, T aOld, T aNew, Action<T> aSet)
        {
            // Null values, blank strings and values equal to the current one are skipped, so a
            // blank sub-document field never wipes a directory value. For example, an old null and
            // a new non-blank value set the field and add its name, while equal old and new values
            // change nothing.
            if (aNew == null || (aNew is string s && Stuff.IsNullOrWhiteSpace(s)) || Equals(aOld, aNew)) return;
            aSet(aNew);
            fChanged.Add(aName);
        }

        public void DoFio(string aSurname, string aName, string aPatronymic)
        {
            Take("Фамилия", fPerson.Surname, aSurname, v => fPerson.Surname = v);
            Take("Имя", fPerson.Name, aName, v => fPerson.Name = v);
            Take("Отчество", fPerson.Patronymic, aPatronymic, v => fPerson.Patronymic = v);
        }

        public void DoInn(string aInn) { Take("ИНН", fPerson.Inn, aInn, v => fPerson.Inn = v); }
        public void DoInnForeign(string aInn) { Take("ИНН в стране гражданства", fPerson.ForeignInn, aInn, v => fPerson.ForeignInn = v); }
        public void DoSnils(string aSnils) { Take("СНИЛС", fPerson.Snils, aSnils, v => fPerson.Snils = v); }
        public void DoBirthDate(DateTime? aDate) { Take("Дата рождения", fPerson.BirthDate, aDate, v => fPerson.BirthDate = v); }
        public void DoCitizenshipID(int? aID) { Take("Гражданство", fPerson.CitizenshipCountryId, aID, v => fPerson.CitizenshipCountryId = v); }

        public void DoGender(BioGender? aGender)
        {
            // A null gender passes this None check, but Take then skips it. So only a real gender
            // other than None is copied. The casts give the old and new values the same nullable
            // type T.
            if (aGender != BioGender.None) Take("Пол", (BioGender?)fPerson.Gender, aGender, v => fPerson.Gender = v.Value);
        }

        public void DoResidentStatus(PfrResidentStatus? aStatus)
        {
            // This follows the same rule as DoGender: both None and null are ignored.
            if (aStatus != PfrResidentStatus.None) Take("Статус", (PfrResidentStatus?)fPerson.ResidentStatus, aStatus, v => fPerson.ResidentStatus = v.Value);
        }

        public void DoPassport(int? aCertType, string aSeries, string aNumber)
        {
            var cert = fPerson.Passport;
            Take("Вид документа", cert.CertificateType, aCertType, v => cert.CertificateType = v);
            Take("Серия документа", cert.Series, aSeries, v => cert.Series = v);
            Take("Номер документа", cert.CertificateNumber, aNumber, v => cert.CertificateNumber = v);
        }

        /// <summary>Series and number in one string: the number is the part after the last space.</summary>
        public void DoPassport(int? aCertType, string aSeriesNumber)
        {
            string s = (aSeriesNumber ?? "").Trim();
            int i = s.LastIndexOf(' ');
            // For example, " 45 06 123456 " trims to "45 06 123456". The last space is at index 5,
            // so the series is "45 06" and the number is "123456". With no space, the whole string
            // is the number, and Take skips the null series, so the stored series is kept. A null
            // or blank input gives an empty number, which is skipped too.
            DoPassport(aCertType, i < 0 ? null : s.Substring(0, i).Trim(), i < 0 ? s : s.Substring(i + 1));
        }

        public bool AskAndSave()
        {
            // With nothing loaded or nothing changed, false is returned without asking.
            if (fPerson == null || fChanged.Count == 0) return false;
            if (!OiDialogs.YesNoMsgBox("Данные сотрудника отличаются от справочника сотрудников (" + string.Join(", ", fChanged)
                + ").\nСкопировать их в справочник?", "Справочник сотрудников")) return false;
            // Save's result replaces fPerson, so later Do* calls work on the saved entry. Clearing
            // the list makes a repeated call return false until something differs again. If the
            // user answers no, the list is kept and the next call asks again.
            fPerson = fPerson.Save();
            fChanged.Clear();
            return true;
        }
    }
}
