/*
 * Buffers the rows of sections 3 and 4 in a database table whose columns are all strings, named
 * Col01, Col02 and so on, and reads them back as string arrays. The constructor recreates the
 * table from the nested descriptor. dataAllRows prepares its select command once and reuses it on
 * later calls.
 */
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Exchange.Excel.Templates.KND1151053_2023;
using DrasaVex.CoreDb.Descriptor;
using DrasaVex.CoreDb.Wrappers;

namespace DrasaVex.Client.Exchange.Excel.Templates.KND1151056_2025
{

    /// <summary>
    /// Буфер для разделов 3 и 4.
    /// </summary>
    class Part34SqlBuffer : ReportPartSqlBuffer
    {
        public Part34SqlBuffer(int maxColNo, string tableName, string fileName = null)
            : base(maxColNo, tableName, fileName)
        {
            this.recreateTables(new TableDescriptorPart34(this.maxColNo, tableName));
        }

        public IEnumerable<string[]> dataAllRows()
        {
            // The command is created and prepared only on the first enumeration; later calls run
            // the same prepared command.
            if (null == this.arq)
            {
                string bufSelectSql = this.partDescriptor.selectSQL();
                this.arq = this.CreateSqlCommand(bufSelectSql);
                this.arq.clearParams();
                this.arq.prepare();
            }

            using (sqlReader rdr = this.arq.execQuery())
            {
                while (rdr.Read())
                {
                    // Each row is an array of maxColNo slots that start as null.
                    string[] row = Enumerable.Repeat((string)null, this.maxColNo).ToArray();

                    var vals = rdr.GetValues();

                    int j = 0;
                    foreach(var v in vals)
                    {
                        // A null value leaves its slot null; other values are stored as strings by
                        // position.
                        if (null != v)
                        {
                            row[j] = vals[j].ToString();
                        }
                        j++;
                    }

                    // Rows are yielded lazily, so the reader stays open until enumeration ends or
                    // the enumerator is disposed.
                    yield return row;
                }
            }
        }

        public class TableDescriptorPart34 : tableDescriptor
        {
            private readonly int maxColNo;

            public TableDescriptorPart34(int maxColNo34, string tableName)
                : base(tableName)
            {
                this.maxColNo = maxColNo34;
                assignFieldDescriptors();
            }

            private void assignFieldDescriptors()
            {
                // The break comes after the add, so at least Col01 is always created. For example,
                // maxColNo 3 gives Col01, Col02 and Col03.
                for (int i = 1; ; i++)
                {
                    this.addFieldDescriptor($"Col{i:00}", System.Data.DbType.String);
                    if (i >= this.maxColNo) break;
                }
            }

            /// <summary>
            /// Only the first two columns, Col01 and Col02, are indexed.
            /// </summary>
            public override IEnumerable<string> indexedColumns { get { return this.fieldNames.Take(2); } }

            public override string selectSQL()
            {
                return base.selectSQL();
            }

        }
    }
}
