/*
 * Tries to build an xlDocument for every entry of DocInfoList, naming each file from its form name
 * and document number. Whenever that construction throws, it appends the document's Guid to
 * Test\guids.txt under the given folder.
 */
using System;
using System.Linq;
using System.IO;

using DrasaVex.Domain;
using DrasaVex.Domain.ForTests;
using DrasaVex.Domain.TestLists;


namespace DrasaVex.Client.Exchange.Excel
{
	public class xlDocumentTest
	{

		string dstFolder;

		string errorFileName = "Test\\guids.txt";

		public xlDocumentTest(string xlFolder)
		{
			dstFolder = xlFolder;
		}


		public void executeTest()
		{
			DocInfoList didL = DocInfoList.getDocInfoList();


			foreach (DocInfo di in didL)
			{
				try
				{
					string nm = xlDocument.createXLFullPath(dstFolder, xlDocument.createDocName(di.formName, di.docNum.ToString()));
					xlDocument xlDoc = new xlDocument(di.Id, nm, null);
				}
				catch
				{
					saveInvalidDocID(di.Id, Path.Combine(dstFolder, errorFileName));
				}
			}
		}



		public void saveInvalidDocID(Guid guid, string fileName)
		{
			FileInfo fileInfo = new FileInfo(fileName);
			// FileMode.Append creates the file when it is missing, and each call adds one Guid on
			// its own line. The Test folder must already exist.
			using (StreamWriter sw = new StreamWriter(new FileStream(fileInfo.FullName, FileMode.Append)))
			{
				sw.WriteLine(guid.ToString());
			}
		}
	}
}
