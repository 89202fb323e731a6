/*
 * Builds a fixed, read-only list of payer types in memory. The factory sends a branch flag through
 * the CSLA data portal, and the locally run fetch fills the list with one of two hard-coded sets
 * of enum values and Russian display names. No data store is read. Callers get a different set of
 * types and names depending on whether they ask for a branch or a parent organisation.
 */
using System;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.TaxPayerType.Info;

namespace DrasaVex.Domain.TaxPayerType.Info
{
    /// <summary>
    /// Cписок TaxPayerTypeInfo
    /// </summary>
    [Serializable]
    public class TaxPayerTypeInfoList : Csla.ReadOnlyListBase<TaxPayerTypeInfoList, TaxPayerTypeInfo>
    {
        #region Factory Methods

        /// <summary>
        /// Получение списка
        /// </summary>
        public static TaxPayerTypeInfoList GetReadOnlyList(bool isBranch)
        {
            // The constructor is private, so callers obtain lists only through this factory, which
            // reaches DataPortal_Fetch with the same flag.
            return Csla.DataPortal.Fetch<TaxPayerTypeInfoList>(isBranch);
        }

        /// <summary>
        /// Внутренний конструктор ( необходимы для фабричного метода )
        /// </summary>
        private TaxPayerTypeInfoList()
        {
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Заполнение списка
        /// </summary>
        [Csla.RunLocal]
        private void DataPortal_Fetch(bool isBranch)
        {
            // Change events are paused and the read-only lock lifted only while items are added.
            // Both are restored at the end, so consumers see one finished list instead of a
            // notification per item.
            this.RaiseListChangedEvents = false;
            IsReadOnly = false;
            // The branch set has six types rather than eight, because Usno and Individual appear
            // only in the non-branch set. The same enum values in the branch set carry names
            // reworded for a separate subdivision.
            if (!isBranch)
            {
                this.Add(new TaxPayerTypeInfo(TaxPayerTypeEnum.Osno, "Организация, применяющая ОСНО"));
                this.Add(new TaxPayerTypeInfo(TaxPayerTypeEnum.Credit, "Кредитная организация"));
                this.Add(new TaxPayerTypeInfo(TaxPayerTypeEnum.Insurance, "Страховая организация"));
                this.Add(new TaxPayerTypeInfo(TaxPayerTypeEnum.Budget, "Бюджетная организация"));
                this.Add(new TaxPayerTypeInfo(TaxPayerTypeEnum.ForeignOrgRep, "Представительство иностранной организации"));
                this.Add(new TaxPayerTypeInfo(TaxPayerTypeEnum.Usno, "Организация, применяющая УСНО"));
                this.Add(new TaxPayerTypeInfo(TaxPayerTypeEnum.NongovPf, "Негосударственный пенсионный фонд"));
                this.Add(new TaxPayerTypeInfo(TaxPayerTypeEnum.Individual, "Индивидуальный предприниматель"));
            }
            else
            {
                this.Add(new TaxPayerTypeInfo(TaxPayerTypeEnum.Osno, "Обособленное подразделение, применяющее ОСНО"));
                this.Add(new TaxPayerTypeInfo(TaxPayerTypeEnum.Credit, "ОП кредитной организации"));
                this.Add(new TaxPayerTypeInfo(TaxPayerTypeEnum.Insurance, "ОП страховой организации"));
                this.Add(new TaxPayerTypeInfo(TaxPayerTypeEnum.Budget, "ОП бюджетной организации"));
                this.Add(new TaxPayerTypeInfo(TaxPayerTypeEnum.ForeignOrgRep, "ОП представительства иностранной организации"));
                this.Add(new TaxPayerTypeInfo(TaxPayerTypeEnum.NongovPf, "ОП негосударственного пенсионного фонда"));
            }
            // The list is locked again before events resume, so callers cannot change it after a
            // fetch.
            IsReadOnly = true;
            this.RaiseListChangedEvents = true;
        }

        #endregion
    }
}
