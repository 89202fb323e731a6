using System;
using System.Security;
using Csla;
using Csla.Server;

using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.BranchOffice.Command
{
	/// <summary>
	/// Команда заполнения реквизитов филиала на основании реквизитов головной организации.
	/// </summary>
	[Serializable]
	[ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.BranchOffice.Command.InheritBranchFromHeadCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
	public class InheritBranchFromHeadCommand : CommandBase<InheritBranchFromHeadCommand>
	{
		/// <summary>Гетер и сетер свойства <see cref="PropertyInfo{String}"/>. КПП.</summary>
		public static readonly PropertyInfo<string> KppProperty = RegisterProperty<string>(c => c.Kpp);
		/// <summary>Гетер и сетер свойства <see cref="PropertyInfo{String}"/> Имя.</summary>
		public static readonly PropertyInfo<string> NameProperty = RegisterProperty<string>(c => c.Name);
		/// <summary>Гетер и сетер свойства <see cref="PropertyInfo{Guid}"/> Идентификатор налогоплательщика головной организации.</summary>
		public static readonly PropertyInfo<Guid> HeadTpIdProperty = RegisterProperty<Guid>(c => c.HeadTpId);
		/// <summary>Гетер и сетер свойства <see cref="PropertyInfo{TaxPayerTypeEnum}"/> Тип налогоплательщика.</summary>
		public static readonly PropertyInfo<TaxPayerTypeEnum> TpTypeProperty = RegisterProperty<TaxPayerTypeEnum>(c => c.TpType);
		/// <summary>Гетер и сетер свойства <see cref="PropertyInfo{Guid}"/> Идентификатор налогоплательщика филиала.</summary>
		public static readonly PropertyInfo<Guid> BranchTaxPayerIdProperty = RegisterProperty<Guid>(c => c.BranchTaxPayerId);
		/// <summary>Гетер и сетер свойства <see cref="PropertyInfo{String}"/> Код ОКТМО.</summary>
		public static readonly PropertyInfo<string> OktmoProperty = RegisterProperty<string>(c => c.Oktmo);

		/// <summary>Проверка возможности выполнения команды.</summary>
		/// <returns>true - команда может быть выполнена. false - команда не может быть выполнена.</returns>
		public static bool CanExecuteCommand()
		{
			return true;
		}

		/// <summary>Execute factory method; executes the
		/// <see cref="InheritBranchFromHeadCommand"/> command object.</summary>
		/// <param name="kpp"><see cref="Kpp"/></param>
		/// <param name="name"><see cref="Name"/>.</param>
		/// <param name="headTpId"><see cref="HeadTpId"/>.</param>
		/// <param name="tpType"><see cref="TpType"/>.</param>
		/// <param name="oktmo"><see cref="Oktmo"/>.</param>
		/// <returns>Команда заполнения реквизитов филиала на основании головной организации.</returns>
		public static InheritBranchFromHeadCommand Execute(string kpp, string name, Guid headTpId, TaxPayerTypeEnum tpType, string oktmo)
		{
            if (!CanExecuteCommand())
                throw new SecurityException("Нехватает полномочий для выполнения команды.");

			// Constructor is private so callers must go through Execute and its permission check.
			var command = new InheritBranchFromHeadCommand(kpp, name, headTpId, tpType, oktmo);
			// DataPortal.Execute returns the instance that came back from the server, not the one
			// passed in. Reassign it, or values the server filled in, such as BranchTaxPayerId,
			// stay unset.
			command = DataPortal.Execute(command);
			return command;
		}
		/// <summary>
		/// Loads every input except BranchTaxPayerId. That one is left at Guid.Empty until the
		/// server run fills it in.
		/// </summary>
		private InheritBranchFromHeadCommand(string kpp, string name, Guid headTpId, TaxPayerTypeEnum tpType, string oktmo)
		{
			// The setters use LoadProperty, so assigning here skips authorization and business
			// rules. That is why it works before the object reaches the server.
			Kpp = kpp;
			Name = name;
			HeadTpId = headTpId;
			TpType = tpType;
			Oktmo = oktmo;
		}

		/// <summary>КПП</summary>
		public string Kpp
		{
			get { return ReadProperty(KppProperty); }
			set { LoadProperty(KppProperty, value); }
		}

		/// <summary>Имя</summary>
		public string Name
		{
			get { return ReadProperty(NameProperty); }
			set { LoadProperty(NameProperty, value); }
		}

		/// <summary>Идентификатор налогоплательщика головной организации.</summary>
		public Guid HeadTpId
		{
			get { return ReadProperty(HeadTpIdProperty); }
			set { LoadProperty(HeadTpIdProperty, value); }
		}

		/// <summary>Тип налогоплательщика (филиал / головная организация).</summary>
		public TaxPayerTypeEnum TpType
		{
			get { return ReadProperty(TpTypeProperty); }
			set { LoadProperty(TpTypeProperty, value); }
		}

		/// <summary>Идентификатор налогоплательщика филиала.</summary>
		public Guid BranchTaxPayerId
		{
			// Read this from the command returned by Execute. The instance built on the client
			// never has it set.
			get { return ReadProperty(BranchTaxPayerIdProperty); }
			set { LoadProperty(BranchTaxPayerIdProperty, value); }
		}

		/// <summary>Код ОКТМО.</summary>
		public string Oktmo
		{
			get { return ReadProperty(OktmoProperty); }
			set { LoadProperty(OktmoProperty, value); }
		}
	}
}
