/*
 * Reads the start of an XML exchange file forward-only to pull out its format identifiers. It
 * keeps the current element path as a backslash-joined string, adding a name on each start tag and
 * removing it on the matching end tag. A root Файл or Доверенность supplies IdFile, VersForm and
 * TagFirst, and Файл\Документ or Файл\Доверенность supplies KND. A root ЭДПФР supplies TagFirst
 * and NameSpace. Reading stops at the first match that sets a stop flag, and fields that were not
 * found keep their earlier values.
 */
namespace DrasaVex.Client.PrintDoc.Visual
{
    using System;
    using System.Xml;
    
    public class SAXContentHandler
    {
        const String cMessageBoxTitle = "ПРИМЕР СОФТ: DrasaVex.Client.PrintDoc.Visual.SAXContentHandler: ";
    
        public String IdFile;
        public String VersForm;
        public String KND;
        public String TagFirst;
    	public String NameSpace;
    
        // для учета местоположения обрабатываемого узла XML-файла
        private String fCurrentNodePath;

        /// <summary>
        /// Example: for Файл with a Документ child, the path \Файл sets IdFile, VersForm and
        /// TagFirst "Файл", then \Файл\Документ sets KND and reading ends.
        /// </summary>
        public void RunParsing(String aFileName)
        {
            XmlTextReader xmlReader = null;
            Boolean breakOut = false;
    
            try
            {
                xmlReader = new XmlTextReader(aFileName);
                xmlReader.WhitespaceHandling = WhitespaceHandling.None;
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched.
                xmlReader.XmlResolver = null;
    
                // The path is reset per call, so one handler can parse several files in turn.
                fCurrentNodePath = "";

                /*
                Здесь аналог метода xmlSAXContentHandler_startElement из
                Exchange.VisualClient.SAXContentHandler.Class.
                Читаем самое начало, содержащие идентификатор формата. 
                Обходим все теги, пока не выйдем ха предел документа, 
                выходим из цикла по условию.
                 */
                while (xmlReader.Read())
                {
                    switch (xmlReader.NodeType)
                    {
                        case XmlNodeType.Element:
                            fCurrentNodePath += "\\" + xmlReader.Name;
    
                            if (fCurrentNodePath == "\\Файл" || fCurrentNodePath == "\\Доверенность")
                            {
                                IdFile = xmlReader.GetAttribute("ИдФайл");
                                VersForm = xmlReader.GetAttribute("ВерсФорм");
								//10.12.2019
                                TagFirst = fCurrentNodePath.Substring(1);
                            }
                            else if (fCurrentNodePath == "\\ЭДПФР")
                            {
                                TagFirst = fCurrentNodePath.Substring(1);
                                NameSpace = xmlReader.NamespaceURI;
                                // ЭДПФР files carry no ИдФайл or КНД here, so the root element
                                // alone is enough and reading stops.
                                breakOut = true;
                            }
                            else if(fCurrentNodePath == "\\Файл\\Документ" || fCurrentNodePath == "\\Файл\\Доверенность")
                            {
                                KND = xmlReader.GetAttribute("КНД");
                                breakOut = true;
                            }
							//end 10.12.2019

                            if (xmlReader.IsEmptyElement)
                            {
                                fCurrentNodePath = fCurrentNodePath.Substring(0, fCurrentNodePath.Length - xmlReader.Name.Length - 1);
                            }
                            break;
    
                        case XmlNodeType.EndElement:
                            Int32 i;
                            // The length includes one for the backslash separator; the path is
                            // trimmed only when it really ends with this name, so an unmatched end
                            // tag leaves it unchanged.
                            i = xmlReader.Name.Length + 1;
                            if (fCurrentNodePath.Substring(fCurrentNodePath.Length - i) == "\\" + xmlReader.Name)
                            {
                                fCurrentNodePath = fCurrentNodePath.Substring(0, fCurrentNodePath.Length - i);
                            }
                            break;
                    }
    
                    // Checked after the switch, so a self-closing match still trims its path
                    // before the loop exits.
                    if (breakOut)
                    {
                        break;
                    }
                }
            }
            finally
            {
                // The finally block closes the reader whether parsing ends early, reaches the end
                // or throws; exceptions still reach the caller.
                if (xmlReader != null)
                {
                    xmlReader.Close();
                }
            }
            xmlReader = null;
                
        }
    }
}
