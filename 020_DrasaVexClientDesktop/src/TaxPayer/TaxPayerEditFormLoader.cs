/*
 * Loads a taxpayer for editing by its type and shows it in a modal TaxPayerEditForm. Each listed
 * TaxPayerTypeEnum value maps to the GetTaxPayerEdit loader of its own edit class. Any unlisted
 * value throws before anything is shown. The load time is measured and logged through NLog. The
 * method returns true only when the dialog closes with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using JetBrains.Annotations;
using NLog;
using DrasaVex.Domain.BankTaxPayer.Edit;
using DrasaVex.Domain.BudgetTaxPayer.Edit;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.ForeignOrgRepTaxPayer.Edit;
using DrasaVex.Domain.InsuranceTaxPayer.Edit;
using DrasaVex.Domain.NongovPfTaxPayer.Edit;
using DrasaVex.Domain.OsnoTaxPayer.Edit;
using DrasaVex.Domain.SelfEmployedTaxPayer.Edit;
using DrasaVex.Domain.UsnoTaxPayer.Edit;
using System.Diagnostics;

namespace DrasaVex.Client.Desktop.TaxPayer
{
    /// <summary>Загрузчик формы редактирования налогоплательщика.</summary>
    public static class TaxPayerEditFormLoader
    {
        /// <summary>Отображает форму редактирования налогоплательщика.</summary>
        /// <param name="taxPayerId">Идентификтор редактируемого налогоплательщика.</param>
        /// <param name="taxPayerType">Тип создаваемого налогоплательщика.</param>
        /// <param name="isReadOnly">Флаг, указывающий, что форма открыта только для просмотра данных.</param>
        /// <returns>true, если пользователь осуществил сохранение и закрытие формы</returns>
        [PublicAPI]
        public static bool ShowEditForm(Guid taxPayerId, TaxPayerTypeEnum taxPayerType, bool isReadOnly)
        {
            // Starting from null means a loader that returns null falls through to false without
            // opening a form.
            Domain.Interfaces.ITaxPayer taxPayer = null;
            var stopwatch = new Stopwatch();
            stopwatch.Start();
            switch (taxPayerType)
            {
                case TaxPayerTypeEnum.Osno:
                    taxPayer = OsnoTaxPayerEdit.GetTaxPayerEdit(taxPayerId);
                    break;
                case TaxPayerTypeEnum.Credit:
                    taxPayer = BankTaxPayerEdit.GetTaxPayerEdit(taxPayerId);
                    break;
                case TaxPayerTypeEnum.Insurance:
                    taxPayer = InsuranceTaxPayerEdit.GetTaxPayerEdit(taxPayerId);
                    break;
                case TaxPayerTypeEnum.Budget:
                    taxPayer = BudgetTaxPayerEdit.GetTaxPayerEdit(taxPayerId);
                    break;
                case TaxPayerTypeEnum.ForeignOrgRep:
                    taxPayer = ForeignOrgRepTaxPayerEdit.GetTaxPayerEdit(taxPayerId);
                    break;
                case TaxPayerTypeEnum.Usno:
                    taxPayer = UsnoTaxPayerEdit.GetTaxPayerEdit(taxPayerId);
                    break;
                case TaxPayerTypeEnum.NongovPf:
                    taxPayer = NongovPfTaxPayerEdit.GetTaxPayerEdit(taxPayerId);
                    break;
                case TaxPayerTypeEnum.Individual:
                    taxPayer = SelfEmployedTaxPayerEdit.GetTaxPayerEdit(taxPayerId);
                    break;
                default:
                    // The parameter name, the offending value and a null message are passed, so
                    // the exception reports which type was unsupported.
                    throw new ArgumentOutOfRangeException("taxPayerType", taxPayerType, null);
            }
            // The stopwatch covers only the switch, so the logged time is the data load alone and
            // excludes building and showing the form.
            stopwatch.Stop();
            NLog.LogManager.GetCurrentClassLogger().Info(" Выборка из БД всего "+stopwatch.Elapsed);
            if (taxPayer != null)
            {
                // This logs the wall-clock start of form construction, so it can be compared with
                // the earlier load timing.
                NLog.LogManager.GetCurrentClassLogger().Info(" Начало формирвания формы " + DateTime.Now);
                var form = new TaxPayerEditForm(taxPayer, isReadOnly);
                // ShowDialog blocks until the form closes. Cancel or any result other than OK
                // returns false.
                return form.ShowDialog() == DialogResult.OK;
            }
            return false;
        }
    }
}
