/*
 * Caches employee details as flat string values, keyed by an upper-cased employee id plus a
 * two-part field path, for lookup during calculation, and separately remembers one boss id.
 * GetEmployeValue builds the lookup key. When nothing for that id is cached yet, it calls
 * AddEmploye, which fetches the employee through the Csla DataPortal together with country, region
 * and warrant records and fills all of that employee's keys in one pass. GetBossId fetches an
 * employee list and keeps the first boss's id for later calls. Dispose empties the employee cache
 * but leaves the boss id.
 */
using Csla;
using DrasaVex.Domain.Employee.Info;
using DrasaVex.Domain.NsiCountry.Info;
using DrasaVex.Domain.NsiRegion.Info;
using DrasaVex.Domain.Warrant.Criteria;
using DrasaVex.Domain.Warrant.Info;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Main.Controller.Calculate.Context
{
    /// <summary>
    /// Класс кеширования сотрудников подписавших документ.
    /// </summary>
    public class B2CalculateCash : IDisposable
    {
        /// <summary>
        /// Словарь кеширования сотрудников.
        /// </summary>
        private readonly Dictionary<string, string> _listEmploye;

        /// <summary>
        /// Id руководителя.
        /// </summary>
        private string _bossId;

        /// <summary>
        /// Конструктор.
        /// </summary>
        public B2CalculateCash()
        {
            _listEmploye = new Dictionary<string, string>();
        }

        /// <summary>
        /// Получение значения по кешу сотрудника.
        /// </summary>
        /// <param name="id">Id сотрудника.</param>
        /// <param name="val1">Незаполненное значение 1.</param>
        /// <param name="val2">Незаполненное значение 2.</param>
        public string GetEmployeValue(string id, string val1, string val2)
        {
            // Upper-casing the id here and in the key makes lookups ignore case for the id as well
            // as for the field names, matching the upper-case keys AddEmploye writes.
            id = id.ToUpper();
            // Null parts become empty segments: id "ab", val1 "BasicData", val2 "Surname" gives
            // "AB.BASICDATA.SURNAME", while id "ab" with both null gives "AB..", a key AddEmploye
            // never writes, so the lookup returns null.
            var key = (id + "." + (val1 ?? "") + "." + (val2 ?? "")).ToUpper();
            // The fetch runs only while no cached key starts with the id, so an employee is
            // fetched at most once per instance; an employee whose record yields no keys is
            // fetched again on every call.
            if (!_listEmploye.Any(a => a.Key.StartsWith(id)))
            {
                AddEmploye(id);
            }

            // Fields that were never filled, such as passport keys for a person without a
            // certificate, come back as null rather than an empty string.
            return _listEmploye.TryGetValue(key, out string val) ? val : null;
        }

        /// <summary>
        /// Добавление сотрудника в кеширование.
        /// </summary>
        /// <param name="id">Id сотрудника.</param>
        private void AddEmploye(string id)
        {
            // Blank ids are ignored. Any other id must parse as a Guid, because the Guid
            // constructor throws otherwise, and that exception reaches the caller of
            // GetEmployeValue.
            if (string.IsNullOrWhiteSpace(id)) return;
           
            var employe = DataPortal.Fetch<EmployeeInfo>(new Guid(id));
            if (employe != null)
            {
                // Every key is the upper-cased id, a dot, then a section and field name, the same
                // shape GetEmployeValue builds.
                var rootKey = id.ToUpper() + ".";

                // Without person data nothing is cached, not even the position and contact fields
                // that come from the employee record itself.
                if (employe.PrivatePerson == null)
                    return;
                _listEmploye[rootKey + "BASICDATA.SURNAME"] = employe.PrivatePerson.LastName;
                _listEmploye[rootKey + "BASICDATA.THENAME"] = employe.PrivatePerson.FirstName;
                _listEmploye[rootKey + "BASICDATA.PATRONYMIC"] = employe.PrivatePerson.PatrName;
                _listEmploye[rootKey + "BASICDATA.INN"] = employe.PrivatePerson.Inn;
                // A Gender whose text is "0" maps to the first letter; every other value maps to
                // the second.
                _listEmploye[rootKey + "BASICDATA.SEX"] = employe.PrivatePerson.Gender.ToString() == "0" ? "М" : "Ж";
                // A missing birth date is stored as an empty string, and a present one as day,
                // month and four-digit year separated by dots.
                _listEmploye[rootKey + "BASICDATA.BIRTHDATE"] = employe.PrivatePerson.BirthDate != null ? employe.PrivatePerson.BirthDate.Value.ToString("dd.MM.yyyy") : "";
                _listEmploye[rootKey + "BASICDATA.BIRTHPLACE"] = employe.PrivatePerson.BirthPlace;
                _listEmploye[rootKey + "BASICDATA.CITIZENSHIPFULLNAME"] = employe.PrivatePerson.Country;
                _listEmploye[rootKey + "BASICDATA.HOMETELEPHONE"] = employe.PrivatePerson.HomePhone;
                _listEmploye[rootKey + "BASICDATA.WORKTELEPHONE"] = employe.PrivatePerson.WorkPhone;
                _listEmploye[rootKey + "BASICDATA.ABROADADDRESS"] = employe.PrivatePerson.ForeignAddress;
                _listEmploye[rootKey + "BASICDATA.EMAIL"] = employe.PrivatePerson.Email;
                _listEmploye[rootKey + "BASICDATA.SNILS"] = employe.PrivatePerson.Snils;

                // Passport and identity keys are written only when a certificate exists, so
                // otherwise their lookups return null.
                if (employe.PrivatePerson.Certificate != null)
                {
                    _listEmploye[rootKey + "PASSPORT.THENAME"] = employe.PrivatePerson.Certificate.CertificateName;
                    _listEmploye[rootKey + "PASSPORT.SERIES"] = employe.PrivatePerson.Certificate.Series;
                    _listEmploye[rootKey + "PASSPORT.NUMBER"] = employe.PrivatePerson.Certificate.Number;

                    _listEmploye[rootKey + "PASSPORT.ISSUEDATE"] = employe.PrivatePerson.Certificate.IssueDate != null ? employe.PrivatePerson.Certificate.IssueDate.Value.ToString("dd.MM.yyyy") : "";
                    _listEmploye[rootKey + "PASSPORT.ISSUEORG"] = employe.PrivatePerson.Certificate.IssueOrg;
                    _listEmploye[rootKey + "PASSPORT.ISSUEORGCODE"] = employe.PrivatePerson.Certificate.IssueOrgCode;
                    _listEmploye[rootKey + "IDENTITYTYPE.CODE"] = employe.PrivatePerson.Certificate.CertificateCode;
                }

                if (employe.PrivatePerson.Address != null)
                {
                    _listEmploye[rootKey + "HOMEADDRESS.FULLADDRESS"] = employe.PrivatePerson.Address.AddressString;

                    // Country and region names each need one extra DataPortal fetch, made only
                    // when the matching id is set.
                    if (employe.PrivatePerson.Address.CountryId != null)
                    {
                        _listEmploye[rootKey + "HOMEADDRESS.COUNTRYFULLNAME"] = DataPortal.Fetch<CountryInfo>(employe.PrivatePerson.Address.CountryId.Value).FullName;
                    }

                    _listEmploye[rootKey + "HOMEADDRESS.POSTINDEX"] = employe.PrivatePerson.Address.ZipCode;

                    if (employe.PrivatePerson.Address.RegionId != null)
                    {
                        _listEmploye[rootKey + "HOMEADDRESS.REGIONNAME"] = DataPortal.Fetch<RegionInfo>(employe.PrivatePerson.Address.RegionId.Value).FullName;
                    }

                    _listEmploye[rootKey + "HOMEADDRESS.AREANAME"] = employe.PrivatePerson.Address.Area;
                    _listEmploye[rootKey + "HOMEADDRESS.CITYNAME"] = employe.PrivatePerson.Address.City;
                    _listEmploye[rootKey + "HOMEADDRESS.VILLAGENAME"] = employe.PrivatePerson.Address.Locality;
                    _listEmploye[rootKey + "HOMEADDRESS.STREETNAME"] = employe.PrivatePerson.Address.Street;
                    _listEmploye[rootKey + "HOMEADDRESS.HOUSE"] = employe.PrivatePerson.Address.Block;
                    _listEmploye[rootKey + "HOMEADDRESS.BUILDING"] = employe.PrivatePerson.Address.Building;
                    _listEmploye[rootKey + "HOMEADDRESS.FLAT"] = employe.PrivatePerson.Address.Apartment;
                    _listEmploye[rootKey + "HOMEADDRESS.NONSTRUCT"] = employe.PrivatePerson.Address.NonStruct;
                }

                _listEmploye[rootKey + "POST.POSTNAME"] = employe.PositionName;
                _listEmploye[rootKey + "POST.TELEPHONE"] = employe.Phone;
                _listEmploye[rootKey + "POST.FAX"] = employe.Fax;
                _listEmploye[rootKey + "POST.EMAIL"] = employe.Email;

                // Authority document keys are filled only when the employee has a non-empty active
                // warrant id. The warrants are then fetched by subject, employer and employee for
                // the customer side, and only the first one is used.
                if (employe.ActivaWarantId != Guid.Empty)
                {
                    var warrants = DataPortal.Fetch<WarrantInfoList>(new WarrantInfoListCriteria(employe.SubjectId, employe.EmployerId, employe.Id, Domain.Enums.WarrantContoraType.Customer));

                    if (warrants.Any())
                    {
                        var warrant = warrants.FirstOrDefault();
                        // The warrant type is converted through its text, so the type name is
                        // stored only when that text parses as a Domain WarrantType value.
                        if (Enum.TryParse(warrant.WarrantType.ToString(), out Domain.Enums.WarrantType resWarrantType))
                        {
                            _listEmploye[rootKey + "AUTHORITYDOC.DOCTYPENAME"] = resWarrantType.ToString();
                        }

                        if (!string.IsNullOrWhiteSpace(warrant.Number))
                        {
                            // The last space-separated part becomes the number and the rest the
                            // series: "AB 12 345" gives number "345" and series "AB 12", while a
                            // single part such as "777" fills both with "777".
                            var splitNumber = warrant.Number.Split(' ').ToList();
                            _listEmploye[rootKey + "AUTHORITYDOC.NUMBER"] = splitNumber.LastOrDefault();

                            if (splitNumber.Count > 1)
                            {
                                _listEmploye[rootKey + "AUTHORITYDOC.SERIES"] = string.Join(" ", splitNumber.GetRange(0, splitNumber.Count - 1));
                            }
                            else
                            {
                                _listEmploye[rootKey + "AUTHORITYDOC.SERIES"] = _listEmploye[rootKey + "AUTHORITYDOC.NUMBER"];
                            }
                        }

                        _listEmploye[rootKey + "AUTHORITYDOC.ISSUEDATE"] = warrant.BeginDate;
                        // The issuing organisation of a warrant is always stored as an empty
                        // string.
                        _listEmploye[rootKey + "AUTHORITYDOC.ISSUEORG"] = "";
                    }
                }

                _listEmploye[rootKey + "CHECKS.ISFORMALBOSS"] = employe.IsBoss ? "1" : "0";

                // The single Country text fills both the short and the full citizenship name.
                _listEmploye[rootKey + "CITIZENSHIP.CODE"] = employe.PrivatePerson.CountryCode;
                _listEmploye[rootKey + "CITIZENSHIP.SHORTNAME"] = employe.PrivatePerson.Country;
                _listEmploye[rootKey + "CITIZENSHIP.FULLNAME"] = employe.PrivatePerson.Country;
            }
        }

        /// <summary>
        /// Получение Id руководителя.
        /// </summary>
        public string GetBossId(Guid id)
        {
            // A fetch is made only while _bossId is unset or holds the empty Guid text. Once it is
            // set, later calls return it without fetching, whatever id they pass.
            if (_bossId == Guid.Empty.ToString() || string.IsNullOrWhiteSpace(_bossId))
            {
                var empls = DataPortal.Fetch<EmployeeInfoList>(id);
                // When the list has no boss, _bossId stays as it was and the next call fetches
                // again.
                if (empls.Any(a => a.IsBoss))
                {
                    _bossId = empls.FirstOrDefault(f => f.IsBoss).Id.ToString();
                }
            }

            return _bossId;
        }

        /// <summary>
        /// Метод освобождения ресурсов.
        /// </summary>
        public void Dispose()
        {
            // Only the employee cache is cleared; the id held in _bossId stays.
            _listEmploye.Clear();
        }
    }
}
