/*
 * Read-only source of a person's surname, name, patronymic, INN and SNILS strings.
 */
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.SDCore
{
	internal interface ISDPersonFioSource
	{
		string PersonSurname { get; }
		string PersonName { get; }
		string PersonPatronymic { get; }
		string PersonInn { get; }
		string PersonSnils { get; }
	}
}
