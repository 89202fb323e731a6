/*
 * Builds, for one report, a dictionary of named calculation values such as period dates, taxpayer
 * identifiers, names, addresses, receiver codes and head-of-organisation name parts, read through
 * CSLA DataPortal fetches. A static registry holds one instance per report id, and GetItem builds
 * an instance on first request from the supplied report parameters. Keys are stored upper-cased.
 * An alias entry carries only a Link to another key, and lookups follow that link one step to
 * reach the real entry. Employee and boss queries are passed on to a per-instance cache object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using DrasaVex.Client.Main.Controller.Calculate.Enums;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Domain.Address.Criteria;
using DrasaVex.Domain.Address.Info;
using DrasaVex.Domain.Employee.Criteria;
using DrasaVex.Domain.Employee.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.LegalPerson.Criteria;
using DrasaVex.Domain.LegalPerson.Info;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.PrivatePerson.Info;
using DrasaVex.Domain.ReportPeriod.Criteria;
using DrasaVex.Domain.ReportPeriod.Info;
using DrasaVex.Domain.ReportStream.Info;
using DrasaVex.Domain.StateAgencyOffice.Info;
using DrasaVex.Domain.TaxPayer.Info;

namespace DrasaVex.Client.Main.Controller.Calculate.Context
{
    public class B2CalculateContextList
    {
        /// <summary>
        /// Identity of the instance in the static registry. It is set once in the constructor and
        /// compared with ordinal string equality by RemoveItem and GetItem.
        /// </summary>
        private readonly string _reportId;
        /// <summary>
        /// Maps upper-cased context names to entries. Adding an entry under an existing key
        /// replaces the earlier one, so the last registration of a key wins.
        /// </summary>
        private Dictionary<string, B2CalculateContext> _items;

        /// <summary>
        /// Per-instance helper; in this class it is used only by GetEmployeValue and GetBossId.
        /// </summary>
        private readonly B2CalculateCash _cash = new B2CalculateCash();
        /// <summary>
        /// Shared by every caller in the process. Entries stay until RemoveItem drops them, so each
        /// instance keeps its loaded data alive until then.
        /// </summary>
        public static List<B2CalculateContextList> ListItem = new List<B2CalculateContextList>();

        /// <summary>
        /// Does not check for an existing id, and construction runs every data fetch. Adding the
        /// same id twice leaves two entries, and GetItem then returns the earlier one.
        /// </summary>
        public static void AddItem(string reportId, ReportParams rp)
        {
            ListItem.Add(new B2CalculateContextList(reportId, rp));
        }

        /// <summary>
        /// Removes every entry with this id, duplicates included. If there is none, nothing
        /// happens.
        /// </summary>
        public static void RemoveItem(string reportId)
        {
            ListItem.RemoveAll(r => r._reportId == reportId);
        }

        /// <summary>
        /// rp is used only when no instance with this id exists yet. In that case it must be
        /// non-null, because the constructor reads rp.PeriodId. When an instance already exists, rp
        /// is ignored and no rebuild happens, even if the parameters differ.
        /// </summary>
        public static B2CalculateContextList GetItem(string reportId, ReportParams rp = null)
        {
            var i = ListItem.Count(r => r._reportId == reportId);

            if (i == 0)
            {
                AddItem(reportId, rp);
            }
            return ListItem.First(r => r._reportId == reportId);
        }

        /// <summary>
        /// Returns the live dictionary, not a copy, so changes the caller makes are visible to
        /// GetContext and GetContextItemValue.
        /// </summary>
        public Dictionary<string, B2CalculateContext> GetItems()
        {
            return _items;
        }

        /// <summary>
        /// Copies the entries into a new dictionary that uses the default comparer rather than the
        /// constructor's case-insensitive one. Later changes to the argument do not affect this
        /// instance. Keys added through AddContextItem and looked up through GetContext still match
        /// because both sides upper-case them.
        /// </summary>
        public void SetItems(Dictionary<string, B2CalculateContext> items)
        {
            _items = new Dictionary<string, B2CalculateContext>(items);
        }

        /// <summary>
        /// Upper-cases the entry's Context in place, which changes the caller's object. If the key
        /// already exists, the new entry takes over the old IsStatic flag. For example, an existing
        /// "INN" with IsStatic true, replaced by an entry with false, is stored with true. The
        /// Remove before Add is needed because Dictionary.Add throws on a duplicate key.
        /// </summary>
        public void AddContextItem(B2CalculateContext cont)
        {
            cont.Context = cont.Context.ToUpper();
            B2CalculateContext existing;
            if (_items.TryGetValue(cont.Context, out existing))
            {
                cont.IsStatic = existing.IsStatic;
                _items.Remove(cont.Context);
            }
            _items.Add(cont.Context, cont);
        }

        /// <summary>
        /// The isStatic argument only takes effect for a new key, because the overload above copies
        /// an existing entry's flag over it.
        /// </summary>
        public void AddContextItem(string caption, string context, object value,
            FunctionTypeEnum valueType = FunctionTypeEnum.String, int contextType = 1, bool isStatic = false)
        {
            AddContextItem(new B2CalculateContext
            {
                Caption = caption,
                Context = context.ToUpper(),
                ValueType = valueType,
                ContextType = contextType,
                Value = value,
                IsStatic = isStatic
            });
        }

        /// <summary>
        /// The alias has no Value of its own, and originContext is stored in Link exactly as given,
        /// without upper-casing. It is resolved by a direct indexer lookup, which under the
        /// constructor's case-insensitive comparer matches in any letter case.
        /// </summary>
        public void AddContextAlias(string context, string originContext, int contextType = 1)
        {
            AddContextItem(new B2CalculateContext
            {
                Context = context.ToUpper(),
                Link = originContext,
                ContextType = contextType
            });
        }

        /// <summary>
        /// The key is normalised by trimming '$' from both ends, then '#', then upper-casing. For
        /// example, "$#Inn#$" becomes "#Inn#" and then "INN", which is found. "#$Inn$#" becomes
        /// "$INN$", which is not found and gives null. An alias is followed exactly one step: the
        /// linked entry is returned even if it has its own Link. A Link naming an absent key throws
        /// KeyNotFoundException.
        /// </summary>
        public B2CalculateContext GetContext(string key)
        {
            B2CalculateContext context;
            if (_items.TryGetValue(key.Trim('$').Trim('#').ToUpper(), out context))
            {
                if (!string.IsNullOrEmpty(context.Link))
                {
                    return _items[context.Link];
                }
                return context;
            }
            return null;
        }

        /// <summary>
        /// Uses the same normalisation and one-step alias resolution as GetContext but returns the
        /// entry's Value. A null result cannot tell a missing key apart from an entry whose value
        /// is null.
        /// </summary>
        public object GetContextItemValue(string key)
        {
            B2CalculateContext context;
            if (_items.TryGetValue(key.Trim('$').Trim('#').ToUpper(), out context))
            {
                if (!string.IsNullOrEmpty(context.Link))
                {
                    return _items[context.Link].Value;
                }
                return context.Value;
            }
            return null;
        }

        /// <summary>
        /// Loads data in this order: period, taxpayer, employees, legal or private person, stream,
        /// navigator slot. Only then are items registered. Because later additions replace earlier
        /// ones, the order of the AddContextItem calls decides which value a repeated key keeps.
        /// </summary>
        public B2CalculateContextList(string reportId, ReportParams rp)
        {
            _reportId = reportId;
            // The case-insensitive comparer lets mixed-case lookups and alias links match entries
            // stored upper-cased.
            _items = new Dictionary<string, B2CalculateContext>(StringComparer.InvariantCultureIgnoreCase);
            var rpNew = DataPortal.Fetch<ReportPeriodInfo>(new ReportPeriodByID(rp.PeriodId));

            LegalPersonInfo legalPerson = null;
            LegalPersonInfo parentofficeLp = null;
            PrivatePersonInfo privatePerson = null;
            LegalPersonExInfo legalPersonEx = null;
            AddressInfo registerAddress = null;

            // rp.TaxPayerId is a string parsed with the Guid constructor, which throws
            // FormatException on text that is not a valid Guid.
            var taxPayer = DataPortal.Fetch<TaxPayerInfo>(new Guid(rp.TaxPayerId));

            var employeList = DataPortal.Fetch<EmployeeInfoList>(taxPayer.SubjectId);

            // Получаем имя босса
            var bossFName = "";
            var bossName = "";
            var bossSName = "";
            // If the list is missing or has no boss, the three name parts stay empty strings.
            if (employeList != null)
            {
                if (employeList.Any(e => e.IsBoss))
                {
                    // When several employees are flagged IsBoss, the first one flagged is used.
                    var boss = employeList.FirstOrDefault(e => e.IsBoss);
                    var fullName = boss.FullName ?? "";
                    // The name is split on single spaces and padded to three parts. "A B" gives
                    // ["A","B",""], a null name gives three empty strings, and parts after the
                    // third are ignored. Two spaces in a row produce an empty part, so "A  B"
                    // gives ["A","","B"].
                    var bossFIO = fullName.Split(' ').ToList();
                    while (bossFIO.Count < 3)
                    {
                        bossFIO.Add("");
                    }

                    bossFName = bossFIO[0];
                    bossName = bossFIO[1];
                    bossSName = bossFIO[2];
                }
            }

            AddressInfo taxpayerAddress;
            // Bank details are loaded only for Osno taxpayers that have a legal person id.
            // Otherwise legalPersonEx stays null and the bank keys below are never added.
            if (taxPayer.Type.Equals(TaxPayerTypeEnum.Osno))
            {
                if (taxPayer.LegalPersonId != null)
                {
                    legalPersonEx = DataPortal.Fetch<LegalPersonExInfo>(new LegalPersonExCriteria(LegalPersonExType.Default,
                        (Guid) taxPayer.LegalPersonId));
                }
            }
            // Fetched for every taxpayer type. The registered address below is fetched only for
            // legal persons, so the Taxpayer.AddressU keys exist only in that case.
            taxpayerAddress = DataPortal.Fetch<AddressInfo>(taxPayer.AddressId);
            if (taxPayer.LegalPersonId != null)
            {
                legalPerson = DataPortal.Fetch<LegalPersonInfo>(taxPayer.Id);
                if (legalPerson.ParentOfficeSubjectId != null)
                {
                    parentofficeLp = DataPortal.Fetch<LegalPersonInfo>(
                        new LegalPersonBySubjectID((Guid) legalPerson.ParentOfficeSubjectId));
                }

                registerAddress = DataPortal.Fetch<AddressInfo>(taxPayer.AddressUId);
            }
            else
            {
                // A private person is looked up only when there is no legal person id, so at most
                // one of legalPerson and privatePerson is set.
                if (taxPayer.PrivatePersonId != null)
                {
                    privatePerson = DataPortal.Fetch<PrivatePersonInfo>((Guid) taxPayer.PrivatePersonId);
                }
            }

            // Из потока вытаскиваем данные о получателе.
            var stream = ReportStreamInfo.GetReportStream(rp.ReportStreamId);
            // Both receivers stay null when there is no stream. The CodeIMNS and PropCodeIFNS keys
            // then become empty strings.
            StateAgencyOfficeInfo reciever = null, reciever2 = null;

            if (stream != null)
            {
                reciever = DataPortal.Fetch<StateAgencyOfficeInfo>(stream.ReceiverId);
                if (stream.Receiver2Id != null)
                {
                    reciever2 = DataPortal.Fetch<StateAgencyOfficeInfo>(stream.Receiver2Id.Value);
                }
            }

            // The slot is matched by stream, period and form number. Its fields are read below
            // without a null check, so this fetch is expected to return an object.
            var navSlot = DataPortal.Fetch<NavigatorReportSlotInfo>(new NavigatorReportSlotCriteria(rp.ReportStreamId,
                rp.PeriodId,
                null, rp.DocFormNum, null, false, null,
                NavigatorSlotSortTypeEnum.None));


            // Dates are formatted as dd.MM.yyyy. With a begin date, EndDate must also have a
            // value. Without one, both period keys get today's date.
            if (rpNew.BeginDate != null)
            {
                AddContextItem(@"Дата начала текущего периода", @"PERIODBEGIN",
                    rpNew.BeginDate.Value.ToString("dd.MM.yyyy"), FunctionTypeEnum.Date, 0);
                AddContextItem(@"Дата конца текущего периода", @"PERIODEND", rpNew.EndDate.Value.ToString("dd.MM.yyyy"),
                    FunctionTypeEnum.Date, 0);
            }
            else
            {
                AddContextItem(@"Дата начала текущего периода", @"PERIODBEGIN", DateTime.Today.ToString("dd.MM.yyyy"),
                    FunctionTypeEnum.Date, 0);
                AddContextItem(@"Дата конца текущего периода", @"PERIODEND", DateTime.Today.ToString("dd.MM.yyyy"),
                    FunctionTypeEnum.Date, 0);
            }

            // The period keys are registered with context type 0, and most taxpayer keys with 1.
            AddContextItem(@"Тип периода", @"PERIODTYPE", rpNew.ReportLevelType.ToString(), FunctionTypeEnum.String, 0);
            AddContextItem(@"Уровень периода", @"PERIODLEVELID", rpNew.B2WLevelId.ToString(), FunctionTypeEnum.String,
                0);
            AddContextItem(@"Наименование периода", @"PERIODNAME", rpNew.PeriodName, FunctionTypeEnum.String, 0);

            AddContextItem(@"Тип субъекта", @"SUBJECTTYPE", Convert.ToString((int) (taxPayer.SubjectType)),
                FunctionTypeEnum.String, 1);
            AddContextItem(@"Категория налогоплательщика (0..3)", @"TAXCATEGORY",
                taxPayer.TaxPayerCategory.ToString(), FunctionTypeEnum.String, 1);
            // Source order for the value: with no stream, a fixed literal code; otherwise the
            // stream's value if it is not blank; otherwise the taxpayer's. Taxpayer.OKTMO below
            // follows the same order.
            AddContextItem(@"ОКАТО налогоплательщика", @"OKATO", stream == null ? "45000000000" : (string.IsNullOrWhiteSpace(stream.Okato) ? taxPayer.Okato : stream.Okato),
                FunctionTypeEnum.String, 1);
            AddContextItem(@"ОКТМО налогоплательщика", @"Taxpayer.OKTMO", stream == null ? "45000000" : (string.IsNullOrWhiteSpace(stream.Oktmo) ? taxPayer.Oktmo : stream.Oktmo),
                FunctionTypeEnum.String, 1);
            AddContextItem(@"ИНН", @"Inn", taxPayer.Inn, FunctionTypeEnum.String, 1);
            // The stream's delivery KPP is used unless there is no stream, the value is blank, or
            // it equals "000000000". In those cases the taxpayer's own KPP is used. TaxPayerKpp
            // below always holds the taxpayer's own value.
            AddContextItem(@"КПП", @"Kpp", stream == null || String.IsNullOrWhiteSpace(stream.DeliveryKpp) ||
                                           stream.DeliveryKpp == "000000000"
                ? taxPayer.Kpp
                : stream.DeliveryKpp, FunctionTypeEnum.String, 1);
            AddContextItem(@"ИНН", @"TaxPayer.Inn", taxPayer.Inn, FunctionTypeEnum.String, 1);
            AddContextItem(@"КПП", @"TaxPayer.Kpp", stream == null || String.IsNullOrWhiteSpace(stream.DeliveryKpp) ||
                                                    stream.DeliveryKpp == "000000000"
                ? taxPayer.Kpp
                : stream.DeliveryKpp, FunctionTypeEnum.String, 1);
            AddContextItem(@"КППНП", @"TaxPayerKpp", taxPayer.Kpp, FunctionTypeEnum.String, 1);
            AddContextItem(@"Признак обособленного подразделения", @"IfBranch",
                taxPayer.IsSeparateDivision ? @"1" : @"0",
                FunctionTypeEnum.String, 1);
            // A blank or whitespace full name falls back to the short name. The same expression
            // feeds all three full-name keys.
            AddContextItem(@"Полное наименование", @"FullName",
                string.IsNullOrWhiteSpace(taxPayer.TaxPayerFullName)
                    ? taxPayer.TaxPayerShortName
                    : taxPayer.TaxPayerFullName, FunctionTypeEnum.String, 1);
            AddContextItem(@"Полное наименование", @"Taxpayer.NameFull",
                string.IsNullOrWhiteSpace(taxPayer.TaxPayerFullName)
                    ? taxPayer.TaxPayerShortName
                    : taxPayer.TaxPayerFullName, FunctionTypeEnum.String, 1);
            AddContextItem(@"Полное наименование", @"NameFull",
                string.IsNullOrWhiteSpace(taxPayer.TaxPayerFullName)
                    ? taxPayer.TaxPayerShortName
                    : taxPayer.TaxPayerFullName,
                FunctionTypeEnum.String, 1);
            AddContextItem(@"Краткое наименование", @"ShortName", taxPayer.TaxPayerShortName, FunctionTypeEnum.String,
                1);
            AddContextItem(@"Краткое наименование", @"NameShort", taxPayer.TaxPayerShortName, FunctionTypeEnum.String,
                1);
            AddContextItem(@"Краткое наименование", @"Taxpayer.NameShort", taxPayer.TaxPayerShortName,
                FunctionTypeEnum.String, 1);

            AddContextItem(@"Адрес", @"Address", taxpayerAddress?.FullName, FunctionTypeEnum.String, 1);
            AddContextItem(@"Адрес", @"Taxpayer.Address.Address", taxpayerAddress?.FullName, FunctionTypeEnum.String,
                1);
            // АБСОЛЮТНО ТАКОЕ ЖЕ ЗНАЧЕНИЕ КАК И {ReportPeriodName} в редакторе
            AddContextItem(@"Период", "ReportPeriodName", string.Format("{0} {1}", rpNew.PeriodName, rpNew.PeriodAlias),
                FunctionTypeEnum.String, 1);
            // КПП по месту сдачи
            AddContextItem(@"КПП по месту сдачи", "DeliveryKpp",
                stream == null ? "000000000" : stream.DeliveryKpp, FunctionTypeEnum.String, 1);

            // Дата представления документа
            AddContextItem(@"Дата представления документа", "Delivery",
                navSlot.DeliveryDate == null ? null : navSlot.DeliveryDate.Value.ToString("dd.MM.yyyy"), FunctionTypeEnum.Date, 0);
            // Joins the office short name and code with a space. If both are null the value is a
            // single space, not null.
            AddContextItem(@"Получатель отчета", "ReportReceiverFullName",
                string.Format("{0} {1}", navSlot.StateAgencyOfficeShortName, navSlot.StateAgencyOfficeCode), FunctionTypeEnum.String, 1);
            AddContextItem(@"Текущий бланк", "CurrentBlank", navSlot.DocFormNum, FunctionTypeEnum.String, 1);
            AddContextItem(@"Текущая инспекция", "CurrentTaxInsp", navSlot.StateAgencyOfficeCode,
                FunctionTypeEnum.String, 1);
            
            // CurrentTaxInsp2 is registered only when the slot has a second office code. Otherwise
            // a lookup of it returns null.
            if (!string.IsNullOrEmpty(navSlot.StateAgencyOfficeCode2))
            {
                AddContextItem(@"Текущая инспекция 2", "CurrentTaxInsp2", navSlot.StateAgencyOfficeCode2,
                    FunctionTypeEnum.String, 1);//текующий ФО
            }

            // ExDocNum holds the raw instance number. InstanceNumber below is one less, floored at
            // zero: 3 gives "2", 1 gives "0", and 0 gives "0".
            AddContextItem(@"Номер уточнения", "UpdDocNum", rp.CorrectionNumber.ToString(), FunctionTypeEnum.String, 0);
            AddContextItem(@"Номер экземпляра", "ExDocNum", rp.InstanceNumber.ToString(), FunctionTypeEnum.String, 0);
            AddContextItem(@"Номер экземпляра", "InstanceNumber",
                rp.InstanceNumber > 0 ? (rp.InstanceNumber - 1).ToString() : "0", FunctionTypeEnum.String, 0);
            // Считаем значение функциями
            AddContextItem(@"Вариант отчетности НП", "ReportType",
                GetTaxVariant(taxPayer.Type, taxPayer.IsSeparateDivision), FunctionTypeEnum.String, 0);
            // Without a stream this key gets a fixed five-zero string. With a stream it takes the
            // stream's value as is, even when blank.
            AddContextItem(@"Код подчиненности ФСС", "Taxpayer.CodeSubordFSS",
                stream == null ? "00000" : stream.FssSubCode,
                FunctionTypeEnum.String, 0);

            // ОКВЕД, ОКОПФ, ОГРН, ОКПО
            AddContextItem(@"ОКВЕД", "Taxpayer.OKVED", taxPayer.Okved, FunctionTypeEnum.String, 0);
            AddContextItem(@"ОКОПФ", "Taxpayer.OKOPF", taxPayer.Okopf, FunctionTypeEnum.String, 0);
            AddContextItem(@"ОКОПФ еще какой-то", "Taxpayer.OKOPF.OKOPF", taxPayer.Okopf, FunctionTypeEnum.String, 0);
            AddContextItem(@"ОГРН", "Taxpayer.OGRN", taxPayer.Ogrn, FunctionTypeEnum.String, 0);
            // Unlike the preceding classifier codes, OKPO is registered with context type 1.
            AddContextItem(@"ОКПО", "Taxpayer.OKPO", taxPayer.Okpo, FunctionTypeEnum.String, 1);

            // Иностранные налоговые коды, данные по зарубежным партнерам
            AddContextItem(@"Иностранный налоговый код", "Taxpayer.ofrForeignTaxcode",
                stream == null ? "" : stream.OfrForeignTaxCode,
                FunctionTypeEnum.String, 1);
            AddContextItem(@"Наименование латиницей", "Taxpayer.ofrForeignName",
                stream == null ? "" : stream.OfrForeignName,
                FunctionTypeEnum.String, 1);
            AddContextItem(@"Swift", "Taxpayer.ofrSwift", stream == null ? "" : stream.SwiftCode,
                FunctionTypeEnum.String, 1);
            AddContextItem(@"БИК", "Taxpayer.ofrNationalBic", stream == null ? "" : stream.OfrNationalBic,
                FunctionTypeEnum.String, 1);

            // Отображение телефона: если юр.лицо - его телефон, если физ лицо, то или раб. телефон или домашний
            AddContextItem(@"Телефон", @"Taxpayer.Phone",
                legalPerson != null ? legalPerson.Phone : privatePerson == null ? "" : privatePerson.WorkPhone ?? privatePerson.HomePhone,
                FunctionTypeEnum.String, 1);
            // The email comes from the legal person, else from the private person, else is empty.
            // It has no work or home choice, unlike the phone key above.
            AddContextItem(@"Э/почта", @"Taxpayer.EMail",
                legalPerson == null ? privatePerson == null ? "" : privatePerson.Email : legalPerson.Email,
                FunctionTypeEnum.String, 1);
            // СНИЛС
            AddContextItem(@"СНИЛС", @"Taxpayer.SNILS", privatePerson == null ? "" : privatePerson.Snils
                , FunctionTypeEnum.String, 1);
            // Фамилия,имя,отчество руководителя
            AddContextItem(@"Фамилия босса", @"Taxpayer.BossFIO.SurName", bossFName, FunctionTypeEnum.String, 1);
            // The three boss keys take the first, second and third parts of the split full name.
            AddContextItem(@"Имя босса", @"Taxpayer.BossFIO.Namen", bossName, FunctionTypeEnum.String, 1);
            AddContextItem(@"Отчество босса", @"Taxpayer.BossFIO.Patronymic", bossSName,
                FunctionTypeEnum.String, 1);

            // Pads a one-digit declarant type with a leading zero: 5 gives "05", 12 stays "12".
            // With no stream or no value the result is "".
            var tDecl = stream?.OfrDeclarantType.HasValue == true ? stream.OfrDeclarantType.Value.ToString() : "";
            if (tDecl.Length == 1)
            {
                tDecl = "0" + tDecl;
            }

            AddContextItem(@"Тип декларанта", @"Taxpayer.ofrDeclarantType", tDecl, FunctionTypeEnum.String, 1);
            /////////////////////////////////////////////////////
            /// Адреса отчетности
            /// ///////////////////////////////////////////////////
            if (registerAddress != null)
            {
                // The registered-address keys exist only for legal persons. The region name
                // prefers the full subject name and falls back to the short one.
                AddContextItem(@"Индекс", @"Taxpayer.AddressU.PostIndex", registerAddress.ZipCode,
                    FunctionTypeEnum.String, 1);
                AddContextItem(@"Регион", @"Taxpayer.AddressU.RegionName",
                    registerAddress.SubjectFullName ?? registerAddress.SubjectName, FunctionTypeEnum.String, 1);
                AddContextItem(@"Округ", @"Taxpayer.AddressU.District", registerAddress.Area,
                    FunctionTypeEnum.String, 1);
                AddContextItem(@"Город", @"Taxpayer.AddressU.City", registerAddress.City, FunctionTypeEnum.String,
                    1);
                AddContextItem(@"Улица", @"Taxpayer.AddressU.Street", registerAddress.Street,
                    FunctionTypeEnum.String, 1);
                AddContextItem(@"Дом", @"Taxpayer.AddressU.House", registerAddress.Building, FunctionTypeEnum.String,
                    1);
                AddContextItem(@"Квартира", @"Taxpayer.AddressU.Flat", registerAddress.Apartment,
                    FunctionTypeEnum.String, 1);
                AddContextItem(@"Населённый пункт", @"Taxpayer.AddressU.Settlement",
                    registerAddress.Locality, FunctionTypeEnum.String, 1);
                AddContextItem(@"Корпус", @"Taxpayer.AddressU.Building", registerAddress.Block,
                    FunctionTypeEnum.String, 1);
                AddContextItem(@"Страна", @"Taxpayer.AddressU.CountryCode", registerAddress.CountryCode,
                    FunctionTypeEnum.String, 1);
            }


            // The same fields as the registered address, under the Taxpayer.Address prefix, plus
            // the region code, which exists only for this address.
            if (taxpayerAddress != null)
            {
                AddContextItem(@"Индекс", @"Taxpayer.Address.PostIndex", taxpayerAddress.ZipCode,
                    FunctionTypeEnum.String, 1);
                AddContextItem(@"Регион", @"Taxpayer.Address.RegionName",
                    taxpayerAddress.SubjectFullName ?? taxpayerAddress.SubjectName, FunctionTypeEnum.String, 1);
                AddContextItem(@"Округ", @"Taxpayer.Address.District", taxpayerAddress.Area,
                    FunctionTypeEnum.String, 1);
                AddContextItem(@"Город", @"Taxpayer.Address.City", taxpayerAddress.City, FunctionTypeEnum.String,
                    1);
                AddContextItem(@"Улица", @"Taxpayer.Address.Street", taxpayerAddress.Street,
                    FunctionTypeEnum.String, 1);
                AddContextItem(@"Дом", @"Taxpayer.Address.House", taxpayerAddress.Building,
                    FunctionTypeEnum.String, 1);
                AddContextItem(@"Квартира", @"Taxpayer.Address.Flat", taxpayerAddress.Apartment,
                    FunctionTypeEnum.String, 1);
                AddContextItem(@"Населённый пункт", @"Taxpayer.Address.Settlement", taxpayerAddress.Locality,
                    FunctionTypeEnum.String, 1);
                AddContextItem(@"Корпус", @"Taxpayer.Address.Building", taxpayerAddress.Block,
                    FunctionTypeEnum.String, 1);
                AddContextItem(@"Страна", @"Taxpayer.Address.CountryCode", taxpayerAddress.CountryCode,
                    FunctionTypeEnum.String, 1);
                // RegionCode is added only for the taxpayer address and not for the registered
                // one.
                AddContextItem(@"Код региона", @"Taxpayer.Address.RegionCode", taxpayerAddress.SubjectCode,
                    FunctionTypeEnum.String, 1);
            }


            // Null bank values are stored as "" rather than null.
            if (legalPersonEx != null)
            {
                AddContextItem(@"БИК банка", @"Taxpayer.BIK", legalPersonEx.BankBik ?? "",
                    FunctionTypeEnum.String, 1);
                AddContextItem(@"Рег. номер банка", @"Taxpayer.REGNUMKO", legalPersonEx.BankRegNumber ?? "",
                    FunctionTypeEnum.String, 1);
            }

            // CodeIMNS comes from the first receiver and PropCodeIFNS from the second.
            AddContextItem(@"ИФНС", @"Taxpayer.CodeIMNS", reciever == null ? "" : reciever.Code,
                FunctionTypeEnum.String, 1);

            AddContextItem(@"Код ИФНС по крупнейшим НП", @"Taxpayer.PropCodeIFNS",
                reciever2 == null ? "" : reciever2.Code, FunctionTypeEnum.String, 1);
            // The registration number is "" for private persons and when the legal person has
            // none.
            AddContextItem(@"Рег. номер СФР", @"Taxpayer.RegPFR", legalPerson == null
                ? ""
                : legalPerson.PfrNumber ?? "", FunctionTypeEnum.String, 1);

            // Both head-organisation keys are registered only for a legal person with a parent
            // office subject. Otherwise lookups of them return null.
            if (parentofficeLp != null)
            {
                AddContextItem(@"Головная организация (полное название)", @"Taxpayer.NameFullhigh",
                    parentofficeLp.FullName, FunctionTypeEnum.String, 1);
                AddContextItem(@"Головная организация (краткое название)", @"Taxpayer.NameShorthigh",
                    parentofficeLp.ShortName, FunctionTypeEnum.String, 1);
            }
        }

        /// <summary>
        /// Maps the taxpayer type to the reporting-variant code. A separate-division flag overrides
        /// the type and always yields "8"; unknown types fall through to "0".
        /// </summary>
        private string GetTaxVariant(TaxPayerTypeEnum tPt, bool isBranch)
        {
            /* Вариант отчетности НП
            			1	Юридическое лицо - российская организация
			            2	Юридическое лицо - иностранная организация
			            3	Юридическое лицо - плательщик ЕСХН
			            7	Юридическое лицо - НП ведущий деятельность в РФ через филиал или представительство
			            8	Юридическое лицо - филиал или представительство
			            9	Индивидуальный предприниматель - плательщик ЕСХН
			            10	Индивидуальный предприниматель плательщик, не являющийся плательщиком ЕСХН
			            11	Физическое лицо
			            12	Физическое лицо - иностранная организация
             */

            if (isBranch)
            {
                return "8";
            }
            else
            {
                switch (tPt)
                {
                    case TaxPayerTypeEnum.Individual:
                        return "10";
                    case TaxPayerTypeEnum.Osno:
                        return "1";
                    // The caller passes taxPayer.IsSeparateDivision as isBranch, so this case
                    // returns "3" only when that flag is false. When the flag is true the result
                    // is always "8", whatever the type.
                    case TaxPayerTypeEnum.SeparateDivision:
                        return "3";
                    case TaxPayerTypeEnum.None:
                        return "0";
                    case TaxPayerTypeEnum.ForeignIndividualEntrepreneur:
                        return "10";
                    case TaxPayerTypeEnum.NaturalPerson:
                        return "11";
                    case TaxPayerTypeEnum.ForeignOrgRep:
                        return "12";
                    case TaxPayerTypeEnum.InPassingWithoutBranch:
                        return "7";
                    case TaxPayerTypeEnum.InPassingWithoutBranch1:
                        return "9";
                }
            }
            // Reached only for enum values not listed in the switch.
            return "0";
        }

        /// <summary>
        /// Passes the arguments unchanged to the per-instance cache and returns its result.
        /// </summary>
        public string GetEmployeValue(string id, string val1, string val2)
        {
            return _cash.GetEmployeValue(id, val1, val2);
        }
        /// <summary>
        /// Passes the id to the per-instance cache and returns its result.
        /// </summary>
        public string GetBossId(Guid id)
        {
            return _cash.GetBossId(id);
        }
    }
}
