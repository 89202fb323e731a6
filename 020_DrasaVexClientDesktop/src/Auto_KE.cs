/*
 * Looks up the state of a document flow on a remote service by its stored 73-character id and
 * authenticates with a local certificate when needed. Get_Current_Statuses splits the id into
 * account and flow parts, picks test or production credentials, and either reuses a caller's
 * bearer token or authenticates in two steps: the certificate's public key is sent, the returned
 * encrypted key is decrypted through B2Utils, and a token is requested with it. Each request goes
 * through execute_command, which builds the URL and body from shared fields and leaves the reply
 * body in command_answer. first_sent separately finds the document this machine and user last
 * handled.
 */
using System;
using System.Collections;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using DevExpress.XtraEditors;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Core;
using DrasaVex.Domain;
using DrasaVex.Domain.SQLCommand.Select;



namespace DrasaVex.Client.Desktop
{
    /// <summary>
    /// Keeps its working data in instance fields, so a call's output depends on which earlier steps
    /// filled them; one instance is not meant to serve calls at the same time.
    /// </summary>
    class Auto_KE
    {
        /// <summary>
        /// Chooses test hosts and test credentials; set on each Get_Current_Statuses call from the
        /// test_mode local setting.
        /// </summary>
        private bool test_mode;
        private X509Certificate2 cert;
        private string cer_num;
        private string thumbprint;
        private string blob_cert;
        private string client_id;
        private string client_secret;
        /// <summary>
        /// Decrypted key from the first auth step; get_auth2 sends it as decrypted_key.
        /// </summary>
        private string auth_answer;
        /// <summary>
        /// Bearer token added to every request that is not an authentication call.
        /// </summary>
        private string token;
        /// <summary>
        /// Body of the last reply with status 200, 201 or 206; later JSON lookups read from it.
        /// </summary>
        private string command_answer;


        /// <summary>
        /// Set from the first 36 characters of the document id and used in the request paths.
        /// </summary>
        private string account_id;
        private string docflow_id;


        /// <summary>
        /// Searches the personal store of the current user by serial number with validOnly set to
        /// false, so expired or untrusted certificates also match. Returns the first match, or null
        /// when nothing matches.
        /// </summary>
        private X509Certificate2 get_local_cert_by_sn(string ser_num)
        {
            X509Store store = new X509Store(StoreName.My);
            store.Open(OpenFlags.ReadOnly);
            X509Certificate2Collection col = store.Certificates;
            X509Certificate2Collection cols = store.Certificates.Find(X509FindType.FindBySerialNumber, ser_num, false);
            store.Close();
            if (cols.Count == 0)
            {
                return null;
            }
            return cols[0];
        }

        /// <summary>
        /// Fills thumbprint and blob_cert from the certificate whose serial is in cer_num. When it
        /// is not found, cert stays null and the other two fields keep their old values, so callers
        /// must check cert.
        /// </summary>
        private void save_cert()
        {
            cert = get_local_cert_by_sn(cer_num);
            if (cert == null)
            {
                return;
            }
            thumbprint = cert.Thumbprint;
            // The base64 text of the DER bytes is what get_auth1 sends as public_key.
            blob_cert = Convert.ToBase64String(cert.RawData);
        }

        #region Выполнение команд КЭ

