/*
 * Reads CRS account reports from one or more XML files into a flat list of row records, one per
 * account and one per controlling person, then writes those rows onto four sheets of an existing
 * Excel workbook. Reading streams each AccountReport element on its own, decides from the holder
 * whether it is an organisation or an individual, and fills column-keyed cells in each record.
 * Multi-valued items such as TINs and addresses become ';'-separated segments, with commas
 * separating the parts inside one segment. The Account list and the numbering counters persist on
 * the instance between reads, so the reader calls must finish before a writer call consumes the
 * list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Office.Interop.Excel;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Application = Microsoft.Office.Interop.Excel.Application;
using Workbook = Microsoft.Office.Interop.Excel.Workbook;
using Worksheet = Microsoft.Office.Interop.Excel.Worksheet;
using Sheets = DocumentFormat.OpenXml.Spreadsheet.Sheets;
using DataValidation = DocumentFormat.OpenXml.Spreadsheet.DataValidation;
using Formula1 = DocumentFormat.OpenXml.Spreadsheet.Formula1;

namespace DrasaVex.Client.Desktop.ConvertExcelXml
{
	/// <summary>
	/// Holds both the reader state and the writer state, so one instance should see its reads
	/// completed before its write; the writers filter the shared Account list by list type to
	/// choose each sheet's rows.
	/// </summary>
	public class ConvertXmlExcel
	{
		/// <summary>
		/// Mixed list of account rows and controlling-person rows in read order; each account is
		/// followed directly by its own controlling persons.
		/// </summary>
		public List<AccountEntity> Account { get; set; }
		/// <summary>
		/// Start rows per sheet, in sheet order; both writers replace these values with 5, 6, 5, 6
		/// before using them, so the initial values are not the ones used for writing.
		/// </summary>
		private int[] _startIdx = new int[] { 4, 5, 4, 5 };
		/// <summary>
		/// Running progress counter, raised by one per written row and never reset here, so across
		/// several sheets it reports a cumulative row count.
		/// </summary>
		public int itteration;
		/// <summary>
		/// Per-instance running number for organisation accounts; ReadXmlFileList does not reset
		/// it, so numbering continues across files and repeated reads.
		/// </summary>
		private int metterOrg;
		private int metterIndi;
		/// <summary>
		/// When true, the OpenXml row writers pause one millisecond after each row; the COM writer
		/// ignores it.
		/// </summary>
		public bool Slowly { get; set; }

		public ConvertXmlExcel()
		{
			Slowly = true;
		}

		#region Reader

		/// <summary>
		/// Starts a fresh Account list and then appends every file's rows in array order; an empty
		/// array leaves an empty list.
		/// </summary>
		public void ReadXmlFileList(string[] fileList)
		{
			Account = new List<AccountEntity>();
			foreach (string file in fileList)
			{
				ReadXmlFile(file);
			}
		}

		/// <summary>
		/// Parses one file and appends its rows; the CRS v2 namespace covers the report elements,
		/// v5 covers DocSpec children, and the common-types namespace covers address parts.
		/// </summary>
		public void ReadXmlFile(string xmlFile)
		{
			XNamespace ns = "urn:oecd:ties:crs:v2";
			XNamespace ns5 = "urn:oecd:ties:crsstf:v5";
			XNamespace ns2 = "urn:oecd:ties:commontypesfatcacrs:v2";

			// The sequence is lazy, so the file is opened only when the foreach below starts
			// pulling elements.
			var accountList = StreamAccountReportItem(xmlFile);
			// A null or empty list is replaced, but a non-empty one is kept, so consecutive calls
			// keep adding to the same list.
			if (Account == null || !Account.Any())
			{
				Account = new List<AccountEntity>();
			}
			foreach (XElement accountRecord in accountList)
			{
				// Holder kind: 1 when an Organisation child exists, 0 for an Individual, and -1
				// when neither exists; Organisation wins if both are present.
				int orgTypeOrIndiOrOther = accountRecord.Element(ns + "AccountHolder").Element(ns + "Organisation") != null ? 1 :
					(accountRecord.Element(ns + "AccountHolder").Element(ns + "Individual") != null ? 0 : -1);
				// Account list-type values: 0 for organisations, 2 for individuals, and 4 for any
				// other holder.
				ExcelListType type = (ExcelListType)(orgTypeOrIndiOrOther == 1 ? 0 : orgTypeOrIndiOrOther == 0 ? 2 : 4);
				if (orgTypeOrIndiOrOther == 1)
				{
					// Counters rise before they are written to column A, so the first organisation
					// gets "1" and the first individual gets "1", each counted separately.
					metterOrg++;
				}
				else if (orgTypeOrIndiOrOther == 0)
				{
					metterIndi++;
				}
				AccountEntity account = new AccountEntity(type);
				// Column A carries the counter that is also copied onto every controlling person
				// of this account, which links the rows across sheets; other holders get "-1".
				account.Pairs["A"] = orgTypeOrIndiOrOther == 1 ? metterOrg.ToString() : (orgTypeOrIndiOrOther == 0 ? metterIndi.ToString() : orgTypeOrIndiOrOther.ToString());

				var accountnumber = accountRecord.Element(ns + "AccountNumber");
				if (accountnumber != null)
				{
					// The comparison ignores case, so "nanum" also matches, and the original text
					// is kept in column B.
					if (accountnumber.Value.ToUpper() == "NANUM")
					{
						account.Pairs["B"] = accountnumber.Value; // Вид Номера
					}
                    else
                    {
                        // Any AcctNumberType other than OECD605 gives "СЧЕТ"; when the attribute
                        // is absent, column B is empty.
                        account.Pairs["B"] = accountnumber.Attribute("AcctNumberType") != null
                            ? accountnumber.Attribute("AcctNumberType").Value == "OECD605" ? "ДОГОВОР" : "СЧЕТ"
                            : string.Empty;
                    }
					// The AcctNumberType code is translated through the lookup below, so OECD603
					// becomes "ISIN" and an unknown code becomes empty.
					account.Pairs["C"] = accountnumber.Attribute("AcctNumberType") != null
						? AcctNumberType(accountnumber.Attribute("AcctNumberType").Value)
						: string.Empty; // Тип Номера
					account.Pairs["D"] = accountnumber.Value; // Номер счета
					// DateOpen is reformatted to day.month.year, for example "2020-03-15" becomes
					// "15.03.2020".
					account.Pairs["E"] = accountnumber.Attribute("DateOpen") != null ? ConvertDate(accountnumber.Attribute("DateOpen").Value) : string.Empty; // Дата открытия
					account.Pairs["F"] = accountnumber.Attribute("AcctNumberClass") != null ? accountnumber.Attribute("AcctNumberClass").Value : string.Empty;
					// Column G holds the account state, decided by attribute presence alone.
					account.Pairs["G"] = AccountState(accountnumber); // Состояние счета
				}
				// Balance and currency are read from attributes of AccountBalance, not from its
				// text.
				var accountBalance = accountRecord.Element(ns + "AccountBalance");
				if (accountBalance != null)
				{
					account.Pairs["H"] = accountBalance.Attribute("AccountBalance") != null
						? accountBalance.Attribute("AccountBalance").Value
						: string.Empty; // Сумма остатка на счете
					account.Pairs["I"] = accountBalance.Attribute("currCode") != null
						? accountBalance.Attribute("currCode").Value
						: string.Empty; // Код вылюты остатка
				}

				// ReportingPersonCode goes to column R for both holder kinds.
				if (accountRecord.Element(ns + "AccountHolder") != null)
				{
					account.Pairs["R"] = accountRecord.Element(ns + "AccountHolder").Attribute("ReportingPersonCode") != null
						? accountRecord.Element(ns + "AccountHolder").Attribute("ReportingPersonCode").Value
						: string.Empty;
				}
				// Each payment type has its own pair of amount and currency columns; if two
				// payments share a type, the later one overwrites the earlier.
				var payments = accountRecord.Elements(ns + "Payment");
				foreach (XElement payment in payments)
				{
					XElement type2 = payment.Element(ns + "Type");
					XElement paymentAmnt = payment.Element(ns + "PaymentAmnt");
					if (type2 != null && paymentAmnt != null)
					{
						string currCode = paymentAmnt.Attribute("currCode") != null
							? paymentAmnt.Attribute("currCode").Value
							: string.Empty;
						// Mapping: CRS501 goes to J/K, CRS502 to L/M, CRS503 to N/O and CRS504 to
						// P/Q; any other type code is ignored.
						if (type2.Value == "CRS501")
						{
							account.Pairs["J"] = paymentAmnt.Value; // Сумма дивидентов
							account.Pairs["K"] = currCode; // Валюта дивидентов
						}
						else if (type2.Value == "CRS502")
						{
							account.Pairs["L"] = paymentAmnt.Value; // Сумма выкупа
							account.Pairs["M"] = currCode; // Валюта выкупа
						}
						else if (type2.Value == "CRS503")
						{
							account.Pairs["N"] = paymentAmnt.Value; // Сумма платежей погашений
							account.Pairs["O"] = currCode; // Валюта платежей погашения
						}
						else if (type2.Value == "CRS504")
						{
							account.Pairs["P"] = paymentAmnt.Value; // Сумма всех остальных платежей
							account.Pairs["Q"] = currCode; // Валюта остальных платежей
						}
					}
				}
				// AA is set here for organisations only when AcctHolderType exists; for
				// individuals the branch below overwrites AA with the Latin name.
				if (accountRecord.Element(ns + "AccountHolder").Element(ns + "AcctHolderType") != null)
				{
					account.Pairs["AA"] = accountRecord.Element(ns + "AccountHolder").Element(ns + "AcctHolderType").Value;
				}

				// The organisation branch builds several parallel columns from repeated elements,
				// writing one segment per element.
				if (orgTypeOrIndiOrOther == 1)
				{
					XElement org = accountRecord.Element(ns + "AccountHolder").Element(ns + "Organisation");
					var codes = org.Elements(ns + "ResCountryCode");
					foreach (XElement code in codes)
					{
						// Country codes are joined as "RU;US;" and the trailing separators are
						// then cut, giving "RU;US".
						account.Pairs["S"] += code.Value + ";";
					}
					account.Pairs["S"] = account.Pairs["S"].TrimEnd(';');
					var rows = org.Elements(ns + "IN");
					foreach (XElement row in rows)
					{
						// Each IN element adds a "type/number/issuer;" segment, for example
						// "TIN/7701/RU;", and a missing attribute leaves its slot empty.
						account.Pairs["T"] += string.Format("{0}/{1}/{2};",
						                                    (row.Attribute("INType") != null
						                                    	? row.Attribute("INType").Value
						                                    	: string.Empty), (row != null ? row.Value : string.Empty),
						                                    (row.Attribute("issuedBy") != null
						                                    	? row.Attribute("issuedBy").Value
						                                    	: string.Empty)); // Идентификационный номер налогоплательщика
						// U, V, W, AP and AQ each receive exactly one ';'-terminated segment per
						// IN element, even when the attribute is missing, so the k-th segment in
						// every column belongs to the k-th IN element.
						account.Pairs["U"] += (row.Attribute("TypeIdn") != null ? row.Attribute("TypeIdn").Value + ";" : ";"); // Тип ИНН
						account.Pairs["V"] += (row.Attribute("ReasonCodeEnt") != null
						                       	? row.Attribute("ReasonCodeEnt").Value + ";"
						                       	: ";"); // Причина отсутствия ИНН
						account.Pairs["W"] += (row.Attribute("ReasonDescription") != null
						                       	? row.Attribute("ReasonDescription").Value + ";"
						                       	: ";"); // Пояснение для No TIN reason c
						account.Pairs["AP"] += (row.Attribute("ResIndiciaEnt") != null
						                        	? row.Attribute("ResIndiciaEnt").Value + ";"
						                        	: ";");
						account.Pairs["AQ"] += (row.Attribute("RequestResult") != null
						                        	? row.Attribute("RequestResult").Value + ";"
						                        	: ";");
					}
					// The trailing separator left by the loop is removed from every parallel
					// column in the same way.
					account.Pairs["T"] = account.Pairs["T"].TrimLastCharacter(';');
					account.Pairs["U"] = account.Pairs["U"].TrimLastCharacter(';');
					account.Pairs["V"] = account.Pairs["V"].TrimLastCharacter(';');
					account.Pairs["W"] = account.Pairs["W"].TrimLastCharacter(';');
					account.Pairs["AP"] = account.Pairs["AP"].TrimLastCharacter(';');
					account.Pairs["AQ"] = account.Pairs["AQ"].TrimLastCharacter(';');

					// These single-valued organisation fields are copied only when present;
					// otherwise the column keeps whatever the record already held.
					if (org.Element(ns + "TINRus") != null)
					{
						account.Pairs["X"] = org.Element(ns + "TINRus").Value; // ИНН РФ
					}
					if (org.Element(ns + "ConfirmCountryCode") != null)
					{
						account.Pairs["AJ"] = org.Element(ns + "ConfirmCountryCode").Value; // Код страны подтверждения
					}
					if (org.Element(ns + "ReasonCodeEnt") != null)
					{
						account.Pairs["Y"] = org.Element(ns + "ReasonCodeEnt").Value; // Код причины отсутствия ННП/TIN
					}
					if (org.Element(ns + "KPPRus") != null)
					{
						account.Pairs["Z"] = org.Element(ns + "KPPRus").Value; // КПП РФ
					}

					XElement name = org.Element(ns + "Name");
					if (name != null)
					{
						// Without NameRus, column AD falls back to the Latin name, so AD is filled
						// whenever a Name element exists.
						account.Pairs["AB"] = account.Pairs["AB"] = name.Attribute("nameType") != null
						                                            	? name.Attribute("nameType").Value
						                                            	: ""; // Тип наименования
						account.Pairs["AC"] = account.Pairs["AC"] = name.Value; // Наименование лат алфавит
						account.Pairs["AD"] = account.Pairs["AD"] = org.Element(ns + "NameRus") != null
						                                            	? org.Element(ns + "NameRus").Value
						                                            	: name.Value; // Наименование рус алфавит
					}
					// Each Address element adds one segment to all five columns AE–AI, which keeps
					// their segments aligned by address.
					IEnumerable<XElement> addresss = org.Elements(ns + "Address");
					foreach (XElement addr in addresss)
					{
						// A missing legalAddressType or CountryCode still adds an empty segment.
						account.Pairs["AE"] += (addr.Attribute("legalAddressType") != null
						                        	? addr.Attribute("legalAddressType").Value + ";"
						                        	: ";"); // Адрес юридический
						account.Pairs["AF"] += (addr.Element(ns2 + "CountryCode") != null
						                        	? addr.Element(ns2 + "CountryCode").Value + ";"
						                        	: ";"); // Код страны
						// Fixed and free addresses are exclusive per segment: a fixed address
						// fills AG and AH and leaves AI empty, while a free-only address does the
						// reverse.
						if (addr.Element(ns2 + "AddressFix") != null)
						{
							account.Pairs["AG"] += FixAddress(addr); // Фиксированный адрес регистрации
							account.Pairs["AH"] += (addr.Element(ns2 + "AddressFree") != null
							                        	? addr.Element(ns2 + "AddressFree").Value + ";"
							                        	: ";"); // Дополнение к фиксированному
							account.Pairs["AI"] += ";"; // Свободный адрес
						}
						else
						{
							// Placeholders keep AG and AH in step with AI for addresses that have
							// no AddressFix.
							account.Pairs["AG"] += ";"; // Фиксированный адрес регистрации
							account.Pairs["AH"] += ";"; // Дополнение к фиксированному
							account.Pairs["AI"] += (addr.Element(ns2 + "AddressFree") != null
							                        	? addr.Element(ns2 + "AddressFree").Value + ";"
							                        	: ";"); // Свободный адрес
						}
					}
					// Each column drops the trailing separator left by the loop.
					account.Pairs["AE"] = account.Pairs["AE"].TrimLastCharacter(';');
					account.Pairs["AF"] = account.Pairs["AF"].TrimLastCharacter(';');
					account.Pairs["AG"] = account.Pairs["AG"].TrimLastCharacter(';');
					account.Pairs["AH"] = account.Pairs["AH"].TrimLastCharacter(';');
					account.Pairs["AI"] = account.Pairs["AI"].TrimLastCharacter(';');
				}
				else if (orgTypeOrIndiOrOther == 0)
				{
					// Individuals reuse the same column letters as organisations but with
					// different meanings, because they go to a different sheet.
					XElement indi = accountRecord.Element(ns + "AccountHolder").Element(ns + "Individual");
					// All individual fields are gathered by the helper so that accounts and
					// controlling persons share one parsing path.
					Individual individual = IndividualRipper(ns, ns2, indi);
					account.Pairs["S"] = individual.CodeCountry; // Код страны резиденства
					account.Pairs["T"] = individual.IndividualId; //(индентификационные) коды перса
					account.Pairs["U"] = individual.TypeOfFace; // Тип ИНН
					account.Pairs["V"] = individual.CodeReasonNonId; // Код причины неимения ИНН или иного идент кода
					account.Pairs["W"] = individual.NoteReasonNonId; // Текст причины неимения ИНН или иного идент кода
					account.Pairs["X"] = individual.RussianInn; // ИНН РФ
					account.Pairs["AJ"] = individual.ConfirmCountryCode; // Страна подтверждения ИНН/Кода
					account.Pairs["Y"] = individual.CodeNonInn; // Код причины случая № 11-13 отсутствия ННП/TIN контролирующего лица
					account.Pairs["Z"] = individual.TypeOwnerName; // Тип имени ФЛ
					account.Pairs["AA"] = individual.LatinOwnerName; // Имя латинский алфавит
					account.Pairs["AB"] = individual.OrdinaryOwnerName; // Имя кириллицей
					account.Pairs["AC"] = individual.Birthday; // Дата рождения
					account.Pairs["AD"] = individual.CodeNonBirthday; // Код причины 20
					account.Pairs["AE"] = individual.TypeAddress; // Вид адреса
					account.Pairs["AF"] = individual.CodeAddressCountry; // Код страны
					account.Pairs["AG"] = individual.FixAddress; // Фиксированный адрес регистрации
					account.Pairs["AH"] = individual.AdditiveAddress; // Дополнение адреса фиксированного
					account.Pairs["AI"] = individual.OutrageAddress; // Свободный адрес
					// AP and AQ are trimmed here because the helper leaves their trailing
					// separator in place.
					account.Pairs["AP"] = individual.ResIndiciaInd.TrimLastCharacter(';');
					account.Pairs["AQ"] = individual.RequestResult.TrimLastCharacter(';');
				}
				// AK and AL are always emptied for every holder kind.
				account.Pairs["AK"] = string.Empty;
				account.Pairs["AL"] = string.Empty;


				// DocSpec children live in the v5 namespace; AM and AN take the DocRefId and
				// CorrDocRefId unchanged.
				if (accountRecord.Element(ns + "DocSpec") != null)
				{
					if (accountRecord.Element(ns + "DocSpec").Element(ns5 + "DocRefId") != null)
					{
						account.Pairs["AM"] = accountRecord.Element(ns + "DocSpec").Element(ns5 + "DocRefId").Value;
					}
					if (accountRecord.Element(ns + "DocSpec").Element(ns5 + "CorrDocRefId") != null)
					{
						account.Pairs["AN"] = accountRecord.Element(ns + "DocSpec").Element(ns5 + "CorrDocRefId").Value;
					}
					if (accountRecord.Element(ns + "DocSpec").Element(ns5 + "DocTypeIndic") != null)
					{
						var docTypeIndicValue = accountRecord.Element(ns + "DocSpec").Element(ns5 + "DocTypeIndic").Value;
						// DocTypeIndic is reduced to a digit: OECD2 or OECD12 gives "2", OECD3 or
						// OECD13 gives "3", and any other value gives empty.
						if (docTypeIndicValue == "OECD2" || docTypeIndicValue == "OECD12")
						{
							account.Pairs["AO"] = "2";
						}
						else if (docTypeIndicValue == "OECD3" || docTypeIndicValue == "OECD13")
						{
							account.Pairs["AO"] = "3";
						}
						else
						{
							account.Pairs["AO"] = string.Empty;
						}
					}
				}

				// The account is added before its controlling persons, so the list keeps each
				// group together.
				Account.Add(account);

				// Elements never returns null, so an account without controlling persons simply
				// runs no iterations.
				var persons = accountRecord.Elements(ns + "ControllingPerson");
				if (persons != null)
				{
					foreach (XElement person in persons)
					{
						// Controlling-person list-type values: 1 under an organisation, 3 under an
						// individual, and 4 otherwise.
						ExcelListType typer = (ExcelListType)(orgTypeOrIndiOrOther == 1 ? 1 : orgTypeOrIndiOrOther == 0 ? 3 : 4);
						AccountEntity contolPerson = new AccountEntity(typer);
						// Reuses the current account counter without incrementing it, so the
						// person's column A equals the owning account's column A.
						contolPerson.Pairs["A"] = orgTypeOrIndiOrOther == 1 ? metterOrg.ToString() : (orgTypeOrIndiOrOther == 0 ? metterIndi.ToString() : orgTypeOrIndiOrOther.ToString());
						contolPerson.Pairs["B"] = person.Element(ns + "CtrlgPersonType") != null
						                          	? person.Element(ns + "CtrlgPersonType").Value
						                          	: string.Empty; // Тип контролирующего лица

						// A controlling person without an Individual element keeps only columns A
						// and B.
						XElement indi = person.Element(ns + "Individual");
						if (indi != null)
						{
							Individual individual = IndividualRipper(ns, ns2, indi);
							contolPerson.Pairs["C"] = individual.CodeCountry; // Код страны места рождения
							// D gets only the TIN values, for example "123;456", while F gets
							// their issuers in the same order.
							contolPerson.Pairs["D"] = individual.ContollerIndividualId; // Идентификационный номер
							contolPerson.Pairs["E"] = individual.TypeOfFace; // Тип ИНН
							contolPerson.Pairs["F"] = individual.ControllerCodeCountry; // Код страны выдачи идентцификатора
							// These two values were already trimmed by TrimLastExt in the helper,
							// so the second trim acts on the cleaned string.
							contolPerson.Pairs["G"] = individual.CodeReasonNonId.TrimLastCharacter(';'); // Код причины наличия/отсутствия ИНН
							contolPerson.Pairs["H"] = individual.TypeOwnerName; // Тип имени
							contolPerson.Pairs["I"] = individual.LatinOwnerName; // Имя лат
							contolPerson.Pairs["J"] = individual.TypeAddress; // Вид адреса юридический
							contolPerson.Pairs["K"] = individual.CodeAddressCountry; // Код страны
							contolPerson.Pairs["L"] = individual.FixAddress; // Фиксированный
							contolPerson.Pairs["M"] = individual.AdditiveAddress; // Дополнение адреса
							contolPerson.Pairs["N"] = individual.OutrageAddress; // Свободный адрес
							contolPerson.Pairs["O"] = individual.Birthday; // Дата рождения
							contolPerson.Pairs["P"] = individual.CodeNonBirthday; // Код причины отсутствия даты рождения
							contolPerson.Pairs["Q"] = individual.RussianInn; // ИНН РФ
							contolPerson.Pairs["R"] = individual.CodeNonInn; // Код причины при отсутствии ИНН
							contolPerson.Pairs["S"] = individual.OrdinaryOwnerName; // Имя кирилица
							contolPerson.Pairs["T"] = individual.ConfirmCountryCode; // Страна подтверждения ИНН/Кода
							contolPerson.Pairs["U"] = individual.NoteReasonNonId.TrimLastCharacter(';'); // Текст причины неимения ИНН или иного идент кода
							// Column V is not assigned here; W and X take the indicia and request
							// results.
							contolPerson.Pairs["W"] = individual.ResIndiciaInd.TrimLastCharacter(';');
							contolPerson.Pairs["X"] = individual.RequestResult.TrimLastCharacter(';');
						}
						Account.Add(contolPerson);
					}
				}
			}
		}

		/// <summary>
		/// Collects an individual's fields into one object: TIN attributes become parallel
		/// ';'-lists, the name and birth data become fixed comma-slot strings, and addresses are
		/// split into fixed and free parts.
		/// </summary>
		private Individual IndividualRipper(XNamespace ns, XNamespace ns2, XElement indi)
		{
			var individual = new Individual();
			// Each residence country adds a segment, for example "RU;DE;", which is later cut to
			// "RU;DE".
			foreach (XElement code in indi.Elements(ns + "ResCountryCode"))
			{
				individual.CodeCountry += code != null ? code.Value + ";" : ";";
			}
			// Every TIN appends exactly one segment to each of the eight lists, with empty text
			// for a missing attribute, so segment k in every list refers to TIN k.
			foreach (XElement individid in indi.Elements(ns + "TIN"))
			{
				// IndividualId segments use the form "issuer/number", for example "RU/7701;".
				individual.IndividualId += string.Format("{0}/{1};",
				                                         (individid.Attribute("issuedBy") != null
				                                          	? individid.Attribute("issuedBy").Value
				                                          	: string.Empty), (individid != null ? individid.Value : string.Empty));
				individual.TypeOfFace += individid.Attribute("TypeIdn") != null
				                         	? individid.Attribute("TypeIdn").Value + ";"
				                         	: ";";
				individual.CodeReasonNonId += individid.Attribute("ReasonCodeInd") != null
				                              	? individid.Attribute("ReasonCodeInd").Value + ";"
				                              	: ";";
				individual.NoteReasonNonId += individid.Attribute("ReasonDescription") != null
				                              	? individid.Attribute("ReasonDescription").Value + ";"
				                              	: ";";
				// Repeats the issuer separately so that controlling-person rows can show issuers
				// and numbers in distinct columns.
				individual.ControllerCodeCountry += individid.Attribute("issuedBy") != null
				                                    	? individid.Attribute("issuedBy").Value + ";"
				                                    	: ";";
				individual.ContollerIndividualId += individid != null ? individid.Value + ";" : ";";
				individual.ResIndiciaInd += individid.Attribute("ResIndiciaInd") != null
				                         	? individid.Attribute("ResIndiciaInd").Value + ";"
				                         	: ";";
				individual.RequestResult += individid.Attribute("RequestResult") != null
				                            	? individid.Attribute("RequestResult").Value + ";"
				                            	: ";";
			}
			// Every non-empty list here ends with ';' because each append adds one; with no TINs
			// or countries, the trim yields an empty string.
			individual.CodeCountry = TrimLastExt(individual.CodeCountry, ';');
			individual.IndividualId = TrimLastExt(individual.IndividualId, ';');
			individual.TypeOfFace = TrimLastExt(individual.TypeOfFace, ';');
			individual.CodeReasonNonId = TrimLastExt(individual.CodeReasonNonId, ';');
			individual.NoteReasonNonId = TrimLastExt(individual.NoteReasonNonId, ';');
			individual.ControllerCodeCountry = TrimLastExt(individual.ControllerCodeCountry, ';');
			individual.ContollerIndividualId = TrimLastExt(individual.ContollerIndividualId, ';');

			// Name is dereferenced directly, so an Individual element is expected to carry a Name
			// child.
			XElement name = indi.Element(ns + "Name");
			individual.TypeOwnerName = name.Attribute("nameType") != null
			                           	? name.Attribute("nameType").Value
			                           	: string.Empty;
			// Builds thirteen comma-separated slots: preceding title, title, first name and its
			// xnlNameType, middle name and its type, prefix and its type, last name and its type,
			// generation identifier, suffix, and general suffix; a missing part leaves an empty
			// slot, so there are always twelve commas.
			individual.LatinOwnerName = string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12}",
			                                          name.Element(ns + "PrecedingTitle") != null
			                                          	? name.Element(ns + "PrecedingTitle").Value
			                                          	: string.Empty, name.Element(ns + "Title") != null
			                                          	                	? name.Element(ns + "Title").Value
			                                          	                	: string.Empty,
			                                          name.Element(ns + "FirstName") != null
			                                          	? name.Element(ns + "FirstName").Value
			                                          	: string.Empty, (name.Element(ns + "FirstName") != null
			                                          	                 	? name.Element(ns + "FirstName").Attribute("xnlNameType") !=
			                                          	                   null
			                                          	                 		? name.Element(ns + "FirstName").Attribute("xnlNameType").Value
			                                          	                 		: string.Empty
			                                          	                 	: string.Empty),
			                                          name.Element(ns + "MiddleName") != null
			                                          	? name.Element(ns + "MiddleName").Value
			                                          	: string.Empty, (name.Element(ns + "MiddleName") != null
			                                          	                 	? name.Element(ns + "MiddleName").Attribute("xnlNameType") !=
			                                          	                   null
			                                          	                 		? name.Element(ns + "MiddleName").Attribute("xnlNameType").Value
			                                          	                 		: string.Empty
			                                          	                 	: string.Empty),
			                                          name.Element(ns + "NamePrefix") != null
			                                          	? name.Element(ns + "NamePrefix").Value
			                                          	: string.Empty, (name.Element(ns + "NamePrefix") != null
			                                          	                 	? name.Element(ns + "NamePrefix").Attribute("xnlNameType") !=
			                                          	                   null
			                                          	                 		? name.Element(ns + "NamePrefix").Attribute("xnlNameType").Value
			                                          	                 		: string.Empty
			                                          	                 	: string.Empty),
			                                          name.Element(ns + "LastName") != null
			                                          	? name.Element(ns + "LastName").Value
			                                          	: string.Empty, name.Element(ns + "LastName") != null
			                                          	                	? name.Element(ns + "LastName").Attribute("xnlNameType") != null
			                                          	                  		? name.Element(ns + "LastName").Attribute("xnlNameType").Value
			                                          	                  		: string.Empty
			                                          	                	: string.Empty,
			                                          name.Element(ns + "GenerationIdentifier") != null
			                                          	? name.Element(ns + "GenerationIdentifier").Value
			                                          	: string.Empty,
			                                          name.Element(ns + "Suffix") != null ? name.Element(ns + "Suffix").Value : string.Empty,
			                                          name.Element(ns + "GeneralSuffix") != null
			                                          	? name.Element(ns + "GeneralSuffix").Value
			                                          	: string.Empty);

			// Unlike the organisation loop, a missing attribute or element here adds nothing
			// rather than an empty segment, so segment counts can differ between these columns.
			var addresss = indi.Elements(ns + "Address");
			foreach (XElement addr in addresss)
			{
				// legalAddressType and CountryCode each add a segment only when present.
				individual.TypeAddress += addr.Attribute("legalAddressType") != null
				                          	? addr.Attribute("legalAddressType").Value + ";"
				                          	: string.Empty;
				individual.CodeAddressCountry += addr.Element(ns2 + "CountryCode") != null
				                                 	? addr.Element(ns2 + "CountryCode").Value + ";"
				                                 	: string.Empty;
				// A fixed address fills FixAddress and AdditiveAddress and adds an empty
				// OutrageAddress segment; a free-only address does the reverse.
				if (addr.Element(ns2 + "AddressFix") != null)
				{
					individual.FixAddress += FixAddress(addr);
					individual.AdditiveAddress += addr.Element(ns2 + "AddressFree") != null
					                              	? addr.Element(ns2 + "AddressFree").Value + ";"
					                              	: string.Empty;
					individual.OutrageAddress += ";";
				}
				else
				{
					individual.FixAddress += ";";
					individual.AdditiveAddress += ";";
					individual.OutrageAddress += addr.Element(ns2 + "AddressFree") != null
					                             	? addr.Element(ns2 + "AddressFree").Value + ";"
					                             	: string.Empty;
				}
			}
			individual.TypeAddress = individual.TypeAddress.TrimLastCharacter(';');
			individual.CodeAddressCountry = individual.CodeAddressCountry.TrimLastCharacter(';');
			individual.FixAddress = individual.FixAddress.TrimLastCharacter(';');
			individual.AdditiveAddress = individual.AdditiveAddress.TrimLastCharacter(';');
			individual.OutrageAddress = individual.OutrageAddress.TrimLastCharacter(';');

			// Birthday is set only when BirthInfo exists, as five comma slots: date, city, city
			// subentity, country code and former country name.
			XElement birth = indi.Element(ns + "BirthInfo");
			if (birth != null)
			{
				string countrycodeValue = string.Empty;
				string countricity = string.Empty;
				XElement countryInfo = birth.Element(ns + "CountryInfo");
				if (countryInfo != null)
				{
					countrycodeValue = countryInfo.Element(ns + "CountryCode") != null
					                   	? countryInfo.Element(ns + "CountryCode").Value
					                   	: string.Empty;
					countricity = countryInfo.Element(ns + "FormerCountryName") != null
					              	? countryInfo.Element(ns + "FormerCountryName").Value
					              	: string.Empty;
				}
				// The date passes through ConvertDate, for example "1980-07-02" becomes
				// "02.07.1980".
				individual.Birthday = string.Format("{0},{1},{2},{3},{4}", birth.Element(ns + "BirthDate") != null
				                                                           	? ConvertDate(birth.Element(ns + "BirthDate").Value)
				                                                           	: string.Empty,
				                                    birth.Element(ns + "City") != null ? birth.Element(ns + "City").Value : string.Empty,
				                                    birth.Element(ns + "CitySubentity") != null
				                                    	? birth.Element(ns + "CitySubentity").Value
				                                    	: string.Empty,
				                                    countrycodeValue,
				                                    countricity
				                                    );
			}

			// The Russian TIN is copied only when the element exists.
			XElement inn = indi.Element(ns + "TINRus");
			if (inn != null)
			{
				individual.RussianInn = indi.Element(ns + "TINRus").Value;
			}

			// Reason codes are sorted by value; when several qualify, the last matching element
			// wins.
			foreach (XElement noninn in indi.Elements(ns + "ReasonCodeInd"))
			{
				// Codes 11, 12 and 13 describe a missing TIN, code 20 a missing birth date, and
				// any other code is ignored.
				if (noninn.Value == "11" || noninn.Value == "12" || noninn.Value == "13")
				{
					individual.CodeNonInn = noninn.Value;
				}
				else if (noninn.Value == "20")
				{
					individual.CodeNonBirthday = noninn.Value;
				}
			}
			// ConfirmCountryCode is taken from the element text when present.
			XElement conf = indi.Element(ns + "ConfirmCountryCode");
			if (conf != null)
			{
				individual.ConfirmCountryCode = indi.Element(ns + "ConfirmCountryCode").Value;
			}
			if (indi.Element(ns + "NameRus") != null)
			{
				// The Cyrillic name is read from attributes of NameRus and joined as
				// "Last,First,Middle", with empty slots for missing parts.
				individual.OrdinaryOwnerName = string.Format("{0},{1},{2}",
				                                            (indi.Element(ns + "NameRus").Attribute("LastName") != null
				                                             	? indi.Element(ns + "NameRus").Attribute("LastName").Value
				                                             	: string.Empty), (indi.Element(ns + "NameRus").Attribute("FirstName") != null
				                                             	                  	? indi.Element(ns + "NameRus").Attribute("FirstName").Value
				                                             	                  	: string.Empty),
				                                            (indi.Element(ns + "NameRus").Attribute("MiddleName") != null
				                                             	? indi.Element(ns + "NameRus").Attribute("MiddleName").Value
				                                             	: string.Empty));
			}
			return individual;
		}

		/// <summary>
		/// Joins nine AddressFix parts as
		/// "street,building,suite,floor,district,POB,postcode,city,subentity;"; callers check for
		/// AddressFix first because it is dereferenced directly.
		/// </summary>
		private string FixAddress(XElement adr)
		{
			XNamespace ns2 = "urn:oecd:ties:commontypesfatcacrs:v2";
			// The result carries its own trailing ';', so each call forms exactly one segment of
			// the address column.
			return string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8};",
			                     adr.Element(ns2 + "AddressFix").Element(ns2 + "Street") != null
			                     	? adr.Element(ns2 + "AddressFix").Element(ns2 + "Street").Value
			                     	: string.Empty,
			                     adr.Element(ns2 + "AddressFix").Element(ns2 + "BuildingIdentifier") != null
			                     	? adr.Element(ns2 + "AddressFix").Element(ns2 + "BuildingIdentifier").Value
			                     	: string.Empty,
			                     adr.Element(ns2 + "AddressFix").Element(ns2 + "SuiteIdentifier") != null
			                     	? adr.Element(ns2 + "AddressFix").Element(ns2 + "SuiteIdentifier").Value
			                     	: string.Empty,
			                     adr.Element(ns2 + "AddressFix").Element(ns2 + "FloorIdentifier") != null
			                     	? adr.Element(ns2 + "AddressFix").Element(ns2 + "FloorIdentifier").Value
			                     	: string.Empty,
			                     adr.Element(ns2 + "AddressFix").Element(ns2 + "DistrictName") != null
			                     	? adr.Element(ns2 + "AddressFix").Element(ns2 + "DistrictName").Value
			                     	: string.Empty,
			                     adr.Element(ns2 + "AddressFix").Element(ns2 + "POB") != null
			                     	? adr.Element(ns2 + "AddressFix").Element(ns2 + "POB").Value
			                     	: string.Empty,
			                     adr.Element(ns2 + "AddressFix").Element(ns2 + "PostCode") != null
			                     	? adr.Element(ns2 + "AddressFix").Element(ns2 + "PostCode").Value
			                     	: string.Empty,
			                     adr.Element(ns2 + "AddressFix").Element(ns2 + "City") != null
			                     	? adr.Element(ns2 + "AddressFix").Element(ns2 + "City").Value
			                     	: string.Empty,
			                     adr.Element(ns2 + "AddressFix").Element(ns2 + "CountrySubentity") != null
			                     	? adr.Element(ns2 + "AddressFix").Element(ns2 + "CountrySubentity").Value
			                     	: string.Empty);
		}

		/// <summary>
		/// Reformats a date string as day.month.year.
		/// </summary>
		private string ConvertDate(string date)
		{
			DateTime d;
			// On a parse failure the result stays at DateTime's default value, so the output is
			// "01.01.0001".
			DateTime.TryParse(date, out d);
			return d.ToString("dd.MM.yyyy");
		}

		/// <summary>
		/// Maps OECD601 through OECD605 to IBAN, OBAN, ISIN, OSIN and OTHER; any other input, null
		/// included, returns an empty string.
		/// </summary>
		private string AcctNumberType(string type)
		{
			string outString = string.Empty;
			if (type == "OECD601")
			{
				outString = "IBAN";
			}
			else if (type == "OECD602")
			{
				outString = "OBAN";
			}
			else if (type == "OECD603")
			{
				outString = "ISIN";
			}
			else if (type == "OECD604")
			{
				outString = "OSIN";
			}
			else if (type == "OECD605")
			{
				outString = "OTHER";
			}
			return outString;
		}

		/// <summary>
		/// Only the presence of an attribute is checked, never its value, with precedence Closed,
		/// then Dormant, then Undocumented; with none of them the state is "Open".
		/// </summary>
		private string AccountState(XElement account)
		{
			string state = "Open";
			if (account.Attribute("ClosedAccount") != null)
			{
				state = "ClosedAccount";
			}
			else if (account.Attribute("DormantAccount") != null)
			{
				state = "DormantAccount";
			}
			else if (account.Attribute("UndocumentedAccount") != null)
			{
				state = "UndocumentedAccount";
			}
			return state;
		}

		/// <summary>
		/// Drops the last character when it equals the given one, for example "a;b;" becomes "a;b";
		/// input that is null, empty or ends with another character returns an empty string.
		/// </summary>
		private string TrimLastExt(string input, char triming)
		{
			string retStirng = string.Empty;
			if (!String.IsNullOrEmpty(input) && input.Last<char>() == triming)
			{
				retStirng = input.Remove(input.Length - 1);
			}
			return retStirng;
		}

		#endregion

		#region Writer

        /// <summary>
        /// Synchronous entry point that writes through COM without progress reports.
        /// </summary>
        public void WriteToExcel(string destinationXlsx)
        {
            AdmiralWriteToExcel(destinationXlsx);
        }

        /// <summary>
        /// Runs the same COM write on a thread-pool thread and reports row progress through the
        /// supplied IProgress.
        /// </summary>
        public async Task WriteToExcel(IProgress<int> progress, string destinationXlsx)
        {
            await Task.Run(() => AdmiralWriteToExcel(destinationXlsx, progress));
        }

        /// <summary>
        /// Запись в Excel через COM объект
        /// </summary>
        /// <param name="destinationXlsx"></param>
        /// <param name="progress"></param>
        private void AdmiralWriteToExcel(string destinationXlsx, IProgress<int> progress = null)
		{
			// Opens the existing workbook at the given path and overwrites its four data sheets in
			// place, so the file must already exist with its sheets in the expected order.
			int startIndex = 0;
			// Data rows start at row 5 on account sheets and row 6 on controlling-person sheets.
			_startIdx = new[] { 5, 6, 5, 6 };

			Application excelapp = null;
			Workbook wkb = null;
			// Passing true makes GetTotalMemory wait for a garbage collection before returning.
			GC.GetTotalMemory(true);

			try
			{
				excelapp = new Application();
				// The third argument is ReadOnly, so false opens the workbook for writing.
				wkb = excelapp.Workbooks.Open(destinationXlsx, null, false);

				// Excel sheet indexes start at 1; sheets 1 to 4 receive legal accounts, legal
				// controllers, private accounts and private controllers in that order.
				for (int part = 1; part <= 4; part++)
				{
					// The else branch below cannot run for parts 1 to 4.
					Worksheet ws = wkb.Worksheets[part];
					ExcelListType type = ExcelListType.UnknownType;
					if (part == 1)
					{
					    type = ExcelListType.AccountLegal;
						startIndex = _startIdx[0];
					}
					else if (part == 2)
					{
						type = ExcelListType.ControlLegal;
						startIndex = _startIdx[1];
					}
					else if (part == 3)
					{
						type = ExcelListType.AccountPrivate;
						startIndex = _startIdx[2];
					}
					else if (part == 4)
					{
						type = ExcelListType.ControlPrivate;
						startIndex = _startIdx[3];
					}
					else
					{
						startIndex = 0;
					}

					// Rows whose list type matches none of the four sheets are never written.
					WriteArray(ws, Account.Where(w => w.ListType == type).ToList(), startIndex, progress);
				}
				// Saving happens before the finally block, which then closes the workbook without
				// saving again.
				wkb.Save();
			}
			catch
			{
				throw;
			}
			finally
			{
				// Close(0) passes SaveChanges as false; closing precedes Quit so the workbook is
				// released before Excel exits.
				if (wkb != null)
				{
					((_Workbook)wkb).Close(0);
				}
				if (excelapp != null)
				{
					excelapp.Quit();
				}
				if (wkb != null)
				{
					// FinalReleaseComObject drops the runtime wrappers so the Excel process is not
					// held open by this code.
					Marshal.FinalReleaseComObject(wkb);
				}
				if (excelapp != null)
				{
					Marshal.FinalReleaseComObject(excelapp);
				}
			}
			// A second forced collection runs after the COM wrappers are released.
			GC.GetTotalMemory(true);
		}

        /// <summary>
        /// Заполнение общим массивом строк ячеек на выбранной странице
        /// </summary>
        /// <param name="worksheet"></param>
        /// <param name="accounts"></param>
        /// <param name="startIdx"></param>
        /// <param name="progress"></param>
		private void WriteArray(Worksheet worksheet, List<AccountEntity> accounts, int startIdx, IProgress<int> progress = null)
        {
			// An empty list writes nothing and reports no progress.
			if (accounts.Count == 0)
			{
				return;
			}

			// The array is sized rows by columns, and the column count comes from the first
			// record's Pairs, so every record is assumed to have the same number of entries.
			int lastRow = accounts.Count;
			int lastColumn = accounts.FirstOrDefault().Pairs.Count;
			object[,] arrayValues = new object[lastRow, lastColumn];

			for (int row = 1; row <= lastRow; row++)
			{
				for (int column = 1; column <= lastColumn; column++)
				{
					// Cells are filled by the position of each entry in Pairs, not by its key, so
					// the enumeration order of Pairs decides the column; ElementAtOrDefault walks
					// from the start for every cell.
					arrayValues[row - 1, column - 1] = accounts[row - 1].Pairs.ElementAtOrDefault(column - 1).Value;
				}
				if (progress != null)
				{
					// Progress is reported once per row, with the value taken before the
					// increment.
					progress.Report(itteration++);
				}
			}

			// The target block runs from column 1 of the start row to the last column of the last
			// row; for example three rows of ten entries starting at row 5 cover A5:J7.
			var firstCell = (Range)worksheet.Cells[startIdx, 1];
			var lastCell = (Range)worksheet.Cells[lastRow + startIdx - 1, lastColumn];
			var range = worksheet.get_Range(firstCell, lastCell);
			// Text format "@" makes Excel keep values such as leading zeros or dotted dates as
			// typed strings.
			range.NumberFormat = "@";
			// A single assignment writes the whole block in one COM call instead of one call per
			// cell.
			range.Value2 = arrayValues;
        }

        /// <summary>
        /// Запись в Excel через OpenXml
        /// </summary>
        /// <param name="destinationXlsx"></param>
        /// <param name="progress"></param>
		private void GeneralWriteToExcel(string destinationXlsx, IProgress<int> progress = null)
		{
			// OpenXml variant: fills the sheets by name, then reopens the file to attach drop-down
			// lists; it uses the same start rows as the COM path.
			int startIndex = 0;
			_startIdx = new[] { 5, 6, 5, 6 };

			// Sheet names are matched exactly against the workbook; their order here only decides
			// the order of writing.
			string[] worksheetList = { "Счета ЮЛ", "Контролирующие лица ЮЛ", "Счета ФЛ", "Контролирующие лица ФЛ" };
			// The file is opened through a stream for the data pass and by path for the validation
			// pass, so the two passes never hold the file at once.
			Stream stream = File.Open(destinationXlsx, FileMode.Open);
			using (SpreadsheetDocument document = SpreadsheetDocument.Open(stream, true))
			{
				foreach (string name in worksheetList)
				{
					ExcelListType type = ExcelListType.UnknownType;
					if (name == "Счета ЮЛ")
					{
						type = ExcelListType.AccountLegal;
						startIndex = _startIdx[0];
					}
					else if (name == "Контролирующие лица ЮЛ")
					{
						type = ExcelListType.ControlLegal;
						startIndex = _startIdx[1];
					}
					else if (name == "Счета ФЛ")
					{
						type = ExcelListType.AccountPrivate;
						startIndex = _startIdx[2];
					}
					else if (name == "Контролирующие лица ФЛ")
					{
						type = ExcelListType.ControlPrivate;
						startIndex = _startIdx[3];
					}
					else
					{
						startIndex = 0;
					}
					WorksheetPart wsw = GetWorksheetPartByName(document, name);
					// Rows are selected by list type exactly as in the COM writer.
					TakeData(wsw, Account.Where(w => w.ListType == type).ToList(), startIndex, progress);
				}
				stream.Close();
			}
			// The second pass adds validators after the data is in place.
			using (SpreadsheetDocument spreadsheet = SpreadsheetDocument.Open(destinationXlsx, true))
			{
				foreach (string name in worksheetList)
				{
					WorksheetPart wsw = GetWorksheetPartByName(spreadsheet, name);
					// A sheet's existing DataValidations element is reused, and a new one is
					// appended only when missing.
					DataValidations dv = wsw.Worksheet.GetFirstChild<DataValidations>();
					if (dv == null)
					{
						dv = new DataValidations();
						wsw.Worksheet.Append(dv);
					}
					// The legal-accounts sheet gets the first set, the private-accounts sheet the
					// second, and both controlling-person sheets the third.
					if (name == "Счета ЮЛ") AppendDataValidatorsFirst(dv);
					else if (name == "Счета ФЛ") AppendDataValidatorsSecond(dv);
					else AppendDataValidatorsThird(dv);
				}
			}
		}

        /// <summary>
        /// Заполнение строк листа через дерево OpenXml
        /// </summary>
        /// <param name="worksheet"></param>
        /// <param name="accounts"></param>
        /// <param name="startIdx"></param>
        /// <param name="progress"></param>
		private void TakeData(WorksheetPart worksheet, List<AccountEntity> accounts, int startIdx, IProgress<int> progress = null)
		{
			// Row numbers run from startIdx to startIdx plus count minus one, so record k goes to
			// row startIdx + k.
			for (int i = startIdx; i < accounts.Count + startIdx; i++)
			{
				// Each new row is appended at the end of SheetData.
				Row row = new Row { RowIndex = (uint)i };
				worksheet.Worksheet.GetFirstChild<SheetData>().Append(row);
				AccountEntity value = accounts[i - startIdx];

				foreach (KeyValuePair<string, string> pair in value.Pairs)
				{
					// The cell address is the Pairs key joined with the row number, so key "AB" on
					// row 5 gives "AB5"; here the key, not the position, chooses the column.
					Cell cell = new Cell
					            	{
					            		CellReference = pair.Key + row.RowIndex.ToString(),
					            		CellValue = new CellValue(pair.Value),
					            		DataType = CellValues.String
					            	};
					row.AppendChild(cell);
				}

				// The optional one-millisecond pause runs once per row.
				if (Slowly)
				{
					Thread.Sleep(1);
				}
				if (progress != null)
				{
					progress.Report(itteration++);
				}
			}
        }

        #region SAX decision!
        /// <summary>
        /// Streaming alternative to TakeData that writes rows straight into the worksheet part
        /// through OpenXmlWriter instead of building an element tree.
        /// </summary>
        private void TakeDataSax(WorksheetPart worksheet, List<AccountEntity> accounts, int startIdx, IProgress<int> progress = null)
        {
            // Creating the writer on the part starts new content for that part; nothing is written
            // until the elements below.
            OpenXmlWriter writer = OpenXmlWriter.Create(worksheet);
            for (int i = startIdx; i < accounts.Count + startIdx; i++)
            {
                Row row = new Row { RowIndex = (uint)i };
                AccountEntity value = accounts[i - startIdx];

                // Each row is written as a start element, its cells, and an end element, in that
                // order.
                writer.WriteStartElement(row);
                foreach (KeyValuePair<string, string> pair in value.Pairs)
                {
                    Cell cell = new Cell
                    {
                        CellReference = pair.Key + row.RowIndex.ToString(),
                        CellValue = new CellValue(pair.Value),
                        DataType = CellValues.String
                    };
                    writer.WriteElement(cell);
                }
                writer.WriteEndElement();

                if (Slowly)
                {
                    Thread.Sleep(1);
                }
                if (progress != null)
                {
                    progress.Report(itteration++);
                }
            }
            // Close flushes and ends the stream; without it the part's content is left incomplete.
            writer.Close();
        }
        #endregion

        /// <summary>
        /// Finds a sheet by its displayed name and follows its relationship id to the worksheet
        /// part; an unknown name returns null.
        /// </summary>
        private WorksheetPart GetWorksheetPartByName(SpreadsheetDocument document, string sheetName)
		{
			// Only the first sheet with that name is used if names repeat.
			IEnumerable<Sheet> sheets = document.WorkbookPart.Workbook.GetFirstChild<Sheets>().Elements<Sheet>().Where(s => s.Name == sheetName);

			if (sheets.Count() == 0) return null;

			string relationshipId = sheets.First().Id.Value;
			return (WorksheetPart)document.WorkbookPart.GetPartById(relationshipId);
		}

		#region Data Validators

		private void AppendDataValidatorsFirst(DataValidations dataValidations)
		{
			// Drop-down sources for the legal-accounts sheet: each entry pairs a named list in the
			// workbook with the Dia column it constrains, fourteen columns in total.
			var validators = new List<Validator>()
					   	{
					   		new Validator
					   			{
					   				Formula = "Вид_Номера",
					   				Dia = "B"
					   			},
					   		new Validator
					   			{
					   				Formula = "Тип_Номера",
					   				Dia = "C"
					   			},
					   		new Validator
					   			{
					   				Formula = "Категория_счета",
					   				Dia = "F"
					   			},
					   		new Validator
					   			{
					   				Formula = "Состояние_счета",
					   				Dia = "G"
					   			},
					   		new Validator
					   			{
					   				Formula = "Код_валюты",
					   				Dia = "I"
					   			},
					   		new Validator
					   			{
					   				Formula = "Код_валюты",
					   				Dia = "K"
					   			},
					   		new Validator
					   			{
					   				Formula = "Код_валюты",
					   				Dia = "M"
					   			},
					   		new Validator
					   			{
					   				Formula = "Код_валюты",
					   				Dia = "O"
					   			},
					   		new Validator
					   			{
					   				Formula = "Код_валюты",
					   				Dia = "Q"
					   			},
					   		new Validator
					   			{
					   				Formula = "Вид_клиента",
					   				Dia = "R"
					   			},
					   		new Validator
					   			{
					   				Formula = "ReasonNoINNUL",
					   				Dia = "Y"
					   			},
					   		new Validator
					   			{
					   				Formula = "Тип_организации",
					   				Dia = "AA"
					   			},
					   		new Validator
					   			{
					   				Formula = "Тип_наименования_ЮЛ",
					   				Dia = "AB"
					   			},
					   		new Validator
					   			{
					   				Formula = "ConfirmCountryCode",
					   				Dia = "AJ"
					   			}
					   	};
			PutValidator(dataValidations, validators);
		}
		/// <summary>
		/// Nine drop-downs for the private-accounts sheet, covering the account and currency
		/// columns.
		/// </summary>
		private void AppendDataValidatorsSecond(DataValidations dataValidations)
		{
			var validators = new List<Validator>()
					   	{
					   		new Validator
					   			{
					   				Formula = "Вид_Номера",
					   				Dia = "B"
					   			},
					   		new Validator
					   			{
					   				Formula = "Тип_Номера",
					   				Dia = "C"
					   			},
					   		new Validator
					   			{
					   				Formula = "Категория_счета",
					   				Dia = "F"
					   			},
					   		new Validator
					   			{
					   				Formula = "Состояние_счета",
					   				Dia = "G"
					   			},
					   		new Validator
					   			{
					   				Formula = "Код_валюты",
					   				Dia = "I"
					   			},
					   		new Validator
					   			{
					   				Formula = "Код_валюты",
					   				Dia = "K"
					   			},
					   		new Validator
					   			{
					   				Formula = "Код_валюты",
					   				Dia = "M"
					   			},
					   		new Validator
					   			{
					   				Formula = "Код_валюты",
					   				Dia = "O"
					   			},
					   		new Validator
					   			{
					   				Formula = "Код_валюты",
					   				Dia = "Q"
					   			}
					   	};
			PutValidator(dataValidations, validators);
		}
		/// <summary>
		/// Ten drop-downs used on both controlling-person sheets.
		/// </summary>
		private void AppendDataValidatorsThird(DataValidations dataValidations)
		{
			var validators = new List<Validator>()
					   	{
					   		new Validator
					   			{
					   				Formula = "Вид_КЛ",
					   				Dia = "B"
					   			},
					   		new Validator
					   			{
					   				Formula = "Код_страны",
					   				Dia = "C"
					   			},
					   		new Validator
					   			{
					   				Formula = "Код_страны",
					   				Dia = "F"
					   			},
					   		new Validator
					   			{
					   				Formula = "ReasonNoTIN_FL",
					   				Dia = "G"
					   			},
					   		new Validator
					   			{
					   				Formula = "Тип_имени_ФЛ",
					   				Dia = "I"
					   			},
					   		new Validator
					   			{
					   				Formula = "Вид_адреса",
					   				Dia = "J"
					   			},
					   		new Validator
					   			{
					   				Formula = "Код_страны",
					   				Dia = "K"
					   			},
					   		new Validator
					   			{
					   				Formula = "ReasonNoBirth",
					   				Dia = "P"
					   			},
					   		new Validator
					   			{
					   				Formula = "ReasonNoINNFL",
					   				Dia = "R"
					   			},
					   		new Validator
					   			{
					   				Formula = "ConfirmCountryCode",
					   				Dia = "U"
					   			}
					   	};
			PutValidator(dataValidations, validators);
		}

		/// <summary>
		/// Adds one list-type validation per entry, covering the Dia column from row 4 down to
		/// 1048576, the last row in an xlsx sheet.
		/// </summary>
		private void PutValidator(DataValidations dataValidations, List<Validator> dict)
		{
			foreach (Validator validator in dict)
			{
				// For Dia "AB" the range is "AB4:AB1048576"; blank cells are allowed and an input
				// message is shown.
				DataValidation dataValidation2 =
					new DataValidation
						{
							Type = DataValidationValues.List,
							AllowBlank = true,
							ShowInputMessage = true,
							SequenceOfReferences = new ListValue<StringValue> { InnerText = String.Format("{0}4:{0}1048576", validator.Dia) }
						};
				// Formula1 holds the name of the list that supplies the allowed values.
				Formula1 formula2 = new Formula1 { Text = validator.Formula };
				dataValidation2.Append(formula2);
				dataValidations.Append(dataValidation2);
				// Count is kept equal to the number of validations appended; when it is unset, it
				// starts at 1.
				dataValidations.Count = (uint)(dataValidations.Count != null ? dataValidations.Count + 1 : 1);
			}
		}

		#endregion

		#endregion

        #region yield() In line

        /// <summary>
        /// Lazily yields each AccountReport element from the file; the reader opens on the first
        /// MoveNext and is disposed when enumeration ends or is abandoned.
        /// </summary>
        private IEnumerable<XElement> StreamAccountReportItem(string uri)
        {
            using (XmlReader xReader = XmlReader.Create(uri))
            {
                // MoveToContent skips the declaration and positions on the root element, and the
                // Read that follows steps past the root's start tag.
                xReader.MoveToContent();
                xReader.Read();
                while (!xReader.EOF)
                {
                    XElement accountReport = null;
                    // Name includes any prefix, so only AccountReport elements written without a
                    // prefix match; matches may sit at any depth because Read walks every
                    // descendant.
                    if (xReader.NodeType == XmlNodeType.Element && xReader.Name == "AccountReport")
                    {
                        // XNode.ReadFrom moves the reader past the whole element, onto the node
                        // right after it; each AccountReport is
                        // materialised alone, which keeps memory flat on large files.
                        accountReport = XNode.ReadFrom(xReader) as XElement;
                        yield return accountReport;
                    }
                    else
                    {
                        // Non-matching nodes advance by one; the matching branch must not call
                        // Read, because ReadFrom has already moved the reader forward.
                        xReader.Read();
                    }
                }
            }
        }

        #endregion
    }
}
