/*
 * Static helpers for a desktop client. They export a document, then sign, encrypt or decrypt it
 * through late-bound CAdES COM objects, pack data into ZIP archives and unpack GZIP and ZIP files.
 * cades_present must succeed first, because it creates the four COM objects held in static fields.
 * cades_cypher, cades_sign, both decrypt methods and GetCertBySerialNum reuse those objects across
 * calls, and clear_memory drops them until cades_present runs again. Certificates are found by
 * serial number through the shared store object, and the OID helpers parse values out of a
 * certificate subject string. Most failures show a message box and return an empty string, null or
 * false rather than throwing.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.InteropServices;

using System.Windows.Forms;

using Csla.Threading;
using Microsoft.Win32;

namespace DrasaVex.Client.Desktop
{
    public static class B2Utils
    {
        /// <summary>
        /// Each OID constant is looked up directly as an attribute name by GetCertValueByOID, and
        /// each also selects its own set of fallback labels there.
        /// </summary>
        public const string OID_Inn = "1.2.643.3.131.1.1";
        public const string OID_InnLe = "1.2.643.100.4";
        public const string OID_NonStruct = "1.2.840.113549.1.9.2";



        /// <summary>
        /// These four objects are created only by cades_present and set to null by clear_memory,
        /// and every crypto method calls into them directly. Because they are static, their
        /// content, recipients and signer certificate carry over from one call to the next. That is
        /// why cades_cypher clears the recipients and cades_sign resets Content before using them.
        /// </summary>
        private static dynamic CPEnvelopedData;
        private static dynamic CPSigner;
        private static dynamic CadesSignedData;
        private static dynamic CPStore;

        /// <summary>
        /// Returns the RootPath value found under HKLM, with a trailing backslash added by slash.
        /// It tries the plain SOFTWARE path first and then the Wow6432Node path. It returns an
        /// empty string when neither key exists or reading throws.
        /// </summary>
        public static string B2W_Path()
        {
            string res = "";
            string path_32 = "SOFTWARE\\Wellaren Inform\\Balance2\\General";
            string path_64 = "SOFTWARE\\Wow6432Node\\Wellaren Inform\\Balance2\\General";
            try
            {
                // The Wow6432Node key is read only when the first key is missing. If the first key
                // exists but has no RootPath value, ToString on the null value throws and the
                // catch below returns an empty string.
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(path_32))
                {
                    if (key != null)
                        res = key.GetValue("RootPath").ToString();
                    else
                    {
                        RegistryKey key1 = Registry.LocalMachine.OpenSubKey(path_64);
                        if (key1 != null)
                            res = key1.GetValue("RootPath").ToString();
                    }
                }
            }
            catch (Exception)
            {
                return "";
            }

            // slash maps an empty result to an empty string, so a missing key gives "" rather than
            // a lone backslash.
            return slash(res);
        }


        /// <summary>
        /// Stores today's local date, as year-month-day, into signing_date of the B2N_Document row
        /// whose id equals doc_id. Any database error is swallowed, so the caller gets no sign that
        /// the update failed.
        /// </summary>
        public static void Current_Sign_Date(string doc_id)
        {
            DateTime dt_now = DateTime.Now;
            string d_str = "";
            string m_str =  "";
            string date_str = "";


            // Month and day are zero-padded to two digits, so month 3 and day 7 become "03" and
            // "07", giving year-03-07.
            m_str = dt_now.Month.ToString(); m_str = m_str.PadLeft(2, '0');
            d_str = dt_now.Day.ToString();    d_str = d_str.PadLeft(2, '0');
            date_str = dt_now.Year + "-" + m_str + "-" + d_str;
            try
            {
                // Single quotes in doc_id are doubled so the value stays inside its SQL string
                // literal. A null doc_id is treated as an empty id.
                DrasaVex.Domain.SQLCommand.DML.DMLCommand.Execute("update B2N_Document set signing_date='" + date_str + "' where id='" + (doc_id ?? "").Replace("'", "''") + "'");
            }
            catch
            {

            }
        }

        /// <summary>
        /// /Вызывается при возникновении проблем с исключением Memery out.
        /// </summary>
        public static void clear_memory()
        {
            // After this call, every method that uses these objects fails until cades_present
            // recreates them.
            CPEnvelopedData = null;
            CPSigner = null;
            CadesSignedData = null;
            CPStore = null;
        }


        /// <summary>
        /// Exports the slot's document into a new GUID-named folder under the temp path. Through
        /// its ref parameters it returns the first exported file's bytes and name, plus the folder
        /// path, and the folder is left on disk for the caller. A non-empty mri adds intermediator
        /// sender properties to the export. It returns false, after a message box, when the export
        /// fails or produces no files.
        /// </summary>
        public static bool getMainFileContent(DrasaVex.Domain.NavigatorReportSlot.Info.NavigatorReportSlotInfo Doc_Slot, ref byte[] MainFileContent, ref  string native_filename, ref string out_path, bool test_mode = false, string mri="")
        {
            string file_text;
            string outDir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString());
            // out_path is set before the export runs, so the caller receives the folder path even
            // when the method returns false.
            out_path = outDir;
            List<string> _AllFiles;
            var Exporter = new DrasaVex.Client.Main.Export.Exporter();
            Exporter.CheckSchema = false;
            DrasaVex.Client.Main.Export.SenderProperties sp = null;
            if (mri != "")
            {
                sp = new DrasaVex.Client.Main.Export.SenderProperties();
                sp.IntermediatorCode = mri;
                sp.IsIntermediatorPresent = true;
                Exporter.Sender = sp;
            }

            // DocumentId is a nullable value read through .Value, so a slot without a document id
            // throws here instead of returning false.
            if (Exporter.ExportDocument(Doc_Slot.DocumentId.Value, outDir))
            {
                _AllFiles = Exporter.ExportResult.AllFileNames();
                if (_AllFiles.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Ошибка выгрузки отчета.", "Ошибка");
                    return false;
                }
                // Only the first name in the export result is used; any other exported files are
                // ignored.
                MainFileContent = File.ReadAllBytes(_AllFiles.ElementAt(0));

                // In test mode the bytes are decoded as Windows-1251 text and the exact element
                // values OECD1, OECD2 and OECD3 become OECD11, OECD12 and OECD13. The text is then
                // re-encoded, so the returned bytes differ from the file on disk.
                if (test_mode)
                {
                    file_text = System.Text.Encoding.GetEncoding(1251).GetString(MainFileContent);
                    file_text = str.replace(file_text, ">OECD1<", ">OECD11<");
                    file_text = str.replace(file_text, ">OECD2<", ">OECD12<");
                    file_text = str.replace(file_text, ">OECD3<", ">OECD13<");
                    MainFileContent = System.Text.Encoding.GetEncoding(1251).GetBytes(file_text);
                }
                native_filename = Path.GetFileName(_AllFiles.ElementAt(0));
                return true;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Ошибка выгрузки отчета.", "Ошибка");
                return false;
            }
        }
        /// <summary>
        /// Downloads url and returns the body bytes when the status is 200. It returns null, after
        /// a message box, for any other status that arrives without an exception, and null for any
        /// exception, which is swallowed.
        /// </summary>
        public static byte[] DownloadFile(string url)
        {
            try
            {
                var content_length = 0;
                int pos = 0;
                int pos1 = 0;

                var webRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);

                using (System.Net.HttpWebResponse webResponse = (System.Net.HttpWebResponse)webRequest.GetResponse())
                {
                    if (webResponse.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        content_length = 0;
                        // ContentLength is -1 when the server sends no length, and the loop then
                        // reads until the stream ends. With a length of 3, reading continues while
                        // the buffer holds 0 to 3 bytes, so the fourth read normally returns -1
                        // and ends the loop.
                        pos1 = (Int32)webResponse.ContentLength;
                        var stream = webResponse.GetResponseStream();
                        var memStream = new System.IO.MemoryStream();
                        // The non-short-circuit & and | evaluate both sides, but no operand has
                        // side effects, so the result matches && and ||.
                        while (pos != -1 & (pos1 < 0 | memStream.Length <= pos1))
                        {
                            pos = stream.ReadByte();
                            if (pos >= 0) memStream.WriteByte((byte)pos);
                        }
                        content_length = (Int32)memStream.Length;
                        var buffer = new byte[content_length];
                        memStream.Seek(0, SeekOrigin.Begin);
                        var read = memStream.Read(buffer, 0, content_length);
                        return buffer;

                    }
                    else
                        System.Windows.Forms.MessageBox.Show("Ошибка при скачивании файла с сервера.", "Ошибка");
                }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Extension method that guarantees a trailing backslash: "dir" becomes "dir\", a path
        /// already ending in a backslash is returned unchanged, and null, empty or whitespace input
        /// gives "".
        /// </summary>
        public static string slash(this string path)
        {
            if (String.IsNullOrWhiteSpace(path))
                return "";
            if (str.len(path) == 0) return "";
            if (str.right(path, 1) != "\\")
            {
                return path + "\\";
            }
            else
                return path;
        }

        public static string GetNewGuidWithoutHyphens()
        {
            // The 36-character GUID text minus its four hyphens leaves 32 hex digits.
            string g = System.Guid.NewGuid().ToString();
            g = g.Replace("-", "");
            return g;
        }

        public static string GetNewGuidWithHyphens()
        {
            return System.Guid.NewGuid().ToString();
        }
        /// <summary>
        /// Шифрование CADES
        /// </summary>
        /// <param name="data_for_cypher"></param>
        /// <param name="serial_self"></param>
        /// <param name="serial1"></param>
        /// <param name="serial2"></param>
        /// <returns></returns>
        public static string cades_cypher(byte[] data_for_cypher, string serial_self, string serial1, string serial2 = "")
        {
            // Recipient certificates come from the AddressBook store and the sender's own
            // certificate from My, all added as recipients so the sender's key can also open the
            // result. Any missing certificate, a refused certificate or a failed Encrypt shows a
            // message box and returns an empty string. serial2 is optional.
            dynamic Certificate1 = null;
            dynamic Certificate2 = null;
            dynamic Certificate_Self = null;
            Certificate1 = GetCertBySerialNum("AddressBook", serial1);
            if (serial2 != "")
                Certificate2 = GetCertBySerialNum("AddressBook", serial2);
            Certificate_Self = GetCertBySerialNum("My", serial_self);
            if (Certificate1 == null)
            {
                System.Windows.Forms.MessageBox.Show("Не найден сертификат получателя по серийному номеру.", "Шифрование");
                return "";
            }

            if (Certificate_Self == null)
            {
                System.Windows.Forms.MessageBox.Show("Не найден сертификат отправителя по серийному номеру.", "Шифрование");
                return "";
            }

            // Clearing the recipients removes those left from an earlier call on this shared
            // object, which would otherwise also be able to decrypt the new envelope.
            CPEnvelopedData.content = data_for_cypher;
            CPEnvelopedData.Recipients.Clear();
            try
            {
                CPEnvelopedData.Recipients.Add(Certificate1);
                if (serial2 != "")
                    CPEnvelopedData.Recipients.Add(Certificate2);
                CPEnvelopedData.Recipients.Add(Certificate_Self);
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("КриптоПро отказал в использовании выбранного сертификата для шифрования.", "Шифрование");
                return "";
            }
            string result ="";
            try
            {
                result = CPEnvelopedData.Encrypt();
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Выбранные сертификаты не могут быть использованы для шифрования. Убедитесь, что сертификаты поддерживают алгоритм ГОСТ и не просрочены.", "Шифрование");
                return "";
            }
            return result;
        }
        /// <summary>
        /// Декриптование файла CADES
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static bool cades_decypher_file(string filename)
        {
            // The output name keeps all but the last three characters of the input name and
            // appends sig, so a three-letter extension is swapped for sig. Returns false after a
            // message box when decryption fails.
            string in_file_name = filename;
            string out_file_name = str.mid(in_file_name, 1, str.len(in_file_name) - 3) + "sig";
            byte[] dcontent = System.IO.File.ReadAllBytes(in_file_name);
            // The whole file is sent as Base64 text, matching the Base64 ContentEncoding set on
            // the object just before decrypt.
            string decodedString = Convert.ToBase64String(dcontent, Base64FormattingOptions.InsertLineBreaks);

            try
            {
                CPEnvelopedData.ContentEncoding = 1; //CAPICOM_BASE64
                CPEnvelopedData.decrypt(decodedString);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("Расшифровать файл не удалось: " + e.Message, "Расшифровать");
                return false;
            }
            string data_decrypted = CPEnvelopedData.Content;
            // Content is treated as Base64 and decoded to raw bytes. This step is outside the try,
            // so a decoding or write error propagates to the caller.
            byte[] result = System.Convert.FromBase64String(data_decrypted);
            File.WriteAllBytes(out_file_name, result);
            return true;
        }
        /// <summary>
        /// /Декриптование CADES
        /// </summary>
        /// <param name="stroka"></param>
        /// <param name="from_base64"></param>
        /// <returns></returns>
        public static string cades_decypher(string stroka, bool from_base64)
        {
            // Input that is not already Base64 is first turned into bytes with Windows-1251 and
            // then Base64-encoded, so decrypt always receives Base64. Returns an empty string
            // after a message box on failure.
            string result;
            byte[] dcontent;
            if (!from_base64)
            {
                dcontent = System.Text.Encoding.GetEncoding(1251).GetBytes(stroka);
                stroka = Convert.ToBase64String(dcontent);
            }
            try
            {
                CPEnvelopedData.ContentEncoding = 1; //CAPICOM_BASE64
                CPEnvelopedData.decrypt(stroka);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("Расшифровать файл не удалось: " + e.Message, "Расшифровать");
                return "";
            }
            // Unlike cades_decypher_file, Content is returned as is, without Base64 decoding.
            string data_decrypted = CPEnvelopedData.Content;
            result = data_decrypted;
            return result;
        }



        /// <summary>
        /// Распаковывает GZIP-контейнер
        /// </summary>
        /// <param name="CompressedFileName">Имя Gzip-архива</param>
        /// <param name="DecompressedFileName">Имя распакованного архива</param>
        public static void DecompressGZIPFile(string CompressedFileName, out string DecompressedFileName)
        {
            // Задаём имя файла для распакованного архива
            DecompressedFileName = System.IO.Path.GetTempFileName();
            // Открываем поток для исходного файла
            FileStream fi = File.Open(CompressedFileName, FileMode.Open);
            // Открываем поток для распакованного файла
            FileStream fo = File.Create(DecompressedFileName);
            // Поток для распаковки архива
            GZipStream gs = new GZipStream(fi, CompressionMode.Decompress);
            // Копируем данные из исходного файла в файл с распакованным архивом
            gs.CopyTo(fo);
            // Closing the GZipStream also closes fi, the source file stream it wraps. fo stays
            // open for the read-back below.
            gs.Close();
            // Перемещаемся в начало файла
            fo.Position = 0;
            // Читаем данные из файла в переменную
            // Впрочем, это можно было сделать и без промежуточной переменной tmpData, данные можно было 
            // было копировать сразу в выходной поток
            int c = 0;
            // The decompressed file is read back byte by byte and written again to the same path,
            // so it ends with the same bytes CopyTo produced. The caller owns the temp file named
            // in DecompressedFileName.
            List<byte> ls = new List<byte>();
            while ((c = fo.ReadByte()) != -1)
            {
                ls.Add((byte)c);
            }
            // fo must be closed here, because File.WriteAllBytes reopens the same path and would
            // fail while the file is still held open.
            fo.Close();
            byte[] tmpData = new byte[ls.Count];
            Int64 i = 0;
            foreach (byte b in ls)
            {
                tmpData[i] = b;
                i++;
            }
            // Записываем данные из массива в распакованный файл
            File.WriteAllBytes(DecompressedFileName, tmpData);
        }
        /// <summary>
        /// /Подписывает CADES
        /// </summary>
        /// <param name="data_for_sign"></param>
        /// <param name="detached"></param>
        /// <param name="serial"></param>
        /// <returns></returns>
        public static string cades_sign(byte[] data_for_sign, bool detached, string serial)
        {
            // Signs with the certificate whose serial is found in the My store and returns the
            // string from SignCades; detached selects a detached signature. A missing certificate,
            // a refused certificate or a signing error each show a message box and return an empty
            // string.
            dynamic Certificate = null;
            Certificate = GetCertBySerialNum("My", serial);
            if (Certificate == null)
            {
                System.Windows.Forms.MessageBox.Show("Не найден сертификат по серийному номеру.", "Подписание");
                return "";
            }

            try
            {
                CPSigner.certificate = Certificate;
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("КриптоПро отказал в использовании выбранного сертификата для подписания.", "Подписание");
                return "";
            }
            // The previous content on the shared object is cleared, and KELite.free_mem is called,
            // before the new data is loaded.
            CadesSignedData.Content = null;
            KELite.free_mem();
            CadesSignedData.Content = data_for_sign;
            CPSigner.Options = 2; //CAPICOM_CERTIFICATE_INCLUDE_END_ENTITY_ONLY 
            string signed = "";

            try
            {
                // The signer, a fixed value of 1, the detached flag and a fixed value of 0 are
                // passed; whatever string comes back is returned unchanged.
                signed = CadesSignedData.SignCades(CPSigner, 1, detached, 0);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("Подписание отчета не было выполнено: " + e.Message, "Подписание");
                return "";
            }

            return signed;
        }

        /// <summary>
        /// /Распаковка архива
        /// </summary>
        /// <param name="inputFileName"></param>
        /// <param name="destFolder"></param>
        public static void UnZip(string inputFileName, string destFolder)
        {
            // Sample UnZip
            using (FileStream name = new FileStream(inputFileName, FileMode.Open, FileAccess.Read))
            // First param input file, second param out folder
            using (ZipArchive archive = new ZipArchive(name, ZipArchiveMode.Read))
            {
                // ExtractToDirectory throws if a file an entry would create already exists in
                // destFolder.
                archive.ExtractToDirectory(destFolder);
            }
        }
        /// <summary>
        /// Создание архива
        /// </summary>
        /// <param name="inputFileName"></param>
        /// <param name="outputFileName"></param>
        public static void CreateArchive(string inputFileName, string outputFileName)
        {
            // FileMode.Create replaces any existing outputFileName, so the archive holds exactly
            // one entry named after the input file. Entry names are encoded with code page 866.
            using (FileStream fs = new FileStream(outputFileName, FileMode.Create, FileAccess.Write))
            {
                using (ZipArchive arch = new ZipArchive(fs, ZipArchiveMode.Create, false, System.Text.Encoding.GetEncoding(866)))
                {
                    string fileName = System.IO.Path.GetFileName(inputFileName);
                    arch.CreateEntryFromFile(inputFileName, fileName, CompressionLevel.Optimal);
                }
            }
        }
        /// <summary>
        /// Положить файл в существующий архив
        /// </summary>
        /// <param name="inputFileName"></param>
        /// <param name="outputFileName"></param>
        public static void UpdateArchive(string inputFileName, string outputFileName)
        {
            // The archive must already exist. Adding a name that is already present creates a
            // second entry rather than replacing the first.
            using (FileStream fs = new FileStream(outputFileName, FileMode.Open, FileAccess.ReadWrite))
            {
                using (ZipArchive arch = new ZipArchive(fs, ZipArchiveMode.Update, false, System.Text.Encoding.GetEncoding(866)))
                {
                    string fileName = System.IO.Path.GetFileName(inputFileName);
                    arch.CreateEntryFromFile(inputFileName, fileName, CompressionLevel.Optimal);
                }
            }
        }
        /// <summary>
        /// Архивирует данные в zip-a
        /// </summary>
        /// <param name="for_zip"></param>
        /// <returns></returns>
        public static string do_zip(byte[] for_zip, string filename="file")
        {
            // Writes the bytes to a file called filename in a new temp folder, zips it there as
            // temp3.zip through CreateArchive and returns the archive as Base64. The folder is
            // then deleted, and delete errors are ignored. Any other failure shows a message box
            // and returns an empty string.
            string newFilePath;
            string tempFilePathXml;
            string tempFilePathZip;
            byte[] file_after_zip_bytes;
            string zip_string;

            try
            {
                newFilePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString());
                System.IO.Directory.CreateDirectory(newFilePath);
                // filename becomes the entry name inside the zip, because CreateArchive names the
                // entry after the bare file name.
                tempFilePathXml = newFilePath + "\\" + filename;
                tempFilePathZip = newFilePath + "\\temp3.zip";
                File.WriteAllBytes(tempFilePathXml, for_zip);
                B2Utils.CreateArchive(tempFilePathXml, tempFilePathZip);
                file_after_zip_bytes = File.ReadAllBytes(tempFilePathZip);
                try
                {
                    System.IO.Directory.Delete(newFilePath, true);
                }
                catch
                {

                }
                zip_string = Convert.ToBase64String(file_after_zip_bytes);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("Ошибка архивации: " + e.Message, "Архивировать");
                zip_string = "";
            }
            return zip_string;
        }


        /// <summary>
        /// Left-pads a one-character string with a zero, so "7" becomes "07"; empty and longer
        /// strings come back unchanged, and null throws on Length.
        /// </summary>
        public static string format00(string s)
        {
            if (s.Length == 1)
            {
                return "0" + s;
            }
            else return s;
        }
        /// <summary>
        /// Получить сертификат по серийному номеру
        /// </summary>
        /// <param name="storage"></param>
        /// <param name="serial_number"></param>
        /// <returns></returns>
        public static dynamic GetCertBySerialNum(string storage, string serial_number)
        {
            // Opens the named store on the shared CPStore object with a fixed first argument of 2.
            // Returns the first certificate whose serialnumber equals serial_number exactly, as an
            // ordinal string comparison, or null when none matches or any COM call throws.
            dynamic result = null;
            int pos = 0;
            int cnt = 0;
            try
            {
                CPStore.Open(2, storage);
                cnt = CPStore.certificates.count;
                // The certificate collection is indexed from 1, so the loop runs from 1 to count
                // inclusive. pos stays 0 when nothing matches, which is how the check below
                // detects a miss.
                for (int i = 1; i <= cnt; i++)
                {
                    if (CPStore.certificates.Item(i).serialnumber == serial_number)
                    {
                        pos = i;
                        break;
                    }
                    // A full garbage collection and a wait for pending finalizers run after every
                    // certificate that does not match.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }

                if (pos > 0)
                    result = CPStore.certificates.item(pos);
                return result;
            }
            catch
            {
                return null;
            }




        }
        /// <summary>
        /// Выдёргивает из Subject сертификата информацию
        /// </summary>
        /// <param name="AllSubjects"></param>
        /// <param name="subject"></param>
        /// <returns></returns>
        public static string FindCertSubject(string AllSubjects, string subject)
        {
            // Finds the text subject followed by "=" and returns the value up to the next comma,
            // or to the end of the string when no comma follows; it returns "" when the key is
            // absent. For "CN=Name, O=Org" and key O, pos is 10 and the value starts at 12, giving
            // "Org".
            int pos = 0;
            pos = str.instr(AllSubjects, subject + "=");
            if (pos == 0)
                return "";

            string res = str.mid(AllSubjects, pos + str.len(subject) + 1, str.len(AllSubjects));
            pos = str.instr(res, ",");
            if (pos == 0)
                return res;

            return str.left(res, pos - 1);

        }
        /// <summary>
        /// Выдёргивает из Subject сертификата информацию по серийному номеру объекта
        /// </summary>
        /// <param name="AllSubjects"></param>
        /// <param name="OID"></param>
        /// <returns></returns>
        public static string GetCertValueByOID(string AllSubjects, string OID)
        {
            // First looks the OID up directly as an attribute name. For the three known OIDs it
            // then falls back to readable labels matched against an upper- or lower-cased copy of
            // the subject, so a value found that way comes back in that case. Any other OID
            // returns the direct lookup unchanged.
            string result = "";

            result = FindCertSubject(AllSubjects, OID);

            switch (OID)
            {
                case OID_Inn:
                    {
                        if (result == "")
                            result = FindCertSubject(str.ucase(AllSubjects), "ИНН");

                        if (result == "")
                            result = FindCertSubject(str.ucase(AllSubjects), "INN");

                        // A value such as "00123" loses its leading "00" and becomes "123"; other
                        // values are kept.
                        if (str.left(result, 2) == "00")
                        {
                            result = str.mid(result, 3, str.len(result));
                        }
                        break;
                    }
                case OID_InnLe:
                    {
                        if (result == "")
                            result = FindCertSubject(str.ucase(AllSubjects), "ИНН ЮЛ");

                        if (result == "")
                            result = FindCertSubject(str.ucase(AllSubjects), "INNLE");

                        if (str.left(result, 2) == "00")
                        {
                            result = str.mid(result, 3, str.len(result));
                        }
                        break;
                    }
                case OID_NonStruct:
                    {
                        if (result == "")
                            result = FindCertSubject(str.lcase(AllSubjects), "неструктурированное имя");
                        // Only the part before the first hyphen is kept, so "7701-123" gives
                        // "7701", and a leading "00" is trimmed only in this branch. A value with
                        // no hyphen, including an empty one, yields "".
                        if (str.instr(result, "-") > 0)
                        {
                            result = str.mid(result, 1, str.instr(result, "-") - 1);
                            if (str.left(result, 2) == "00")
                            {
                                result = str.mid(result, 3, str.len(result));
                            }
                        }
                        else result = "";
                        break;
                    }
            }
            return result;
        }
        /// <summary> 
        /// Проверяет есть ли в переданных параметрах выделяемый тип.
        /// </summary> 
        /// <param name="pars">Параметры. Первый элемент - выделяемый.</param> 
        /// <returns>True - если в параметре pars[1...n] есть pars[0], и false - если выделяемый не найден или если всего 1 элемент в pars.</returns> 
        public static bool in_(params string[] pars)
        {
            // Returns true when pars[0] appears again among the later arguments, compared as
            // ordinal strings. in_("a","b","a") is true and in_("a","b") is false; a single
            // argument gives false, and no arguments throws at pars[0].
            bool res = false;
            bool FirstItem = true;
            string Reference = pars[0];
            foreach (string s in pars)
            {
                if (!FirstItem && Reference == s)
                {
                    res = true;
                    break;
                }
                FirstItem = false;
            }
            return res;
        }


        /// <summary> 
        /// Проверяет есть ли в переданных параметрах выделяемый тип.
        /// </summary> 
        /// <param name="pars">Параметры. Первый элемент - выделяемый.</param> 
        /// <returns>True - если в параметре pars[1...n] есть pars[0], и false - если выделяемый не найден или если всего 1 элемент в pars.</returns> 
        public static bool in_(params int[] pars)
        {
            // Same rule for integers: in_(3, 1, 3) is true and in_(3) is false.
            bool res = false;
            bool FirstItem = true;
            int Reference = pars[0];
            foreach (int i in pars)
            {
                if (!FirstItem && Reference == i)
                {
                    res = true;
                    break;
                }
                FirstItem = false;
            }
            return res;
        }
        public static bool cades_present()
        {
            Type envelopedDataType;
            Type signerType;
            Type signedDataType;
            Type storeType;

            // Creates the four shared objects only when all four CAdESCOM ProgIDs resolve,
            // replacing any objects from an earlier call. Returns false when a ProgID is missing
            // or creation throws.
            try
            {
            envelopedDataType = Type.GetTypeFromProgID("CAdESCOM.CPEnvelopedData");
            signerType = Type.GetTypeFromProgID("CAdESCOM.CPSigner");
            signedDataType = Type.GetTypeFromProgID("CAdESCOM.CadesSignedData");
            storeType = Type.GetTypeFromProgID("CAdESCOM.Store");

            if (envelopedDataType == null | signerType == null | signedDataType == null | storeType == null)
                return false;

                // If one creation throws, fields assigned before it keep their new objects while
                // the later ones keep their previous values.
                CPEnvelopedData = Activator.CreateInstance(envelopedDataType);
                CPSigner = Activator.CreateInstance(signerType);
                CadesSignedData = Activator.CreateInstance(signedDataType);
                CPStore = Activator.CreateInstance(storeType);
                return true;
            }
            catch
            {
                return false;
            }

        }
        /// <summary>
        /// Проверить имя файла на наличие недопустимых символов
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static bool good_filename(string filename, bool check_full_path=false)
        {
            // Returns false when filename contains any listed character. With check_full_path,
            // slash, backslash and colon are allowed, so only * ? " < > | are checked.
            bool cur_ok = true;
            string bad_chars;
            int i_max;
            if (check_full_path)
            {
                // i_max equals the length of bad_chars in each branch, 6 and 9, so the loop checks
                // every listed character.
                i_max = 6;
                bad_chars ="*?\"<>|";
            }
            else
            {
                i_max = 9;
                bad_chars ="/\\:*?\"<>|";
            }
            for (int i = 0; i <= i_max-1; i++)
            {
                if (str.instr(filename, bad_chars[i].ToString()) > 0)
                {
                    cur_ok = false;
                }
            }
            return cur_ok;
        }
    }

}