        /// <summary>
        /// Sends one named request and returns whether it worked. With auth set it sends a form
        /// POST to the identity host with no bearer header; otherwise it sends a GET to the API
        /// host with the current token. A request that throws, including on connection or HTTP
        /// errors, returns false.
        /// </summary>
        private bool execute_command(string command, bool auth)
        {
            string web_site;
            string test_str = "";
            // In test mode both the API host and the identity host switch to their test
            // counterparts (the KeTest* settings).
            if (test_mode) { test_str = "test"; }
            // The second argument is the value used when the setting is absent.
            web_site = OuterHosts.Setting(test_str == "" ? "KeApiHost" : "KeTestApiHost", "127.0.0.1:8093");
            #region Объявление параметров
            string method = "GET";
            bool need_auth = true;
            string content_type = "application/json";
            string post_data = "";
            string command_str = "";
            #endregion
            #region назначение параметров команды
            if (auth)
            {
                method = "POST";
                need_auth = false;
                web_site = OuterHosts.Setting(test_str == "" ? "KeIdentityHost" : "KeTestIdentityHost", "127.0.0.1:8093");
                content_type = "application/x-www-form-urlencoded";
            }
            #region В зависимости от команды

            switch (command)
            {
            case "get_auth1":
                command_str = "authentication/certificate";
                post_data = "client_id=" + client_id +
                            "&client_secret=" + client_secret +
                            "&public_key=" + ekran(blob_cert);
                break;
            case "get_auth2":
                command_str = "connect/token";
                post_data = "client_id=" + client_id +
                            "&client_secret=" + client_secret;
                post_data = post_data +
                            "&grant_type=certificate" +
                            "&scope=extern.api" +
                            "&decrypted_key=";
                post_data = post_data + ekran(auth_answer) +
                            "&thumbprint=" + thumbprint;
                break;
            case "get_draft_info":
                command_str = "v1/" + account_id + "/drafts/" + docflow_id;
                break;
            case "get_docflow_info":
                command_str = "v1/" + account_id + "/docflows/" + docflow_id;
                break;
            }
            #endregion
            #endregion
            #region Выполняем команду

            HttpWebRequest web = (HttpWebRequest)WebRequest.Create("https://" + web_site + "/" + command_str);
            // Sends through the system proxy and gives it the logged-in user's network
            // credentials.
            var proxyObject = WebRequest.DefaultWebProxy;
            proxyObject.Credentials = CredentialCache.DefaultNetworkCredentials;
            web.Proxy = proxyObject;
            if (content_type != "")
            {
                web.ContentType = content_type;
            }
            if (need_auth)
            {
                web.Headers.Add("Authorization", "Bearer " + token);
            }
            
            web.Method = method;

            byte[] encodedBytes = null;

            if (post_data != "")
            {
                // The form body is encoded with code page 1251, but replies are decoded as UTF-8
                // further down.
                encodedBytes = Encoding.GetEncoding(1251).GetBytes(post_data);

            }
            if (encodedBytes == null)
            {
                encodedBytes = System.Text.Encoding.GetEncoding(1251).GetBytes("");
            }


            // Only POST writes a body; a GET is sent without one because HttpWebRequest rejects a
            // request stream on GET.
            if (method != "GET")
            {
                using (var stream = web.GetRequestStream())
                {
                    stream.Write(encodedBytes, 0, encodedBytes.Length);
                }
            }

            byte[] receivebyte = null;
            string answer_code = "";
            try
            {
                HttpWebResponse webResponse = (HttpWebResponse)web.GetResponse();
                string sStatusDescription;
                HttpStatusCode sStatusCode;
                string headerString;

                sStatusDescription = webResponse.StatusDescription;
                sStatusCode = webResponse.StatusCode;
                // The status enum becomes its number as text, e.g. OK becomes "200", which the
                // switch below compares.
                System.Int16 int16_tmp = Convert.ToInt16(sStatusCode);
                answer_code = System.Convert.ToString(int16_tmp);
                headerString = webResponse.Headers.ToString();
                var myStream = webResponse.GetResponseStream();

                int Readed = 0;
                System.Collections.Generic.List<byte> bytes = new System.Collections.Generic.List<byte>();
                // Reads the reply one byte at a time until ReadByte returns -1, then copies the
                // list into an array.
                while (true)
                {
                    Readed = myStream.ReadByte();
                    if (Readed == -1)
                    { break; }
                    bytes.Add(Convert.ToByte(Readed));
                }
                receivebyte = new byte[bytes.Count];
                long item = 0;
                foreach (byte tek in bytes)
                {
                    receivebyte[item] = tek;
                    item++;
                }
            }
            catch
            {
                return false;
            }
            string receivedString;
            receivedString = Encoding.UTF8.GetString(receivebyte);
            // Only these three codes store the body in command_answer.
            switch (answer_code)
            {
                case "200":
                case "201":
                case "206":
                    command_answer = receivedString;
                    return true;


            }
            if (command == "get_draft_info" || command == "get_docflow")
            {
                if (answer_code == "404")
                {
                    if (str.instr(receivedString, "not found") > 0 ||
                        str.instr(receivedString, "не найден") > 0)
                    {
                        return false;
                    }
                }
            }
            // Authentication steps count as successful only on exactly 200.
            if (auth)
            {
                if (answer_code != "200")
                {
                    return false;
                }
            }


            return true;
            #endregion

        }

