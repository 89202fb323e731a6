/*
 * Sends a UTF-8 XML body by HTTP POST and returns the response body as text, reporting failures
 * through ref strings instead of throwing. OuterHosts supplies gateway addresses from appSettings,
 * with local defaults. In FSS mode the caller passes such a host:port, and PostWebService adds the
 * service path and SOAP headers. On a WebException, get_field_value pulls the InnerException and
 * ExceptionDetail elements out of the server's error body.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace DrasaVex.Client.Desktop
{
    /// <summary>Addresses of outside services (FSS/SFR gateway, Kontur.Extern, regulators): appSettings of the .config, this machine by default.</summary>
    public static class OuterHosts
    {
        /// <summary>
        /// Each field is computed once, when the class is first used, so config changes made later
        /// are not seen by these fields.
        /// </summary>
        public static readonly string Real = Setting("FssGateAddress", "127.0.0.1:8097");
        public static readonly string Test = Setting("FssTestGateAddress", "127.0.0.1:8098");
        public static readonly string CertAddress = Setting("FssGateCertAddress", "http://127.0.0.1:8097/fss_gate_prod.cer");
        public static readonly string RootCertAddress = Setting("FssRootCertAddress", "http://127.0.0.1:8097/fss_root.cer");

        /// <summary>
        /// Returns dflt both when the key is absent (null) and when it is present but empty.
        /// </summary>
        public static string Setting(string key, string dflt)
        {
            var v = System.Configuration.ConfigurationManager.AppSettings[key];
            return string.IsNullOrEmpty(v) ? dflt : v;
        }
    }

    public static class WebService
    {
        /// <summary>
        /// Returns the body only on a 200 response and an empty string otherwise; a non-OK status
        /// that does not throw leaves error_text empty. status_code and status_text are set only on
        /// a normal response, so after an exception they keep the caller's values.
        /// </summary>
        public static string PostWebService(bool fss, string url, string xml_body, string action, ref string error_text, ref string status_code, ref string status_text )
        {
            error_text = "";

            try
            {
                // Создаем объект запроса
                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(fss ? ("HTTP://" + url + "/F4ExtService/ExtService.svc") : url);

                // Устанавливаем параметры запроса

                IWebProxy defaultWebProxy = WebRequest.DefaultWebProxy;
                // Sets the current user's credentials on the process-wide default proxy, so other
                // requests using that proxy get them too.
                defaultWebProxy.Credentials = CredentialCache.DefaultNetworkCredentials;

                request.Proxy = defaultWebProxy;
                
                request.Method = "POST";
                
                if (fss)
                {
                    request.Headers.Add("Accept-Encoding", "gzip,deflate");
                    request.Accept = "*/*";
                    // The SOAP action is passed as a parameter of the content type, as SOAP 1.2
                    // expects, not in a SOAPAction header.
                    request.ContentType = "application/soap+xml;charset=UTF-8;action=\"" + action + "\"";
                }
                else
                {
                    request.ContentType = "text/xml; charset=utf-8";
                }

                // Кодируем тело сообщения в потоке запроса
                byte[] data = System.Text.Encoding.UTF8.GetBytes(xml_body);
                using (System.IO.Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }

                // Читаем ответ из входящего потока
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    status_code = response.StatusCode.ToString();
                    status_text = response.StatusDescription;

                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        return WebAnswerToString(response);
                    }
                    else
                    {
                        return "";
                    }
                }
            }
            catch (WebException ex)
            {
                try
                {
                    WebResponse resp = ex.Response;
                    // The buffer is sized from the declared ContentLength. A missing response or
                    // an unknown length (-1) throws here and falls to the inner catch with its
                    // fixed retry message.
                    byte[] buf = new byte[resp.ContentLength];
                    using (System.IO.Stream streamResp = resp.GetResponseStream())
                    {
                        streamResp.Read(buf, 0, (int)resp.ContentLength);
                    }
                    string text = System.Text.Encoding.UTF8.GetString(buf);
                    string InnerException = get_field_value(text, "InnerException");
                    string ExceptionDetail = get_field_value(text, "ExceptionDetail");
                    // If either element is found, the two are joined with a blank line between
                    // them; otherwise the whole raw body is shown.
                    if ((InnerException != "") || (ExceptionDetail != ""))
                    {
                        error_text = InnerException + System.Environment.NewLine + System.Environment.NewLine + ExceptionDetail;
                    }
                    else
                    {
                        error_text = text;
                    }

                    error_text = System.Environment.NewLine + "Ответ сервера:" + System.Environment.NewLine + System.Environment.NewLine + error_text;
                }
                catch (Exception ex2)
                {
                    error_text = "Произошла ошибка при передаче данных между Баланс-2Н и сервером. Отчет сформирован не будет." +
                                System.Environment.NewLine + System.Environment.NewLine +
                                "Пожалуйста, повторите операцию.";
                }
            }
            catch (Exception ex)
            {
                error_text = ex.Message;
            }

            return "";
        }


        /// <summary>
        /// Returns the text between the first literal &lt;field_name&gt; and the next
        /// &lt;/field_name&gt;, or empty if either tag is missing. Example: for text
        /// "&lt;a&gt;x&lt;/a&gt;" and field "a", the start is 0, skipping 0+1+2 leaves
        /// "x&lt;/a&gt;", the close tag is at 1, and the result is "x". Tags that carry attributes
        /// or prefixes don't match.
        /// </summary>
        public static string get_field_value(string text, string field_name)
        {
            string text1 = text;
            int i;
            i = text1.IndexOf("<" + field_name + ">");
            if (i == -1)
            {
                return "";
            }
            text1 = text1.Substring(i + field_name.Length + 2);
            i = text1.IndexOf("</" + field_name + ">");
            if (i == -1)
            {
                return "";
            }
            return text1.Substring(0, i);
        }
        /// <summary>
        /// Reads the stream one byte at a time until it returns -1, then copies the bytes into an
        /// array and decodes them as UTF-8.
        /// </summary>
        private static string WebAnswerToString(HttpWebResponse stream1)
        {
            System.IO.Stream stream = stream1.GetResponseStream();

            int n = 0;
            
            List<byte> list = new List<byte>();
            while (true)
            {
                n = stream.ReadByte();
                if (n == -1)
                {
                    break;
                }
                list.Add((byte)n);
            }

            byte[] b = new byte[list.Count];
            
            Int64 i = 0;
            
            foreach (byte m in list)
            {
                b[i] = m;
                i++;
            }
            
            return System.Text.Encoding.UTF8.GetString(b);
        }
    }
}
