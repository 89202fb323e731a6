/*
 * Downloads the documents of a docflow or draft through ke_command and fills the shared docs array
 * and docs_kol_vo with their decoded text. Both fetch methods first read a JSON listing from
 * ke_answer. Then, for each document, they set ke_content_id and call ke_save_content, which pulls
 * the content in one-million-byte ranges into ke_content_blob through Combine. The docflow path
 * also decrypts, unpacks zip or gzip archives through temp files and fetches up to two signatures,
 * while the draft path can append a check protocol built from a task's errors. State travels
 * through static fields, so each command's inputs must be set before ke_command runs, and its
 * ke_answer must be read before the next call.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;

namespace DrasaVex.Client.Desktop
{
	public static partial class KELite
	{
		/// <summary>
		/// Returns false when the command fails, no documents are listed, a temp directory cannot
		/// be created or a download fails. sfr switches to gzip unpacking and UTF-8 reading, and
		/// limits flag to the protocol-check type.
		/// </summary>
		public static bool get_docflow_contents(bool sfr = false)
		{
			if (!KELite.ke_command("get_docflow", false, false))
				return false;
			KELite.ke_doc ke_docVar = new KELite.ke_doc();
			byte[] numArray = new byte[0];
			KELite.docs_kol_vo = 0;
			// The first pass only counts array entries so docs can be sized exactly; the second
			// pass re-walks the same array from its start.
			if (KELite.json_start_array(KELite.ke_answer, "documents", true))
			{
				do
				{
					++KELite.docs_kol_vo;
				}
				while (KELite.json_next_array("type", true));
			}
			if (KELite.docs_kol_vo == 0)
			{
				KELite.ke_error = "Не найдено ни одного документа.";
				return false;
			}
			KELite.docs = new KELite.ke_doc[KELite.docs_kol_vo];
			KELite.json_start_array(KELite.ke_answer, "documents", true);
			int index = 0;
			do
			{
				++index;
				ke_docVar.doc_type = "";
				ke_docVar.doc_type = KELite.json_get_array_value("type");
				ke_docVar.filename = "";
				ke_docVar.filename = KELite.json_get_array_value("filename");
				ke_docVar.content_type = "";
				ke_docVar.content_type = KELite.json_get_array_value("content-type");
				ke_docVar.encrypted = false;
				ke_docVar.zipped = false;
				// num1 sets how many signatures are looked up: 0 for TR_DEKL.XML, 1 for other
				// files, and 2 for an fns534 report when ke_answer shows a finished, successful
				// docflow. The status test searches the whole answer, not just this document.
				byte num1 = 0;
				if (str.ucase(ke_docVar.filename) != "TR_DEKL.XML")
					num1 = (byte)1;
				if (ke_docVar.doc_type == "urn:document:fns534-report" && str.instr(KELite.ke_answer, "urn:docflow-common-status:finished") > 0 && str.instr(KELite.ke_answer, "urn:docflow-state:successful") > 0)
					num1 = (byte)2;
				ke_docVar.sig1_id = "";
				ke_docVar.sig2_id = "";
				ke_docVar.sig1_content = "";
				ke_docVar.sig2_content = "";
				if (num1 > (byte)0)
				{
					// Ids are 36 characters long. The document id is the 36 characters before the
					// slash that precedes 'signatures/' (num2-37), and the signature id starts
					// right after the 11-character 'signatures/' marker.
					int num2 = str.instr(KELite.json_pos, KELite.ke_answer, "signatures/");
					if (num2 > 0)
					{
						ke_docVar.doc_id = str.mid(KELite.ke_answer, num2 - 37, 36);
						ke_docVar.sig1_id = str.mid(KELite.ke_answer, num2 + 11, 36);
					}
					if (num1 == (byte)2)
					{
						// For the second signature, the next 'signatures/' occurrence is skipped
						// and the third one after json_pos is used.
						int num3 = str.instr(num2 + 1, KELite.ke_answer, "signatures/");
						if (num3 > 0)
						{
							int num4 = str.instr(num3 + 1, KELite.ke_answer, "signatures/");
							if (num4 > 0)
								ke_docVar.sig2_id = str.mid(KELite.ke_answer, num4 + 11, 36);
						}
					}
				}
				// flag is set when 'encrypted-content-size' appears before the next closing brace,
				// that is inside this document's object, for types other than the two fns534 ones.
				// When flag stays false, an encrypted entry may be swapped for a plain one below.
				bool flag = false;
				long num5 = str.instr(KELite.json_pos, KELite.ke_answer, "encrypted-content-size");
				long num6 = str.instr(KELite.json_pos, KELite.ke_answer, "}");
				if (num5 > 0L && num6 > 0L && (ke_docVar.doc_type != "urn:document:fns534-report" && ke_docVar.doc_type != "urn:document:fns534-submission-message") && num5 < num6)
					flag = true;
				// In sfr mode only the protocol-check type keeps flag; IV_ and KV_ files set it in
				// every mode.
				if (sfr)
				{
					flag = false;
					if (ke_docVar.doc_type == "urn:document:sfr-report-protocol-check")
						flag = true;
				}
				if (str.left(ke_docVar.filename, 3) == "IV_" || str.left(ke_docVar.filename, 3) == "KV_")
					flag = true;
				// The position is saved here and restored after the reads below, so
				// json_next_array continues from this document's entry.
				int json_pos = KELite.json_pos;
				ke_docVar.content = "";
				ke_docVar.content_id = "";
				ke_docVar.content_id = KELite.json_get_value(KELite.ke_answer, "content-id", false);
				ke_docVar.encrypted = KELite.str_bool(KELite.json_get_value(KELite.ke_answer, "encrypted", false));
				ke_docVar.zipped = KELite.str_bool(KELite.json_get_value(KELite.ke_answer, "compressed", false));
				if (!flag && ke_docVar.encrypted)
				{
					// The same keys are read a second time. If this read gives 'false' for both
					// encrypted and compressed, that entry's content id and flags replace the
					// first ones, so no decryption is needed.
					string valueValue1 = KELite.json_get_value(KELite.ke_answer, "content-id", false);
					string valueValue2 = KELite.json_get_value(KELite.ke_answer, "encrypted", false);
					string valueValue3 = KELite.json_get_value(KELite.ke_answer, "compressed", false);
					if (valueValue2 == "false" && valueValue3 == "false")
					{
						ke_docVar.content_id = valueValue1;
						ke_docVar.encrypted = KELite.str_bool(valueValue2);
						ke_docVar.zipped = KELite.str_bool(valueValue3);
					}
				}
				KELite.json_pos = json_pos;
				KELite.docs[index - 1] = ke_docVar;
			}
			while (KELite.json_next_array("type", true));
			// This stage downloads every listed document. A failed download returns false at once
			// and leaves docs partly filled.
			for (index = 0; index < KELite.docs_kol_vo; ++index)
			{
				KELite.ke_content_id = KELite.docs[index].content_id;
				KELite.download_only_first = false;
				if (KELite.docs[index].doc_type == "urn:document:fns534-submission-message" && KELite.dc_info_view && !sfr)
					KELite.download_only_first = true;
				if (!KELite.ke_save_content())
					return false;
				// Decoding rules: text/plain uses code page 866; encrypted, zipped, non-sfr or PDF
				// content uses 1251; only plain, uncompressed, non-PDF sfr content is read as
				// UTF-8.
				if (KELite.docs[index].content_type == "text/plain")
					KELite.docs[index].content = Encoding.GetEncoding(866).GetString(KELite.ke_content_blob);
				else if (KELite.docs[index].encrypted || KELite.docs[index].zipped || (!sfr || KELite.docs[index].content_type == "application/pdf"))
					KELite.docs[index].content = Encoding.GetEncoding(1251).GetString(KELite.ke_content_blob);
				else
					KELite.docs[index].content = Encoding.UTF8.GetString(KELite.ke_content_blob);
				if (KELite.docs[index].encrypted)
					KELite.docs[index].content = B2Utils.cades_decypher(KELite.docs[index].content, false);
				if (KELite.docs[index].content != "")
				{
					if (KELite.docs[index].zipped)
					{
						// A new GUID-named temp directory receives the unzipped files, so
						// Directory.GetFiles below lists only this archive's entries.
						string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
						try
						{
							Directory.CreateDirectory(path);
						}
						catch
						{
							return false;
						}
						// After decryption, an encrypted archive is still base64 text. It is
						// decoded to bytes and turned into a 1251 string, which is then written
						// with the same encoding.
						if (KELite.docs[index].encrypted)
						{
							byte[] bytes = Convert.FromBase64String(KELite.docs[index].content);
							KELite.docs[index].content = Encoding.GetEncoding(1251).GetString(bytes);
						}
						string tempFile = Path.GetTempFileName();
						File.WriteAllText(tempFile, KELite.docs[index].content, Encoding.GetEncoding(1251));
						string outFilePath = "";
						if (sfr)
							B2Utils.DecompressGZIPFile(tempFile, out outFilePath);
						else
							B2Utils.UnZip(tempFile, path);
						// In sfr mode only the first slot holds the gunzipped file path. Otherwise
						// the directory listing replaces the array, and an empty listing returns
						// false. Only the first file is read.
						string[] strArray = new string[10];
						if (!sfr)
							strArray = Directory.GetFiles(path);
						else
							strArray[0] = outFilePath;
						if (strArray == null)
							return false;
						if (strArray.Length == 0)
							return false;
						if (sfr || KELite.docs[index].doc_type == "urn:document:stat-report")
							KELite.docs[index].content = File.ReadAllText(strArray[0], Encoding.UTF8);
						else
							KELite.docs[index].content = File.ReadAllText(strArray[0], Encoding.GetEncoding(1251));
					}
					if (KELite.download_only_first && KELite.file_was_cut)
						KELite.docs[index].content = KELite.docs[index].content + Environment.NewLine + "<Показана только часть файла, так как он слишком большой>";
					// Signature content comes back as a quoted base64 string. The quotes are
					// stripped (mid from 2, length len-2) before it is decoded and stored as 1251
					// text.
					if (KELite.docs[index].sig1_id != "")
					{
						KELite.ke_document_id = KELite.docs[index].doc_id;
						KELite.ke_signature_id = KELite.docs[index].sig1_id;
						KELite.ke_command("get_docflow_document_signature_content", false, false);
						if (str.left(KELite.ke_answer, 1) == "\"")
							KELite.ke_answer = str.mid(KELite.ke_answer, 2, str.len(KELite.ke_answer) - 2);
						numArray = Convert.FromBase64String(KELite.ke_answer);
						KELite.docs[index].sig1_content = Encoding.GetEncoding(1251).GetString(numArray);
					}
					if (KELite.docs[index].sig2_id != "")
					{
						KELite.ke_document_id = KELite.docs[index].doc_id;
						KELite.ke_signature_id = KELite.docs[index].sig2_id;
						KELite.ke_command("get_docflow_document_signature_content", false, false);
						if (str.left(KELite.ke_answer, 1) == "\"")
							KELite.ke_answer = str.mid(KELite.ke_answer, 2, str.len(KELite.ke_answer) - 2);
						numArray = Convert.FromBase64String(KELite.ke_answer);
						KELite.docs[index].sig2_content = Encoding.GetEncoding(1251).GetString(numArray);
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Returns false if the info command fails, the answer has no documents array, or a
		/// download fails.
		/// </summary>
		public static bool get_draft_contents()
		{
			KELite.ke_doc ke_docVar = new KELite.ke_doc();
			ArrayList arrayList = new ArrayList();
			if (!KELite.ke_command("get_draft_info", false, false))
				return false;
			KELite.docs_kol_vo = 0;
			if (!KELite.json_start_array(KELite.ke_answer, "documents", false))
				return false;
			do
			{
				string arrayValue = KELite.json_get_array_value("href");
				if (arrayValue != "")
				{
					// Each non-empty href ends in the 36-character document id.
					string documentId = str.right(arrayValue, 36);
					arrayList.Add(documentId);
				}
			}
			while (KELite.json_next_array("rel", false));
			// One extra slot is reserved for the check protocol appended at the end.
			KELite.docs = new KELite.ke_doc[arrayList.Count + 1];
			string errors = "";
			// For a checked draft, the task id is the 36 characters after the 7-character
			// '/tasks/' in the tasks answer. ke_check_errors then turns the check_task answer into
			// error text.
			if (KELite.json_get_value(KELite.ke_answer, "status", true) == "checked") {
				KELite.ke_command("get_draft_tasks", false, false);
				int num = str.instr(KELite.ke_answer, "/tasks/");
				if (num > 0)
				{
					KELite.ke_task_id = str.mid(KELite.ke_answer, num + 7, 36);
					KELite.ke_command("check_task", false, false);
					errors = KELite.ke_check_errors();
				}
			}
			// Metadata is fetched for every document before any content is downloaded. docs_kol_vo
			// counts these entries, so it equals arrayList.Count until the protocol entry is
			// added.
			for (int index = 0; index < arrayList.Count; ++index)
			{
				KELite.ke_document_id = arrayList[index].ToString();
				KELite.ke_command("get_draft_document", false, false);
				ke_docVar.filename = "";
				ke_docVar.filename = KELite.json_get_value(KELite.ke_answer, "filename", true);
				ke_docVar.content_type = "";
				ke_docVar.content_type = KELite.json_get_value(KELite.ke_answer, "content-type", true);
				ke_docVar.content_id = "";
				ke_docVar.content_id = KELite.json_get_value(KELite.ke_answer, "content-id", true);
				ke_docVar.doc_type = "";
				ke_docVar.doc_type = KELite.json_get_value(KELite.ke_answer, "type", true);
				++KELite.docs_kol_vo;
				ke_docVar.content = "";
				KELite.docs[index] = ke_docVar;
			}
			for (int index = 0; index < arrayList.Count; ++index)
			{
				KELite.ke_content_id = KELite.docs[index].content_id;
				KELite.download_only_first = false;
				if (KELite.docs[index].doc_type == "urn:document:fns534-submission-message" && KELite.dc_info_view)
					KELite.download_only_first = true;
				if (!KELite.ke_save_content())
					return false;
				// stat-report is read as UTF-8 and text/plain as 866. Everything else is read as
				// 1251, with the truncation note added when only the first range was downloaded.
				if (KELite.docs[index].doc_type == "urn:document:stat-report")
					KELite.docs[index].content = Encoding.UTF8.GetString(KELite.ke_content_blob);
				else if (KELite.docs[index].content_type == "text/plain")
					KELite.docs[index].content = Encoding.GetEncoding(866).GetString(KELite.ke_content_blob);
				else
					KELite.docs[index].content = Encoding.GetEncoding(1251).GetString(KELite.ke_content_blob) + (KELite.download_only_first && KELite.file_was_cut ? Environment.NewLine + "<Показана только часть файла, так как он слишком большой>" : "");
			}
			// The protocol goes into the reserved slot at index arrayList.Count; for example, with
			// 3 documents it becomes docs[3].
			if (errors != "")
			{
				ke_docVar.filename = "Протокол проверки спецоператором.txt";
				ke_docVar.content = errors;
				ke_docVar.doc_type = "urn:document:fns534-check-results";
				++KELite.docs_kol_vo;
				KELite.docs[KELite.docs_kol_vo - 1] = ke_docVar;
			}
			return true;
		}

		/// <summary>
		/// Allocates a new array with first followed by second; neither input may be null. It is
		/// called once per downloaded range, so the growing blob is copied each time.
		/// </summary>
		public static byte[] Combine(byte[] first, byte[] second)
		{
			byte[] dst = new byte[first.Length + second.Length];
			Buffer.BlockCopy(first, 0, dst, 0, first.Length);
			Buffer.BlockCopy(second, 0, dst, first.Length, second.Length);
			return dst;
		}

		/// <summary>
		/// Downloads the content for ke_content_id into ke_content_blob after resetting the blob
		/// and file_was_cut. Each pass requests 1,000,000 bytes: chunk 0 is 'bytes=0-999999' and
		/// chunk 1 is 'bytes=1000000-1999999'. Returns false if the Content-Range header or any of
		/// its parts is missing or cannot be parsed.
		/// </summary>
		public static bool ke_save_content()
		{
			KELite.file_was_cut = false;
			KELite.ke_content_blob = new byte[0];
			long num1 = 0;
			while (true)
			{
				KELite.ke_content_range = "bytes=" + (num1 * 1000000L) + "-" + ((num1 + 1L) * 1000000L - 1L);
				KELite.range_from = num1 * 1000000L;
				KELite.range_to = (num1 + 1L) * 1000000L - 1L;
				KELite.ke_command("get_content", false, true);
				// The part is appended before the header is checked, so on a false return the blob
				// still holds the data received so far.
				KELite.ke_content_blob = KELite.Combine(KELite.ke_content_blob, KELite.ke_content_part);
				int num3 = str.instr(KELite.ke_headers, "Content-Range");
				if (num3 == 0)
					return false;
				// Adding 21 skips 'Content-Range' plus ': bytes ' (13+8 characters). That leaves
				// text such as '0-999999/2500000' up to the CRLF, and ke_content_range is reused
				// to hold it.
				KELite.ke_content_range = str.mid(KELite.ke_headers, num3 + 21, str.len(KELite.ke_headers));
				int num4 = str.instr(KELite.ke_content_range, Convert.ToChar(13).ToString() + Convert.ToChar(10).ToString());
				if (num4 == 0)
					return false;
				string str1 = str.left(KELite.ke_content_range, num4 - 1);
				int num5 = str.instr(str1, "-");
				if (num5 == 0)
					return false;
				string s1 = str.mid(str1, num5 + 1, str.len(KELite.ke_headers));
				int num6 = str.instr(s1, "/");
				if (num6 == 0)
					return false;
				string s2 = str.left(s1, num6 - 1);
				long result1;
				if (!long.TryParse(s2, out result1))
					return false;
				int num7 = str.instr(str1, "/");
				if (num7 == 0)
					return false;
				string s3 = str.mid(str1, num7 + 1, str.len(str1));
				long result2;
				if (!long.TryParse(s3, out result2))
					return false;
				// result1 is the last byte served and result2 is the total. With a total of
				// 2,500,000, chunk 0 ends at 999,999, so the loop continues; chunk 2 ends at
				// 2,499,999, and 2,500,000 >= total stops it.
				if (result1 + 1L >= result2)
					break;
				// When only the first range is wanted and more data remains, file_was_cut tells
				// callers to append the truncation note.
				if (KELite.download_only_first) {
					KELite.file_was_cut = true;
					return true;
				}
				++num1;
			}
			return true;
		}
	}
}
