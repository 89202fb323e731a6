namespace DrasaVex.Domain.Interfaces
{
    /// <summary>
    /// Для реализации парных сущностей TaxPayerEdit и TaxPayerInfo
    /// </summary>
    public interface IPrivatePersonTaxPayer
    {
        /// <summary>
        /// Возвращает физлицо
        /// </summary>
        DrasaVex.Domain.PrivatePerson.Edit.PrivatePersonEdit GetPrivatePerson();
    }
}
