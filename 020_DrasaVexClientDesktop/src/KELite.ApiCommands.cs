/*
 * Builds and sends HTTPS requests to a reporting web API for named commands, keeping request
 * inputs and results in static fields of the partial class. ke_command is the usual entry point.
 * It may switch the signing certificate, then lets ke_auth_check renew an expired bearer token
 * through ke_auth, and only then calls ke_api_command. ke_api_command maps the command string to a
 * method, path, content type and body, sends the request, and stores the reply in ke_answer or an
 * error text in ke_error. ke_auth makes two auth calls in order: the first returns an encrypted
 * key, which is decrypted and sent in the second, which returns the token and its lifetime.
 */
namespace DrasaVex.Client.Desktop {
  using Microsoft.CSharp.RuntimeBinder;
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.IO;
  using System.IO.Compression;
  using System.Linq;
  using System.Net;
  using System.Runtime.CompilerServices;
  using System.Text;
  using System.Windows.Forms;

  public static partial class KELite {
    /// <summary>
    /// Returns true for a 200, 201 or 206 status, for any DELETE, and for the "empty" command.
    /// Otherwise it fills ke_error, shows it unless silent, and returns false. Apart from the
    /// command name, every request input comes from static fields such as ke_account_id,
    /// ke_draft_id and ke_document_id, so callers must set them first. auth = true switches to the
    /// identity host, POST and a form-urlencoded body.
    /// </summary>
    public static bool ke_api_command(string command, bool auth = false, bool silent = false) {
      string str2 = "";
      string str3 = "";
      string methodName = "";
      bool appJson = true;
      string contentType = "application/json";
      string endParam = "";
      bool utf8 = false;
      string ke_test = "";
      string logParam = "";
      // Results of the previous call are cleared first so a failed call cannot leave an earlier
      // ke_answer or ke_error behind.
      ke_error = "";
      ke_answer = "";
      ke_test= "";
      logParam = "";
      if (ke_test_mode) {
        ke_test = "test";
      }
      // Test mode only changes which settings key supplies the host; paths and bodies stay the
      // same.
      string site = OuterHosts.Setting(ke_test == "" ? "KeApiHost" : "KeTestApiHost", "127.0.0.1:8093");
      string method = "GET";
      // CR LF pair used to separate the log header from the answer and to break lines in message
      // boxes.
      string crlf = Convert.ToChar(13).ToString() + Convert.ToChar(10).ToString();
      if (auth) {
        method = "POST";
        // appJson = false is what suppresses the Authorization header further down; auth calls are
        // the ones that obtain the token in the first place.
        appJson = false;
        site = OuterHosts.Setting(ke_test == "" ? "KeIdentityHost" : "KeTestIdentityHost", "127.0.0.1:8093");
        contentType = "application/x-www-form-urlencoded";
      }
      string text2 = command;
      // Each case only sets method, path, body and encoding flags. Unlisted commands, including
      // "empty", keep GET with an empty path and no body.
      switch (text2) {
        case "delete_org": {
          method = "DELETE";
          methodName = "v1/" + ke_cur_acc + "/organizations/" + ke_cur_org.org_id;
          break;
        }
        case "rename_org": {
          method = "PUT";
          methodName = "v1/" + ke_cur_acc + "/organizations/" + ke_cur_org.org_id;
          // Backslashes are doubled before quotes are escaped; in the reverse order the backslash
          // added before each quote would be doubled again. Example: a"b becomes a\"b. utf8 makes
          // the body UTF-8 instead of code page 1251.
          endParam = "{\"name\":\"" + acc_naim.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"}";
          utf8 = true;
          break;
        }
        case "add_org": {
          method = "POST";
          methodName = "v1/" + ke_cur_acc + "/organizations";
          // The organisation name gets the same escaping as rename_org; inn and kpp are inserted
          // as they are.
          endParam = "{\"inn\":\"" + acc_inn + "\",\"kpp\":\"" + acc_kpp + "\",\"name\":\"" + acc_naim.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"}";
          utf8 = true;
          break;
        }
        case "create_account": {
          method = "POST";
          methodName = "v1";
          endParam = "{\"inn\":\"" + acc_inn + "\",\"kpp\":\"" + acc_kpp + "\",\"organization-name\":\"" + acc_naim.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"}";
          utf8 = true;
          break;
        }
        case "get_auth1": {
          methodName = "authentication/certificate";
          // The certificate blob is passed through ke_ekran before going into the form body. The
          // reply carries the encrypted key that ke_auth reads.
          endParam = "client_id=" + ke_client_id + "&client_secret=" + ke_client_secret + "&public_key=" + ke_ekran(ke_blob_cert);
          break;
        }
        case "get_auth2": {
          methodName = "connect/token";
          // decrypted_key comes from ke_auth_answer, which ke_auth fills between the two calls, so
          // get_auth1 must succeed first.
          endParam = "client_id=" + ke_client_id + "&client_secret=" + ke_client_secret + "&grant_type=certificate&scope=extern.api&decrypted_key=";
          endParam = endParam + ke_ekran(ke_auth_answer) + "&thumbprint=" + ke_thumbprint;
          break;
        }
        case "get_do_for_link": {
          // A non-empty ke_sfr_code switches the search to sfr-report docflows with a fixed form
          // name. Otherwise FNS docflows are filtered by knd, cu and the report period.
          if (!(ke_sfr_code == "")) {
            methodName = "v1/" + ke_account_id + @"/docflows?take=1000&innKpp=" + ke_inn + "-" + ke_kpp + "&type=sfr-report&formName=ЕФС-1";
            break;
          }
          methodName = "v1/" + ke_account_id + @"/docflows?take=1000&innKpp=" + ke_inn + "-" + ke_kpp + "&type=fns534-report&type=fns534-submission&knd=" + knd + "&cu=" + ke_ifns + "&periodFrom=" + period_start + "&periodTo=" + period_finish;
          break;
        }
        case "get_test_for_link": {
          // Same filter as the FNS branch of get_do_for_link, but without the period bounds.
          methodName = "v1/" + ke_account_id + @"/docflows?take=1000&innKpp=" + ke_inn + "-" + ke_kpp + "&type=fns534-report&type=fns534-submission&knd=" + knd + "&cu=" + ke_ifns;
          break;
        }
        case "get_accounts": {
          methodName = "v1";
          break;
        }
        case "get_account_info": {
          methodName = "v1/" + ke_cur_acc;
          break;
        }
        case "get_organizations": {
          methodName = "v1/" + ke_cur_acc + "/organizations";
          break;
        }
        case "get_organization": {
          methodName = "v1/" + ke_account_id + "/organizations?inn=" + ke_inn + "&kpp=" + ke_kpp;
          break;
        }
        case "get_docflows": {
          methodName = "v1/" + ke_account_id + @"/docflows?take=1000&orderBy=descending";
          break;
        }
        case "get_news": {
          methodName = "v1/" + ke_account_id + "/docflows?finished=False&type=fns534-report&orderBy=descending";
          break;
        }
        case "get_docflow": {
          methodName = "v1/" + ke_account_id + "/docflows/" + ke_docflow_id;
          break;
        }
        case "get_docflow_documents": {
          methodName = "v1/" + ke_account_id + "/docflows/" + ke_docflow_id + "/documents";
          break;
        }
        case "get_docflow_document": {
          methodName = "v1/" + ke_account_id + "/docflows/" + ke_docflow_id + "/documents/" + ke_document_id;
          break;
        }
        case "get_draft_document": {
          methodName = "v1/" + ke_account_id + "/drafts/" + ke_draft_id + "/documents/" + ke_document_id;
          break;
        }
        case "get_docflow_document_description": {
          methodName = "v1/" + ke_account_id + "/docflows/" + ke_docflow_id + "/documents/" + ke_document_id + "/description";
          break;
        }
        case "get_docflow_document_signatures": {
          methodName = "v1/" + ke_account_id + "/docflows/" + ke_docflow_id + "/documents/" + ke_document_id + "/signatures";
          break;
        }
        case "get_docflow_document_signature": {
          methodName = "v1/" + ke_account_id + "/docflows/" + ke_docflow_id + "/documents/" + ke_document_id + "/signatures/" + ke_signature_id;
          break;
        }
        case "get_docflow_document_signature_content": {
          methodName = "v1/" + ke_account_id + "/docflows/" + ke_docflow_id + "/documents/" + ke_document_id + "/signatures/" + ke_signature_id + "/content";
          break;
        }
        case "get_draft_document_signature_content": {
          methodName = "v1/" + ke_account_id + "/drafts/" + ke_draft_id + "/documents/" + ke_document_id + "/signatures/" + ke_signature_id + "/content";
          break;
        }
        case "get_draft_info": {
          methodName = "v1/" + ke_account_id + "/drafts/" + ke_draft_id;
          break;
        }
        case "get_draft_tasks": {
          methodName = "v1/" + ke_account_id + @"/drafts/" + ke_draft_id + "/tasks?includeReleased=true";
          break;
        }
        case "get_content": {
          methodName = "v1/" + ke_account_id + "/contents/" + ke_content_id;
          break;
        }
        // load_content sends ke_content_blob in one request. The body assembled from endParam is
        // replaced by these bytes further down, so endParam stays empty.
        case "load_content":
          if (!(ke_sfr_code == "")) {
            utf8 = true;
          }
          method = "POST";
          methodName = "v1/" + ke_account_id + "/contents";
          endParam = "";
          contentType = "application-octet/stream";
          break;

        // Chunked upload: load_content_start POSTs the first part, and load_content_part PUTs
        // later parts to ke_content_id. Both send ke_content_part together with the
        // ke_content_range header, so ke_content_id must be set before any part is sent.
        case "load_content_start":
          if (!(ke_sfr_code == "")) {
            utf8 = true;
          }
          method = "POST";
          methodName = "v1/" + ke_account_id + "/contents";
          contentType = "application-octet/stream";
          break;

        case "load_content_part":
          if (!(ke_sfr_code == "")) {
            utf8 = true;
          }
          method = "PUT";
          methodName = "v1/" + ke_account_id + "/contents/" + ke_content_id;
          contentType = "application-octet/stream";
          break;

        case "get_drafts": {
          methodName = "v1/" + ke_account_id + "/drafts";
          break;
        }
        case "get_checked_drafts": {
          methodName = "v1/" + ke_account_id + "/drafts?status=checked";
          break;
        }
        case "add_signature_to_doc_in_draft": {
          method = "PUT";
          contentType = "application/octet-stream";
          methodName = "v1/" + ke_account_id + "/drafts/" + ke_draft_id + "/documents/" + ke_document_id + "/signature";
          // The signature travels as the string in ke_dsign. Because utf8 stays false, it is
          // encoded with code page 1251.
          endParam = ke_dsign;
          break;
        }
        case "add_content_to_draft": {
          string str5 = "";
          string docType = "";
          // The document type depends on submission versus report, then on attachment; a warrant
          // overrides both. Example: ke_submission and ke_attachment both true gives the
          // submission-attachment type, but with ke_warrant also true the warrant type is sent.
          if (ke_submission) {
            docType = "urn:document:fns534-submission-message";
            if (ke_attachment) {
              docType = "urn:document:fns534-submission-attachment";
            }
          }
          else {
            docType = "urn:document:fns534-report";
            if (ke_attachment) {
              docType = "urn:document:fns534-report-attachment";
            }
          }
          if (ke_warrant) {
            docType = "urn:document:fns534-report-warrant";
          }
          string docName = Path.GetFileName(ke_report_filename);
          // The extension is checked through the last three characters, compared in lower case, so
          // "REPORT.TXT" qualifies. str5 ends in a comma because it is placed in front of the
          // "type" field.
          if (str.lcase(str.right(docName, 3)) == "txt") {
            str5 = "\"content-type\": \"text/plain;charset=866\",";
          }
          method = "POST";
          methodName = "v1/" + ke_account_id + "/drafts/" + ke_draft_id + "/documents";
          endParam = "{\"content-id\": \"" + ke_content_id + "\",";
          // The description object carries the optional content type, the document type and the
          // bare file name; the signature comes from ke_report_content_sig.
          endParam = endParam + "\"signature\": \"" + ke_report_content_sig + "\",\"description\": {" + str5 + "\"type\": \"" + docType + "\",\"filename\": \"" + docName + "\"}}";
          break;
        }
        case "add_content_to_draft_sfr": {
          utf8 = true;
          string docType = "urn:document:sfr-report-report-document";
          string docName = Path.GetFileName(ke_report_filename);
          method = "POST";
          methodName = "v1/" + ke_account_id + "/drafts/" + ke_draft_id + "/documents";
          endParam = "{\"content-id\": \"" + ke_content_id + "\",";
          endParam = endParam + "\"description\": {\"type\": \"" + docType + "\",\"filename\": \"" + docName + "\"}}";
          break;
        }
        case "create_draft":
          method = "POST";
          methodName = "v1/" + ke_account_id + "/drafts";
          // The JSON is built by concatenation: sender with certificate, is-representative as the
          // string "true" or "false" from ke_warrant, recipient, payer, and optional
          // additional-info. Each branch leaves only the root object open for the brace appended
          // at the end.
          endParam = "{\"sender\": {\"inn\": \"" + ke_inn + "\",\"kpp\": \"" + ke_kpp + "\",\"certificate\": {";
          endParam = endParam + "\"content\": \"" + ke_blob_cert + "\"},";
          // Rosstat recipients are addressed by togs-code and okpo. Otherwise ifns-code is used,
          // with mri-code added only when ke_mri_code is non-empty.
          if (ke_rosstat) {
            endParam = endParam + "\"is-representative\": \"" + (ke_warrant ? "true" : "false") + "\"},\"recipient\": {\"togs-code\": \"" + ke_ifns + "\",\"okpo\": \"" + ke_okpo + "\"},";
          }
          else {
            endParam = endParam + "\"is-representative\": \"" + (ke_warrant ? "true" : "false") + "\"},\"recipient\": {\"ifns-code\": \"" + ke_ifns + "\"" + ((ke_mri_code != "") ? (",\"mri-code\": \"" + ke_mri_code + "\"") : "") + "},";
          }
          endParam = endParam + "\"payer\": {\"inn\": \"" + ke_payer_inn + "\",\"organization\": {\"kpp\": \"" + ke_payer_kpp + "\"}}";
          // Warrant details are attached only when dover_guid is set, as a sibling of payer inside
          // the root object.
          if (!(dover_guid == "")) {
            endParam = endParam + ",\"additional-info\":{\"machine-readable-warrant-id\":\"" + dover_guid + "\",\"warrant-info\":{\"issuer-inn\":\"" + dover_inn_dov + "\",\"representative-inn\":\"" + dover_inn_pred + "\"}}";
          }
          endParam = endParam + "}";
          break;

        case "create_sfr_draft":
          method = "POST";
          methodName = "v1/" + ke_account_id + "/drafts";
          endParam = "{\"sender\": {\"inn\": \"" + ke_inn + "\",\"kpp\": \"" + ke_kpp + "\",\"certificate\": {";
          endParam = endParam + "\"content\": \"" + ke_blob_cert + "\"},";
          // An SFR draft is never representative, and its payer reuses the sender's inn and kpp
          // plus the SFR registration number.
          endParam = endParam + "\"is-representative\": \"false\"},\"recipient\": {\"sfr-code\": \"" + ke_sfr_code + "\"},";
          endParam = endParam + "\"payer\": {\"inn\": \"" + ke_inn + "\",\"organization\": {\"kpp\": \"" + ke_kpp + "\"},\"registration-number-sfr\":\"" + ke_sfr_reg_code + "\"}";
          if (ke_sfr_mchd != "") {
            endParam = endParam + ",\"additional-info\":{\"machine-readable-warrant-id\":\"" + ke_sfr_mchd + "\"}";
          }
          endParam = endParam + "}";
          break;

        case "delete_draft": {
          method = "DELETE";
          methodName = "v1/" + ke_account_id + "/drafts/" + ke_draft_id;
          break;
        }
        case "delete_document": {
          method = "DELETE";
          methodName = "v1/" + ke_account_id + "/drafts/" + ke_draft_id + "/documents/" + ke_document_id;
          break;
        }
        case "check_report": {
          method = "POST";
          // check, prepare and send all use deferred=true. Their progress is read afterwards
          // through check_task, which addresses a draft task by ke_task_id.
          methodName = "v1/" + ke_account_id + "/drafts/" + ke_draft_id + "/check?deferred=true";
          break;
        }
        case "prepare_report": {
          method = "POST";
          methodName = "v1/" + ke_account_id + "/drafts/" + ke_draft_id + "/prepare?deferred=true";
          break;
        }
        case "send_report": {
          method = "POST";
          methodName = "v1/" + ke_account_id + "/drafts/" + ke_draft_id + "/send?deferred=true";
          break;
        }
        case "check_task": {
          methodName = "v1/" + ke_account_id + "/drafts/" + ke_draft_id + "/tasks/" + ke_task_id;
          break;
        }
        case "generate_reply": {
          method = "POST";
          if (ke_rosstat) {
            methodName = "v1/" + ke_account_id + "/docflows/" + ke_docflow_id + "/documents/" + ke_document_id + "/generate-reply?documentType=stat-report-receipt";
          }
          else {
            // Rosstat gets a stat receipt. Otherwise the receipt is a submission receipt when
            // sub_minus or sub_plus is set, and a report receipt when neither is.
            methodName = "v1/" + ke_account_id + "/docflows/" + ke_docflow_id + "/documents/" + ke_document_id + "/generate-reply" + ((sub_minus || sub_plus) ? "?documentType=fns534-submission-receipt" : "?documentType=fns534-report-receipt");
          }
          endParam = "{\"certificate-base64\": \"" + ke_blob_cert + "\"}";
          break;
        }
        case "add_sign_reply": {
          method = "PUT";
          contentType = "application/octet-stream";
          methodName = "v1/" + ke_account_id + "/docflows/" + ke_docflow_id + "/documents/" + ke_document_id + "/replies/" + ke_reply_id + "/signature";
          // The reply signature string in ke_sign becomes the raw octet-stream body, encoded with
          // code page 1251.
          endParam = ke_sign;
          break;
        }
        case "send_reply": {
          method = "POST";
          methodName = "v1/" + ke_account_id + "/docflows/" + ke_docflow_id + "/documents/" + ke_document_id + "/replies/" + ke_reply_id + "/send";
          // The body is a constant JSON literal.
          endParam = "{\"sender-ip\": \"203.0.113.10\"}";
          break;
        }
        default: {
          break;
        }
      }

      // "empty" sends nothing; it skips straight to the logging of the loaded account lists.
      if (command != "empty") {
        string url = "https://" + site + "/" + methodName;
        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
        // Uses the system default proxy with the current user's network credentials. The
        // credentials are assigned to the shared default proxy object itself.
        IWebProxy defaultWebProxy = WebRequest.DefaultWebProxy;
        defaultWebProxy.Credentials = CredentialCache.DefaultNetworkCredentials;
        request.Proxy = defaultWebProxy;
        if (!(contentType == "")) {
          request.ContentType = contentType;
        }
        
        // Chunked uploads always send Content-Range; a whole-blob load_content sends it only when
        // a range was set.
        if (command == "load_content_start" || command == "load_content_part" || (command == "load_content" && ke_content_range != "")) {
          request.Headers.Add("Content-Range", ke_content_range);
        }
        if (command == "get_content") {
          // get_content asks for an inclusive byte range from range_from to range_to. The partial
          // reply normally comes back as 206, which counts as success below.
          request.AddRange(range_from, range_to);
        }
        if (!(appJson == false)) {
          request.Headers.Add("Authorization", "Bearer " + ke_token);
        }
        request.Method = method;
        byte[] buf = null;
        if (endParam != "") {
          if (utf8) {
            buf = Encoding.UTF8.GetBytes(endParam);
          }
          else {
            buf = Encoding.GetEncoding(1251).GetBytes(endParam);
          }
        }
        if (command == "load_content") {
          buf = ke_content_blob;
        }
        if (command == "load_content_start" || command == "load_content_part") {
          buf = ke_content_part;
        }
        // Without a body, an empty array is used, so non-GET calls such as check_report still
        // write a zero-length body.
        if (buf == null) {
          buf = new byte[0];
        }
        // HttpWebRequest refuses a request stream for GET, so the body is written only for other
        // methods.
        if (!(method == "GET")) {
          using (Stream stream = request.GetRequestStream()) {
            stream.Write(buf, 0, buf.Length);
          }
        }
        answer_ = "";
        str2 = "";
        ke_trace_id = "";
        byte[] bytes = null;
        int num = 0;
        try {
          // GetResponse throws WebException for error statuses, so this path only sees success
          // codes. str2 holds the numeric status as text, for example "201".
          HttpWebResponse response = (HttpWebResponse)request.GetResponse();
          ke_trace_id = response.Headers["X-Kontur-Trace-Id"];
          str3 = response.StatusDescription;
          HttpStatusCode statusCode = response.StatusCode;
          ke_answer_code = (Convert.ToInt16(statusCode)).ToString();
          str2 = ke_answer_code;
          ke_headers = response.Headers.ToString();
          Stream responseStream = response.GetResponseStream();
          num = 0;
          List<byte> list = new List<byte>();
          // The response is read byte by byte into a list and then copied into an array.
          while (true) {
            num = responseStream.ReadByte();
            if (num == -1) {
              break;
            }
            list.Add((byte)num);
          }
          bytes = new byte[list.Count];
          long num2 = 0L;
          foreach (byte num4 in list) {
            bytes[(int)(num2)] = num4;
            num2 = num2 + 1;
          }
        }
        catch (WebException exception) {
          int num3;
          Stream stream2;
          List<byte> list2;
          long num6;
          answer_ = "error";
          // Without an error response, for example on a connection failure, an empty stream gives
          // an empty body, and str2 stays "" from the reset above.
          stream2 = (exception.Response != null) ? exception.Response.GetResponseStream() : new MemoryStream();
          num3 = 0;
          list2 = new List<byte>();
          while (true) {
            num3 = stream2.ReadByte();
            if (num3 == -1) {
              break;
            }
            list2.Add((byte)num3);
          }
          bytes = new byte[list2.Count];
          num6 = 0L;
          foreach (byte num7 in list2) {
            bytes[(int)(num6)] = num7;
            num6 = num6 + 1;
          }
          string error_body = Encoding.UTF8.GetString(bytes);
          // Status and message are taken from the error JSON by position rather than parsed.
          // Positions are one-based, as the k > 0 tests imply. In "status-code": 404, offset 14
          // from the s lands on the digits. In "message": "Draft not found", offset 11 lands on D,
          // and the text is cut before the next quote.
          int k = str.instr(error_body, "status-code");
          if (k > 0) {
            str2 = str.mid(error_body, k + 14, 3);
          }
          k = str.instr(error_body, "message");
          if (k > 0) {
            answer_ = str.mid(error_body, k + 11, str.len(error_body));
            int e = str.instr(answer_, "\"");
            if (e > 0) {
              answer_ = str.left(answer_, e - 1);
            }
          }
        }
        // On success answer_ is still empty at this point. get_content keeps the raw bytes in
        // ke_content_part instead of decoding them as UTF-8.
        if (answer_ == "") {
          if (command == "get_content") {
            answer_ = "";
            ke_content_part = bytes;
          }
          else {
            answer_ = Encoding.UTF8.GetString(bytes);
          }
        }
      }
      // && binds tighter than ||, so an entry is logged for any non-success status except DELETE,
      // and always for get_organizations, get_accounts and empty.
      if (!B2Utils.in_(new string[]{ str2, "200", "201", "206" }) && method != "DELETE" || ((command == "get_organizations") || ((command == "get_accounts") || (command == "empty")))) {
        // Auth bodies are written as <hidden> because they carry the client secret and key
        // material.
        logParam = logParam + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString() + " " + DateTime.Now.ToString() + ", SerialNumber = " + ke_ser_num + " " + command + " " + method + " " + methodName + " content-type=" + contentType + ";body=" + (auth ? "<hidden>" : endParam) + crlf;
        logParam = logParam + answer_;
        if (command == "empty") {
          // Dumps each loaded account id with its inn/kpp pairs. The inn and kpp lists are
          // parallel per account, so index j pairs them.
          logParam = logParam + ";loaded_accounts_ids.Count=" + loaded_accounts_ids.Count + ";";
          logParam = logParam + "loaded_accounts_inns.Count=" + loaded_accounts_inns.Count + ";";
          logParam = logParam + "loaded_accounts_kpps.Count=" + loaded_accounts_kpps.Count;
          for (int i = 0; i < loaded_accounts_ids.Count; i++) {
            ArrayList list4 = (ArrayList)loaded_accounts_inns[i];
            ArrayList list5 = (ArrayList)loaded_accounts_kpps[i];
            logParam = logParam + ";" + loaded_accounts_ids[i] + ";";
            for (int j = 0; j < list4.Count; j++) {
              logParam = logParam + ";{" + list4[j];
              logParam = logParam + "," + list5[j] + "}";
            }
          }
        }
        if (ke_content_range != "") {
          logParam = logParam + "; content-range=" + ke_content_range;
        }
        logParam = logParam + answer_;
        string fileName = Path.GetTempPath() + "b2n-ke-api-log.txt";
        string oldLog = "";
        if (File.Exists(fileName)) {
          long length = new System.IO.FileInfo(fileName).Length;
          // The old log is kept only while it is at most 900000 bytes and this call succeeded, had
          // no status, or was a DELETE. Otherwise the file is deleted and rewritten with only this
          // entry. Example: a 404 call leaves a file holding just its own record.
          if (length <= 900000 && (B2Utils.in_(new string[]{ str2, "", "200", "201", "206" }) || method == "DELETE")) {
            oldLog = File.ReadAllText(fileName);
          }
          else {
            File.Delete(fileName);
          }
        }
        File.WriteAllText(fileName, oldLog + logParam);
      }
      // "empty" returns true whatever was logged, since no request was made.
      if (command == "empty") {
        return true;
      }
      switch (str2) {
        case "200":
        case "201":
        case "206": {
          ke_answer = answer_;
          return true;
        }
      }
      // Any DELETE counts as success, whatever the status, including 404.
      if (method == "DELETE") {
        return true;
      }
      string str4 = "";
      // For a 404 "not found" reply (English or Russian text), a non-silent call gets a short
      // error with no message box. A silent call falls through to the general handling, which also
      // shows no box.
      if (command == "get_draft_info" || command == "get_docflow") {
        if ((str2 == "404") && ((str.instr(answer_, "not found") > 0) || (str.instr(answer_, "не найден") > 0))) {
          if (!silent) {
            ke_error = "Документооборот не найден.";
            return false;
          }
        }
      }
      // Any non-200 status from an auth call fails at once. The box appears only when
      // ke_show_auth_messages is set, and ke_error is left empty.
      if (auth && str2 != "200") {
        if (ke_show_auth_messages) {
          MessageBox.Show("Ошибка авторизации: пользователь не зарегистрирован в Контур.Экстерн или выбран неверный сертификат." + crlf + crlf + "Ответ сервера: " + str2 + ":" + answer_, "Ошибка авторизации");
        }
        return false;
      }
      string str6 = (answer_ != "") ? answer_ : json_get_value(answer_, "message", true);
      string str7 = str2;
      // Generic text by status. The default uses the server's status description, which is empty
      // when the failure carried no response.
      switch (str7) {
        case "400":
        case "401":
        case "403": {
          str4 = "Отказано в доступе.";
          break;
        }
        case "404": {
          str4 = "Ошибка запроса: " + method + " " + site + "/" + methodName;
          break;
        }
        case "413": {
          str4 = "Ошибка запроса: слишком большой блок данных";
          break;
        }
        case "500":{
          str4 = "Произошла внутренняя ошибка на сервере";
          break;
        }
        default:{
          str4 = str3;
          break;
        }
      }
      // The server's message is preferred over the generic text; the generic text is used only
      // when no message was extracted.
      ke_error = "Ошибка выполнения команды " + command + "(" + str2 + "):"+ crlf + ((str6 == "") ? str4 : str6);
      // Adds a hint when the message reports an unknown control unit.
      if (str.instr(str6, "Control unit '") > 0 && str.instr(str6, "' not found") > 0) {
        ke_error += crlf + "Ошибка при создании ДО отправки отчета. Возможно, такая ИФНС отсутствует.";
      }
      if (!silent) {
        MessageBox.Show(ke_error);
      }
      return false;
    }

