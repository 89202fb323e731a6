/*
 * Declares settable properties holding a person's name parts, reporting year and month, correction
 * type, number, three extra strings, SNILS, INN, birth date and passport type, series and number.
 */
using System;

namespace DrasaVex.Domain.Interfaces
{
    /// <summary>
    /// Интерфейс ФПД, расширенного экспресс-полями для быстрого доступа
    /// </summary>
    public interface IPfrSubDocExpressFields
    {
        string Surname { get; set; }
        string Name { get; set; }
        string Patronymic { get; set; }
        int RepYear { get; set; }
        int RepMonth { get; set; }
        int CorrType { get; set; }
        /// <summary>
        /// Nullable, so an absent number differs from 0.
        /// </summary>
        int? Num { get; set; }
        string ExData1 { get; set; }
        string ExData2 { get; set; }
        string ExData3 { get; set; }
        string Snils { get; set; }
        string Inn { get; set; }
        DateTime? BirthDate { get; set; }
        int? PaspType { get; set; }
        string PaspSeries { get; set; }
        string PaspNumber { get; set; }
    }
}
