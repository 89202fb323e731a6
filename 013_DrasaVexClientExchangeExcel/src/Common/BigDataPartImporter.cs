/*
 * Collects cell values as B2BGLinearStruct records in an in-memory list and passes them to
 * docManager under bigPartCode, either to save them or to clear earlier data stored for that code.
 * Subclasses supply column descriptors through initColDescriptors, fill the list with addBigData
 * and then call saveBigData. The three TimeSpan fields are only reset here; nothing in this class
 * adds to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DrasaVex.Domain;
using DrasaVex.Domain.BigData;
using DrasaVex.Domain.BigData.RowCell;
using Excel = DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Packaging;

namespace DrasaVex.Client.Exchange.Excel.Common
{
	public abstract class BigDataPartImporter : TemplateImporter
	{
		protected List<B2BGLinearStruct> bigData;
		protected virtual int bigPartID { get; set; }
		protected virtual string bigPartCode { get; set; }
		protected abstract ColRefDBType[] initColDescriptors();
		private ColRefDBType[] _part;
		protected ColRefDBType[] Part { get { return _part; } }
        private string currUnicNo;

		protected System.TimeSpan tsRead, tsParse, tsWrite;

		protected BigDataPartImporter(SpreadsheetDocument xlDoc) : base(xlDoc) {
			bigData = new List<B2BGLinearStruct>();
			// initColDescriptors is virtual and is called from this constructor, so a subclass
			// override runs before the subclass's own constructor body and cannot rely on fields
			// that body sets.
			_part = initColDescriptors();
		}
		
		protected BigDataPartImporter(SpreadsheetDocument xlDoc, ExcelRepParams Rp) : base(xlDoc, Rp) {
			bigData = new List<B2BGLinearStruct>();
			_part = initColDescriptors();
		}

		protected void ClearBigDataParts()
		{
			docManager.ClearBigDataParts(new [] { bigPartCode });
		}

		protected void saveBigData()
		{
			// An empty list produces no call to docManager at all.
			if(bigData.Any())
			{
				docManager.saveBigDataPart(bigPartCode, bigData);
			}
		}

	    protected void addBigData(string value, int colNo, int rowNo, int childRowNo = 0, int childColNo = 0) 
		{
			addBigData(newLinearStruct(value, colNo, rowNo, childRowNo, childColNo));
		}

		protected void addBigData(B2BGLinearStruct ls)
		{
			// Null records are dropped silently, so the list never holds null.
			if (null == ls) return;
			bigData.Add(ls);
		}

		protected B2BGLinearStruct newLinearStruct(string value, int colNo, int rowNo, int childRowNo = 0, int childColNo = 0)
		{
			return new B2BGLinearStruct()
			{
				childRowNum = childRowNo,
				childColNum = childColNo,
				cellValue = value,
				rowNum = rowNo,
				colNum = colNo
			};
		}

		protected void cleanTimeSpan()
		{
			tsRead = TimeSpan.Zero;
			tsParse = TimeSpan.Zero;
			tsWrite = TimeSpan.Zero;
		}


		protected void assignPart(ColRefDBType[] crts)
		{
			_part = crts;
		}

	}
}