    /// <summary>
    /// Runs get_auth1, decrypts its key with B2Utils.cades_decypher, runs get_auth2 with the
    /// result, then stores the token, its expiry and the serial number in local settings. Returns
    /// false when either call fails or no access_token comes back.
    /// </summary>
    public static bool ke_auth() {
      save_cert();
      if (!ke_api_command("get_auth1", true, false)) {
        return false;
      }
      // The encrypted key is looked up under two spellings, snake_case first and then camelCase.
      answer_ = json_auth_value(ke_answer, "encrypted_key");
      if (str.trim(answer_) == "") {
        answer_ = json_auth_value(ke_answer, "encryptedKey");
      }
      string res = B2Utils.cades_decypher(answer_, true);
      ke_auth_answer = res;
      if (!ke_api_command("get_auth2", true, false)) {
        return false;
      }
      // answer_ still holds the raw get_auth2 reply, which is the same text copied to ke_answer on
      // success.
      ke_token = json_auth_value(answer_, "access_token");
      string text2 = json_auth_value(answer_, "expires_in");
      if (ke_token == "") {
        return false;
      }
      string text3 = "";

      long parsed;

      if (long.TryParse(text2, out parsed)) {
        // Sixty seconds are taken off the lifetime, and the rest is converted to days by float
        // division. Example: expires_in 3600 gives 3540 / 86400 ≈ 0.041 days, about 59 minutes
        // from now. If expires_in does not parse, ke_token_expired keeps its old value and no
        // expiry is stored.
        long expires = Convert.ToInt64(text2);
        expires -= 60;
        ke_token_expired = DateTime.Now.AddDays(expires / 86400f);
        text3 = Convert.ToString(ke_token_expired);
      }
      DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.SetValue("token", ke_token);
      if (text3 != "") {
        DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.SetValue("token_expired", text3);
      }
      DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.SetValue("ke_ser_num", ke_ser_num);

      return true;
    }

