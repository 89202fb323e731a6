using System;
using System.Xml;
using Microsoft.VisualBasic;

namespace DrasaVex.Client.PrintDoc.PrnServices
{
	/// <summary> Печать документов с помощью Диадок API, diadoc-api.kontur.ru 
	/// </summary> <remarks> .RunParsing проводит разбор xml-файла с присвоением IdFile VersForm KND Func 
	/// </remarks>
	public class SAXContentHandler
	{
		public string IdFile;
		public string VersForm;
		public string KND;
		public string Func;

		private string fCurrentNodePath;

		/// <summary>
		/// Fills IdFile and VersForm from the root "Файл" element, and KND and Func from its child
		/// "Документ". Reading stops at "Документ", so the rest of the file is never parsed.
		/// Attributes that are missing stay null.
		/// </summary>
		public void RunParsing(string aFileName)
		{
			XmlTextReader aXmlTextReader = null;
			bool isFindIndexAttribute;
			const string cFile_1 = @"\Файл";
			const string cFile_2 = @"\Файл\Документ";

			try
			{
				aXmlTextReader = new XmlTextReader(aFileName);
				// With no resolver, external DTDs and entities are not fetched.
				aXmlTextReader.XmlResolver = null;
				aXmlTextReader.WhitespaceHandling = WhitespaceHandling.None;

				isFindIndexAttribute = false;

				fCurrentNodePath = "";

				while (aXmlTextReader.Read())
				{
					switch (aXmlTextReader.NodeType)
					{
						case XmlNodeType.Element:
							// The path holds the open element names joined by backslashes, for
							// example \Файл\Документ. Comparing full paths keeps a "Документ"
							// nested at another depth from matching.
							fCurrentNodePath = fCurrentNodePath + @"\" + aXmlTextReader.Name;
							if (fCurrentNodePath == cFile_1) // конкретные имена полей для своего алфавита
							{
								IdFile = aXmlTextReader.GetAttribute("ИдФайл");
								VersForm = aXmlTextReader.GetAttribute("ВерсФорм");
							}
							else if (fCurrentNodePath == cFile_2) // конкретные имена полей для своего алфавита
							{
								KND = aXmlTextReader.GetAttribute("КНД");
								Func = aXmlTextReader.GetAttribute("Функция");
								isFindIndexAttribute = true;
							}
							if (aXmlTextReader.IsEmptyElement)
							{
								// для пустого элемента EndElement не приходит, поэтому сразу убираем его из пути
								fCurrentNodePath = Strings.Left(fCurrentNodePath, fCurrentNodePath.Length - aXmlTextReader.Name.Length - 1);
							}

							break;
						case XmlNodeType.EndElement:
							int aLen = aXmlTextReader.Name.Length + 1;
							// An element is removed only when it ends the path, which keeps the
							// path consistent with the open elements.
							if (Strings.Right(fCurrentNodePath, aLen) == @"\" + aXmlTextReader.Name)
							{
								fCurrentNodePath = Strings.Left(fCurrentNodePath, fCurrentNodePath.Length - aLen);
							}
							break;
					} // switch

					if (isFindIndexAttribute)
					{
						break;
					}
				} // while 
			}
			finally
			{
				if (aXmlTextReader != null)
				{
					aXmlTextReader.Close();
					aXmlTextReader = null;
				}
			}
		} // RunParsing

	} // class SAXContentHandler 
	
} // namespace DrasaVex.Client.PrintDoc.PrnServices
