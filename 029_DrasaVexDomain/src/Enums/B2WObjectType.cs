/*
 * Object kinds carry the values 1 to 10, plus codes from 1000 up. Every other member is an alias
 * for one of these values, so aliases compare equal, and Enum.ToString may print any name that
 * shares a value.
 */
namespace DrasaVex.Domain.Enums
{
	public enum B2WObjectType
	{
		TaxPayer = 1, // Налогоплательщик
		Employe = 2, // Работник
		Executive = Employe,
		Envoy = 3, // Полномочный представитель
		Representative = Envoy,
		Warrant = 4, // Доверенность
		ReportStream = 5, // Отчётный поток
		NaturalPerson = 6, // Физическое лицо
		LegalPerson = 7, // Юридическое лицо
		Document = 8, // Отчетный документ
		B2NDocument = Document,
		B2NEmployee = Employe,
		B2NEnvoy = Envoy,
		B2NLegalPerson = LegalPerson,
		B2NPrivatePerson = NaturalPerson,
		B2NReportStream = ReportStream,
		B2NTaxPayer = TaxPayer,
		B2NWarrant = Warrant,
		Доверенности = Warrant,
		Должностные_лица = Employe,
		Налогоплательщики = TaxPayer,
		Отчетность = Document,
		Поток_документов = ReportStream,
		Представители = Envoy,
		Физические_лица = NaturalPerson,
		Юридические_лица = LegalPerson,
		/// <summary>
		/// Attachment (9) and OrganizationGNI (10) are the only new values on this line. The others
		/// are aliases.
		/// </summary>
		Employee = Employe, PrivatePerson = NaturalPerson, PrivatPerson = NaturalPerson, Attachment = 9, OrganizationGNI = 10,
		// names the desktop client (020) uses
		Заполнилобъявление2011 = 1000,
		/// <summary>
		/// These continue the block that starts at 1000. New codes have to stay clear of 1 to 10
		/// unless an alias is intended.
		/// </summary>
		Комплектдокументов = 1001,
		Окументссписколиц = 1002,
		Организацияпоабонентскомуобслуживанию = 1003,
		Плательщиик = 1004,
	}
}
