/*
 * Holds one person record for the client: a legal entity, a branch or a private individual,
 * flattened into read-only properties. Fetch is the only place that fills them. It takes a
 * TPersonID whose Origin says where the ID points (subject, taxpayer, legal person or private
 * person) and loads the matching domain info objects through the CSLA DataPortal. It then writes
 * either the legal-entity, branch or private-person field set into the Data container. The helper
 * methods below read only those stored values to build INN/KPP strings, captions and names.
 * GetFormalBoss makes one more DataPortal call, keyed on the stored SubjectID.
 */
using System;

using DrasaVex.Client.Main.Common.Records.Core;
using DrasaVex.Domain.Enums;

using Csla;
using DrasaVex.Domain.Subject.Info;
using DrasaVex.Domain.PrivatePerson.Info;
using DrasaVex.Domain.LegalPerson.Info;
using DrasaVex.Domain.TaxPayer.Info;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Employee.Criteria;
using DrasaVex.Domain.Employee.Info;
using DrasaVex.Domain.LegalPerson.Criteria;
using DrasaVex.Domain.PrivatePerson.Criteria;
using DrasaVex.Domain.SelfEmployedTaxPayer.Edit;

namespace DrasaVex.Client.Main.Common.Records
{
    /// <summary> Запись с данными о физическом лице </summary>
    public class Person : RecordBase<Person, TPersonID>,
        RecordBase<Person, TPersonID>.IDataProvider
    {
        #region Свойства

        /// <summary>
        /// Every property is backed by a static descriptor and read through it with Get(this); the
        /// matching aData.Set calls in Fetch use the same descriptors.
        /// </summary>
        static readonly PropertyInfo<Guid> PSubjectID = SimpleProperty<Guid>();
        /// <summary> Ид записи о субъекте в Domain </summary>
        public Guid SubjectID
        {
            get { return PSubjectID.Get(this); }
        }

        static readonly PropertyInfo<Guid> PLegalPersonID = SimpleProperty<Guid>();
        /// <summary> Ид записи о юр. лице в Domain </summary>
        public Guid LegalPersonID
        {
            get { return PLegalPersonID.Get(this); }
        }

        static readonly PropertyInfo<Guid> PPrivatePersonID = SimpleProperty<Guid>();
        /// <summary> Ид записи о физ. лице в Domain </summary>
        public Guid PrivatePersonID
        {
            get { return PPrivatePersonID.Get(this); }
        }

        static readonly PropertyInfo<Guid> PTaxpayerID = SimpleProperty<Guid>();
        /// <summary> Ид записи о налогоплательщике в Domain </summary>
        public Guid TaxpayerID
        {
            get { return PTaxpayerID.Get(this); }
        }

        /// <summary>
        /// Set by Fetch to LegalPerson for legal entities and branches and to PrivatePerson for
        /// individuals; InnKpp, Caption, Fio and FamIO all branch on it and return an empty string
        /// for any other value.
        /// </summary>
        static readonly PropertyInfo<PersonNature> PNature = SimpleProperty<PersonNature>();
        public PersonNature Nature
        {
            get { return PNature.Get(this); }
        }

        static readonly PropertyInfo<TaxPayerTypeEnum> PTaxpayerType = SimpleProperty<TaxPayerTypeEnum>();
        /// <summary> Тип налогоплательщика </summary>
        public TaxPayerTypeEnum TaxpayerType
        {
            get { return PTaxpayerType.Get(this); }
        }

        /// <summary>
        /// Copied from the subject record, not from the origin of the ID, so a legal person loaded
        /// by its own ID still gets the subject's type; it stays at the cast of -1 when no subject
        /// info was found.
        /// </summary>
        static readonly PropertyInfo<SubjectType> PSubjType = SimpleProperty<SubjectType>();
        public SubjectType SubjType
        {
            get { return PSubjType.Get(this); }
        }

        /// <summary>
        /// For a legal entity it comes from the legal person info, for a branch from the subject
        /// info, and for an individual from the private person info.
        /// </summary>
        static readonly PropertyInfo<string> PInn = SimpleProperty<string>();
        /// <summary> ИНН </summary>
        public string Inn
        {
            get { return PInn.Get(this); }
        }

        static readonly PropertyInfo<string> PKpp = SimpleProperty<string>();
        /// <summary> КПП налогового органа, зарегистрировавшего ЛП </summary>
        public string Kpp
        {
            get { return PKpp.Get(this); }
        }

        static readonly PropertyInfo<string> PShortName = SimpleProperty<string>();
		/// <summary>
		/// Короткое наименование ЮЛ </summary>
		public string ShortName
        {
            get { return PShortName.Get(this); }
        }

        static readonly PropertyInfo<string> PFullName = SimpleProperty<string>();
        /// <summary> Полное наименование ЮЛ </summary>
        public string FullName
        {
            get { return PFullName.Get(this); }
        }

        static readonly PropertyInfo<string> PSurname = SimpleProperty<string>();
        /// <summary> Фамилия </summary>
        public string Surname
        {
            get { return PSurname.Get(this); }
        }

        static readonly PropertyInfo<string> PName = SimpleProperty<string>();
        /// <summary> Имя </summary>
        public string Name
        {
            get { return PName.Get(this); }
        }

        static readonly PropertyInfo<string> PPatronymic = SimpleProperty<string>();
        /// <summary> Отчество </summary>
        public string Patronymic
        {
            get { return PPatronymic.Get(this); }
        }

        #region Дополнительные поля ИП и ИПБОЮЛ

        /// <summary>
        /// Sub-record property: Fetch stores only a TLegalPersonExID key and the getter returns the
        /// LegalPersonEx for it. The key is built only for non-branch legal entities.
        /// </summary>
        static readonly SubRecordInfo<LegalPersonEx, TLegalPersonExID> PLegalEx = SubRecord<LegalPersonEx, TLegalPersonExID>();
        /// <summary> Дополнительная информация об юр. лице </summary>
        public LegalPersonEx LegalEx
        {
            get { return PLegalEx.Get(this); }
        }

        #endregion

        /// <summary>
        /// Fetch stores only the Guid key of the address, taken from the legal person info after
        /// Denull; the getter returns the Address for that key.
        /// </summary>
        static readonly SubRecordInfo<Address, Guid> PRegAddress = SubRecord<Address, Guid>();
        /// <summary> Адрес регистрации </summary>
        public Address RegAddress
        {
            get { return PRegAddress.Get(this); }
        }

        /// <summary>
        /// Filled only for non-branch legal entities; for branches and individuals Fetch never sets
        /// it.
        /// </summary>
        static readonly PropertyInfo<bool> PIsSameAddress = SimpleProperty<bool>();
        /// <summary> Признак совпадения юр. адреса и адреса регистрации </summary>
        public bool IsSameAddress
        {
            get { return PIsSameAddress.Get(this); }
        }

        static readonly SubRecordInfo<Address, Guid> PPostAddress = SubRecord<Address, Guid>();
        /// <summary> Почтовый адрес организации </summary>
        public Address PostAddress
        {
            get { return PPostAddress.Get(this); }
        }

        static readonly PropertyInfo<string> PPhone = SimpleProperty<string>();
        /// <summary> Телефон </summary>
        public string Phone
        {
            get { return PPhone.Get(this); }
        }

        static readonly PropertyInfo<string> PFax = SimpleProperty<string>();
        /// <summary> Факс </summary>
        public string Fax
        {
            get { return PFax.Get(this); }
        }

        static readonly PropertyInfo<string> PEmail = SimpleProperty<string>();
        /// <summary> Адрес электронной почты </summary>
        public string Email
        {
            get { return PEmail.Get(this); }
        }

        static readonly PropertyInfo<string> POgrn = SimpleProperty<string>();
        /// <summary>
		/// ОГРН (основной государственный регистрационный номер) - Для юр. лиц и ИП </summary>
		public string Ogrn
        {
            get { return POgrn.Get(this); }
        }

        static readonly PropertyInfo<string> PSnils = SimpleProperty<string>();
        /// <summary> СНИЛС (Для физ. лиц) </summary>
        public string Snils
        {
            get { return PSnils.Get(this); }
        }

        static readonly PropertyInfo<string> PPfrNumber = SimpleProperty<string>();
        /// <summary> Регистрационный номер ЮЛ в Пенсионном фонде России </summary>
        public string PfrNumber
        {
            get { return PPfrNumber.Get(this); }
        }

        /// <summary>
        /// Only the private-person path sets this, and only when a self-employed taxpayer record is
        /// found for the person's TaxPayerId.
        /// </summary>
        static readonly PropertyInfo<string> PPfrNumberForSelf = SimpleProperty<string>();
        /// <summary> Регистрационный номер ФЛ(ИП) в Пенсионном фонде России </summary>
        public string PfrNumberForSelf
        {
            get { return PPfrNumberForSelf.Get(this); }
        }

        static readonly PropertyInfo<string> PFssNumber = SimpleProperty<string>();
        /// <summary> Регистрационный номер ЮЛ в Фонде социального страхования России </summary>
        public string FssNumber
        {
            get { return PFssNumber.Get(this); }
        }

        static readonly PropertyInfo<string> PFssNumberForSelf = SimpleProperty<string>();
        /// <summary> Регистрационный номер ФЛ(ИП) в Фонде социального страхования </summary>
        public string FssNumberForSelf
        {
            get { return PFssNumberForSelf.Get(this); }
        }

        /// <summary>
        /// Copied verbatim from the legal person info; no format check is applied here.
        /// </summary>
        static readonly PropertyInfo<string> PFssAddCode = SimpleProperty<string>();
        /// <summary> Параметр согласно п. 6 ст. 24.1 311-ФЗ в формате <CG>-<NN>, где CG - код МРИ ФСС, NN - № филиала внебюджетного фонда по месту работы </summary>
        public string FssAddCode
        {
            get { return PFssAddCode.Get(this); }
        }

        static readonly SubRecordInfo<Certificate, Guid> PInnRegCertificate = SubRecord<Certificate, Guid>();
        /// <summary> Свидетельство инспекции ФНС о внесении сведений о ЮЛ в Единый государственный реестр юридических лиц </summary>
        public Certificate InnRegCertificate
        {
            get { return PInnRegCertificate.Get(this); }
        }

        static readonly PropertyInfo<string> POkpo = SimpleProperty<string>();
        /// <summary> Код ОКПО (По общероссийскому классификатору предприятий и организаций) </summary>
        public string Okpo
        {
            get { return POkpo.Get(this); }
        }

        static readonly PropertyInfo<string> POkogu = SimpleProperty<string>();
        /// <summary> Код ОКОГУ (По Общероссийскому классификатору органов государственной власти и управления) </summary>
        public string Okogu
        {
            get { return POkogu.Get(this); }
        }

        static readonly PropertyInfo<string> POkato = SimpleProperty<string>();
        /// <summary> Код ОКАТО (По общероссийскому классификатору объектов административно-территориального деления) </summary>
        public string Okato
        {
            get { return POkato.Get(this); }
        }

        static readonly PropertyInfo<string> POktmo = SimpleProperty<string>();
        /// <summary> Код ОКТМО (По Общероссийскому классификатору территорий муниципальных образований) </summary>
        public string Oktmo
        {
            get { return POktmo.Get(this); }
        }

        static readonly PropertyInfo<string> PIndustryName = SimpleProperty<string>();
        /// <summary> Отрасль выбирается из списка </summary>
        public string IndustryName
        {
            get { return PIndustryName.Get(this); }
        }

        static readonly PropertyInfo<string> POkvedCode = SimpleProperty<string>();
        /// <summary> Код ОКВЭД (По общероссийскому классификатору видов экономической деятельности) </summary>
        public string OkvedCode
        {
            get { return POkvedCode.Get(this); }
        }

        static readonly PropertyInfo<string> POkvedName = SimpleProperty<string>();
        /// <summary> Имя ОКВЭД (По общероссийскому классификатору видов экономической деятельности) </summary>
        public string OkvedName
        {
            get { return POkvedName.Get(this); }
        }

        static readonly PropertyInfo<string> POkfsCode = SimpleProperty<string>();
        /// <summary> Код ОКФС (По Общероссийскому классификатору форм собственности) </summary>
        public string OkfsCode
        {
            get { return POkfsCode.Get(this); }
        }

        /// <summary>
        /// The property name is spelled OkfsNane; Fetch fills it from OkfsName on both the legal
        /// and the self-employed path.
        /// </summary>
        static readonly PropertyInfo<string> POkfsNane = SimpleProperty<string>();
        /// <summary> Имя ОКФС (По Общероссийскому классификатору форм собственности) </summary>
        public string OkfsNane
        {
            get { return POkfsNane.Get(this); }
        }

        static readonly PropertyInfo<string> POkopfCode = SimpleProperty<string>();
        /// <summary> Код ОКОПФ </summary>
        public string OkopfCode
        {
            get { return POkopfCode.Get(this); }
        }

        static readonly PropertyInfo<string> POkopfName = SimpleProperty<string>();
        /// <summary> Имя ОКОПФ </summary>
        public string OkopfName
        {
            get { return POkopfName.Get(this); }
        }

        /// <summary>
        /// Set on both the legal-entity path and the self-employed private-person path, each from
        /// its own source object.
        /// </summary>
        static readonly PropertyInfo<string> PBookRegNumber = SimpleProperty<string>();
        /// <summary> Реестровый номер ответственного лица – руководителя (для бюджетных учреждений) </summary>
        public string BookRegNumber
        {
            get { return PBookRegNumber.Get(this); }
        }

        static readonly PropertyInfo<string> PBookOrderNumber = SimpleProperty<string>();
        /// <summary> Номер приказа о назначении руководителя (для бюджетных учреждений) </summary>
        public string BookOrderNumber
        {
            get { return PBookOrderNumber.Get(this); }
        }

        static readonly PropertyInfo<BioGender> PGender = SimpleProperty<BioGender>();
        /// <summary> Пол </summary>
        public BioGender Gender
        {
            get { return PGender.Get(this); }
        }

        static readonly PropertyInfo<DateTime?> PBirthDate = SimpleProperty<DateTime?>();
        /// <summary> Дата рождения </summary>
        public DateTime? BirthDate
        {
            get { return PBirthDate.Get(this); }
        }

        static readonly PropertyInfo<string> PBirthPlace = SimpleProperty<string>();
        /// <summary> Место рождения </summary>
        public string BirthPlace
        {
            get { return PBirthPlace.Get(this); }
        }

        /// <summary>
        /// Unlike the address and certificate sub-records, the country key is an int, taken from
        /// the private person's CitizenshipId after Denull.
        /// </summary>
        static readonly SubRecordInfo<Country, int> PCitizenship = SubRecord<Country, int>();
        /// <summary> Гражданство </summary>
        public Country Citizenship
        {
            get { return PCitizenship.Get(this); }
        }

        static readonly SubRecordInfo<Certificate, Guid> PPassport = SubRecord<Certificate, Guid>();
        /// <summary> Документ, удостоверяющий личность </summary>
        public Certificate Passport
        {
            get { return PPassport.Get(this); }
        }

        static readonly SubRecordInfo<Address, Guid> PHomeAddress = SubRecord<Address, Guid>();
        /// <summary> Домашний адрес </summary>
        public Address HomeAddress
        {
            get { return PHomeAddress.Get(this); }
        }

        static readonly PropertyInfo<string> PHomePhone = SimpleProperty<string>();
        /// <summary> Телефон домашний </summary>
        public string HomePhone
        {
            get { return PHomePhone.Get(this); }
        }

        static readonly PropertyInfo<string> PWorkPhone = SimpleProperty<string>();
        /// <summary> Телефон рабочий </summary>
        public string WorkPhone
        {
            get { return PWorkPhone.Get(this); }
        }

        static readonly PropertyInfo<string> PForeignAddress = SimpleProperty<string>();
        /// <summary> Адрес проживания иностранного гражданина </summary>
        public string ForeignAddress
        {
            get { return PForeignAddress.Get(this); }
        }

        /// <summary>
        /// A Person referring to another Person: Fetch stores a subject-origin TPersonID built from
        /// ParentOfficeSubjectId. It only does so for non-branch legal entities that have a parent
        /// office; IsBranch reads it.
        /// </summary>
        static readonly SubRecordInfo<Person, TPersonID> PParentOrg = SubRecord<Person, TPersonID>();
        /// <summary> Головное юр. лицо </summary>
        public Person ParentOrg
        {
            get { return PParentOrg.Get(this); }
        }
        #endregion

        #region Получение данных

        /// <summary>
        /// Runs once, before first use of the type, and stores a Person instance in the base
        /// class's Provider. Person implements RecordBase's IDataProvider, which declares the Fetch
        /// method below.
        /// </summary>
        static Person()
        {
            // The instance is created with the parameterless constructor, which sets no data.
            Provider = new Person();
        }

        /// <summary> Initializes a new instance of the <see cref="Person"/> class. </summary>
        public Person()
        {
        }

        /// <summary> Загрузить данные </summary>
        /// <param name="aID"></param>
        /// <param name="aData"></param>
        public void Fetch(TPersonID aID, Data aData)
        {
            // Locals stay null until the origin switch decides which info objects are needed. For
            // example, a subject ID whose subject is a branch leaves both lLegalPersonInfo and
            // lPrivatePersonInfo null, and only lSubjectInfo is used later.
            SubjectInfo lSubjectInfo = null;
            LegalPersonInfo lLegalPersonInfo = null;
            PrivatePersonInfo lPrivatePersonInfo = null;
            TaxPayerInfo lTaxpayerInfo = null;
            // None and the -1 cast act as "not determined". The nature is always replaced before
            // the second switch is reached. The type stays -1 whenever no SubjectInfo is found.
            PersonNature lNature = PersonNature.None;
            SubjectType lType = (SubjectType)(-1);

            // First phase: resolve the ID into domain objects. Each origin reaches the same
            // triple: subject info, plus either legal or private person info, by a different first
            // lookup.
            switch (aID.Origin)
            {
                case EnPersonOrigin.Subject:
                    // The subject is looked up directly by the ID, and its Type both becomes lType
                    // and selects which detail object to fetch, always by subject ID.
                    lSubjectInfo = DataPortal.Fetch<SubjectInfo>(aID.ID);
                    lType = lSubjectInfo.Type;
                    switch (lSubjectInfo.Type)
                    {
                        case SubjectType.LegalPerson:
                            lNature = PersonNature.LegalPerson;
                            lLegalPersonInfo = DataPortal.Fetch<LegalPersonInfo>(new LegalPersonBySubjectID(aID.ID));
                            break;

                        case SubjectType.PrivatePerson:
                            lNature = PersonNature.PrivatePerson;
                            lPrivatePersonInfo = DataPortal.Fetch<PrivatePersonInfo>(new PrivatePersonBySubjectID(aID.ID));
                            break;

                        // A branch gets legal-person nature but no LegalPersonInfo; the later
                        // lType check routes it to the branch-only field set, which reads the
                        // subject info instead.
                        case SubjectType.Branch:
                            lNature = PersonNature.LegalPerson;
                            break;

                        // Any other subject type ends Fetch here, before anything is written, so
                        // aData receives no values at all, not even the subject type.
                        default: // EnSubjectType.Limbo
                            return;
                    }
                    break;

                case EnPersonOrigin.Taxpayer:
                    // The taxpayer record's SubjectType decides the nature, and its SubjectId is
                    // then used for both the subject lookup and the detail lookup.
                    lTaxpayerInfo = DataPortal.Fetch<TaxPayerInfo>(aID.ID);
                    switch (lTaxpayerInfo.SubjectType)
                    {
                        case SubjectType.LegalPerson:
                            lNature = PersonNature.LegalPerson;
                            lSubjectInfo = DataPortal.Fetch<SubjectInfo>(lTaxpayerInfo.SubjectId);
                            lLegalPersonInfo = DataPortal.Fetch<LegalPersonInfo>(new LegalPersonBySubjectID(lTaxpayerInfo.SubjectId));
                            // lType is taken from the subject only when one was found; otherwise
                            // it keeps its -1 value and PSubjType is written with it.
                            if (lSubjectInfo != null)
                            {
                                lType = lSubjectInfo.Type;
                            }
                            break;
                        case SubjectType.PrivatePerson:
                            lNature = PersonNature.PrivatePerson;
                            lSubjectInfo = DataPortal.Fetch<SubjectInfo>(lTaxpayerInfo.SubjectId);
                            lPrivatePersonInfo = DataPortal.Fetch<PrivatePersonInfo>(new PrivatePersonBySubjectID(lTaxpayerInfo.SubjectId));
                            if (lSubjectInfo != null)
                            {
                                lType = lSubjectInfo.Type;
                            }
                            break;
                        // Taxpayers whose subject type is neither legal nor private are skipped
                        // entirely, as with subjects above; a taxpayer origin has no branch case.
                        default: // EnSubjectType.Limbo
                            return;
                    }
                    break;

                case EnPersonOrigin.LegalPerson:
                    lNature = PersonNature.LegalPerson;
                    // Here the ID is the legal person's own ID, so the criterion differs from the
                    // by-subject lookups above; the subject is fetched afterwards through the
                    // legal person's SubjectId.
                    lLegalPersonInfo = DataPortal.Fetch<LegalPersonInfo>(new LegalPersonByID(aID.ID));
                    lSubjectInfo = DataPortal.Fetch<SubjectInfo>(lLegalPersonInfo.SubjectId);
                    if (lSubjectInfo != null)
                    {
                        lType = lSubjectInfo.Type;
                    }
                    break;

                case EnPersonOrigin.PrivatePerson:
                    lNature = PersonNature.PrivatePerson;
                    // The private person info is fetched by its own ID directly, without a
                    // criteria object.
                    lPrivatePersonInfo = DataPortal.Fetch<PrivatePersonInfo>(aID.ID);
                    lSubjectInfo = DataPortal.Fetch<SubjectInfo>(lPrivatePersonInfo.SubjectId);   // Для получения доп. данных, например ИНН+КПП
                    if (lSubjectInfo != null)
                    {
                        lType = lSubjectInfo.Type;
                    }
                    break;

                // An origin not listed returns before anything is written.
                default:
                    return;
            }

            // Счиаем Тип субъекта
            aData.Set(PSubjType, lType);

            // Second phase: copy fields into aData. The nature picks the field set, and for legal
            // nature lType then separates full legal entities from branches.
            switch (lNature)
            {
                case PersonNature.LegalPerson:
                    // The branch test uses the subject type, not the origin. A legal person loaded
                    // by its own ID whose subject is typed as a branch therefore also takes the
                    // reduced branch path.
                    if (lType != SubjectType.Branch)
                    {
                        aData.Set(PSubjectID, lSubjectInfo.Id);
                        aData.Set(PLegalPersonID, lLegalPersonInfo.Id);
                        // The personal-name and private-person fields are set to empty values
                        // explicitly, so a legal record never carries individual data.
                        aData.Set(PPrivatePersonID, Guid.Empty);
                        // Nullable IDs pass through Denull before being stored; the same happens
                        // for the address and certificate sub-record keys below.
                        aData.Set(PTaxpayerID, lLegalPersonInfo.TaxpayerId.Denull());
                        aData.Set(PNature, PersonNature.LegalPerson);
                        aData.Set(PTaxpayerType, lLegalPersonInfo.TaxpayerType);
                        aData.Set(PInn, lLegalPersonInfo.Inn);
                        aData.Set(PKpp, lLegalPersonInfo.Kpp);
                        aData.Set(PShortName, lLegalPersonInfo.ShortName);
                        aData.Set(PFullName, lLegalPersonInfo.FullName);
                        aData.Set(PSurname, "");
                        aData.Set(PName, "");
                        aData.Set(PPatronymic, "");
                        aData.Set(PRegAddress, lLegalPersonInfo.RegAddressId.Denull());
                        aData.Set(PIsSameAddress, lLegalPersonInfo.IsSameAddress);
                        aData.Set(PPostAddress, lLegalPersonInfo.PostAddressId.Denull());
                        aData.Set(PPhone, lLegalPersonInfo.Phone);
                        aData.Set(PFax, lLegalPersonInfo.Fax);
                        aData.Set(PEmail, lLegalPersonInfo.Email);
                        aData.Set(POgrn, lLegalPersonInfo.Ogrn);
                        aData.Set(PPfrNumber, lLegalPersonInfo.PfrNumber);
                        aData.Set(PFssNumber, lLegalPersonInfo.FssRegNumber);
                        aData.Set(PFssAddCode, lLegalPersonInfo.FssAddCode);
                        aData.Set(PInnRegCertificate, lLegalPersonInfo.InnRegCertificateId.Denull());
                        aData.Set(POkpo, lLegalPersonInfo.Okpo);
                        aData.Set(POkogu, lLegalPersonInfo.Okogu);
                        aData.Set(POkato, lLegalPersonInfo.Okato);
                        aData.Set(POktmo, lLegalPersonInfo.Oktmo);
                        aData.Set(PIndustryName, lLegalPersonInfo.IndustryName);
                        aData.Set(POkvedCode, lLegalPersonInfo.OkvedCode);
                        aData.Set(POkvedName, lLegalPersonInfo.OkvedName);
                        aData.Set(POkfsCode, lLegalPersonInfo.OkfsCode);
                        aData.Set(POkfsNane, lLegalPersonInfo.OkfsName);
                        aData.Set(POkopfCode, lLegalPersonInfo.OkopfCode);
                        aData.Set(POkopfName, lLegalPersonInfo.OkopfName);
                        aData.Set(PBookRegNumber, lLegalPersonInfo.BookRegNumber);
                        aData.Set(PBookOrderNumber, lLegalPersonInfo.BookOrderNumber);
                        // The parent organisation is stored only when the legal person has a
                        // parent office subject; otherwise PParentOrg is not set and IsBranch
                        // reports on whatever the default is.
                        if (lLegalPersonInfo.ParentOfficeSubjectId.HasValue)
                        {
                            aData.Set(PParentOrg, new TPersonID(EnPersonOrigin.Subject, lLegalPersonInfo.ParentOfficeSubjectId.Value));
                        }
                        // The four listed taxpayer types become the origin of the LegalPersonEx
                        // key. Any other type gets EnLegalPersonExOrigin.None, with the legal
                        // person's ID in both cases.
                        switch (lLegalPersonInfo.TaxpayerType)
                        {
                            case TaxPayerTypeEnum.OkaznajuwijePhysicalPerson:
                            case TaxPayerTypeEnum.OkaznajuwijeLegalPerson:
                            case TaxPayerTypeEnum.OkaznajuwijeBudgetInstitution:
                            case TaxPayerTypeEnum.OkaznajuwijePublicLegalPerson:
                                aData.Set(PLegalEx, new TLegalPersonExID(lLegalPersonInfo.TaxpayerType, lLegalPersonInfo.Id));
                                break;
                            default:
                                aData.Set(PLegalEx, new TLegalPersonExID(EnLegalPersonExOrigin.None, lLegalPersonInfo.Id));
                                break;
                        }
                    }
                    else
                    { // Филиал
                        // Branch path: only the subject ID, nature, INN, KPP and both names are
                        // set, all from the subject info; LegalPersonID, TaxpayerID, addresses and
                        // codes are left unset.
                        aData.Set(PSubjectID, lSubjectInfo.Id);
                        aData.Set(PNature, PersonNature.LegalPerson);
                        aData.Set(PInn, lSubjectInfo.Inn);
                        aData.Set(PKpp, lSubjectInfo.Kpp);
                        aData.Set(PShortName, lSubjectInfo.ShortName);
                        aData.Set(PFullName, lSubjectInfo.FullName);
                        aData.Set(PSurname, "");
                        aData.Set(PName, "");
                        aData.Set(PPatronymic, "");
                    }
                    break;

                case PersonNature.PrivatePerson:
                    aData.Set(PSubjectID, lSubjectInfo.Id);
                    aData.Set(PLegalPersonID, Guid.Empty);
                    aData.Set(PPrivatePersonID, lPrivatePersonInfo.Id);
                    aData.Set(PTaxpayerID, lPrivatePersonInfo.TaxPayerId.Denull());
                    aData.Set(PNature, PersonNature.PrivatePerson);
                    // An individual's taxpayer type is fixed to Individual here, whatever the
                    // domain data holds; KPP and both organisation names are cleared.
                    aData.Set(PTaxpayerType, TaxPayerTypeEnum.Individual);
                    aData.Set(PInn, lPrivatePersonInfo.Inn);
                    aData.Set(PKpp, "");
                    aData.Set(PShortName, "");
                    aData.Set(PFullName, "");
                    aData.Set(PSnils, lPrivatePersonInfo.Snils);
                    aData.Set(PSurname, lPrivatePersonInfo.LastName);
                    aData.Set(PName, lPrivatePersonInfo.FirstName);
                    aData.Set(PPatronymic, lPrivatePersonInfo.PatrName);
                    // Gender is stored in the domain as a byte and converted with
                    // DbGenderToRecordGender, so 0 becomes Male, 1 Female and anything else None.
                    aData.Set(PGender, DbGenderToRecordGender(lPrivatePersonInfo.Gender));
                    aData.Set(PBirthDate, lPrivatePersonInfo.BirthDate);
                    aData.Set(PBirthPlace, lPrivatePersonInfo.BirthPlace);
                    aData.Set(PCitizenship, lPrivatePersonInfo.CitizenshipId.Denull());
                    aData.Set(PPassport, lPrivatePersonInfo.IdentityCardId.Denull());
                    aData.Set(PHomeAddress, lPrivatePersonInfo.HomeAddressId.Denull());
                    aData.Set(PHomePhone, lPrivatePersonInfo.HomePhone);
                    aData.Set(PWorkPhone, lPrivatePersonInfo.WorkPhone);
                    aData.Set(PForeignAddress, lPrivatePersonInfo.ForeignAddress);
                    aData.Set(PEmail, lPrivatePersonInfo.Email);

                    // Without a taxpayer ID the person is treated as a plain individual and the
                    // self-employed fields (OGRN, fund numbers, classifier codes) stay unset.
                    if (lPrivatePersonInfo.TaxPayerId != null)
                    {
                        // A second DataPortal call; the registration numbers for the fund accounts
                        // and the classifier codes come from this edit object, not from the
                        // private person info.
                        SelfEmployedTaxPayerEdit lSelfEmployedTaxpayerEdit = DataPortal.Fetch<SelfEmployedTaxPayerEdit>(lPrivatePersonInfo.TaxPayerId.Value);
                        if (lSelfEmployedTaxpayerEdit != null)
                        {
                            aData.Set(POgrn, lSelfEmployedTaxpayerEdit.Ogrnip);
                            aData.Set(PPfrNumber, lSelfEmployedTaxpayerEdit.PfrRegnum);
                            aData.Set(PPfrNumberForSelf, lSelfEmployedTaxpayerEdit.PfrRegnumSelf);
                            aData.Set(PFssNumber, lSelfEmployedTaxpayerEdit.FssRegnum);
                            aData.Set(PFssNumberForSelf, lSelfEmployedTaxpayerEdit.FssRegnumSelf);
                            aData.Set(POkfsCode, lSelfEmployedTaxpayerEdit.OkfsCode);
                            aData.Set(POkfsNane, lSelfEmployedTaxpayerEdit.OkfsName);
                            aData.Set(POkopfCode, lSelfEmployedTaxpayerEdit.OkopfCode);
                            aData.Set(POkopfName, lSelfEmployedTaxpayerEdit.OkopfName);
                            aData.Set(POkpo, lSelfEmployedTaxpayerEdit.Okpo);
                            aData.Set(POkvedCode, lSelfEmployedTaxpayerEdit.OkvedCode);
                            aData.Set(POkvedName, lSelfEmployedTaxpayerEdit.OkvedName);
                            aData.Set(PBookRegNumber, lSelfEmployedTaxpayerEdit.BookRegNumber);
                            aData.Set(PBookOrderNumber, lSelfEmployedTaxpayerEdit.BookOrderNumber);
                        }
                    }
                    break;
            }
        }
        #endregion

        #region Вспомогательные методы

        /// <summary> Преобрахзовать значение пола, сохраненное в БД, в значение RecordBase.Gender </summary>
        /// <param name="aValue"></param>
        /// <returns></returns>
        public static BioGender DbGenderToRecordGender(byte aValue)
        {
            // Maps the stored byte to the record's gender enum: 0 to Male, 1 to Female, every
            // other value, e.g. 2 or 255, to None.
            switch (aValue)
            {
                case 0:
                    return BioGender.Male;
                case 1:
                    return BioGender.Female;
                default:
                    return BioGender.None;
            }
        }

        /// <summary> Преобрахзовать значение RecordBase.Gender в значение пола, для хранения в БД </summary>
        /// <param name="aValue"></param>
        /// <returns></returns>
        public static byte RecordGenderToDbGender(BioGender aValue)
        {
            // Reverse of DbGenderToRecordGender for Male (0) and Female (1); every other value,
            // None included, is returned as 0.
            switch (aValue)
            {
                case BioGender.Male:
                    return 0;
                case BioGender.Female:
                    return 1;
                default:
                    return 0;
            }
        }

        /// <summary> ИНН/КПП </summary>
        /// <returns></returns>
        public string InnKpp()
        {
            // Uses "/" as the delimiter, e.g. INN 1234 and KPP 5678 give "1234/5678".
            return InnKpp("/");
        }
        /// <summary> ИНН/КПП </summary>
        /// <returns></returns>
        public string InnKpp(string aDelimiter)
        {
            // The result depends on Nature and on which of the two values are non-empty as judged
            // by Stuff.IsNullOrEmpty; only the legal branch ever uses the delimiter.
            switch (Nature)
            {
                case PersonNature.LegalPerson:
                    // Both present: INN, delimiter, KPP. With delimiter " / ", INN 1234 and KPP
                    // 5678 give "1234 / 5678".
                    if (!Stuff.IsNullOrEmpty(Inn) && !Stuff.IsNullOrEmpty(Kpp))
                    {
                        return Inn + aDelimiter + Kpp;
                    }
                    if (!Stuff.IsNullOrEmpty(Inn))
                    {
                        return Inn;
                    }
                    // KPP without INN still yields text, with "???" in the INN place, e.g.
                    // "???/5678".
                    if (!Stuff.IsNullOrEmpty(Kpp))
                    {
                        //Надо что-то писать! ИНН должен быть всегда! (для безработных он равен при вводе 888888888888)
                        return "???" + aDelimiter + Kpp;
                    }
                    return "";

                case PersonNature.PrivatePerson:
                    // For an individual the INN is returned as stored, with no KPP and no
                    // empty-check.
                    return Inn;

                default:
                    return "";
            }
        }

        /// <summary>
        /// How the INN/KPP text is added to a caption: None adds nothing, Simple adds it as is,
        /// InBrackets wraps it in square brackets.
        /// </summary>
        public enum CaptionInn { None, Simple, InBrackets}

        /// <summary>
        /// Alt is the same value as Long and ShortName the same as Short, so each pair is
        /// interchangeable in Caption; Middle has its own value.
        /// </summary>
        public enum CaptionType { Short, Middle, Long, Alt = Long, ShortName = Short }

        /// <summary>
        /// Default caption: Middle length with the INN/KPP in brackets, e.g. "[1234/5678]" placed
        /// with a space before the name by Stuff.Combine.
        /// </summary>
        public string Caption()
        {
            return Caption(CaptionType.Middle, CaptionInn.InBrackets);
        }
        public string Caption(bool aWithInn)
        {
            // true maps to bracketed INN/KPP and false to no INN at all; Simple is reachable only
            // through the three-argument overload.
            return Caption(CaptionType.Middle, aWithInn ? CaptionInn.InBrackets : CaptionInn.None);
        }

        /// <summary>
        /// Builds the name part from Nature and aType, then an optional INN/KPP part, and joins
        /// them with a space through Stuff.Combine. Unknown nature returns "" before any INN work.
        /// </summary>
        public string Caption(CaptionType aType, CaptionInn aWithInn)
        {
            string lCaption = "";
            string lShort;
            string lFull;

            switch (Nature)
            {
                case PersonNature.LegalPerson:
                    lShort = ShortName;
                    lFull = FullName;

                    // Each empty name is filled from the other, so a legal entity with only a full
                    // name still gets a caption for Short and Middle.
                    if (Stuff.IsNullOrEmpty(lShort) && !Stuff.IsNullOrEmpty(lFull))
                    {
                        lShort = lFull;
                    }
                    else if (Stuff.IsNullOrEmpty(lFull) && !Stuff.IsNullOrEmpty(lShort))
                    {
                        lFull = lShort;
                    }

                    // Only Long selects the full name; Short and Middle both give the short one
                    // for legal entities.
                    lCaption = (aType == CaptionType.Long) ? lFull : lShort;
                    break;

                case PersonNature.PrivatePerson:
                    // For individuals only Short uses Stuff.FamIO; Middle and Long both use
                    // Stuff.Fio, the same helpers as the FamIO and Fio methods below.
                    lCaption =
                        (aType == CaptionType.Short) ? Stuff.FamIO(Surname, Name, Patronymic) : Stuff.Fio(Surname, Name, Patronymic);
                    break;

                default:
                    return "";
            }

            string lInn = "";
            // CaptionInn.None leaves lInn empty, and the brackets are added only when InnKpp
            // returned non-empty text, so no "[]" appears.
            switch (aWithInn)
            {
                case CaptionInn.Simple:
                    lInn = InnKpp();
                    break;
                case CaptionInn.InBrackets:
                    lInn = InnKpp();
                    if (!Stuff.IsNullOrEmpty(lInn))
                    {
                        lInn = "[" + lInn + "]";
                    }
                    break;
            }

            return Stuff.Combine(lInn, " ", lCaption);
        }

        /// <summary> Полное наименование, а если его нет — краткое </summary>
        /// <returns></returns>
        public string FullOrShortName()
        {
            // Relies on Stuff.NotNullOrEmpty; the short name is returned as stored, even when it
            // is also empty.
            if (Stuff.NotNullOrEmpty(FullName))
            { // Если есть полное, то это полное
                return FullName;
            }
            return ShortName;
        }

        /// <summary> Краткое наименование, а если его нет — полное </summary>
        /// <returns></returns>
        public string ShortOrFullName()
        {
            // Mirror of FullOrShortName with the two names swapped.
            if (Stuff.NotNullOrEmpty(ShortName))
            { // Если есть короткое, то это короткое
                return ShortName;
            }
            return FullName;
        }

        /// <summary>
        /// Returns text only for individuals; legal entities and branches get an empty string even
        /// if name fields hold values.
        /// </summary>
        public string Fio()
        {
            if (Nature == PersonNature.PrivatePerson)
            {
                return Stuff.Fio(Surname, Name, Patronymic);
            }
            return "";
        }

        /// <summary>
        /// Same rule as Fio, but formatted through Stuff.FamIO.
        /// </summary>
        public string FamIO()
        {
            if (Nature == PersonNature.PrivatePerson)
            {
                return Stuff.FamIO(Surname, Name, Patronymic);
            }
            return "";
        }

        /// <summary> Определяет является ли данный субъект филиалом </summary>
        /// <returns></returns>
        public bool IsBranch()
        {
            // True when the parent organisation sub-record has a non-empty ID. Fetch fills that ID
            // only from a legal person's ParentOfficeSubjectId; the SubjType property is not
            // consulted.
            return !ParentOrg.ID.IsEmpty();
        }

        /// <summary> Возвращает условного руководителя </summary>
        /// <returns></returns>
        public Signer GetFormalBoss()
        {
            // Looks up an employee through SpecialEmployeeCriteria keyed on this record's
            // SubjectID, so SubjectID must already have been set by Fetch for a meaningful result.
            EmployeeInfo lEmployeeInfo = DataPortal.Fetch<EmployeeInfo>(new SpecialEmployeeCriteria(SubjectID, true, string.Empty));

            // A missing employee or one with an empty Id yields null; otherwise the signer is
            // loaded as an employee-origin signer by that employee's Id.
            if (lEmployeeInfo != null && !Stuff.IsEmpty(lEmployeeInfo.Id))
            {
                return RecordBase<Signer, TSignerID>.LoadRecord(new TSignerID(EnSignerOrigin.EmployeeSigner, lEmployeeInfo.Id));
            }

            return null;
        }
        #endregion
    }
}
