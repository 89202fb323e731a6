/*
 * Check reads the news address from the app settings, downloads the XML on a pool thread and maps
 * each item element into a NewsItem inside a NewsCheckerResult. Check returns failures as results
 * instead of throwing: a missing setting or any download or parse error gives Success false, with
 * Error and StackTrace filled.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace DrasaVex.Client.Desktop
{
    public class NewsItem
    {
        public int Id { get; set; }
        public DateTime DateNews { get; set; }
        public string TextNews { get; set; }
        public string UrlNews { get; set; }
    }

    public class NewsCheckerResult
    {
        public bool Success { get; set; }
        public string Error { get; set; }
        public string StackTrace { get; set; }
        /// <summary>
        /// Starts as an empty list, so failed results carry no items instead of null.
        /// </summary>
        public List<NewsItem> News { get; set; } = new List<NewsItem>();
    }

    /// <summary>
    /// Reads the project news from the address in the setting B2NNewsUrl:
    /// &lt;news&gt;&lt;item id="1" date="2025-07-08" url=".."&gt;text&lt;/item&gt;..&lt;/news&gt;.
    /// </summary>
    public static class NewsChecker
    {
        public static async Task<NewsCheckerResult> Check()
        {
            var url = ConfigurationManager.AppSettings["B2NNewsUrl"];
            if (string.IsNullOrWhiteSpace(url))
                return new NewsCheckerResult { Error = "Адрес новостей не задан в настройках программы.", StackTrace = "B2NNewsUrl is not set" };
            try
            {
                // Downloaded on a pool thread: WebClient's own async completes on the caller's synchronization context,
                // which a caller waiting on Result (GetNews.GetWebNews on the UI thread) would block.
                var text = await Task.Run(() =>
                {
                    using (var wc = new WebClient())
                        return wc.DownloadString(url);
                }).ConfigureAwait(false);
                // Only direct item children of the root are read. A missing id or date attribute
                // throws, and the whole result fails. A missing url gives null.
                var news = XDocument.Parse(text).Root.Elements("item").Select(e => new NewsItem
                {
                    Id = (int)e.Attribute("id"),
                    DateNews = DateTime.Parse((string)e.Attribute("date"), CultureInfo.InvariantCulture),
                    UrlNews = (string)e.Attribute("url"),
                    TextNews = e.Value
                }).ToList();
                // On success StackTrace holds a summary such as "3 news from <url>", not a trace.
                return new NewsCheckerResult { Success = true, News = news, StackTrace = $"{news.Count} news from {url}" };
            }
            catch (Exception ex)
            {
                return new NewsCheckerResult { Error = ex.Message, StackTrace = ex.ToString() };
            }
        }
    }
}
