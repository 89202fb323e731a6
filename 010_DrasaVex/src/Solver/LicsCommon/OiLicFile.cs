using System;
using System.Collections.Generic;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using System.Xml.Linq;

namespace DrasaVex.Solver.LicsCommon
{
	////////////////////////////////////////////////////////////////////////////////////////////////////
	///	<summary>	A license file.
	///			Установленный формат версии 2.03.	</summary>
	////////////////////////////////////////////////////////////////////////////////////////////////////
	class OiLicFile {

		////////////////////////////////////////////////////////////////////////////////////////////////////
		///	<summary>	Saves the specified licenses TO file, in the OiWin client-format. </summary>
		///
		///	<param name="aFileName">  	Name of the file. </param>
		///	<param name="aLics">	  	The licenses. </param>
		////////////////////////////////////////////////////////////////////////////////////////////////////
		public static void SaveToFile(string aFileName, IReadOnlyCollection<License> aLics) {
			// The writer is disposed by the using block even if a license throws while writing, so
			// a failed save still releases the file.
			using (XmlFormer xf =XmlFormer.CreateForFileWriting(aFileName)) {
				xf.StartXml();
				xf.OpenNode("OILicenses");
				// The loader accepts any 2.* version, so a minor bump here stays readable by
				// existing readers; a major change makes them reject the file.
				xf.AddAttribute("version", "2.03");
				string issuer =Stuff.Combine(Environment.MachineName, "/", Environment.UserName);
				xf.AddAttribute("issuer", issuer);
				// Round-trip "o" format keeps the local offset, so the issue time is unambiguous
				// when the file is read elsewhere.
				xf.AddAttribute("issue_time", DateTime.Now.ToString("o"));
				//
				xf.OpenNode("Product");
				// Must match the id the loader filters on; a different id makes the saved file
				// load as having no usable product section.
				xf.AddAttribute("id", "B2Next");
				//
				foreach (License lic in aLics)
					lic.WriteToXmlFormer(xf);
				//
				xf.CloseNode();	//Product
				xf.CloseNode();	//OILicenses
				xf.EndXml();
			}
		}

		////////////////////////////////////////////////////////////////////////////////////////////////////
		///	<summary>	Loads the specified file specific for the client OiWin. </summary>
		///
		///	<param name="aFileName">	 	The name of the file. </param>
		///	<param name="rErrorMessage">	[out] The error message. </param>
		///
		///	<returns>	Null if it fails; Otherwise, an array of licences from the specified OiLic file. </returns>
		////////////////////////////////////////////////////////////////////////////////////////////////////
		public static List<License> LoadFromFile(string aFileName, out string rErrorMessage) {
			rErrorMessage =null;
			//
			List<License> result =new List<License>();
			// Filled only by the version parse below; only major is checked afterwards.
			int major =0, minor =0;
			//
			XDocument xdoc =XmlTools.OpenXDocument(aFileName, ref rErrorMessage);
			if (xdoc==null)
				return null;
			//
			if (xdoc.Root.Name.LocalName!="OILicenses") {
				rErrorMessage ="Неверный формат файла лицензий: Ожидается корневой узел OILicenses.";
				return null;
			}
			if (!XmlTools.TryVersionAttribute(xdoc.Root, "version", ref major, ref minor, false)) {
				rErrorMessage ="Неверный формат файла лицензий: Отсутствует или неверно указана версия формата.";
				return null;
			}
			// Any minor is accepted, so 2.03 and 2.99 both pass while 1.x and 3.x are rejected.
			if (major!=2) {
				rErrorMessage ="Неверный формат файла лицензий: Ожидается версия формата = 2.*.";
				return null;
			}
			//
			bool productFound =false;
			// Several Product sections may exist; licenses from every section with the matching id
			// are merged into one list.
			foreach (XElement xProd in xdoc.Root.Elements("Product")) {
				//Выбираем из файла только те лицензии, которые продукта "B2Next"
				if (XmlTools.StringAttribute(xProd, "id")!="B2Next")
					continue;
				// Set even when the section holds no License elements, so a matching empty section
				// yields an empty list rather than an error.
				productFound =true;
				foreach (XElement xLic in xProd.Elements("License")) {
					// One unreadable license rejects the whole file; the message comes from the
					// license reader through the out parameter.
					License lic =License.ReadFromXNode(xLic, out rErrorMessage);
					if (lic==null)
						return null;
					result.Add(lic);
				}
			}
			//
			if (!productFound) {
				// Reached when no Product section has the expected id, including when the root has
				// no Product sections at all.
				rErrorMessage ="Файл не содержит раздела с лицензиями, подходящими для данной программы.";
				return null;
			}
			return result;
		}
	}
}
