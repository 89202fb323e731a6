/*
 * Keeps report rows of part 33 in a SQL table of string columns Col01, Col02 and onward, and reads
 * one row back by its first two columns. The nested descriptor defines the columns and the keyed
 * SELECT. dataRow prepares that SELECT once and reuses it for every lookup.
 */
namespace DrasaVex.Client.Exchange.Excel.Templates.KND1151053_2023
{
	using DrasaVex.CoreDb.Wrappers;
	using DrasaVex.CoreDb.Descriptor;
	using Microsoft.Practices.ObjectBuilder2;
	using System.Linq;
	using System.Collections.Generic;
	using System;
	using System.Data;

	public class part33SqlBuffer : ReportPartSqlBuffer
	{
		#region TableDescriptorPart33
		public class TableDescriptorPart33 : tableDescriptor
		{
			private readonly int maxColNo;

			public TableDescriptorPart33(int maxColNo33, string tableName) : base(tableName)
			{
				this.maxColNo = maxColNo33;
				assignFieldDescriptors();
			}

			private void assignFieldDescriptors()
			{
				for (int i = 1; i <= maxColNo; i++)
				{
					// With "00" formatting, i = 3 gives "Col03" and i = 12 gives "Col12"; numbers
					// from 100 up get three digits.
					addFieldDescriptor("Col" + i.ToString("00"), DbType.String);
				}
			}

			public override IEnumerable<string> indexedColumns
			{
				get
				{
					// The first two fields form the lookup key that selectSQL binds and dataRow
					// fills with unicNo and serial.
					return fieldNames.Take(2);
				}
			}

			public override string selectSQL()
			{
				var bindIndexedColumns = string.Join(" AND ", indexedColumns.Select(ic => ic + " = " + asParamName(ic)));
				// LIMIT 1 returns a single row even when several rows share the key.
				return base.selectSQL() + string.Format(@" WHERE {0}  LIMIT 1 ", bindIndexedColumns);
			}
		}
		#endregion

		public part33SqlBuffer(int maxColNo, string tableName, string fileName = null) : base(maxColNo, tableName, fileName)
		{
			recreateTables(new TableDescriptorPart33(this.maxColNo, tableName));
		}

		sqlCommand cmdSelect;

		public string[] dataRow(uint firstColumnNo, string unicNo, string serial)
		{
			// The command is built on the first call only; later calls reuse the prepared command.
			if (null == cmdSelect)
			{
				var strSQL = partDescriptor.selectSQL();
				cmdSelect = this.CreateSqlCommand(strSQL);
				cmdSelect.clearParams();
				partDescriptor.fieldDescriptors.Where(fd => partDescriptor.indexedColumns.Contains(fd.Name))
					.ForEach(fd => cmdSelect.addParameter(
						tableDescriptor.asParamName(fd.Name),
						fd.Type
					));
				cmdSelect.prepare();
			}
			String[] ret = null;
			var firstCol = (int)firstColumnNo;
			using (var r = cmdSelect.execQuery(unicNo, serial))
			{
				if (r.Read())
				{
					// With maxColNo 10 and firstColumnNo 2, the array holds 8 values read from
					// ordinals 2 to 9. A firstColumnNo above maxColNo makes the count negative,
					// and Repeat throws.
					ret = Enumerable.Repeat<string>(null, maxColNo - firstCol).ToArray();
					var vv = r.GetValues();
					for (int i = firstCol; i < maxColNo; i++)
					{
						ret[i - firstCol] = vv[i] == null ? null : vv[i].ToString();
					}
				}
			}
			// A key with no matching row returns an empty array, never null.
			return ret ?? new string[0];
		}
	}
}
