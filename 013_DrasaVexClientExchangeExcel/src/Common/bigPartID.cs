/*
 * Holds the six parts of a key that identifies a data part and converts it to and from a text
 * form. That form starts with '#' and separates formNo, partCode, keyTemplate, dataType,
 * formatVersion and sheetNo with ';'. ToString writes all six in that order, so parsing its output
 * gives back the same values as long as no text field contains ';'.
 */
using System;

using RENBERIO.SysLib;
using DrasaVex.Domain.BigData;
using DrasaVex.Domain;
using DrasaVex.Domain.BigData.RowCell;

namespace DrasaVex.Client.Exchange.Excel.Common
{
	public class bigPartID
	{
		public string formNo { get; set; }
		public string partCode	{ get; set; }
		public string keyTemplate { get; set; }
		public int dataType { get; set; }
		public int formatVersion { get; set; }
		public int sheetNo { get; set; }

		public bigPartID(string formNo, string keyTemplate, string partCode, int dataType, int sheetNo, int formatVersion)
		{
			this.formNo = formNo;
			this.keyTemplate = keyTemplate;
			this.partCode = partCode;
			this.dataType = dataType;
			this.formatVersion = formatVersion;
			this.sheetNo = sheetNo;
		}

        public bigPartID(string str)
		{
			this.formNo = string.Empty;
			this.keyTemplate = string.Empty;
			this.partCode = string.Empty;
			this.sheetNo = 0;
			// -1 marks the numeric fields as unset, so keyValid fails unless parsing supplies
			// them.
			this.dataType = -1;
			this.formatVersion = -1;
			parseStr(str);
		}

		/// <summary>
		/// sheetNo is not part of this check.
		/// </summary>
		public bool keyValid { get { return dataType > -1 && formatVersion > -1 && !String.IsNullOrEmpty(formNo) && !String.IsNullOrEmpty(partCode) && !String.IsNullOrEmpty(keyTemplate); } }

        private void parseStr(string str)
		{
			// Fields are read in order and parsing stops where they run out; for example
			// "#F1;P2;K" sets the three text fields and leaves dataType at -1, so keyValid is
			// false. A numeric field that does not parse keeps its default, and fields past the
			// sixth are ignored.
			if (String.IsNullOrEmpty(str) || !str.StartsWith("#")) return;
			var fields = str.Substring(1).Split(';');
			var fieldCount = fields.Length;
			if(0 == fieldCount) return;
			formNo = fields[0];
			if(1 == fieldCount) return;
			partCode = fields[1];
			if (2 == fieldCount) return;
			keyTemplate =fields[2];
			if(3 == fieldCount) return;
			int tmp;
			if (Int32.TryParse(fields[3], out tmp))
			{
				dataType = tmp;
			}
			if(4 == fieldCount) return;
			if (Int32.TryParse(fields[4], out tmp))
			{
				formatVersion = tmp;
			}
			if(5 == fieldCount) return;
			if (Int32.TryParse(fields[5], out tmp))
			{
				sheetNo = tmp;
			}
		}

        public override string ToString()
		{
			return String.Format("#{0};{1};{2};{3};{4};{5}", formNo, partCode, keyTemplate, dataType, formatVersion, sheetNo);
		}

	}
}
