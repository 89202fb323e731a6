/*
 * Mutable data carrier of public fields; nothing here sets defaults or checks values.
 */
namespace DrasaVex.Client.Main.Controller.Calculate.Dynamic {
	
	public class B2DynamicLog {
		public string ReportId;
		public int Oper;
		public int Type;
		public string KeySheet;
		public int NumSheet;
		public string KeyRow;
		public int NumRow;
		public int NumOrder;
	}
}
