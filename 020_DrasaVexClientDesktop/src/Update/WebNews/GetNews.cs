using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using NLog;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Core;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Desktop.Update.WebNews
{
    public static class GetNews
    {
        #region Новости на сайте

        public static async Task<List<OneNews>> GetOiNews()
        {
            var rez = new List<OneNews>();
            NewsCheckerResult req = null;
            await Task.Run(() =>
                               {
                                   var usi = UpdateChecker.Check();
                                   if (usi.Success && LocalSettings.Instance.UpdateModeVal == UpdateMode.WebUpd)
                                   {
                                       var cl = new ClientUpdater(false);
                                       var webV = Convert.ToInt32(usi.Version.Split('.').LastOrDefault());
                                       var nowV = Convert.ToInt32(cl.ClientVersion.Split('.').LastOrDefault());

                                       if (webV > nowV)
                                       {
                                           rez.Add(new OneNews
                                               {
                                                   Id = -1,
                                                   Text = "<html><body> <br /> <font color=\"black\" size=\"2\"> <b> Имеется обновление " + B2LocalContext.PpoName + " </b> </font>  <font color=\"black\" size=\"2\"> <br /> " + cl.ClientVersion + " -> " + usi.Version + " </font>  <font color=\"green\" size=\"2\"> <br /> <br /> <b> >> Установить обновление << </b> </font>  </body></html>",
                                                   HyperLink = "UPDATE",
                                                   Date = DateTime.Today,
                                                   IsRead = false
                                               });
                                           rez.Add(new OneNews
                                               {
                                                   Id = -2,
                                                   Text = "<html><body>  <br /> <font color=\"#0571b8\" size=\"2\">  Просмотреть последние изменения </font> <font size=\"2\"> </font> <br /></body></html>",
                                                   HyperLink = B2Constants.B2WhatsNew,
                                                   Date = DateTime.Today,
                                                   IsRead = false
                                               });
                                       }
                                   }
                                   req = NewsChecker.Check().Result;
                               });

            if (!req.Success)
                return new List<OneNews>();

            LogManager.GetCurrentClassLogger().Info(req.StackTrace);
            try
            {
                var rn = LocalSettings.Instance.ReadNews;
                if (req.News.Any())
                    rez.AddRange(
                        (from s in req.News
                            select
                                new OneNews
                                    {
                                        Id = s.Id,
                                        Text = GetTextNews(s.DateNews, s.TextNews),
                                        SourceText = s.TextNews,
                                        HyperLink = s.UrlNews,
                                        Date = s.DateNews,
                                        IsRead = rn.Contains(s.Id)
                                    })
                            .OrderByDescending(o => o.Date)
                            .ToList());
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Error(ex);
            }

            return rez;
        }

        public static async Task<List<OneNews>> GetWebNews()
        {
            var rez = new List<OneNews>();
            NewsCheckerResult req = null;
            req = NewsChecker.Check().Result;

            if (!req.Success)
                return rez;

            LogManager.GetCurrentClassLogger().Info(req.StackTrace);
            try
            {
                var rn = LocalSettings.Instance.ReadNews;
                if (req.News.Any())
                    rez.AddRange(
                        (from s in req.News
                            select
                                new OneNews
                                    {
                                        Id = s.Id,
                                        Text = s.TextNews,
                                        SourceText = s.TextNews,
                                        HyperLink = s.UrlNews,
                                        Date = s.DateNews,
                                        IsRead = rn.Contains(s.Id)
                                    })
                            .OrderByDescending(o => o.Date));
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Error(ex);
            }

            return rez;
        }

        public static string GetTextNews(DateTime dateNews, string textNews, bool isMarket = false)
        {
            if (!isMarket)
                return "<html><body> <font color=\"black\" size=\"2\">" + dateNews.ToString("dd.MM.yyyy") + "</font> <font size=\"2\"> <br />" + textNews + "</font></body><br /></html>";

            return "<html><body> <font color=\"black\" size=\"2\"> <b>" + dateNews.ToString("dd.MM.yyyy") + "</font> <font color=\"red\" size=\"\"> * новое * </font> </b> <font color=\"black\" size=\"2\"></font> <font size=\"2\"> <br />" + textNews + "</font></body><br /></html>";
        }

        #endregion

        public static async Task<string> GetOiNews(List<OneNews> list, bool all)
        {
            var ls = new StringBuilder();
            var rez = false;
            try
            {
                ls.AppendLine("<html>")
                    .AppendLine("<head>")
                    .AppendLine("<meta http-equiv='Content-Type' content='text/html; charset=windows-1251'>")
                    .AppendLine("<title>Новости проекта Баланс-2</title>")
                    .AppendLine("<style type='text/css'>")
                    .AppendLine("body {font-size: 11pt; font-family: Arial, Helvetica, Geneva, Verdana, sans-serif; background: " + (list.Any(a => !a.IsRead) ? "#FFFFE8" : "#e8ffff") + "; margin: 0 0 0 0;}")
                    .AppendLine("a:link {color: #000088; text-decoration: none}")
                    .AppendLine("a:visited {color: #660066; text-decoration: none}")
                    .AppendLine("p {margin: 0px 10px 0px 10px; padding: 0 0 0 0;}")
                    .AppendLine("div.wu {color: #000033; background: #e8ffff; margin: 0 0 0 0; padding: 0 0 0 0;}")
                    .AppendLine("p.webupdate {margin: 0 10px 10px 10px; padding-top: 10px; font-weight: bold;}")
                    .AppendLine("p.wu-ver {margin: 0 10px 0 20px;}")
                    .AppendLine("p.wu-action {margin: 7px 10px 5px 10px;}")
                    .AppendLine("p.wu-action2 {margin: 0px 10px 10px 10px;}")
                    .AppendLine("a.wua:link, a.wua:visited {font-weight: bold; color: #006600; font-size: 110%;}")
                    .AppendLine("a.wua2:link, a.wua2:visited {font-weight: bold; color: #000088;}")
                    .AppendLine("div.wudelimiter {background: #000022; margin: 0 0 0 0; padding: 0 0 0 0; height: 2px; line-height: 0; font-size: 2px;}")
                    .AppendLine("div.wunewsspacing {background: #000022; margin: 0 0 0 0; padding: 0 0 15px 0;}")
                    .AppendLine("div.newsitem {margin: 10px 0 20px 0; padding: 0 0 0 0; }")
                    .AppendLine("p.newsdate {font-size: 10pt; font-weight: bold;}")
                    .AppendLine("p.readednews {font-weight: normal;}")
                    .AppendLine("p.unreadednews {font-weight: bold;}")
                    .AppendLine("</style>")
                    .AppendLine("<script type='text/javascript'>function MarkAsReaded(elm) {elm.className = 'readednews';}</script>")
                    .AppendLine("")
                    .AppendLine("")
                    .AppendLine("")
                    .AppendLine("")
                    .AppendLine("")
                    .AppendLine("</head>")
                    .AppendLine("<body>");

                var wuNewsSpacingRequired = false;
                var usi = UpdateChecker.Check();
                if (usi.Success && LocalSettings.Instance.UpdateModeVal == UpdateMode.WebUpd)
                {
                    var cl = new ClientUpdater(false);
                    var webV = Convert.ToInt32(usi.Version.Split('.').LastOrDefault());
                    var nowV = Convert.ToInt32(cl.ClientVersion.Split('.').LastOrDefault());

                    if (webV > nowV)
                    {
                        ls.Append("<div class='wu'>")
                            .Append("<p class='webupdate'>")
                            .Append("Имеется обновление Баланса-2Н")
                            .AppendLine("</p>")
                            .Append("<p class='wu-ver'>")
                            .Append(cl.ClientVersion + "&nbsp;&#x2192;")
                            .AppendLine("</p>")
                            .Append("<p class='wu-ver'>")
                            .Append(usi.Version)
                            .AppendLine("</p>")
                            .Append("<p class='wu-action'>")
                            .Append("<a class='wua' href='UPDATE'>&#x25ba;&nbsp;Установить обновление&nbsp;&#x25c4;</a>")
                            .AppendLine("</p>")
                            .Append("<p class='wu-action2'>")
                            .Append("<a class='wua2' href='" + B2Constants.B2WhatsNew + "'>Просмотреть последние изменения</a>")
                            .AppendLine("</p>")
                            .AppendLine("<div class='wudelimiter'></div>")
                            .AppendLine("</div>");
                        wuNewsSpacingRequired = true;
                        rez = true;
                    }
                }

                foreach (var ons in list)
                {
                    if (wuNewsSpacingRequired)
                    {
                        ls.AppendLine("<div class='wunewsspacing'></div>");
                        wuNewsSpacingRequired = false;
                    }
                    ls.Append("<div class='newsitem'>")
                        .Append("<p class='newsdate'>")
                        .Append(ons.Date.ToString("dd.MM.yyyy"))
                        .Append("</p>")
                        .Append(ons.IsRead ? "<p class='readednews'>" : "<p class='unreadednews' onclick='MarkAsReaded(this)'>")
                        .Append(ons.HyperLink != null ? "<a href='" + ons.HyperLink + "'>" : "")
                        .Append(ons.SourceText)
                        .Append(ons.HyperLink != null ? "</a>" : "")
                        .Append("</p>")
                        .AppendLine("</div>");

                    if (!ons.IsRead)
                        rez = true;
                }

                ls.AppendLine("</body>");
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Error(ex);
            }

            return rez || all ? ls.ToString() : "";
        }
    }

    /// <summary>
    /// класс для объекта "одна новость"
    /// </summary>
    public class OneNews
    {
        public int Id { get; set; }

        public string Text { get; set; }

        public string SourceText { get; set; }

        public string HyperLink { get; set; }

        public bool IsRead { get; set; }

        public Color? Col { get; set; }

        public Font Fon { get; set; }

        public DateTime Date { get; set; }
    }
}
