/*
 * Holds the state for exchanging one Excel sheet: the document and table identifiers, the sheet,
 * mode flags and callbacks, plus a parser that is created lazily.
 */
using System;
using DrasaVex.Client.Exchange.DataManager.DocManager;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using System.Runtime.InteropServices;

namespace DrasaVex.Client.Exchange.Excel
{
	public class SheetNfo
	{
		/// <summary>
		/// The callback type for Msg; it receives an xlMessage and returns an int.
		/// </summary>
		public delegate int Message(xlMessage msg);
		private xlSheetParser _parser;
		public xlSheetParser parcer
		{
			get
			{
				// Built on the first read and given this object, so later reads return the same
				// parser.
				if (null == _parser)
				{
					_parser = new xlSheetParser(this);
				}
				return _parser;
			}
		}
		public infoXlSheet infoSheet;
		public DocMan docMan;
		public Main.ViewModel.Interfaces.IB2Control part;
		public Guid docID;
		public string sheetName;
		public SheetNfo.Message Msg;
		public bool isNative = false;
		public bool SAX = false;
		public bool bigDataExtendedFormat = false;
		public string dbName;
		public string tableNo;
		public Func<string, int, infoXlSheet> onNewLargeSheet;
	}
}
