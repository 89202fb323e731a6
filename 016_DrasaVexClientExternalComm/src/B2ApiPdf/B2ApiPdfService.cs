/*
 * Exports a document's files to a temporary working folder, uploads them as multipart form data to
 * a PDF rendering service, and polls the service with the returned job id until the job ends, then
 * downloads the resulting files into a per-job temp folder. ExportAndExecute drives the
 * user-facing flow: export under a wait form, convert, then offer to open the output folder.
 * ConvertToPdfFileAsync wraps Execute, where SendRequest stores the job id in _strUuid before
 * GetResponse and DownloadAndSaveToTemp read it, so those calls must run in that order on one
 * instance. Conversion failures end up as text in Error instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;
using DrasaVex.Client.ExternalComm.Module.Interface.B2ApiPdf;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.WaitFormInternal;
using DrasaVex.Core.FileSystem;

namespace DrasaVex.Client.ExternalComm.B2ApiPdf
{
    public class B2ApiPdfService : IB2ApiPdfService
    {
        /// <summary>
        /// The job id is appended directly to this address when polling; the default ends in a
        /// slash so that the id becomes a path segment, and a configured value needs the same form.
        /// </summary>
        private static readonly string SendUrl = System.Configuration.ConfigurationManager.AppSettings["B2ApiPdfAddress"] ?? "http://127.0.0.1:18083/pdf/";
        private const string Title = "Печатная копия электронного документа";

        /// <summary>
        /// Set only by a successful SendRequest; GetResponse polls with it and
        /// DownloadAndSaveToTemp names the temp subfolder after it, so two overlapping conversions
        /// on one instance would share and overwrite it.
        /// </summary>
        private string _strUuid;

        public string Error { get; set; }

        /// <summary>
        /// Returns null with Error set on failure, but can also return null with Error empty when
        /// the job ends without files, so callers check Error first and the result second.
        /// </summary>
        public async Task<string[]> ConvertToPdfFileAsync(params string[] files)
        {
            try
            {
                Error = string.Empty;

                return await Execute(files);
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Error(ex);

                // The message is the fixed prefix plus the exception's message and, if present,
                // its inner message, e.g. the download wrapper's text followed by the HTTP failure
                // in parentheses.
                Error = string.Format("{0}: {1}", "Ошибка при визуализации электронного документа", ex.Message);
                if (ex.InnerException != null)
                {
                    Error += string.Format(" ({0})", ex.InnerException.Message);
                }
            }
            return null;
        }

        /// <summary>
        /// Being async void, it reports every outcome through message boxes; the caller gets
        /// nothing back to await.
        /// </summary>
        public async void ExportAndExecute(Guid docId)
        {
            List<string> lstExportedFileNames;

            try
            {
                var strPathIn = B2TempDir.PrepareWorkingDir("apipdf", true);

                using (WaitFormManager.Show("Подождите", "Идет выгрузка документа ..."))
                {
                    lstExportedFileNames = ExportFiles(docId, strPathIn);
                }
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Error(ex);

                XtraMessageBox.Show(string.Format("{0}: {1}", "Ошибка при выгрузке документа", ex.Message),
                    Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            // Stops before any server call when the export produced nothing.
            if (lstExportedFileNames == null || lstExportedFileNames.Count == 0)
            {
                XtraMessageBox.Show("Не было выгружено ни одного файла.", Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            string[] filesFull;

            using (WaitFormManager.Show("Подождите", "Идет обмен данными с сервером визуализации ..."))
            {
                filesFull = await ConvertToPdfFileAsync(lstExportedFileNames.ToArray());
            }

            // Error is checked before filesFull because a failed conversion also leaves filesFull
            // null.
            if (!string.IsNullOrEmpty(Error))
            {
                LogManager.GetCurrentClassLogger().Error(Error);

                XtraMessageBox.Show(Error, Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            // A null result with no Error (unknown status, or done without files) ends silently
            // with no message.
            if (filesFull != null)
            {
                var result = XtraMessageBox.Show("Печатная копия электронного документа успешно сформирована.\nПерейти в папку?",
                    Title, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (result == DialogResult.Yes)
                {
                    // All downloaded files sit in the same temp/<uuid> folder, so the first file's
                    // directory serves for all of them.
                    var strPathOut = new FileInfo(filesFull[0]).DirectoryName;
                    if (strPathOut != null)
                    {
                        Process.Start(strPathOut);
                    }
                }
            }
        }

        private static List<string> ExportFiles(Guid docId, string path)
        {
            var exporter = new Exporter
            {
                ImitateSignaturesIfAbsent = EnImitateSign.Yes
            };
            exporter.ExportDocument(docId, path);

            return exporter.ExportResult.AllCompletedFileNames();
        }

        private static HttpClient BuildHttpClient()
        {
            // Uses the system proxy with the current user's credentials; a fresh client is built
            // per call, and passing true lets it dispose the handler.
            var defaultProxy = WebRequest.GetSystemWebProxy();
            defaultProxy.Credentials = CredentialCache.DefaultCredentials;

            var handler = new HttpClientHandler { Proxy = defaultProxy };
            var client = new HttpClient(handler, true);

            return client;
        }

        private async Task<string[]> Execute(params string[] files)
        {
            await SendRequest(files);

            // Fixed five-second wait before the first poll.
            await Task.Delay(5000);

            var newFiles = await GetResponse();

            return newFiles;
        }

        private async Task<string[]> GetResponse()
        {
            var client = BuildHttpClient();

            var response = await client.GetAsync(SendUrl + _strUuid);

            response.EnsureSuccessStatusCode();

            var answer = await response.Content.ReadAsStringAsync();

            var jsonObject = JsonConvert.DeserializeObject(answer) as JObject;
            if (jsonObject == null)
            {
                throw new Exception("ошибка при получении ответа - не удалось прочитать ответ");
            }

            var jStatus = jsonObject["status"];

            if (jStatus != null)
            {
                var status = jStatus.Value<string>();

                // Pending jobs are re-polled recursively every five seconds with no attempt limit;
                // e.g. three pending replies then done take about twenty seconds including the
                // initial wait.
                if (status == "new" || status == "inProcess")
                {
                    await Task.Delay(5000);

                    var newFiles = await GetResponse();

                    return newFiles;
                }

                if (status == "error")
                {
                    throw new Exception("ошибка при получении ответа - " + jsonObject["message"].Value<string>());
                }

                // Only done with a non-empty files array yields a result; a missing status, an
                // unrecognised status or an empty list falls through to null.
                if (status == "done")
                {
                    var jFiles = jsonObject["files"];
                    if (jFiles != null)
                    {
                        var listFiles = jFiles.ToList();
                        if (listFiles.Any())
                        {
                            var files = await DownloadAndSaveToTemp(listFiles);

                            return files;
                        }
                    }
                }
            }
            return null;
        }

        private async Task<string[]> DownloadAndSaveToTemp(IEnumerable<JToken> listFiles)
        {
            try
            {
                var files = new List<string>();

                var client = BuildHttpClient();

                foreach (var token in listFiles)
                {
                    // Each token is expected to be a file URL string.
                    var strFileUrl = token.Value<string>();

                    var response = await client.GetAsync(strFileUrl);

                    response.EnsureSuccessStatusCode();

                    if (response.IsSuccessStatusCode)
                    {
                        var content = response.Content;

                        var bytes = await content.ReadAsByteArrayAsync();

                        var uri = new Uri(strFileUrl);

                        var strFileName = uri.Segments.Last();

                        // Both the job id and the server-supplied name go through
                        // CombineWithinFolder, so neither can place the file outside the temp
                        // folder.
                        var strPath = CombineWithinFolder(Path.GetTempPath(), _strUuid);

                        var filePath = CombineWithinFolder(strPath, strFileName);

                        var fi = new FileInfo(filePath);

                        if (fi.Directory != null)
                        {
                            fi.Directory.Create();
                        }

                        File.WriteAllBytes(filePath, bytes);

                        files.Add(filePath);
                    }
                }

                return files.ToArray();
            }
            catch (Exception ex)
            {
                // Wrapping keeps the cause as the inner exception, whose message
                // ConvertToPdfFileAsync appends to Error.
                throw new Exception("ошибка при скачивании и сохранении файлов", ex);
            }
        }

        /// <summary>
        /// Normalises the base to end in exactly one separator, resolves the combined path and
        /// rejects any result outside it; e.g. base C:\Temp with name ..\x.pdf resolves to
        /// C:\x.pdf, which does not start with C:\Temp\ and throws. The added separator keeps
        /// C:\TempX from matching C:\Temp, and a rooted name is rejected because Path.Combine then
        /// returns it unchanged.
        /// </summary>
        private static string CombineWithinFolder(string basePath, string name)
        {
            var baseFull = Path.GetFullPath(basePath)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var fullPath = Path.GetFullPath(Path.Combine(baseFull, name));
            if (!fullPath.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase))
            {
                throw new Exception("недопустимое имя файла или папки - " + name);
            }
            return fullPath;
        }

        private async Task SendRequest(params string[] files)
        {
            var client = BuildHttpClient();
            using (var multiPartContent = new MultipartFormDataContent())
            {
                foreach (var file in files)
                {
                    // Each file stream is owned by the multipart content and is disposed with it
                    // at the end of the using block.
                    var fileContent = new StreamContent(File.OpenRead(file));

                    // The extension comparison is case-sensitive, so a file ending in .XML is sent
                    // as application/octet-stream.
                    fileContent.Headers.ContentType = Path.GetExtension(file) == ".xml"
                        ? new MediaTypeHeaderValue("text/xml")
                        : new MediaTypeHeaderValue("application/octet-stream");

                    var strFileName =Path.GetFileName(file);

                    // Every file goes under the same form field name, each with its own file name.
                    multiPartContent.Add(fileContent, "file[]", strFileName);
                }

                var response = await client.PostAsync(SendUrl, multiPartContent);

                response.EnsureSuccessStatusCode();

                var answer = await response.Content.ReadAsStringAsync();

                var jsonObject = JsonConvert.DeserializeObject(answer) as JObject;
                if (jsonObject == null)
                {
                    throw new Exception("ошибка при отправке запроса - не удалось прочитать ответ");
                }

                var jUuid = jsonObject["uuid"];
                // A reply without a non-empty uuid throws, which leaves _strUuid unchanged.
                if (jUuid == null || string.IsNullOrEmpty(jUuid.Value<string>()))
                {
                    throw new Exception("ошибка при отправке запроса - в ответе нет идентификатора");
                }

                _strUuid = jUuid.Value<string>();
            }
        }
    }
}
