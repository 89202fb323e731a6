/*
 * Looks up an organization by its INN in two independent ways: one queries an XML web service over
 * HTTP, the other loads a search page in an embedded browser and scrapes the details from its
 * HTML. GetByInn builds the request URL from an app setting and sends it through the system proxy
 * with default credentials. It checks the response status and the XML shape, and returns either
 * the document or null with a B2Error. GetByInnRusProfileAsync parses the page inside a
 * DocumentCompleted handler into captured locals. It then waits on a polling loop with a timeout
 * and assembles a flat XDocument of requisites. The two methods share no state.
 */
namespace DrasaVex.Client.ExternalComm.FocusApi
{
    using System;
    using System.Linq;
    using System.Net;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;
    using System.Web;
    using System.Windows.Forms;
    using System.Xml.Linq;

    using HtmlAgilityPack;
    using HtmlDocument = HtmlAgilityPack.HtmlDocument;

    using NLog;

    using DrasaVex.Client.ExternalComm.Module.Interface;
    using DrasaVex.Core;
    using DrasaVex.Core.Extensions;

    /// <summary>
    /// Класс интерфейса для работы с сервисом Focus-Api.
    /// </summary>
    public class FocusApi : IFocusApi
    {
        /// <summary>
        /// Функция получения сведений по ИНН, взятая с сайта focus-api.
        /// </summary>
        /// <param name="inn">ИНН запрашиваемой организации</param>
        /// <param name="err">Ошибка.</param>
        /// <returns>ЭО.</returns>
        public XDocument GetByInn(string inn, out B2Error err)
        {
            // A blank or whitespace INN stops here, before any network call; the caller gets null
            // plus an error, the same contract as every other failure path in this method.
            if (string.IsNullOrWhiteSpace(inn))
            {
                err = new B2Error { Message = "Необходимо указать ИНН" };
                return null;
            }

            // The base address comes from the FocusApiAddress app setting, with a fixed local
            // fallback when it is absent. The INN is URL-escaped into argument {0} so characters
            // such as & or spaces cannot break the query string, and the trailing xml flag selects
            // the XML form that is parsed below.
            var innXml = string.Format("{1}/web/getbyinn/?inn={0}&login=<login>&pass=<password>&xml", Uri.EscapeDataString(inn), System.Configuration.ConfigurationManager.AppSettings["FocusApiAddress"] ?? "http://127.0.0.1:18080");
            var logger = NLog.LogManager.GetCurrentClassLogger();
            try
            {
                // создаём объект запроса с введённым нами адресом    
                var myHttpWebRequest = (HttpWebRequest)WebRequest.Create(innXml);
                // GZip decompression lets the stream be read as plain XML when the server
                // compresses the response.
                myHttpWebRequest.AutomaticDecompression = DecompressionMethods.GZip;

                // Передаем учетные данные, используемые в текущем приложении.
                myHttpWebRequest.Credentials = CredentialCache.DefaultCredentials;

                // Передаем прокси-сервер для использования в этом сообщении.
                var proxy = WebRequest.GetSystemWebProxy();
                // The system proxy gets the same default credentials as the request, so an
                // authenticating proxy can pass the call.
                proxy.Credentials = CredentialCache.DefaultCredentials;
                myHttpWebRequest.Proxy = proxy;

                // The outcome is decided by the status code in the switch below; any exception
                // raised while sending or receiving falls to the outer catch and is reported as a
                // connection error.
                using (var response = (HttpWebResponse)myHttpWebRequest.GetResponseWithoutException())
                {
                    switch (response.StatusCode)
                    {
                        case HttpStatusCode.OK:
                            try
                            {
                                using (var stream = response.GetResponseStream())
                                {
                                    try
                                    {
                                        // Parsing sits in its own try so that malformed XML is
                                        // reported with the parser's own message instead of as a
                                        // connection error.
                                        var xdoc = XDocument.Load(stream);

                                        // проверка корректного формата данных
                                        if (xdoc.Root == null || xdoc.Root.Name != "root")
                                        {
                                            // Reached when the body parses but has no root or a
                                            // root not named root, e.g. an HTML error page that
                                            // happens to be well-formed.
                                            const string Message = "Неизвестная ошибка сервера: нераспознаваемые данные.";
                                            err = new B2Error(Message);
                                            logger.Error(Message);
                                            return null;
                                        }

                                        // проверка полноты данных
                                        if (!xdoc.Root.Descendants().Any())
                                        {
                                            // A root with no descendants, e.g. <root/>, is treated
                                            // as "taxpayer not found" rather than as a server
                                            // error.
                                            var message = string.Format("Сведений о налогоплательщике с ИНН {0} не найдено.", inn);
                                            err = new B2Error(message);
                                            logger.Error(message);
                                            return null;
                                        }

                                        // Success is the only path that leaves err null; every
                                        // failure sets err and returns null, so callers may test
                                        // either one.
                                        err = null;
                                        return xdoc;
                                    }
                                    catch (Exception ex)
                                    {
                                        var message = "Ошибка загрузки данных: " + ex.Message;
                                        err = new B2Error(message);
                                        logger.Error(ex, message);
                                        return null;
                                    }
                                }
                            }
                            catch (ProtocolViolationException ex)
                            {
                                // Caught separately so a response that has no body gets its own
                                // message instead of the generic load error.
                                const string Message = "Неизвестная ошибка сервера: в ответе сервера отсутствуют данные.";
                                logger.Error(ex, Message);
                                err = new B2Error(Message);
                                return null;
                            }

                        case HttpStatusCode.BadRequest:
                            // Produces text with both the numeric code and the enum name, i.e. 400
                            // (BadRequest).
                            var badRequest = string.Format("Неизвестная ошибка сервера: {0} ({1}).", (int)HttpStatusCode.BadRequest, HttpStatusCode.BadRequest);
                            logger.Error(badRequest);
                            err = new B2Error(badRequest);
                            return null;

                        case HttpStatusCode.Unauthorized:
                            // A 401 status is reported to the user as a wrong login or password.
                            logger.Error("Неверное имя или пароль пользователя");
                            err = new B2Error("Неверное имя или пароль пользователя");
                            return null;

                        default:
                            // Any other status, e.g. NotFound or InternalServerError, is reported
                            // by its enum name only.
                            var strStatusCode = "Ошибка " + response.StatusCode;
                            logger.Error(strStatusCode);
                            err = new B2Error(strStatusCode);
                            return null;
                    }
                }
            }
            catch (Exception ex)
            {
                // Covers URL, request and proxy setup plus getting the response; problems with the
                // body are handled by the inner catches, so only failures outside them arrive
                // here.
                logger.Error(ex, "Ошибка соединения с сервером при запросе сведений из ЕГРЮЛ");
                err = new B2Error("Ошибка соединения с сервером при запросе сведений из ЕГРЮЛ");
                return null;
            }
        }

