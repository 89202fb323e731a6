/*
 * Writes the fields of one SZV-M subdocument as flat attributes on the current node. The "type"
 * attribute tells the two record layouts apart.
 */
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib.Xml;
using SzvM2016 = DrasaVex.Client.Main.Pfr.Concrete.SzvM.SzvM_2016;
using SzvM2023 = DrasaVex.Client.Main.Pfr.Concrete.SzvM.SzvM_2023;

namespace DrasaVex.Client.Main.Pfr.Export.SzvM
{
	internal static class Raw_SzvM
	{
		public static void RawExportSubDoc_SzvM_2023(XmlFormer aXml, ISDRootRecord aRecord)
		{
			// The record must be the 2023 type; a mismatched record makes the cast yield null.
			SzvM2023.RootRec lRec = aRecord as SzvM2023.RootRec;
			aXml.AddAttributeN("type", "szv-m-2023");
			aXml.AddAttributeN("Surname", lRec.Surname);
			aXml.AddAttributeN("Name", lRec.Name);
			aXml.AddAttributeN("Patronymic", lRec.Patronymic);
			aXml.AddAttributeN("PfrNumber", lRec.Snils);
			aXml.AddAttributeN("Inn", lRec.Inn);
			// Written as "1" or "0", so the attribute is present for every record.
			aXml.AddAttributeN("IsCancelling", lRec.IsCancelling ? "1" : "0");
			// Cast to nullable decimal to select the decimal overload of AddAttributeN.
			aXml.AddAttributeN("Income", (decimal?)lRec.Income);
		}

		/// <summary>
		/// The 2016 layout has no cancelling flag or income, so only the name, SNILS and INN are
		/// written.
		/// </summary>
		public static void RawExportSubDoc_SzvM_2016(XmlFormer aXml, ISDRootRecord aRecord)
		{
			SzvM2016.RootRec lRec = aRecord as SzvM2016.RootRec;
			aXml.AddAttributeN("type", "szv-m");
			aXml.AddAttributeN("Surname", lRec.Surname);
			aXml.AddAttributeN("Name", lRec.Name);
			aXml.AddAttributeN("Patronymic", lRec.Patronymic);
			aXml.AddAttributeN("PfrNumber", lRec.Snils);
			aXml.AddAttributeN("Inn", lRec.Inn);
		}
	}
}
