/*
 * Gives the Селектор_ЮЛ_ФЛ base the attribute names under which KPP and INN are written, in three
 * contexts. For the organisation's own details the INN name depends on isFL, while suppliers and
 * producer/importers use fixed П-codes. ОтветЛицо builds the head and chief-accountant elements
 * from the name fields of Data, and adds them as sub-elements when it is initialised.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco {

	public class Реквизиты_ЮЛ_ФЛ: Селектор_ЮЛ_ФЛ {

		protected override string attribKPP
		{
			get { return  "КППЮЛ"; }
		}

		protected override string attribINN
		{
			// isFL switches only the INN attribute name, between ИННФЛ and ИННЮЛ. The KPP name is
			// the same for both.
			get { return isFL ? "ИННФЛ" : "ИННЮЛ"; }
		}
	}

	public class Поставщики_ЮЛ_ФЛ: Селектор_ЮЛ_ФЛ {

		protected override string attribKPP
		{
			get { return  "П000000000010"; }
		}

		protected override string attribINN
		{
			get { return "П000000000009"; }
		}
	}

	public class ПроизводителиИмпортеры_ЮЛ_ФЛ: Селектор_ЮЛ_ФЛ {

		protected override string attribKPP
		{
			get { return  "П000000000006"; }
		}

		protected override string attribINN
		{
			get { return "П000000000005"; }
		}
	}

	public class Руководитель: ТипОтветственноеЛицо {}
	public class Главбух: ТипОтветственноеЛицо {}

	public  class ОтветЛицо: alcoNoXMLStringer {
		private Руководитель руководитель;
		private Главбух главбух;

		public Руководитель Руководитель
		{
			get
			{
				// The object is built and filled on the first read only. Later reads return the
				// same instance, so changes to Data after that point are not picked up.
				if (руководитель == null) {
					руководитель = factory<Руководитель>(ref руководитель, Data);
					руководитель.Фамилия = Data.РуководительФамилия;
					руководитель.Имя = Data.РуководительИмя;
					руководитель.Отчество = Data.РуководительОтчество;
				}
				return руководитель; }
		}

		public Главбух Главбух
		{
			get
			{
				if (главбух == null) {
					главбух = factory<Главбух>(ref главбух, Data);
					главбух.Фамилия = Data.ГлавбухФамилия;
					главбух.Имя = Data.ГлавбухИмя;
					главбух.Отчество = Data.ГлавбухОтчество;
				}
				return главбух; }
		}

		/// <summary>
		/// The two getters run here, after base.initThis, so both people are built from Data at
		/// this moment. Руководитель is added before Главбух.
		/// </summary>
		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);
			addSubElement(Руководитель);
			addSubElement(Главбух);
		}
	}
}