        /// <summary>
        /// Функция получения сведений по ИНН, взятая с сайта rusprofile.
        /// </summary>
        /// <param name="inn">ИНН запрашиваемой организации</param>
        /// <param name="timeOut">Таймаут ожидания ответа в секундах.</param>
        /// <returns>ЭО.</returns>
        public async Task<XDocument> GetByInnRusProfileAsync(string inn, int timeOut)
        {
            // Unlike GetByInn there is no out error: a blank INN returns an XML document whose
            // root holds a single error element.
            if (string.IsNullOrWhiteSpace(inn))
            {
                return new XDocument(new XElement("root", new XElement("error", "Необходимо указать ИНН")));
            }

            // Completed either by the DocumentCompleted handler after parsing or by the polling
            // loop on timeout; only its completion matters, the bool result is never read.
            var task = new TaskCompletionSource<bool>();
            var logger = NLog.LogManager.GetCurrentClassLogger();

            // These captured locals are written inside the handler and read after the wait; they
            // stay null or empty until a completed page has been parsed.
            HtmlNode nameNode = null;
            HtmlNode shortNameNode = null;
            HtmlNode kppNode = null;
            HtmlNode ogrnNode = null;
            HtmlNode okpoNode = null;
            HtmlNode okoguNode = null;
            HtmlNode okatoNode = null;
            HtmlNode oktmoNode = null;
            HtmlNode regDateNode = null;
            var mainAct = string.Empty;
            var regDate = string.Empty;

            using (var browser = new WebBrowser { ScriptErrorsSuppressed = true })
            {
                // Search URL built from the RusProfileAddress app setting, with a local fallback,
                // and the URL-escaped INN as the query.
                var innXml = string.Format("{1}/search?query={0}&type=ul&search_inactive=2", Uri.EscapeDataString(inn), System.Configuration.ConfigurationManager.AppSettings["RusProfileAddress"] ?? "http://127.0.0.1:18084");

                // Counts 10 ms polling ticks; compared with timeOut * 100 in the loop below.
                int time = 0;

                browser.Navigate(new Uri(innXml));
         
                WebBrowserDocumentCompletedEventHandler browserOnDocumentCompleted = (sender, args) =>
                    {
                        // DocumentCompleted can be raised once per frame of a page, so parsing
                        // waits until the browser as a whole reports Complete.
                        if (browser.ReadyState != WebBrowserReadyState.Complete)
                        {
                            return;
                        }

                        // The page HTML is reparsed with HtmlAgilityPack so that the requisites
                        // can be picked by XPath by class name and element id.
                        var document = new HtmlDocument();
                        document.LoadHtml(browser.DocumentText);

                        // Получение полного имени организации
                        nameNode = document.DocumentNode.SelectSingleNode("//p[@class='company-header__full-name']");

                        // Получение сокращённого имени организации
                        shortNameNode = document.DocumentNode.SelectSingleNode("//div[@class='company-header__head']/h1");

                        // Получение КПП организации
                        kppNode = document.DocumentNode.SelectSingleNode("//span[@id='clip_kpp']");

                        // Получение ОГРН организации
                        ogrnNode = document.DocumentNode.SelectSingleNode("//span[@id='clip_ogrn']");

                        // Получение ОКПО организации
                        okpoNode = document.DocumentNode.SelectSingleNode("//span[@id='clip_okpo']");

                        // Получение ОКОГУ организации
                        okoguNode = document.DocumentNode.SelectSingleNode("//span[@id='clip_okogu']");

                        // Получение ОКАТО организации
                        okatoNode = document.DocumentNode.SelectSingleNode("//span[@id='clip_okato']");

                        // Получение ОКТМО организации
                        oktmoNode = document.DocumentNode.SelectSingleNode("//span[@id='clip_oktmo']");

                        // Получение основного вида деятельности организации
                        try
                        {
                            // The first company-row of the right column is read as the main
                            // activity text; if the node is missing, the exception is swallowed
                            // and mainAct stays empty.
                            var mainActNode = document.DocumentNode.SelectSingleNode(
                                    "//div[@class='rightcol']/div[@class='company-row'][1]/span[@class='company-info__text']");
                            // Greedy groups split the text at its last parenthesized part:
                            // "Торговля оптовая (46.90)" gives name "Торговля оптовая " and code
                            // "46.90", so mainAct becomes "46.90 Торговля оптовая". With no match
                            // both groups are empty and mainAct becomes a single space.
                            var regexOkved = new Regex("(?<okvedName>.+)\\((?<okvedCode>.+)\\)");
                            var mainActMatch = regexOkved.Match(HttpUtility.HtmlDecode(mainActNode.InnerText));
                            mainAct = mainActMatch.Groups["okvedCode"].Value.Trim() + " " + mainActMatch.Groups["okvedName"].Value.Trim();
                        }
                        catch
                        {
                            // ignored
                        }
                       
                        // Получение даты регистрации организации
                        try
                        {
                            // Month-name prefixes in calendar order; a match's index + 1 is the
                            // month number.
                            var months = new[] { "янв", "фев", "мар", "апр", "май", "июн", "июл", "авг", "сен", "окт", "ноя", "дек" };
                            regDateNode =
                                    document.DocumentNode.SelectSingleNode(
                                            "//div[@class='leftcol']/div[@class='company-requisites']/div[@class='company-row'][1]/dl[@class='company-col'][1]/dd[@class='company-info__text']");

                            // Matches text such as "от 15 марта 2010 г.", capturing the day
                            // digits, the month word and a four-digit year.
                            var regex = new Regex("от\\s(?<day>\\d+)\\s(?<month>.+)\\s(?<year>\\d{4})\\sг.");
                            var match = regex.Match(HttpUtility.HtmlDecode(regDateNode.InnerText));

                            var day = Convert.ToInt32(match.Groups["day"].Value);
                            // The month word is matched by prefix: "марта" starts with "мар" at
                            // index 2, giving month 3. If no prefix matches, First throws, and the
                            // catch leaves regDate empty.
                            var month = Convert.ToInt32(
                                    months.AsEnumerable()
                                            .Select((v, i) => new { Value = v, Idx = i })
                                            .First(x => match.Groups["month"].Value.StartsWith(x.Value))
                                            .Idx + 1);
                            var year = Convert.ToInt32(match.Groups["year"].Value);
                            // The example above becomes "15.03.2010"; an impossible date such as
                            // day 40 throws here and also leaves regDate empty.
                            var tmpDateStr = new DateTime(year, month, day).ToString("dd.MM.yyyy");
                            regDate = tmpDateStr;
                        }
                        catch
                        {
                            // ignored
                        }

                        // The handler may fire again for later completions, or after the timeout
                        // already completed the task. The fields above are still refreshed, but
                        // SetResult on a completed source would throw, so it returns early.
                        if (task.Task.IsCompleted)
                        {
                            return;
                        }

                        task.SetResult(true);
                    };

                browser.DocumentCompleted += browserOnDocumentCompleted;
                
                // Awaiting Task.Delay yields between checks instead of blocking, so the thread
                // that owns the browser keeps processing messages and can raise DocumentCompleted.
                while (task.Task.Status != TaskStatus.RanToCompletion)
                {
                    await Task.Delay(10);

                    ++time;

                    // Each tick lasts at least 10 ms, so timeOut * 100 ticks is about timeOut
                    // seconds or more; timeOut = 30 gives 3000 ticks. On timeout the task is
                    // completed without parsing, and the document below is built from whatever has
                    // been captured.
                    if (time >= (timeOut * 100))
                    {
                        task.TrySetResult(true);
                    }
                }

                // Element names and order form the output schema. mainActivity and regDate carry
                // the parsed strings, which may be empty; the other values are raw node texts, and
                // only the two names are HTML-decoded and trimmed.
                var xdoc = new XDocument(
                    new XElement(
                        "root", 
                        new XElement("kpp", kppNode.InnerText),
                        new XElement("shortName", HttpUtility.HtmlDecode(shortNameNode.InnerText).Trim()),
                        new XElement("longName", HttpUtility.HtmlDecode(nameNode.InnerText).Trim()),
                        new XElement("ogrn", ogrnNode.InnerText),
                        new XElement("okpo", okpoNode.InnerText),
                        new XElement("mainActivity", mainAct),
                        new XElement("regDate", regDate),
                        new XElement("okogu", okoguNode.InnerText),
                        new XElement("okato", okatoNode.InnerText),
                        new XElement("oktmo", oktmoNode.InnerText)));

                return xdoc;
            }
        }
    }
}