        /// <summary>
        /// Escapes a few characters for a form-encoded body. For example "ab+c=" becomes
        /// "ab%2Bc%3D". Null gives an empty string, so a missing certificate blob is sent as an
        /// empty public_key.
        /// </summary>
        private String ekran(string cert)
        {
            if (cert == null)
            {
                return "";
            }
            String cert1 = cert;
            cert1 = cert1.Replace("=", "%3D");
            cert1 = cert1.Replace("\\", "%2F");
            cert1 = cert1.Replace("+", "%2B");
            return cert1;
        }

        private string minus_quotas(string qoutas_text)
        {
            return str.replace(qoutas_text, "\"", "");
        }

        /// <summary>
        /// Pulls one value out of a flat JSON text without a parser. It removes every double quote,
        /// finds "field:", and takes the text up to the next comma, or up to the closing brace if
        /// there is no comma. For example {"access_token":"abc","x":1} becomes
        /// {access_token:abc,x:1}, and the result is abc. Missing fields and the value null both
        /// give an empty string. Values that themselves contain commas or quotes do not come back
        /// intact.
        /// </summary>
        private string json_auth_get(string contents, string field)
        {
            string str_buf;
            int txt_end;
            string json_field = field;
            string json_txt, json_res;
            string json_text = minus_quotas(contents);   //Убираем кавычки
            if (str.trim(contents) == "") { return ""; } //Если ничего не пришло - нечего раскладывать
            str_buf = "";
            int str_begin = str.instr(json_text, json_field + ":");
            if (str_begin == 0) { return ""; } //Искомого параметра нет, нечего раскладывать
            str_begin = str_begin + 1 + str.len(json_field);
            if (str.mid(json_text, str_begin, 1) == "") //Говорит о пустоте классического значения
            {
                txt_end = str.instr(str_begin + 1, json_text, "");
            }
            else
            {
                txt_end = str.instr(str_begin + 1, json_text, ",");
                if (txt_end == 0)
                {
                    txt_end = str.instr(str_begin + 1, json_text, "}");
                    if (txt_end > 0) { txt_end = txt_end - 1; }
                }
            }
            json_txt = str.mid(json_text, str_begin, txt_end - str_begin + 1);
            if (str.left(json_txt, 1) == "") //Пустое значение могло быть заменено возвратом каретки
            {
                json_txt = str.mid(json_txt, 2, str.len(json_txt) - 2);
            }
            if (str.right(json_txt, 1) == ",") //Запятая тоже не часть отдачи классического значения
            {
                json_txt = str.left(json_txt, str.len(json_txt) - 1);
            }
            if (str.lcase(json_txt) == "null")
            {
                json_txt = ""; //Если NULL - то как пусто
            }
            json_res = json_txt;

            str_buf = json_res;
            return str_buf;
        }
        #endregion