    /// <summary>
    /// With automatic certificates on and outside auth calls, the certificate serial may be
    /// switched before the request. A different serial triggers a fresh ke_auth. The token is then
    /// checked and the command sent, and the result is false as soon as any step fails.
    /// </summary>
    public static bool ke_command(string command, bool auth = false, bool silent=false) {
      if (auto_cert_vkl && !auth) {
        if (change_account) {
          ArrayList ids;
          ArrayList lst;
          ArrayList lstin;
          ArrayList lstkpp;

          // Finds a certificate serial linked to ke_account_id among those in local_certs; the
          // first row is used. Single quotes in the account id are doubled for the SQL literal,
          // and local_certs is placed inside IN (...) as given.
          DrasaVex.Domain.SQLCommand.Select.SelectCommand.Execute("select Certificate_SN from b2n_ke_account, b2n_ke_certificates where issuer<>'-' and Certificate_SN=SN and SN in (" + local_certs + ") and KE_Acc_ID='" + ("" + ke_account_id).Replace("'", "''") + "'", out ids, out lst, out lstin, out lstkpp);
          if (ids.Count == 0) {
            // Returning here leaves change_account set, so the lookup is tried again on the next
            // call.
            return false;
          }
          ke_ser_num_new = ids[0].ToString();
        }
        
        if (change_account || command == "create_draft" || command == "create_sfr_draft") {
          // Serials are compared in lower case, so only a real change of certificate forces
          // re-authentication.
          if (str.lcase(ke_ser_num_new) != str.lcase(ke_ser_num)) {
            ke_ser_num = ke_ser_num_new;
            if (!ke_auth()) {
              return false;
            }
          }
        }
        // Reset once the serial is settled, so the database lookup runs once per account switch.
        change_account = false;

        get_cert();
        
      }
      if (!ke_auth_check(auth)) {
        return false;
      }
      if (!ke_api_command(command, auth, silent)) {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Renews the token through ke_auth only when ke_token_expired is already in the past. On
    /// failure it opens the KE_Auth form unless the caller says that form is already shown;
    /// ke_command passes its auth flag here. It returns false in either case.
    /// </summary>
    public static bool ke_auth_check(bool auth_form_shown=false) {
      if (DateTime.Compare(ke_token_expired, DateTime.Now) < 0) {
        if (!ke_auth()) {
          if (ke_show_auth_messages) {
            MessageBox.Show("Проверка учетных данных на сервере вызвала отказ в доступе. Необходимо выполнить авторизацию в ручном режиме.", "Ошибка");
          }
          if (!auth_form_shown) {        
            KE_Auth auth = new KE_Auth();           
            auth.start();
          }
          return false;
        }
      }
      return true;
    }
  }
}
