using System;
using System.Security;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.BranchOffice.Command
{
	/// <summary>
	/// Команда определения наличия в базе хотя бы одного филиала
	/// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.BranchOffice.Command.IsExistBranchCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class IsExistBranchCommand : CommandBase<IsExistBranchCommand>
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
        /// <param name="taxPayerId">Идентификатор головной организации.</param>
        public static bool Execute(Guid taxPayerId)
        {
            //Проверка на возможность выполнения команды
            if (!CanExecuteCommand())
                throw new SecurityException("Not authorized to execute command");

			// The parameter is described as the head organization's identifier, but it is stored
			// under TaxPayerId.
			IsExistBranchCommand Command = new IsExistBranchCommand(taxPayerId);
			Command.BeforeServer();
			// The data portal returns a different instance. Without the reassignment, Result would
			// keep its default of false.
			Command = DataPortal.Execute(Command);
			// Runs on the returned instance so that it sees the server's Result.
			Command.AfterServer();
			return Command.Result;
        }

		/// <summary>
		/// Private, so the only way to build the command is Execute with its permission check.
		/// </summary>
		private IsExistBranchCommand(Guid taxPayerId)
		{
			// Set once here. TaxPayerId has only a getter, so it cannot change after construction.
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