        /// <summary>
        /// Returns the id and status of one document linked to event log entries from this machine
        /// and user. Rows are ordered by kon_status, then by latest signing date, and the first row
        /// wins. Empty outputs mean no row matched or the query failed.
        /// </summary>
        public void first_sent(out string ke_guid, out string ke_status)
        {
            ke_guid = "";
            ke_status = "";
            try
            {
                // Single quotes are doubled because the text is put inside a SQL string literal.
                string host_info = (Environment.MachineName + "\\" + Environment.UserName).Replace("'", "''");
                string sq = "select KonDC_GUID, kon_status from b2n_document where " +
                            "len(kondc_guid)=73 and id in " +
                            "(select object_id1 from B2N_EVENT_LOG where " +
                            "b2n_document.id=B2N_EVENT_LOG.OBJECT_ID1 and " +
                            "host_info='" + host_info + "' and (event_type='28' and kon_status='2' or event_type='26' and KON_STATUS in (6,7,8,10,15,18))) " +
                            "order by kon_status, signing_date desc";
                SelectCommand.Execute(sq, out ArrayList out_id, out ArrayList out_num, out ArrayList out_date, out ArrayList out_name);
                if (out_id.Count > 0)
                {
                    ke_guid = out_id[0].ToString();
                    ke_status = out_num[0].ToString();
                }
            }
            catch
            {
                return;
            }

        }
        /// <summary>
        /// Gets the current status of a draft or of a sent flow. When in_token is empty, a new
        /// token is obtained. out_token returns the token that was used so the caller can pass it
        /// back next time. On failure actual_status stays empty and error_text says which step
        /// failed.
        /// </summary>
        public void Get_Current_Statuses(string KE_ID, string in_token, bool draft, out string actual_status,
            out string out_token, out string error_text)
        {
            actual_status = "";
            out_token = "";
            error_text = "";

            // The id must be an account GUID and a flow GUID joined by one separator: 36 + 1 + 36
            // = 73.
            if (str.len(KE_ID) != 73)
            {
                error_text = "DocKonGuid имеет некорректную длину"; 
                return;
            }

            account_id = str.left(KE_ID, 36);
            docflow_id = str.mid(KE_ID, 38, 36);
            // An absent setting follows the build's debug flag; "0" means production, and any
            // other value means test.
            string test_mode_str = LocalSettings.GetValue("test_mode");
            if (test_mode_str == null)
            {
#pragma warning disable CS0162 // Обнаружен недоступный код
                test_mode = DrasaVex.Core.B2LocalContext.IsDebug ? true : false;
#pragma warning restore CS0162 // Обнаружен недоступный код
            }
            else if (test_mode_str == "0")
            {
                test_mode = false;
            }
            else
            {
                test_mode = true;
            }

            if (test_mode)
            {
                client_id = "TEST_CLIENT_ID";
                client_secret = "TEST_CLIENT_SECRET";
            }
            else
            {
                client_id = "CLIENT_ID";
                client_secret = "CLIENT_SECRET";
            }



            string sq;
            // The loop runs at most twice. If a given token fails, it is cleared and the loop
            // authenticates again. A failure with a fresh token ends with an error.
            while (true)
            {
                if (in_token == "")
                {
                    // Finds the serial number of a certificate registered for this account. The
                    // account id is escaped for the SQL literal, and the first returned row is
                    // used.
                    sq =
                        "select certificate_sn from b2n_ke_account,b2n_ke_certificates " +
                        "where ke_acc_id='" + account_id.Replace("'", "''") + "' and issuer<>'-'";
                    ArrayList out_id, out_num, out_date, out_name;
                    try
                    {
                        SelectCommand.Execute(sq, out out_id, out out_num, out out_date, out out_name);
                        if (out_id.Count == 0)
                        {
                            error_text = "не найден действующий сертификат, содержащий необходимую учетную запись"; 
                            return;
                        }
                    }
                    catch
                    {
                        error_text = "ошибка выполнения запроса поиска сертификата для учетной записи"; 
                        return;
                    }
                    cer_num = out_id[0].ToString();

                    save_cert();
                    if (cert == null)
                    {
                        error_text = "не удалось найти сертификат по его серийному номеру";
                        return;
                    }

                    if (!execute_command("get_auth1", true))
                    {
                        error_text = "ошибка выполнения get_auth1 в процессе авторизации"; 
                        return;
                    }

                    // The encrypted key is looked up under two spellings of the field name; the
                    // second is tried only when the first is empty.
                    string auth_answer_json = json_auth_get(command_answer, "encrypted_key");
                    if (str.trim(auth_answer_json) == "")
                    {
                        auth_answer_json = json_auth_get(command_answer, "encryptedKey");
                    }
                    B2Utils.cades_present();
                    string auth_answer = B2Utils.cades_decypher(auth_answer_json, true);
                    this.auth_answer = auth_answer;

                    if (!execute_command("get_auth2", true))
                    {
                        error_text = "ошибка выполнения get_auth2 в процессе авторизации"; 
                        return;
                    }

                    token = json_auth_get(command_answer, "access_token");
                    out_token = token;
                }
                else
                {
                    token = in_token;
                }

                // Set again here so that a caller-supplied token is also returned.
                out_token = token;
                if (execute_command(draft ? "get_draft_info" : "get_docflow_info", false))
                {
                    break;
                }

                if (in_token != "")
                {
                    in_token = "";
                    continue;
                }
                error_text = "ошибка выполнения команды get_docflow_info";
                return;
            }
            // Reads status from the last successful reply through KELite rather than
            // json_auth_get.
            actual_status = KELite.json_get_value(command_answer, "status", true);

        }
    }
}
