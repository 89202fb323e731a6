/*
 * Downloads a plain-text update description from the address in the program settings and parses it
 * into an UpdateCheckerResult of version, setup file name and hash. The text is read line by line
 * as "key=value" pairs. Every failure is returned in the result rather than thrown, and NotFound
 * separates "nothing published" from other errors.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;

namespace DrasaVex.Client.Desktop.Update
{
    /// <summary>What the update site offers: version, setup file and its SHA-256, or why the check failed.</summary>
    public class UpdateCheckerResult
    {
        public bool Success { get; set; }
        public bool NotFound { get; set; }
        public string Error { get; set; }
        public string StackTrace { get; set; }
        public string Version { get; set; }
        public string FileName { get; set; }
        public string Hash { get; set; }
    }

    /// <summary>
    /// Reads the update description from the address in the setting B2NWebUpdateCheckUrl:
    /// lines "Version=..", "FileName=..", "Hash=..".
    /// </summary>
    public static class UpdateChecker
    {
        public static UpdateCheckerResult Check()
        {
            var url = ConfigurationManager.AppSettings["B2NWebUpdateCheckUrl"];
            // With no address configured, no request is made and the result is reported as
            // NotFound.
            if (string.IsNullOrWhiteSpace(url))
                return new UpdateCheckerResult { NotFound = true, Error = "Адрес проверки обновлений не задан в настройках программы." };
            try
            {
                string text;
                using (var wc = new WebClient())
                    text = wc.DownloadString(url);
                var r = new UpdateCheckerResult();
                using (var sr = new StringReader(text))
                    for (var line = sr.ReadLine(); line != null; line = sr.ReadLine())
                    {
                        // Only the first '=' splits a line, so "Hash=a=b" yields the value "a=b".
                        var i = line.IndexOf('=');
                        // Lines with no '=' (-1) or with an empty key (0) are skipped.
                        if (i <= 0) continue;
                        var v = line.Substring(i + 1).Trim();
                        // Keys must match exactly after trimming; unknown keys are ignored and a
                        // repeated key keeps its last value.
                        switch (line.Substring(0, i).Trim())
                        {
                            case "Version": r.Version = v; break;
                            case "FileName": r.FileName = v; break;
                            case "Hash": r.Hash = v; break;
                        }
                    }
                // Only Version and FileName are required; a missing Hash still counts as success.
                r.Success = !string.IsNullOrEmpty(r.Version) && !string.IsNullOrEmpty(r.FileName);
                if (!r.Success)
                {
                    r.NotFound = true;
                    r.Error = "На сайте не найдено описание обновления.";
                }
                return r;
            }
            catch (Exception ex)
            {
                // NotFound is set only for an HTTP 404 response; timeouts, DNS errors and other
                // status codes leave it false and carry just the message.
                var notFound = (ex as WebException)?.Response is HttpWebResponse resp && resp.StatusCode == HttpStatusCode.NotFound;
                return new UpdateCheckerResult { NotFound = notFound, Error = ex.Message, StackTrace = ex.StackTrace };
            }
        }
    }
}
