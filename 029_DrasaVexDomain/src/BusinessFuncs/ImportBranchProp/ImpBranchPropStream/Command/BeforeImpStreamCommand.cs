/*
 * Runs a server-side preparation step for a taxpayer's property import and hands back an
 * ImpBranchPropStreamEditList in Result. Execute builds the command around the head taxpayer id,
 * calls BeforeServer on the client, sends the command through the data portal to the factory named
 * in the attribute, then calls AfterServer on the object that came back.
 */
using Csla;
using DrasaVex.Domain.BusinessFuncs.ImportBranchProp.ImpBranchPropStream.Edit;
using System;

namespace DrasaVex.Domain.BusinessFuncs.ImportBranchProp.ImpBranchPropStream.Command
{
    /// <summary>
    /// CSLA-объект подготовки к импорту реестров свойств
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.BusinessFuncs.ImportBranchProp.ImpBranchPropStream.Command.BeforeImpStreamCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class BeforeImpStreamCommand : CommandBase<BeforeImpStreamCommand>
    {
        public static readonly PropertyInfo<ImpBranchPropStreamEditList> ResultProperty = RegisterProperty<ImpBranchPropStreamEditList>(p => p.Result);

        /// <summary>
        /// Результат обработки - реестр свойств для визуализации на форме
        /// </summary>
        public ImpBranchPropStreamEditList Result
        {
            // ReadProperty and LoadProperty bypass authorization checks, rules and change
            // notification, so assigning Result or TaxPayerId never fails for access reasons.
            get { return ReadProperty(ResultProperty); }
            set { LoadProperty(ResultProperty, value); }
        }

        public static readonly PropertyInfo<Guid> TaxPayerIdProperty = RegisterProperty<Guid>(c => c.TaxPayerId);

        /// <summary>
        /// TaxPayer.TaxPayerId
        /// </summary>
        public Guid TaxPayerId
        {
            get { return ReadProperty(TaxPayerIdProperty); }
            set { LoadProperty(TaxPayerIdProperty, value); }
        }
 
        public static bool CanExecuteCommand()
        {
            return true;
        }

        public static BeforeImpStreamCommand Execute(Guid headTaxPayerId)
        {
            if (!CanExecuteCommand())
            {
                throw new System.Security.SecurityException(string.Format("Недостаточно полномочий для выполнения команды {0}", typeof(BeforeImpStreamCommand).Name));
            }
            BeforeImpStreamCommand cmd = new BeforeImpStreamCommand(headTaxPayerId);
            cmd.BeforeServer();
            // The data portal returns the command carrying the server side's results, which may be
            // a different instance from the one sent, so cmd is reassigned before AfterServer and
            // the return.
            cmd = Csla.DataPortal.Execute(cmd);
            cmd.AfterServer();
            return cmd;
        }

        /// <summary>
        /// Callers outside the class get a command through Execute, which passes the head taxpayer
        /// id in here before the portal call.
        /// </summary>
        private BeforeImpStreamCommand(Guid headTaxPayerId)
        {
            TaxPayerId = headTaxPayerId;
        }

        private void BeforeServer()
        {
        }

        private void AfterServer()
        {
        }
    }
}
