// Stand-in for dBASE.NET: reads a dBASE (.dbf) table, its fields and its records.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace dBASE.NET
{
    public class DbfField
    {
        public string Name { get; internal set; }
        public char Type { get; internal set; }
        public byte Length { get; internal set; }
        public byte Precision { get; internal set; }
    }

    public class DbfRecord
    {
        private readonly List<DbfField> _fields;

        internal DbfRecord(List<DbfField> fields, List<object> data) { _fields = fields; Data = data; }

        public List<object> Data { get; private set; }

        public object this[int index] { get { return Data[index]; } }

        public object this[string name]
        {
            get
            {
                var i = _fields.FindIndex(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
                if (i < 0) throw new ArgumentOutOfRangeException("name", "No field " + name);
                return Data[i];
            }
        }
    }

    public class Dbf
    {
        private readonly Encoding _encoding;

        public Dbf(Encoding encoding) { _encoding = encoding; }
        public Dbf() : this(Encoding.ASCII) { }

        public List<DbfField> Fields { get; } = new List<DbfField>();
        public List<DbfRecord> Records { get; } = new List<DbfRecord>();

        /// <summary>
        /// Opens only the table itself, while dBASE.NET's Read(path) also reads a memo (.dbt) file
        /// it finds beside the table. Here a memo field falls to the default case and keeps its raw
        /// text.
        /// </summary>
        public void Read(string path)
        {
            using (var stream = File.OpenRead(path)) Read(stream);
        }

        public void Read(Stream stream)
        {
            Fields.Clear();
            Records.Clear();
            var r = new BinaryReader(stream);
            var header = r.ReadBytes(32);
            int count = BitConverter.ToInt32(header, 4);
            int headerLength = BitConverter.ToInt16(header, 8);
            int recordLength = BitConverter.ToInt16(header, 10);
            // Field descriptors, 32 bytes each, end with 0x0D.
            for (int pos = 32; pos + 32 <= headerLength; pos += 32)
            {
                var d = r.ReadBytes(32);
                if (d.Length == 0 || d[0] == 0x0D) break;
                int n = Array.IndexOf(d, (byte)0, 0, 11);
                Fields.Add(new DbfField
                {
                    Name = Encoding.ASCII.GetString(d, 0, n < 0 ? 11 : n).Trim(),
                    Type = (char)d[11],
                    Length = d[16],
                    Precision = d[17],
                });
            }
            stream.Seek(headerLength, SeekOrigin.Begin);
            for (int i = 0; i < count; i++)
            {
                var rec = r.ReadBytes(recordLength);
                if (rec.Length < recordLength || rec[0] == 0x1A) break;
                if (rec[0] == (byte)'*') continue; // deleted
                var data = new List<object>(Fields.Count);
                int offset = 1;
                foreach (var f in Fields)
                {
                    data.Add(Parse(f, _encoding.GetString(rec, offset, f.Length)));
                    offset += f.Length;
                }
                Records.Add(new DbfRecord(Fields, data));
            }
        }

        private static object Parse(DbfField field, string raw)
        {
            var s = raw.Trim();
            switch (char.ToUpperInvariant(field.Type))
            {
                case 'N':
                case 'F':
                    decimal d;
                    return decimal.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (object)d : null;
                case 'D':
                    DateTime t;
                    return DateTime.TryParseExact(s, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out t) ? (object)t : null;
                case 'L':
                    if (s.Length == 0 || s == "?") return null;
                    return "TtYy".IndexOf(s[0]) >= 0;
                default:
                    return raw.TrimEnd(' ', '\0');
            }
        }
    }
}
