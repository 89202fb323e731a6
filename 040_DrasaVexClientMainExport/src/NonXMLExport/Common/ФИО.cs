/*
 * Builds a ФИО from the sender or signatory name fields of ExportData. When Data is null, each
 * factory returns an empty ФИО from the parameterless constructor without calling setФИО.
 */
using DrasaVex.Client.Main.Common.Records;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Common {
	public class ФИО: ФИОТип{
		public ФИО(string Фамилия, string Имя, string Отчество): base(Фамилия, Имя, Отчество) {}

		public ФИО():base(){} 

		public static ФИО отправительФИО(ExportData Data){
			ФИО фио = new ФИО();
			if(Data != null)
				фио.setФИО(Data.отправительФамимлия, Data.отправительИмя, Data.отправительОтчество);
			return фио;
		}

		public static ФИО подписантФИО(ExportData Data){
			ФИО фио = new ФИО();
			if(Data != null)
				фио.setФИО(Data.ПодписантФамилия, Data.ПодписантИмя, Data.ПодписантОтчество);
			return фио;
		}
	}
}
