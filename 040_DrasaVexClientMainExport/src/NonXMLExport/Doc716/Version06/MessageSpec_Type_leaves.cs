/*
 * Leaf elements of the message header; each only inherits TextOnlyStringer, and MessageSpec_Type
 * fills each with one value read from Data.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version06 {
	public class SendingCompanyIN:TextOnlyStringer { }
	public class TransmittingCountry : TextOnlyStringer { }
	public class ReceivingCountry : TextOnlyStringer { }
	public class MessageType : TextOnlyStringer { }
	public class Warning : TextOnlyStringer { }
	public class MessageRefId : TextOnlyStringer { }
	public class MessageTypeIndic : TextOnlyStringer { }
	public class ReportingPeriod : TextOnlyStringer { }
	public class Timestamp : TextOnlyStringer { }
}
