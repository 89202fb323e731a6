/*
 * Picks a signing certificate and account for a report's payer by querying local certificate and
 * organization tables, then builds, signs and uploads report drafts, uploads files in chunks and
 * sends drafts while polling server tasks. Everything works through shared static fields: the
 * file-name parsers fill ke_inn, ke_kpp, ke_ifns, ke_mri_code and the ke_payer_* fields, which
 * choose_cert and the draft builders then read. Each server step is a ke_command call followed by
 * json_get_value on ke_answer, so ids must be read before the next command replaces the answer.
 * The JSON helpers scan indented response text line by line and share json_cont, json_pos and
 * json_value. Because of that, a read such as json_get_array_value depends on where the previous
 * search left json_pos.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.InteropServices;
using System.Xml.Schema;
using System.Diagnostics.Eventing.Reader;
using System.IO.Compression;
using System.ServiceProcess;

namespace DrasaVex.Client.Desktop
{
    public static partial class KELite
    {
        #region Выбор сертификата по заданным параметрам

        // Экранирование значения для вставки в строковый литерал SQL
        private static string sql_str(string value)
        {
            // A null value becomes an empty string, so the caller's quotes enclose an empty SQL
            // literal.
            if (value == null) { return ""; }
            // Doubles each single quote, so a value such as A'B becomes A''B and stays inside the
            // quoted literal.
            return value.Replace("'", "''");
        }

        // Вернуть успешность подбора сертификата по флагу авторизации на сервере Контур, 
        // ИНН-КПП и ФИО плательщика
        // и установить глобальные параметры соответствующего сертификата
        private static bool choose_cert(bool to_sfr = false)
        {
            // spec enables the KPP-prefix fallback queries when the payer's exact INN-KPP and FIO
            // match nothing.
            bool spec = false;
            string fio_cond = "";
            string act_cert = "";
            string ke_iss = "";

            // In active-certificate mode with a serial number set, every query below is limited to
            // that one certificate.
            if (active_cert_mode)
            {
                if (active_cert_sn != "")
                {
                    act_cert = "SN='" + sql_str(active_cert_sn) + "' and ";
                }
            }

            // Unless all accounts are allowed, only rows whose account_id equals the issuer
            // qualify.
            if (ke_all_accounts == false)
            {
                ke_iss = "account_id=issuer and ";
            }

            // This hint is appended to every failure message this method builds.
            string mess1 = "." + Environment.NewLine +
                "Проверьте в списке \"Сертификаты для авторизации на сервере КЭ\" наличие " +
                "действующего сертификата для налогоплательщика с таким ИНН-КПП!";

            // Если КПП соответствует специальному значению - отправка только в адрес ИФНС
            if (ke_payer_kpp != "")
            {
                // Characters 5-6 of the payer KPP are tested, so for a KPP of 772531001 the pair
                // is "31" and spec is set.
                if (B2Utils.in_(str.mid(ke_payer_kpp, 5, 2), "31", "32", "45")) { spec = true; }
            }

            // 06-10-2024 Параметр типа окружения - продакшн или тестовый
            string server_type = "0";
            // The test environment (server_type 1) is chosen only when the debug context and test
            // mode are both on; any other combination queries production rows.
            if (DrasaVex.Core.B2LocalContext.IsDebug == true && ke_test_mode == true)
            {
                server_type = "1";
            }

            // The select fills up to four lists by column. kpp is only read after the queries that
            // also select org_kpp as their third column.
            var serial = new System.Collections.ArrayList();
            var account = new System.Collections.ArrayList();
            var sert_issuer = new System.Collections.ArrayList();
            var kpp = new System.Collections.ArrayList();

            // The SFR path runs one query on the payer INN-KPP, and the FIO condition is added
            // only when a payer FIO is known.
            if (to_sfr)
            {
                fio_cond = "";
                // Both sides are upper-cased, so the name match ignores letter case.
                if (str.trim(ke_payer_fio) != "") { fio_cond = " and upper(FIO)='" + sql_str(str.ucase(ke_payer_fio)) + "'"; }
                // Every query sorts by date_to descending, so row 0 is the certificate valid the
                // longest, and that is the row taken at the end.
                DrasaVex.Domain.SQLCommand.Select.SelectCommand.Execute("select " +
                    "SN,Account_id " +
                    "from b2n_ke_certificates,b2n_ke_organization where issuer<>'-' and " +
                    ke_iss +
                    "SN=Certificate_SN and " +
                    act_cert +
                    "SN in (" + local_certs + ") and " +
                    "org_inn='" + sql_str(ke_payer_inn) + "' and org_kpp='" + sql_str(ke_payer_kpp) + "' and " +
                    "server_type=" + server_type +
                    fio_cond + " " +
                    "order by date_to desc", out serial, out account, out sert_issuer, out kpp);
            }
            else
            {
                // Checks the sender INN-KPP from the file name first, without the FIO, so a
                // missing certificate for the sender gets its own error message.
                DrasaVex.Domain.SQLCommand.Select.SelectCommand.Execute("select " +
                    "SN,Account_id " +
                    "from b2n_ke_certificates,b2n_ke_organization where issuer<>'-' and " +
                    ke_iss +
                    "SN=Certificate_SN and " +
                    act_cert +
                    "SN in (" + local_certs + ") and " +
                    "org_inn='" + sql_str(ke_inn) + "' and org_kpp='" + sql_str(ke_kpp) + "' and " +
                    "server_type=" + server_type + " " +
                    "order by date_to desc", out serial, out account, out sert_issuer, out kpp);

                // No certificate at all for the sender ends the search here, before the
                // payer-specific queries run.
                if (serial.Count == 0)
                {
                    ke_error = "В списке используемых сертификатов ни один сертификат не может быть использован для отправки в " +
                        (ke_rosstat == true ? "Росстат" : "ФНС") + " отчетов (либо неактивна нужная учетная запись), в которых ИНН-КПП отправителя = '" +
                        ke_inn + (ke_kpp != "" ? "-" + ke_kpp + "'" : "'") + mess1;
                    return false;
                }

                // Narrows the search to the payer INN-KPP plus the exact signer FIO. Its result
                // replaces the lists from the sender check.
                DrasaVex.Domain.SQLCommand.Select.SelectCommand.Execute("select " +
                    "SN,Account_id " +
                    "from b2n_ke_certificates,b2n_ke_organization where issuer<>'-' and " +
                    ke_iss +
                    "SN=Certificate_SN and " +
                    act_cert +
                    "SN in (" + local_certs + ") and " +
                    "org_inn='" + sql_str(ke_payer_inn) + "' and org_kpp='" + sql_str(ke_payer_kpp) + "' and " +
                    "upper(FIO)='" + sql_str(str.ucase(ke_payer_fio)) + "' and " + 
                    "server_type=" + server_type + " " +
                    "order by date_to desc", out serial, out account, out sert_issuer, out kpp);

                // The fallbacks apply only on the non-SFR path and only when spec was set from the
                // payer KPP.
                if(serial.Count == 0)
                {
                    if (spec) // Если ИФНС-подразделение, то не важно кто в нем зарегистрирован - в заголовке или генеральный директор
                    {
                        // Matches the same INN and the same first four KPP characters, with
                        // characters 5-6 in the listed set. For example, a payer KPP of 772531001
                        // can match an org_kpp of 772501001.
                        DrasaVex.Domain.SQLCommand.Select.SelectCommand.Execute("select " +
                        "SN,Account_id,org_kpp " + // Первые 4 цифры КПП ИФНС должны совпадать с КПП головного учреждения
                        "from b2n_ke_certificates,b2n_ke_organization where issuer<>'-' and " +
                        ke_iss +
                        "SN=Certificate_SN and " +
                        act_cert +
                        "SN in (" + local_certs + ") and " +
                        "org_inn='" + sql_str(ke_payer_inn) + "' and substring(org_kpp,5,2) in ('01','02','03','45','50','31','32','43') and " +
                        "substring(org_kpp,1,4)='" + sql_str(str.mid(ke_payer_kpp, 1, 4)) + "' and " +
                        "upper(FIO)='" + sql_str(str.ucase(ke_payer_fio)) + "' and " +
                        "server_type=" + server_type + " " +
                        "order by date_to desc", out serial, out account, out sert_issuer, out kpp); // Здесь должна быть только одна запись
                        // On a match, the shared payer KPP is replaced by the KPP of the
                        // organization that was found, so the error texts and later steps use that
                        // KPP.
                        if (serial.Count > 0)
                        {

                            // КПП-плательщика, для которого подобран сертификат, переменная общая
                            ke_payer_kpp = kpp[0].ToString();
                        }
                        else // Проверка по первым двум цифрам КПП совпадению с Тюменской ИНФС
                        {
                            // A looser retry that compares only the first two KPP characters, so a
                            // payer KPP of 772531001 can match an org_kpp of 770101001.
                            DrasaVex.Domain.SQLCommand.Select.SelectCommand.Execute("select " +
                            "SN,Account_id,org_kpp " + // Первые 4 цифры КПП ИФНС должны совпадать с КПП головного учреждения
                            "from b2n_ke_certificates,b2n_ke_organization where issuer<>'-' and " +
                            ke_iss +
                            "SN=Certificate_SN and " +
                            act_cert +
                            "SN in (" + local_certs + ") and " +
                            "org_inn='" + sql_str(ke_payer_inn) + "' and substring(org_kpp,5,2) in ('01','02','03','45','50','31','32','43') and " +
                            "substring(org_kpp,1,2)='" + sql_str(str.mid(ke_payer_kpp, 1, 2)) + "' and " +
                            "upper(FIO)='" + sql_str(str.ucase(ke_payer_fio)) + "' and " +
                            "server_type=" + server_type + " " +
                            "order by date_to desc", out serial, out account, out sert_issuer, out kpp); // Здесь должна быть только одна запись
                            if (serial.Count > 0)
                            {

                                // КПП-плательщика, для которого подобран сертификат, переменная общая
                                ke_payer_kpp = kpp[0].ToString();
                            }
                        }
                    }
                }
            }

            // Shared failure check for both paths. At this point the lists hold the result of
            // whichever query ran last.
            if (serial.Count == 0)
            {
                if (to_sfr)
                {
                    // The FIO part of the message is shown only when the FIO condition was
                    // actually part of the query.
                    ke_error = "В списке используемых сертификатов ни один сертификат не может быть использован для отправки в СФР отчетов (либо неактивна нужная учетная запись), в которых ИНН-КПП = '" +
                        ke_payer_inn + (ke_payer_kpp != "" ? "-" + ke_payer_kpp + "'" : "'") +
                        (fio_cond != "" ? " и ФИО = '" + ke_payer_fio + "'" : "") + mess1;
                }
                else
                {
                    // Commas replace the spaces in the FIO so the surname, name and patronymic are
                    // shown as separate parts.
                    ke_error = "В списке используемых сертификатов ни один сертификат не может быть использован для отправки в " +
                        (ke_rosstat == true ? "Росстат" : "ФНС") + " отчетов (либо неактивна нужная учетная запись), в которых ФИО = '" +
                        str.replace(ke_payer_fio, " ", ",") + "' и ИНН-КПП = '" +
                        ke_payer_inn + (ke_payer_kpp != "" ? "-" + ke_payer_kpp + "'" : "'") + mess1;
                }
                return false;
            }

            // Only the serial and account of the first row are stored. The caller reads them from
            // these fields, not from the return value.
            ke_ser_num_new = serial[0].ToString();
            ke_account_id = account[0].ToString();

            return true;
        }

        #endregion


       
        #region Создание Черновика документа СФР

        // Создать черновик отчета СФР и загрузить в него подписанное содержимое
        public static bool ke_create_sfr_draft(string aReportContentFile)
        {
            // Builds an SFR draft in a fixed order: parse the file, pick an account, create the
            // draft, sign the content, upload it and attach it to the draft.
            B2XmlDSignCom dsign = new B2XmlDSignCom();
            // Clearing the FIO first means that only the parse below can set it for this report.
            ke_payer_fio = "";
            ke_report_filename = aReportContentFile;

            // The parse fills ke_inn, ke_kpp, ke_sfr_reg_code and, for some templates,
            // ke_payer_fio from the file. A false result stops the draft before any server call.
            if (!ke_split_sfr_xml(ke_report_filename))
            {
                ke_error = "Проверяемый файл не является корректным файлом отчетности СФР.";
                return false;
            }
            // For SFR reports, the payer is the sender taken from the file.
            ke_payer_inn = ke_inn;
            ke_payer_kpp = ke_kpp;
            ke_warrant = false; // Основной доступ, а не доходность с доверенностью

            // With automatic selection on, the certificate and account come from
            // choose_cert(true). Otherwise the account is looked up by INN-KPP among the loaded
            // accounts.
            if (auto_cert_vkl)
            {
                if (!choose_cert(true)) { return false; }
            }
            else
            {
                // Нет флага ключа подбора сертификата. Непосредственно получить счета.
                if (!load_accounts()) { return false; }

                
                // An empty result means none of the loaded accounts serves this INN-KPP.
                string tmp_account_id = acc_by_inn_kpp(ke_inn, ke_kpp);

                if ((tmp_account_id == ""))
                {
                    ke_error = "Выбранный при авторизации сертификат не поддерживает в Контур.Экстерн абонента с ИНН-КПП " 
                        + ke_inn + ((ke_kpp != "") ? ("-" + ke_kpp) : "");
                    return false;
                }
                ke_account_id = tmp_account_id;
                
            }

            // Создать черновик отчета
            if (!ke_command("create_sfr_draft", false, true)) { return false; }
            // The draft id has to be read now, because the next ke_command overwrites ke_answer.
            ke_draft_id = json_get_value(ke_answer, "id", true);

            // --- ПРИЛОЖЕНИЯ - ПОКА НЕ АКТУАЛЬНО, ТАК КАК ПЕРЕДАЕМ ТОЛЬКО Я.Ф.
            ke_attachment = false;

            string ke_src;
            // The report file is read as UTF-8 text and signed as a whole before upload.
            string utf = System.IO.File.ReadAllText(ke_report_filename, System.Text.Encoding.UTF8);
            
            // The signed text, not the original file, becomes the uploaded content.
            ke_src = dsign.SignXmlDocumentWithoutExtra(utf, ke_ser_num);
            ke_report_content = ke_src;

            // The upload sends the UTF-8 bytes of the signed text, so the length used in the range
            // is a byte count, not a character count.
            ke_content_blob = System.Text.Encoding.UTF8.GetBytes(ke_report_content);
            long len = ke_content_blob.Length;
            // For 1500 bytes this gives "bytes 0-1499/1500", with the last index inclusive.
            ke_content_range = "bytes 0-" + (len - 1) + "/" + len;

            // Each step's id is taken from ke_answer right after its command, before the next
            // command runs.
            if (!ke_command("load_content", false, true)) { return false; }
            ke_content_id = json_get_value(ke_answer, "id", true);
            if (!ke_command("add_content_to_draft_sfr", false, true)) { return false; }
            ke_document_id = json_get_value(ke_answer, "id", true);

            return true;
        }

        /// <summary>
        /// Copies take_count bytes starting at from_index into a new array. For example, from_index
        /// 1000000 with take_count 500 copies indices 1000000 to 1000499.
        /// </summary>
        static byte[] get_slice(Byte[] source, long from_index, long take_count)
        {
            long j = 0;
            byte[] slice = new byte[take_count];
            // The upper bound is inclusive, so exactly take_count bytes are copied. A window that
            // runs past the end of source throws IndexOutOfRangeException.
            for (long i = from_index; i <= from_index + take_count - 1; i++)
            {
                slice[j] = source[i];
                j++;
            }
            return (slice);
        }

        #endregion


        #region Функции работы с сервером Контура, обращения к сервису Контура через команды proxy

        // Отправить подготовленный черновик в ФНС по заранее загруженному коду.
        // --- Загрузку кода черновика выполняет другая функция
        public static bool ke_send_draft()
        {
            // A prepare failure is tolerated only when ke_error contains "prepare_report(409)".
            // The method then goes straight to sending; any other failure returns false.
            if (!ke_command("prepare_report", false, true))
            {
                // Документ уже подготовлен, файлы добавлять и/или удалять больше нельзя
                if (str.instr(ke_error, "prepare_report(409)") == 0) { return false; }
            }
            else
            {
                // The task id from the prepare answer is what check_task polls.
                ke_task_id = json_get_value(ke_answer, "id", true);
                // Waits and polls until task-state is no longer "running". A failed check_task
                // call aborts the send.
                do // Подготовка отчета
                {
                    soft_wait();
                    if (!ke_command("check_task", false, false)) { return false; }
                } while (json_get_value(ke_answer, "task-state", true) == "running");
                // json_value still holds the last task-state read by the loop condition, so any
                // state other than "succeed" counts as a failure.
                if ((json_value == "failed") || (json_value != "succeed"))
                {
                    // The "error:message" path finds the message key nested under the error key.
                    ke_error = json_get_value(ke_answer, "error:message", true);
                    if (ke_error == "") { ke_error = "Отправка отчета прервана из-за ошибки на этапе подготовки отчета"; }
                    return false;
                }
            }

            // Sending uses the same pattern: start the task, read its id, then poll until it stops
            // running.
            if (!ke_command("send_report", false, true)) { return false; }
            ke_task_id = json_get_value(ke_answer, "id", true);
            do // Отправка отчета 
            {
                soft_wait();
                if (!ke_command("check_task", false, false)) { return false; }
            } while (json_get_value(ke_answer, "task-state", true) == "running");
            // As in the prepare step, every final state except "succeed" fails the send.
            if ((json_value == "failed") || (json_value != "succeed"))
            {
                ke_error = json_get_value(ke_answer, "error:message", true);
                if (ke_error == "") { ke_error = "Отправка отчета прервана из-за ошибки на этапе отправки отчета"; }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Загрузить содержимое файла на сервер по его имени.
        /// Параметры настроек возврата, которые должны быть перед этим установлены: нет
        /// Необходимые полезные для дальнейшего использования параметры, выставляемые функцией: ke_content_id
        /// </summary>
        /// <param name="filename">Файл для загрузки содержимого</param>
        /// <returns>Успешность выполнения функции</returns>
        public static bool ke_load_content(string filename)
        {
            // Files up to 1,000,000 bytes go in one request. Larger files are split into parts of
            // that size.
            const long len_max = 1000000;
            long len_file;

            ke_content_range = "";
            ke_content_blob = System.IO.File.ReadAllBytes(filename);
            len_file = ke_content_blob.Length;
            // Single upload: the range covers the whole file, and success needs answer code 201
            // and a non-empty id.
            if (len_file <= len_max)
            {
                ke_content_range = "bytes 0-" + (len_file - 1) + "/" + len_file;
                if (!ke_command("load_content", false, true)) { return false; }
                if (ke_answer_code != "201") { return false; }
                ke_content_id = json_get_value(ke_answer, "id", true);
                if (ke_content_id == "") { return false; }
            }
            else
            {
                // Runs len_file / len_max + 1 times. For 2,500,000 bytes that is 3 parts: bytes
                // 0-999999, 1000000-1999999 and 2000000-2499999, each sent with "/2500000".
                for (long num_of_load = 1L; num_of_load <= (len_file / len_max) + 1; num_of_load++)
                {
                    // start_len and end_len are 1-based and inclusive. The range string and
                    // get_slice convert them to 0-based indices.
                    long start_len = ((num_of_load - 1) * len_max) + 1;
                    long end_len;
                    // The last part is cut off at the file length.
                    if ((num_of_load * len_max) > len_file)
                    {
                        end_len = len_file;
                    }
                    else
                    {
                        end_len = (num_of_load * len_max);
                    }
                    ke_content_range = "bytes " + (start_len - 1) + "-" + (end_len - 1) + "/" + len_file;
                    ke_content_part = get_slice(ke_content_blob, start_len - 1, end_len - start_len + 1);
                    // Only the first part starts a content upload and returns the content id.
                    // Later parts go through load_content_part.
                    if (num_of_load == 1L)
                    {
                        if (!ke_command("load_content_start", false, true)) { return false; }
                        ke_content_id = json_get_value(ke_answer, "id", true);
                        if (ke_content_id == "") { return false; }
                    }
                    else
                    {
                        if (!ke_command("load_content_part", false, true)) { return false; }
                    }
                    // free_mem runs after each part is sent.
                    free_mem();
                }
            }
            // On the chunked path this checks only the answer to the last part.
            if (ke_answer_code != "201") { return false; }
            return true;
        }

        #endregion

        #region Посылка ответов налоговой и СФР для автоматической загрузки в архив B2Next

        #region Разбор имен файлов на части

        // Разбирает имя файла подписанного XML-документа ФНС на составные части, помещая их 
        //   в переменные ke_mri_code, ke_ifns, ke_inn, ke_kpp
        // Return - признак корректности имени файла
        public static bool ke_split_fns_xml(string filename)
        {
            // The name must have a lowercase or uppercase .xml extension and exactly seven
            // underscore-separated parts. Parts 2, 3 and 4 (0-based) supply the codes and the
            // INN-KPP.
            string[] fn;
            string kon_fn = System.IO.Path.GetFileName(filename);
            string ext = System.IO.Path.GetExtension(filename);
            if (str.lcase(ext) != ".xml") { return false; }
            fn = kon_fn.Split(new Char[] { '_' });
            if ((fn.Count()) != 7) { return false; }

            // Part 2 goes to ke_mri_code and part 3 to ke_ifns.
            ke_mri_code = fn[2];
            ke_ifns = fn[3];

            if ((B2Utils.in_(ke_ifns, "0087", "0085", "0088", "9999")) && (ke_test_mode == false) && (silent == false))
            {
                ke_error = "ИФНС 0087, 0088, 0085 и 9999 являются тестовыми и отправка в них отчетности может производиться только на тестовый Экстерн.";
                return false;
            }

            // When both codes are equal, ke_mri_code is cleared, so a separate code is kept only
            // when it differs from ke_ifns.
            if (ke_ifns == ke_mri_code) { ke_mri_code = ""; }

            string inn_kpp = fn[4];
            // A 12-character part is an individual's INN. A 19-character part splits into a
            // 10-character INN and a 9-character KPP, so 7701234567770101001 gives INN 7701234567
            // and KPP 770101001. Any other length rejects the name.
            switch (str.len(inn_kpp))
            {
                case 12:    //ИНН физ. лица
                    ke_inn = inn_kpp;
                    ke_kpp = "";
                    break;
                case 19:    //ИНН и КПП юр. лица
                    ke_inn = str.left(inn_kpp, 10);
                    ke_kpp = str.right(inn_kpp, 9);
                    break;
                default:
                    return false;
            }
            // The name's INN-KPP is the payer default. get_fns_xml_payer overwrites it only with
            // non-empty values read from the file's header.
            ke_payer_inn = ke_inn;
            ke_payer_kpp = ke_kpp;
            get_fns_xml_payer(filename);
            return true;
        }

        // Разобрать имя файла формата TXT налоговой отчетности на составные части.
        public static bool ke_split_fns_txt(string filename)
        {
            string[] fn;
            string kon_fn = System.IO.Path.GetFileName(filename);
            string ext = System.IO.Path.GetExtension(filename);
            if (str.lcase(ext) != ".txt") { return false; }
            fn = kon_fn.Split(new Char[] { '_' });
            // Four parts are allowed for an individual and five for an organization. The INN
            // length then decides which count is required.
            if ((fn.Count()) != 4 && (fn.Count()) != 5) { return false; }

            string s0 = fn[0];
            // The first part is "O" followed by the INN, so O7701234567 yields INN 7701234567.
            if (str.left(s0, 1) != "O") { return false; }
            ke_inn = str.mid(s0, 2, str.len(s0) - 1);

            // A 10-digit INN requires five parts with a 9-character KPP in part 1. A 12-digit INN
            // requires four parts and no KPP.
            switch (str.len(ke_inn))
            {
                case 10:    //Отчет юр. лица
                    if (fn.Count() != 5) return false;
                    ke_kpp = fn[1];
                    if (str.len(ke_kpp) != 9) return false;
                    break;
                case 12:    //Отчет физ. лица
                    if (fn.Count() != 4) return false;
                    ke_kpp = "";
                    break;
                default:
                    return false;
            }
            // The code part comes after the KPP when there is one, and it must be 8 characters.
            // For example, 77007701 gives ke_mri_code 7700 and ke_ifns 7701.
            string s1 = fn[ke_kpp == "" ? 1 : 2];
            if (str.len(s1) != 8)
                return false;

            ke_mri_code = str.left(s1, 4);
            ke_ifns = str.right(s1, 4);

            if (ke_ifns == ke_mri_code) { ke_mri_code = ""; }

            // The name's INN-KPP is the payer default until get_fns_txt_payer finds values inside
            // the file.
            ke_payer_inn = ke_inn;
            ke_payer_kpp = ke_kpp;
            get_fns_txt_payer(filename);
            return true;
        }

        // Разобрать имя файла формата XML из раздела отправки в СФР (Динамика персонифицированных данных)
        public static bool ke_split_sfr_xml(string filename)
        {
            // Очистить значения
            ke_payer_fio = "";

            string[] fn;
            string kon_fn = System.IO.Path.GetFileName(filename);
            string ext = System.IO.Path.GetExtension(filename);
            if (str.lcase(ext) != ".xml") { return false; }
            // Only the extension is validated here. Part 1 of the underscore-split name is taken
            // as the registration code.
            fn = kon_fn.Split(new Char[] { '_' });

            ke_sfr_reg_code = fn[1];

            // Определить код территориального подразделения
            ke_sfr_code = sfr_accstream_code;

            // Файл XML
            string filexml = System.IO.File.ReadAllText(filename, System.Text.Encoding.UTF8);
            // The INN is searched under either of two tag prefixes. The offset of 9 is the length
            // of the opening tag, so the reading starts at the first digit.
            int i1 = str.instr(filexml, "<УТ2:ИНН>");
            if (i1 == 0) { i1 = str.instr(filexml, "<УТ8:ИНН>"); }
            if (i1 != 0)
            {
                // Twelve characters are read. For a 10-digit INN the 11th character is the "<" of
                // the closing tag, as in 7701234567</, which marks an organization whose KPP must
                // then be read.
                ke_inn = str.mid(filexml, i1 + 9, 12);
                ke_kpp = "";
                if (str.mid(ke_inn, 11, 1) == "<")
                {
                    ke_inn = str.left(ke_inn, 10);
                    i1 = str.instr(filexml, "<УТ2:КПП>");
                    if (i1 == 0) { i1 = str.instr(filexml, "<УТ8:КПП>"); }
                    if (i1 == 0) { return false; }
                    // The KPP tag also has 9 characters, and the 9 characters after it are taken
                    // as the KPP.
                    ke_kpp = str.mid(filexml, i1 + 9, 9);
                }
            }
            else { return false; }

            // A payer FIO is extracted only for these three template ids. For other templates
            // ke_payer_fio stays empty.
            if (ke_template_id == "961" || ke_template_id == "963" || ke_template_id == "968")
            {

                // Поищем фамилию - это последняя информация перед самодоказательным заголовком
                // то есть перед первым заголовком <Руководитель>
                int i = str.instr(filexml, "<Руководитель>");
                if (i == 0) { return false; }

                // The names are searched only from the first <Руководитель> onward, so any earlier
                // person tags are skipped.
                string vre = str.mid(filexml, i, str.len(filexml));

                // Запишем Фамилию
                i = str.instr(vre, "<УТ2:Фамилия>");
                if (i == 0) { i = str.instr(vre, "<УТ8:Фамилия>"); }
                if (i == 0) { return false; }
                // 13 is the length of the surname tag. The value runs up to the next "<".
                string sr6 = str.mid(vre, i + 13, str.len(vre));
                sr6 = str.left(sr6, str.instr(sr6, "<") - 1);
                ke_payer_fio = sr6;


                // Запишем И.О.
                i = str.instr(vre, "<УТ2:Имя>");
                if (i == 0) { i = str.instr(vre, "<УТ8:Имя>"); }
                // A missing first-name tag clears the partial FIO and fails the parse. The
                // patronymic, by contrast, is optional.
                if (i == 0) { ke_payer_fio = ""; return false; }
                sr6 = str.mid(vre, i + 9, str.len(vre));
                sr6 = str.left(sr6, str.instr(sr6, "<") - 1);
                // The parts are joined with single spaces into "surname name patronymic". This is
                // the form choose_cert compares after upper-casing.
                ke_payer_fio = ke_payer_fio + " " + sr6;

                // Запишем отчество
                i = str.instr(vre, "<УТ2:Отчество>");
                if (i == 0) { i = str.instr(vre, "<УТ8:Отчество>"); }
                if (i != 0)
                {
                    sr6 = str.mid(vre, i + 14, str.len(vre));
                    sr6 = str.left(sr6, str.instr(sr6, "<") - 1);
                    ke_payer_fio = ke_payer_fio + " " + sr6;
                }

            }

            
            return true;


        }

        // Получить значения плательщика из файла ФНС формата TXT
        // - ИНН, КПП и ФИО
        private static void get_fns_txt_payer(string filename)
        {
            string inn_ai = "";
            string kpp_ai = "";
            int i;
            // TXT reports are read with code page 866.
            string txt = System.IO.File.ReadAllText(filename, System.Text.Encoding.GetEncoding(866));

            // "ИННЮЛ:" marks an organization: the 10 characters after the 6-character label are
            // the INN, and a KPP label, if present, gives 9 more. Otherwise a 12-character
            // individual INN is read.
            i = str.instr(txt, "ИННЮЛ:");
            if (i != 0)                                     // Организация
            {
                inn_ai = str.mid(txt, i + 6, 10);
                i = str.instr(txt, "КППЮЛ:");
                if (i != 0)
                {
                    kpp_ai = str.mid(txt, i + 6, 9);
                }
            }
            else
            {
                i = str.instr(txt, "ИННФЛ:");           // Физическое лицо - ИП
                if (i != 0) { inn_ai = str.mid(txt, i + 6, 12); }
            }

            // The values from the file name are replaced only when the file yields something.
            if (inn_ai != "") { ke_payer_inn = inn_ai; }
            if (kpp_ai != "") { ke_payer_kpp = kpp_ai; }

            // Получим ФИО подписанта из файла дляследующих версий формата (2019-2020):
            string fio_str = "";
            // The label order gives precedence: ФИОУпПред, then ФИОБух, then ФИОРук. A label
            // counts only if its value doesn't start with a comma or a carriage return, and the
            // value runs to the next CR.
            i = str.instr(txt, "ФИОУпПред:");
            if ((i != 0) && (str.mid(txt, i + 10, 1) != "," && str.mid(txt, i + 10, 1) != str.chr(13)))
            {
                fio_str = str.mid(txt, i + 10, str.len(txt));
                i = str.instr(fio_str, str.chr(13));
                if (i != 0) { ke_payer_fio = str.left(fio_str, i - 1); }
            }
            else
            {
                i = str.instr(txt, "ФИОБух:");
                if ((i != 0) && (str.mid(txt, i + 7, 1) != "," && str.mid(txt, i + 7, 1) != str.chr(13)))
                {
                    fio_str = str.mid(txt, i + 7, str.len(txt));
                    i = str.instr(fio_str, str.chr(13));
                    if (i != 0) { ke_payer_fio = str.left(fio_str, i - 1); }
                }
                else
                {
                    i = str.instr(txt, "ФИОРук:");
                    if ((i != 0) && (str.mid(txt, i + 7, 1) != "," && str.mid(txt, i + 7, 1) != str.chr(13)))
                    {
                        fio_str = str.mid(txt, i + 7, str.len(txt));
                        i = str.instr(fio_str, str.chr(13));
                        if (i != 0) { ke_payer_fio = str.left(fio_str, i - 1); }
                    }
                }
            }

            // The FIO fields are comma-separated, so "A,B,C" becomes "A B C", matching the
            // space-joined form used elsewhere.
            if (ke_payer_fio != "")
            {
                ke_payer_fio = str.trim(ke_payer_fio);
                ke_payer_fio = str.replace(ke_payer_fio, ",", " ");
            }

        }

        // Получить значение атрибута XML-документа по имени тега тега (с полным набором иерархии тегов) и имени атрибута искомого значения
        private static string get_attr_value(string source_text, string xml_path, string attr_name)
        {
            // Returns "" when any path segment or the attribute is missing, or when the attribute
            // isn't inside the last matched tag.
            int i;
            string ret_str;
            int i1;
            int i2;
            string[] aiiik = xml_path.Split(new Char[] { '/' });
            string txt = source_text;
            // Each segment is searched as "<name>" or "<name " from where the previous one ended,
            // taking the earlier hit. The text is then cut just after the tag name, so the next
            // search starts inside that element.
            for (i = 0; i <= aiiik.Count() - 1; i++)
            {
                i1 = str.instr(txt, "<" + aiiik[i] + ">");
                i2 = str.instr(txt, "<" + aiiik[i] + " ");
                if (i1 == 0 && i2 == 0) { return ""; }
                if (i1 == 0) { i1 = i2; }
                if (i1 != 0 && i2 != 0) { i1 = Math.Min(i1, i2); }

                txt = str.mid(txt, i1 + str.len(aiiik[i]) + 1, str.len(txt));
            }
            // For the path Файл/Документ and the text <Файл><Документ КНД="1">, the remaining text
            // starts with ' КНД="1">', and the result is 1.
            i1 = str.instr(txt, attr_name + "=\"");
            if (i1 == 0) { return ""; }
            i2 = str.instr(txt, ">");
            // An attribute that appears only after the first ">" belongs to a later tag, so it is
            // rejected.
            if (i2 < i1) { return ""; }
            txt = str.mid(txt, i1 + str.len(attr_name) + 2, str.len(txt));
            i2 = str.instr(txt, "\"");
            if (i2 == 0) { return ""; }
            return str.left(txt, i2 - 1);
        }

        // Получить содержимое первых 100 строк XML-файла, что будет приблизительно являться
        // его шапкой, содержащей ИНН и/или КПП плательщика.
        private static string get_xml_100(string filename, bool utf8 = false)
        {
            // Reads at most 100 lines, or up to the end of the stream, and appends a newline to
            // each line. An empty file returns "".
            int i = 0;
            string s1 = "";
            System.IO.StreamReader f;
            if (utf8)
            {
                f = new System.IO.StreamReader(filename, System.Text.Encoding.UTF8);
            }
            else
            {
                f = new System.IO.StreamReader(filename, System.Text.Encoding.GetEncoding(1251));
            }
            while (!((f.Peek() <= 0) || (i >= 100)))
            {
                i++;
                s1 = s1 + f.ReadLine() + Environment.NewLine;
            }
            f.Close();
            return s1;
        }

        // Получить значения плательщика из файла ФНС формата XML
        // - ИНН, КПП и ФИО
        private static void get_fns_xml_payer(string filename)
        {
            string inn_ai = "";
            string kpp_ai = "";
            // The encoding follows ke_rosstat: UTF-8 for those files and code page 1251 otherwise.
            string s1 = get_xml_100(filename, ke_rosstat);
            if (s1 == "") { return; }

            if (ke_rosstat)
            { // Сведения об ответственном лице для Ответов ФНС формата 5.05

                int i1;
                // ke_rosstat_headsign chooses between the leader and responsible-person items. The
                // offsets 31 and 36 are the exact lengths of the two search strings, so reading
                // starts at the value.
                if (ke_rosstat_headsign)
                {
                    i1 = str.instr(s1, "<item name=\"leader_fio\" value=\"");
                }
                else
                {
                    i1 = str.instr(s1, "<item name=\"responsible_fio\" value=\"");
                }
                if (i1 == 0) { return; }
                string s2;
                if (ke_rosstat_headsign)
                {
                    // At most 100 characters are taken, and the FIO ends at the closing quote.
                    s2 = str.mid(s1, i1 + 31, 100);
                }
                else
                {
                    s2 = str.mid(s1, i1 + 36, 100);
                }
                int i2 = str.instr(s2, "\"");
                if (i2 == 0) { return; }
                ke_payer_fio = str.left(s2, i2 - 1);
                return;
            }
            // When the ПрПодп attribute is missing, it is treated as "1".
            string pr_podp = get_attr_value(s1, "Файл/Документ/Подписант", "ПрПодп");
            if (pr_podp == "") { pr_podp = "1"; }

            // With no KPP the payer is an individual, except for template 1070, where the bank's
            // INN, and its KPP when one exists, are read instead.
            if (ke_kpp == "")
            {
                kpp_ai = "";
                if(ke_template_id == "1070") //Банковская гарантия
                {
                    inn_ai = get_attr_value(s1, "Файл/Документ/СведГарант/СведБанк", "ИННБанк");
                }
                else
                {
                    inn_ai = get_attr_value(s1, "Файл/Документ/СвНП/НПФЛ", "ИННФЛ");
                }
                
            }
            else
            {
                if (ke_template_id == "1070") //Банковская гарантия
                {
                    inn_ai = get_attr_value(s1, "Файл/Документ/СведГарант/СведБанк", "ИННБанк");
                    kpp_ai = get_attr_value(s1, "Файл/Документ/СведГарант/СведБанк", "КППБанк");
                }
                else
                {
                    inn_ai = get_attr_value(s1, "Файл/Документ/СвНП/НПЮЛ", "ИННЮЛ");
                    kpp_ai = get_attr_value(s1, "Файл/Документ/СвНП/НПЮЛ", "КПП");
                }
                
                
                
            }

            if (inn_ai != "") { ke_payer_inn = inn_ai; }
            if (kpp_ai != "") { ke_payer_kpp = kpp_ai; }

            // Получим ФИО подписанта из файла
            string fio_path = "Файл/Документ/Подписант/ФИО";
            // An individual who signs personally (ПрПодп "1") takes the FIO from the payer
            // element. Everyone else takes it from the signer element, and template 298 from the
            // head-of-organization element.
            if (ke_kpp == "" && pr_podp == "1")
            {
                fio_path = "Файл/Документ/СвНП/НПФЛ/ФИО";
            }

            // 27-02-2024 Доверитель для форм СЗВ-М и СЗВ-ТД
            if (ke_template_id == "298")
            {
                fio_path = "Файл/Документ/СвНП/НПЮЛ/СведРукОрг";
            }

            // Runs at most twice. If the payer-element path finds no surname, the signer path is
            // tried once. Any other outcome breaks out, because the path is no longer the one
            // being tested.
            while (true)
            {
                ke_payer_fio = get_attr_value(s1, fio_path, "Фамилия");
                if ((ke_payer_fio == "") && (ke_kpp == "") && (pr_podp == "1") && (fio_path == "Файл/Документ/СвНП/НПФЛ/ФИО")) { fio_path = "Файл/Документ/Подписант/ФИО"; } else { break; }
            }
            // A missing surname returns early and leaves ke_payer_fio empty.
            if (ke_payer_fio != "")
            {
                ke_payer_fio = ke_payer_fio + " " + get_attr_value(s1, fio_path, "Имя");
            }
            else { return; }
            if (ke_payer_fio != "")
            {
                ke_payer_fio = ke_payer_fio + " " + get_attr_value(s1, fio_path, "Отчество");
            }
            else { return; }
            // The trim removes the trailing space when the patronymic is empty, so "A B " becomes
            // "A B".
            ke_payer_fio = str.trim(ke_payer_fio);

            // ГУИД доверенности
            string gu_id_doveren = "";
            gu_id_doveren = get_attr_value(s1, "Файл/Документ/Подписант/СвПред", "НаимДок");
            if (gu_id_doveren != "")
            {
                // НаимДок is kept as dover_guid only when it has 36 characters with dashes at
                // positions 9, 14, 19 and 24, which is the 8-4-4-4-12 GUID layout.
                if ((str.len(gu_id_doveren) == 36) && (str.mid(gu_id_doveren, 9, 1) == "-") && (str.mid(gu_id_doveren, 14, 1) == "-") &&
                   (str.mid(gu_id_doveren, 19, 1) == "-") && (str.mid(gu_id_doveren, 24, 1) == "-"))
                { dover_guid = gu_id_doveren; } // Если длинная строка с тире - это ГУИД
            }
        }




        /// <summary>
        /// Searches forward for the field from the current position. On success it steps back one
        /// character, so the next forward search starting at json_pos + 1 lands on this same
        /// element.
        /// </summary>
        public static bool json_accounts_next_array(string field, bool all = false)
        {
            json_get_to_elem(field, false);
            if (json_pos == 0) { return false; }
            json_pos--; // Переход на шаблон [ {, поиск в следующем элементе Массива
            return true;
        }

        /// <summary>
        /// A path such as "error:message" is split on ':', and each key is searched after the
        /// previous match. A key matches only in the form two spaces, the quoted name, ": ", as in
        /// indented output. json_pos is 0 when any key is missing.
        /// </summary>
        public static void json_get_to_elem(string elem, bool from_start = true)
        {
            if (from_start == true)
            {
                json_pos = 0;
            }
            String[] asa = elem.Split(new char[] { ':' });
            for (int i = 0; i <= asa.Count() - 1; i++)
            {
                json_pos = str.instr(json_pos + 1, json_cont, "  \"" + asa[i] + "\": ");
                if (json_pos == 0) { return; }
            }
        }

        /// <summary>
        /// Returns the ID only when exactly one row matches. No match or several matches give "".
        /// </summary>
        public static string get_doc_id_by_guid(string kon_dc_guid)
        {
            var b2Count = new System.Collections.ArrayList();
            var pages_fr = new System.Collections.ArrayList();
            var pages_to = new System.Collections.ArrayList();
            var id = new System.Collections.ArrayList();
            DrasaVex.Domain.SQLCommand.Select.SelectCommand.Execute("Select ID from B2N_DOCUMENT where KonDC_GUID='" + sql_str(kon_dc_guid) + "'", out b2Count, out pages_fr, out pages_to, out id);
            if (b2Count.Count == 1) { return b2Count[0].ToString(); }
            return "";
        }

        /// <summary>
        /// Same rule: a status is returned only for exactly one matching row.
        /// </summary>
        public static string get_kon_status_by_id(string doc_id)
        {
            var b2Count = new System.Collections.ArrayList();
            var pages_fr = new System.Collections.ArrayList();
            var pages_to = new System.Collections.ArrayList();
            var id = new System.Collections.ArrayList();
            DrasaVex.Domain.SQLCommand.Select.SelectCommand.Execute("Select kon_status from B2N_DOCUMENT where ID='" + sql_str(doc_id) + "'", out b2Count, out pages_fr, out pages_to, out id);
            if (b2Count.Count == 1) { return b2Count[0].ToString(); }
            return "";
        }

        /// <summary>
        /// Builds a text with one block per entry of "documents-errors", formatted as level,
        /// description and source separated by blank lines. It also sets ke_errors and ke_warnings
        /// from the level, ignoring case.
        /// </summary>
        public static string ke_check_errors()
        {
            string info = "";
            ke_errors = false;
            ke_warnings = false;
            string nl = System.Convert.ToChar(13).ToString() + System.Convert.ToChar(10).ToString();
            // With all set to true, an empty array still enters the loop once, and that pass reads
            // values from whatever follows.
            if (json_start_array(ke_answer, "documents-errors", true))
            {
                do
                {
                    info = info + ke_rus(json_get_array_value("level")) + ": " + json_get_array_value("description") + nl + nl + json_get_array_value("source") + nl + nl;
                    if (str.lcase(json_get_array_value("level")) == "error") { ke_errors = true; }
                    if (str.lcase(json_get_array_value("level")) == "warning") { ke_warnings = true; }
                } while (json_next_array("description", true));
            }
            info = str.trim(info);
            // A result made only of the ":" separator carries no message, so it is returned as
            // empty.
            if (info == ":") { info = ""; }
            return info;
        }

        public static bool doc_is_sfr(string doc_form_num)
        {
            // Membership in for_sfr alone decides whether a form number counts as SFR.
            if (for_sfr.Contains(doc_form_num)) { return true; }
            return false;
        }

        /// <summary>
        /// Also stores contents in json_cont and the result in json_value. Callers such as
        /// ke_send_draft read json_value after the call.
        /// </summary>
        public static string json_get_value(string contents, string elem, bool from_start = true)
        {
            string s = "";
            json_value = "";
            if (str.trim(contents) == "") { return ""; }
            json_cont = contents;
            int i;
            string s_, v;
            // s_ is the last key of the path. The search pattern is two spaces, the quoted name, a
            // colon and a space, which is s_ length + 6, so the addition below puts json_pos on
            // the first character of the value.
            int p = str.instrrev(elem, ":", -1);
            if (p == 0) { s_ = elem; } else { s_ = str.mid(elem, p + 1, str.len(elem)); }
            s = "";
            json_get_to_elem(elem, from_start);
            if (json_pos == 0) { return ""; }
            json_pos = json_pos + 6 + str.len(s_);
            // The value runs to the next CRLF, so it must sit on one line. An object or array
            // value yields only its opening bracket.
            i = str.instr(json_pos, json_cont, System.Convert.ToChar(13).ToString() + System.Convert.ToChar(10).ToString());
            v = str.mid(json_cont, json_pos, i - json_pos);
            // For a line with "id": "abc", the raw value is "abc" with its comma. Dropping the
            // comma and then the quotes gives abc, and a literal null becomes "".
            if (str.right(v, 1) == ",") { v = str.left(v, str.len(v) - 1); }
            if (v != "")
            {
                if (str.left(v, 1) == "\"") { v = str.mid(v, 2, str.len(v) - 2); }
                if (str.lcase(v) == "null") { v = ""; }
            }
            json_value = v;
            s = v;
            return s;
        }

        // Для выбранного элемента, для которого есть несколько Массивов скаляров, выдает значение скаляра
        // по его имени, по всем Массивам с именем поля
        public static string json_auth_value(string contents, string field)
        {
            // Уберем в ответе переносы строки для обеспечения сквозного поиска по тексту ответа.
            json_cont = minus_quotas(contents);

            // Returns "" when the key isn't found. A key is matched as the field name directly
            // followed by ':' in the text as returned by minus_quotas.
            if (str.trim(contents) == "") { return ""; }
            string s = "";
            json_pos = str.instr(json_cont, field + ":");
            if (json_pos == 0) { return ""; }
            json_pos = json_pos + 1 + str.len(field);
            int i;
            if (str.mid(json_cont, json_pos, 1) == "\"")
            {
                // A quoted value runs to the closing quote; other values run to the next comma or
                // "}", whichever comes first, without the "}".
                i = str.instr(json_pos + 1, json_cont, "\""); // вывод в кавычках
            }
            else
            {
                i = str.instr(json_pos + 1, json_cont, ",");
                int j = str.instr(json_pos + 1, json_cont, "}");
                if (i == 0 || (j != 0 && j < i)) { i = j - 1; }
            }
            // For the text a:5,b:1 and field "a", json_pos is 3 and the comma is at 4, so the
            // slice is "5,", which becomes 5. For a:5}, no comma is found and the slice ends just
            // before the "}".
            string v = str.mid(json_cont, json_pos, i - json_pos + 1);
            if (str.left(v, 1) == "\"") { v = str.mid(v, 2, str.len(v) - 2); }
            if (str.right(v, 1) == ",") { v = str.left(v, str.len(v) - 1); }
            if (str.lcase(v) == "null") { v = ""; }
            s = v;
            return s;
        }

        /// <summary>
        /// Finds the tag from the start of contents, then the first "[" after it. An empty "[]"
        /// counts as an array only when all is true.
        /// </summary>
        public static bool json_start_array(string contents, string tag, bool all = false)
        {
            json_cont = contents;
            json_get_to_elem(tag, true);
            if (json_pos != 0)
            {
                int i = str.instr(json_pos, json_cont, "[");
                if (i != 0)
                {
                    if (all || str.mid(json_cont, i + 1, 1) != "]") { return true; }
                }
            }
            return false;
        }

        /// <summary>
        /// json_pos is saved and restored so that several fields of the same element can be read
        /// one after another, each searching forward from the same start.
        /// </summary>
        public static string json_get_array_value(string field)
        {
            string v;
            int p = json_pos;
            v = json_get_value(json_cont, field, false);
            json_pos = p;
            return v;
        }

        public static bool json_next_array(string field, bool all = false)
        {
            int p1;
            // Searches the field twice. Because json_pos was left one character before the current
            // element's field, the first search finds that field again and the second reaches the
            // next element's field.
            for (int i = 1; i <= 2; i++)
            {
                p1 = json_pos;
                json_get_to_elem(field, false);
                if (json_pos == 0) { return false; }
                // Unless all is true, a line "  ]" or "  ]," between the old and new positions
                // means the match lies past the end of the array, so iteration stops.
                if (!all)
                {
                    int p2;
                    p2 = str.instr(p1, json_cont, "  ]" + System.Convert.ToChar(13).ToString() + System.Convert.ToChar(10).ToString());
                    if (p2 > 0 && p2 < json_pos) { return false; }
                    p2 = str.instr(p1, json_cont, "  ]," + System.Convert.ToChar(13).ToString() + System.Convert.ToChar(10).ToString());
                    if (p2 > 0 && p2 < json_pos) { return false; }
                }
            }
            json_pos--; // Спиок новых классификаторов ифнс, обязательный к выполнению, повторяется дважды по два одинаковых подряд
            return true;
        }

        /// <summary>
        /// Only the exact lowercase string "true" gives true. null, "True" and "1" all give false.
        /// </summary>
        private static bool str_bool(string bool_str)
        {
            if (bool_str == null) { return false; }
            if (bool_str == "true") { return true; }
            return false;
        }

        #endregion

        #endregion
    }
}
