/*
 * Turns typed field values into an in-memory byte stream and hashes that stream, giving a
 * fingerprint of a record's contents. Each value goes through Mark, which writes a marker byte
 * first. Nested records and lists are bracketed by Dive and Undive, and lists end with a count, so
 * the same values at different nesting levels write different bytes. Objects implementing
 * IFieldsHasheable feed their own fields back through Add. The bytes build up across calls until
 * GetHashStringAndReset hashes them and empties the stream, so calls for two records must not
 * interleave on one instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace DrasaVex.CoreLib.Crypto
{
	/// <summary>
	/// Collects field values (each with a null/value mark, nested records between Dive and
	/// Undive) and gives the hash of what was collected as a hex string.
	/// </summary>
	public class FieldsHasher
	{
		/// <summary>
		/// These are the marker bytes written before values. cNull and cValue separate a missing
		/// value from a present one, and the others bracket nesting or come before a list count.
		/// Changing any of them changes every hash produced.
		/// </summary>
		private const byte cNull = 0, cValue = 1, cDive = 2, cUndive = 3, cCounter = 4;
		private readonly HashAlgorithm fAlgorithm;
		private readonly MemoryStream fStream = new MemoryStream();
		private readonly BinaryWriter fWriter;
		private int fDepth;

		public FieldsHasher(HashAlgorithm aAlgorithm)
		{
			fAlgorithm = aAlgorithm ?? throw new ArgumentNullException(nameof(aAlgorithm));
			// BinaryWriter writes each string as UTF-8 with a length prefix, so "ab" then "c" and
			// "a" then "bc" write different bytes.
			fWriter = new BinaryWriter(fStream, Encoding.UTF8);
		}

		public static FieldsHasher CreateSha512() { return new FieldsHasher(SHA512.Create()); }

		/// <summary>Nesting level of the record being added (Dive count less Undive count).</summary>
		public int Depth { get { return fDepth; } }

		public void Dive() { fWriter.Write(cDive); fDepth++; }
		/// <summary>
		/// Depth never goes below zero, but the Undive marker is written anyway.
		/// </summary>
		public void Undive() { fWriter.Write(cUndive); if (fDepth > 0) fDepth--; }
		public void AddNullReference() { fWriter.Write(cNull); }
		public void AddCounter(int aCount) { fWriter.Write(cCounter); fWriter.Write(aCount); }

		public void Add(string aValue) { if (Mark(aValue != null)) fWriter.Write(aValue); }
		/// <summary>
		/// The explicit length keeps adjacent arrays apart, as the length prefix does for strings.
		/// </summary>
		public void Add(byte[] aValue) { if (Mark(aValue != null)) { fWriter.Write(aValue.Length); fWriter.Write(aValue); } }
		public void Add(bool aValue) { Mark(true); fWriter.Write(aValue); }
		public void Add(char aValue) { Mark(true); fWriter.Write(aValue); }
		public void Add(byte aValue) { Mark(true); fWriter.Write(aValue); }
		public void Add(sbyte aValue) { Mark(true); fWriter.Write(aValue); }
		public void Add(short aValue) { Mark(true); fWriter.Write(aValue); }
		public void Add(ushort aValue) { Mark(true); fWriter.Write(aValue); }
		public void Add(int aValue) { Mark(true); fWriter.Write(aValue); }
		public void Add(uint aValue) { Mark(true); fWriter.Write(aValue); }
		public void Add(long aValue) { Mark(true); fWriter.Write(aValue); }
		public void Add(ulong aValue) { Mark(true); fWriter.Write(aValue); }
		public void Add(float aValue) { Mark(true); fWriter.Write(aValue); }
		public void Add(double aValue) { Mark(true); fWriter.Write(aValue); }
		/// <summary>Equal numbers hash equally whatever their scale (1.5 and 1.50).</summary>
		public void Add(decimal aValue) { Mark(true); fWriter.Write(aValue / 1.0000000000000000000000000000m); }
		/// <summary>
		/// Only Ticks is hashed, so two DateTimes that differ only in Kind hash the same.
		/// </summary>
		public void Add(DateTime aValue) { Mark(true); fWriter.Write(aValue.Ticks); }
		public void Add(Guid aValue) { Mark(true); fWriter.Write(aValue.ToByteArray()); }

		public void Add(bool? aValue) { if (Mark(aValue.HasValue)) fWriter.Write(aValue.Value); }
		public void Add(char? aValue) { if (Mark(aValue.HasValue)) fWriter.Write(aValue.Value); }
		public void Add(byte? aValue) { if (Mark(aValue.HasValue)) fWriter.Write(aValue.Value); }
		public void Add(sbyte? aValue) { if (Mark(aValue.HasValue)) fWriter.Write(aValue.Value); }
		public void Add(short? aValue) { if (Mark(aValue.HasValue)) fWriter.Write(aValue.Value); }
		public void Add(ushort? aValue) { if (Mark(aValue.HasValue)) fWriter.Write(aValue.Value); }
		public void Add(int? aValue) { if (Mark(aValue.HasValue)) fWriter.Write(aValue.Value); }
		public void Add(uint? aValue) { if (Mark(aValue.HasValue)) fWriter.Write(aValue.Value); }
		public void Add(long? aValue) { if (Mark(aValue.HasValue)) fWriter.Write(aValue.Value); }
		public void Add(ulong? aValue) { if (Mark(aValue.HasValue)) fWriter.Write(aValue.Value); }
		public void Add(float? aValue) { if (Mark(aValue.HasValue)) fWriter.Write(aValue.Value); }
		public void Add(double? aValue) { if (Mark(aValue.HasValue)) fWriter.Write(aValue.Value); }
		/// <summary>
		/// AddNullReference writes the same cNull byte as Mark(false), so a null decimal hashes
		/// like any other null.
		/// </summary>
		public void Add(decimal? aValue) { if (aValue.HasValue) Add(aValue.Value); else AddNullReference(); }
		public void Add(DateTime? aValue) { if (Mark(aValue.HasValue)) fWriter.Write(aValue.Value.Ticks); }
		public void Add(Guid? aValue) { if (Mark(aValue.HasValue)) fWriter.Write(aValue.Value.ToByteArray()); }

		/// <summary>
		/// The value is widened to long and written through Add(long), so an enum hashes exactly as
		/// Add((long)value) would, whatever its underlying type.
		/// </summary>
		public void AddEnum<T>(T aValue) where T : struct, Enum { Add(Convert.ToInt64(aValue)); }
		public void AddEnum<T>(T? aValue) where T : struct, Enum
		{
			if (aValue.HasValue) AddEnum(aValue.Value); else AddNullReference();
		}

		/// <summary>A nested record: its fields go between Dive and Undive.</summary>
		public void Add(IFieldsHasheable aItem)
		{
			// A null record writes one cNull byte and no Dive or Undive.
			if (aItem == null) { AddNullReference(); return; }
			Dive();
			aItem.AddToHasher(this);
			Undive();
		}

		/// <summary>A list of records: each one nested, then the count.</summary>
		public void Add<T>(IEnumerable<T> aItems) where T : IFieldsHasheable
		{
			if (aItems == null) { AddNullReference(); return; }
			Dive();
			int lCount = 0;
			// Each item goes through Add(IFieldsHasheable), so it gets its own brackets, and a
			// null item writes cNull. For example, [A, B] writes Dive, Dive A Undive, Dive B
			// Undive, Counter 2, Undive, which differs from two separate single-item lists.
			foreach (T lItem in aItems) { Add(lItem); lCount++; }
			AddCounter(lCount);
			Undive();
		}

		/// <summary>Hash of everything added since the last reset, as upper-case hex; then starts anew.</summary>
		public string GetHashStringAndReset()
		{
			fWriter.Flush();
			// Flush pushes out anything the writer still holds. GetBuffer returns the underlying
			// array, which can be longer than the data, so only the first Length bytes are hashed.
			byte[] lHash = fAlgorithm.ComputeHash(fStream.GetBuffer(), 0, (int)fStream.Length);
			// Truncating the stream reuses it. Depth goes back to zero even if Dive and Undive
			// calls were unbalanced.
			fStream.SetLength(0);
			fDepth = 0;
			var lSb = new StringBuilder(lHash.Length * 2);
			// Each byte gives two upper-case hex digits, so a 64-byte SHA-512 hash becomes 128
			// characters.
			foreach (byte b in lHash) lSb.Append(b.ToString("X2"));
			return lSb.ToString();
		}

		/// <summary>
		/// Writes the marker and returns the flag, so callers write the value only when it is
		/// present.
		/// </summary>
		private bool Mark(bool aHasValue) { fWriter.Write(aHasValue ? cValue : cNull); return aHasValue; }
	}
}
