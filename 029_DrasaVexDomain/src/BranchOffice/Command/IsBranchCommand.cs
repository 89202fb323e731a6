using System;
using System.Security;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.BranchOffice.Command
{
	/// <summary>
	/// Команда определения филиала
	/// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.BranchOffice.Command.IsBranchCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class IsBranchCommand : CommandBase<IsBranchCommand>
    {
		/// <summary>Гетер и сетер свойства <see cref="PropertyInfo{Guid}"/>. Идентификатор налогоплательщика.</summary>
		public static readonly PropertyInfo<Guid> TaxPayerIdProperty = RegisterProperty<Guid>(c => c.TaxPayerId);
		/// <summary>Гетер и сетер свойства <see cref="PropertyInfo{Boolean}"/>. Результат выполнения.</summary>
		public static readonly PropertyInfo<bool> ResultProperty = RegisterProperty<bool>(p => p.Result);

		/// <summary>
		/// Проверка возможности выполнения команды.
		/// </summary>
		/// <returns>true - команда может быть выполнена. false - команда не может быть выполнена.</returns>
		public static bool CanExecuteCommand()
		{
			return true;
		}

		/// <summary>Выполнение команды</summary>
		/// <param name="taxPayerId">Идентификатор налогоплательщика.</param>
		/// <returns>Результат выполнения команды.</returns>
        public static bool Execute(Guid taxPayerId)
        {
            //Проверка на возможность выполнения команды
            if (!CanExecuteCommand())
                throw new SecurityException("Not authorized to execute command");

			// The data portal replaces this instance, so Result is read only after the
			// reassignment below.
			IsBranchCommand Command = new IsBranchCommand(taxPayerId);
			Command.BeforeServer();
			// Reassignment is required because the result travels back on a new instance returned
			// from the server.
			Command = DataPortal.Execute(Command);
			// Runs on the returned instance, after the server side has finished.
			Command.AfterServer();
			return Command.Result;
        }

		/// <summary>
		/// Only Execute creates the command, so TaxPayerId is fixed at construction. It has no
		/// public setter.
		/// </summary>
		private IsBranchCommand(Guid taxPayerId)
		{
			// LoadProperty stores the value without authorization or rule checks, because the
			// property is read-only.
			this.LoadProperty(TaxPayerIdProperty, taxPayerId);
		}
		/// <summary>
		/// Идентификатор налогоплательщика
		/// </summary>
		public Guid TaxPayerId
		{
			get { return ReadProperty(TaxPayerIdProperty); }
		}

		/// <summary>
		/// Результат выполнения.
		/// </summary>
		public bool Result
		{
			get { return ReadProperty(ResultProperty); }
			set { LoadProperty(ResultProperty, value); }
		}

		/// <summary>
		/// Действия до выполнения на сервере.
		/// </summary>
		private void BeforeServer()
		{
		}

		/// <summary>
		/// Действия после выполнения на сервере.
		/// </summary>
		private void AfterServer()
		{
		}

		/// <summary>Выполнение команды на сервере.</summary>
		protected override void DataPortal_Execute()
		{
			Result = true;
		}
	}
}
