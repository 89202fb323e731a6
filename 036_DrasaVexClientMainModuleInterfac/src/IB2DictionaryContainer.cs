/*
 * Declares a per-report store of dictionaries, registered from an XElement or a template string
 * under a report id. They are queried by dictionary key and code: for existence, for a value from
 * an optional column, for several values from a delimited code list, or for the key of a value.
 * They are removed per report.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace DrasaVex.Client.Main.Module.Interface
{
	public interface IB2DictionaryContainer
	{
		void Registers(XElement doc, string reportId);
		void Registers(string template, string reportId);                       
		bool IfExistDict(string key, string reportId);
		bool IfExistsCode(string key, string reportId, string code);
		string GetValue(string key, string reportId, string code, int numCol = -1);
		string GetValues(string key, string reportId, string codes, string delim = ";");
		string GetKeyValue(string key, string reportId, string val);
		void RemoveDictionary(string reportId);
		void GetKeys(string reportId, string code2, out string keyCol, out string nameCol);
		bool IsExistrRefReportId(string reportId);        
		bool GetDictionary(string reportId, string keyRef, out string key, out string val, 
						out List<string> row, string currVal = null, string cell = null);
		List<string[]> GetListRef(int templateNum, string refN);
		
	}
}
