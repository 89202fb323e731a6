using System;

namespace DrasaVex.Domain.Interfaces
{
    /// <summary>
    /// Для реализации парных сущностей TaxPayerEdit и TaxPayerInfo
    /// </summary>
    public interface ILegalPersonTaxPayer
    {
        /// <summary>
        /// Возвращает юрлицо
        /// </summary>
        DrasaVex.Domain.LegalPerson.Edit.LegalPersonEdit GetLegalPerson();
        /// <summary>
        /// Идентификатор плательщика
        /// </summary>
        Guid Id { get; }
    }
}
