/*
 * Signs, and for some forms also encrypts, an exported declaration with certificates from the
 * Windows certificate stores, then moves the result into a folder the user picks. Execute sets up
 * the dialog from the document's form number and shows it modally. restore_certs and SetCert
 * preselect certificates from serial numbers saved in LocalSettings, and the picker buttons
 * replace them through getCert. The ser_num fields carry the chosen serials into
 * simpleButton1_Click, which validates the input, exports the document to a temp folder, signs or
 * zips and encrypts the first exported file, and moves the output out. install_certs downloads an
 * archive and sorts its certificates into the AddressBook, CA and Root stores.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using System.Text;
using System.Diagnostics;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.Export;
using DrasaVex.Domain.Enums;
using DevExpress.XtraEditors;
using Unity;
using CommonServiceLocator;
using DrasaVex.Client.Desktop.Module.Interface;
using System.Security.Cryptography.X509Certificates;
using DrasaVex.Client.Main.Controller.Print;
using Prism.Events;

namespace DrasaVex.Client.Desktop
{
    public partial class Alco_Sign : XtraForm
    {
        /// <summary>
        /// Document passed to Execute; every button handler reads it, so the form is only usable
        /// after Execute has run.
        /// </summary>
        private NavigatorReportSlotInfo Doc_Slot;
        /// <summary>
        /// True for forms that are only signed; the signature goes into a separate .sig file with
        /// no zip and no encryption step, and the recipient controls are hidden.
        /// </summary>
        private bool dov;
        /// <summary>
        /// True for a subset of the dov forms; it turns on the save-to-database option and the
        /// offer to open the upload page after export.
        /// </summary>
        private bool mchd;

        /// <summary>
        /// Serial number that SetCert prefers for the recipient certificate; Execute looks for it
        /// in the AddressBook store to decide whether to offer installing certificates.
        /// </summary>
        private string FSRAR = "0D44B36CB82E218FC328E636C66059CC";

        /// <summary>
        /// Resolved once per form instance; getCert uses it to get the certificate selection dialog
        /// service.
        /// </summary>
        private readonly IUnityContainer _container = ServiceLocator.Current.GetInstance<IUnityContainer>();

        /// <summary>
        /// Serial of the signer certificate from the My store; it is saved as Alco_Cert_My and
        /// passed to both the signing and the encryption calls.
        /// </summary>
        private string ser_num1 = "";
        /// <summary>
        /// Serial of the first recipient certificate from the AddressBook store; it is saved as
        /// Alco_Cert_Other1 and passed to encryption.
        /// </summary>
        private string ser_num2 = "";
        /// <summary>
        /// Filled only by the second recipient picker; it is neither saved to settings nor passed
        /// to encryption.
        /// </summary>
        private string ser_num3 = "";

        public Alco_Sign()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Preselects the signer and the first recipient from the serials saved after the last
        /// export. A text box is filled only when SetCert finds a certificate, so an empty store
        /// leaves the cleared field as it is.
        /// </summary>
        private void restore_certs()
        {
            string res = "";

            string BSSN = "";
            BSSN = str.clean(LocalSettings.GetValue("Alco_Cert_My"));
            // Searches the My store; if the saved serial is missing, the first certificate in the
            // store is used.
            res = SetCert(true, BSSN, ref ser_num1);
            if(res != "")
            {
                textEdit2.Text = res;
            }
            BSSN = str.clean(LocalSettings.GetValue("Alco_Cert_Other1"));
            // Searches the AddressBook store, where the FSRAR serial wins over the saved one.
            res = SetCert(false, BSSN, ref ser_num2);
            if (res != "")
            {
                textEdit3.Text = res;
            }
        }

        /// <summary>
        /// Sets up and shows the dialog for one document. Control visibility follows the form
        /// number, fields and serials are cleared and then refilled from settings, and ShowDialog
        /// blocks until the dialog closes.
        /// </summary>
        public void Execute(NavigatorReportSlotInfo Doc_Slot_)
        {
            Doc_Slot = Doc_Slot_;
           
            dov = false;
            mchd = false;

            // For example, DocFormNum "1075" sets both mchd and dov, while "955" sets only dov.
            // Every number in this list also appears in the dov list below, so mchd never holds
            // without dov.
            if (Doc_Slot.DocFormNum == "974" || Doc_Slot.DocFormNum == "1024" || Doc_Slot.DocFormNum == "1058" || Doc_Slot.DocFormNum == "1062" ||
                Doc_Slot.DocFormNum == "1106" || Doc_Slot.DocFormNum == "1107" || Doc_Slot.DocFormNum == "1004" || Doc_Slot.DocFormNum == "1108" ||
                Doc_Slot.DocFormNum == "1075")
            {
                mchd = true;
            }

            if (mchd == true)
            {
                this.Text = "Подписать электронной подписью перед загрузкой в ЦПРР";
            } else
            {
                this.Text = "Подписать и зашифровать файлы деклараций для отправки";
            }

            group1.Visible = false;
            chk_save_db.Visible = false;
            // Checked is forced on even while the box is hidden; simpleButton1_Click tests both
            // Checked and Visible, so the database step only runs for mchd forms.
            chk_save_db.Checked = true;
            if (mchd == true)
            {
                group1.Visible = true;
                chk_save_db.Visible = true;
            }

            // 955, 974, 891 без необходимости шифрования
            if (Doc_Slot.DocFormNum == "955" || Doc_Slot.DocFormNum == "974" || Doc_Slot.DocFormNum == "891" || Doc_Slot.DocFormNum == "1004" ||
                Doc_Slot.DocFormNum == "1024" || Doc_Slot.DocFormNum == "1058" || Doc_Slot.DocFormNum == "1062" || Doc_Slot.DocFormNum == "1106" ||
                Doc_Slot.DocFormNum == "1107" || Doc_Slot.DocFormNum == "1108" || Doc_Slot.DocFormNum == "1075")
            {
                dov = true;
            }

            // dov hides the recipient fields, and their Visible flags then keep them out of the
            // empty-field and duplicate checks in simpleButton1_Click.
            if (dov == true)
            {
                simpleButton3.Visible = false; // Добавить сертификат
                labelControl1.Visible = false;
                groupControl2.Enabled = false; // Закладки отправки в центры
                need_sign.Text = "Подписать";
                labelControl4.Visible = false;
                textEdit3.Visible = false; // Первый сертификат получателя
                simpleButton6.Visible = false;
                labelControl5.Visible = false;
                textEdit4.Visible = false; // Второй сертификат получателя
                simpleButton7.Visible = false;
                groupControl2.Visible = false;

                label1.Visible = true;
                label1.Text = "Документ для подписания: " + Doc_Slot.ReportSlotName;
                label2.Visible = true;
                // Keeps only the first 10 characters of the date's text form, which drops the time
                // part.
                label2.Text = "Дата документа: " + str.left(Doc_Slot.SignDate.ToString(), 10);
            }
            else
            {
                simpleButton3.Visible = true; // Добавить сертификат
                labelControl1.Visible = true;
                groupControl2.Enabled = true; // Закладки отправки в центры
                need_sign.Text = "Подписать и зашифровать";
                labelControl4.Visible = true;
                textEdit3.Visible = true; // Первый сертификат получателя
                simpleButton6.Visible = true;
                labelControl5.Visible = true;
                textEdit4.Visible = true; // Второй сертификат получателя
                simpleButton7.Visible = true;
                groupControl2.Visible = true;

                label1.Visible = false;
                label2.Visible = false;

                // Net effect for forms that are encrypted: only the first recipient row stays
                // visible, so the duplicate-recipient check in simpleButton1_Click is skipped.
                textEdit4.Visible = false;
                labelControl5.Visible = false;
                simpleButton7.Visible = false;
            }

            string d = LocalSettings.GetValue("Alco_Path");
            if (!String.IsNullOrWhiteSpace(d))
            {
                path_edit.Text = d;
            }

            // Pickers and certificate fields start disabled; checkEdit1_CheckedChanged switches
            // them with need_sign.
            simpleButton5.Enabled = false;
            simpleButton6.Enabled = false;
            simpleButton7.Enabled = false;
            textEdit2.Enabled = false;
            textEdit3.Enabled = false;
            textEdit4.Enabled = false;
            textEdit2.Text = "";
            textEdit3.Text = "";
            textEdit4.Text = "";
            ser_num1 = "";
            ser_num2 = "";
            ser_num3 = "";
            need_sign.Checked = true;
            radioButton1.Checked = true;
            // Runs after the fields and serials are cleared, so any values left from an earlier
            // call are replaced by the saved ones.
            restore_certs();

            X509Store station = new X509Store("AddressBook");
            station.Open(OpenFlags.ReadOnly);
            X509Certificate2Collection m = station.Certificates;
            // Looks for the FSRAR serial in the AddressBook store; the result only matters when
            // the document needs encryption.
            m = station.Certificates.Find(X509FindType.FindBySerialNumber, FSRAR, false);
            station.Close();
            if (!dov)
            {
                if (m.Count == 0)
                {
                    if (MessageBox.Show("У Вас отсутствуют действующие сертификаты, рекомендованные ФСРАР и ОИВ. Вы хотите скачать и установить их сейчас?", "Установить сертификаты", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        install_certs();
                    }
                }
            }

            // Owned by the open form named MainForm; if none is open, the lookup yields null and
            // the dialog shows without an owner.
            ShowDialog((IWin32Window)Application.OpenForms["MainForm"]);
        }

        /// <summary>
        /// Downloads the certificate archive, unpacks it into a new temp folder, picks files by
        /// name for three roles and installs them: the FSRAR match goes to AddressBook, the
        /// intermediate match to CA and the root match to Root. The FSRAR match is required, while
        /// the other two can be skipped after the user confirms. On success the preselection is
        /// redone.
        /// </summary>
        private void install_certs()
        {
            var FSRAR = "";
            var ROSAR = "";
            var Cornev = "";
            byte[] tFile = null;
            byte[] zFile = null;
            string c;

            // The address comes from OuterHosts settings, with a local default used when no
            // setting exists.
            var certs_zip = B2Utils.DownloadFile(OuterHosts.Setting("FsrarCertsAddress", "http://127.0.0.1:8096/rosalco.zip"));
            if (certs_zip == null)
            {
                MessageBox.Show("Не удалось скачать сертификаты с сайта ФСРАР.", "Ошибка");
                return;
            }
            if (certs_zip.Count() == 0)
            {
                MessageBox.Show("Скаченный с сайта архив сертификатов пуст.", "Ошибка");
                return;
            }

            // A fresh GUID folder keeps unpacked files apart from other runs and from the export
            // folder.
            var temp_folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

            try
            {
                Directory.CreateDirectory(temp_folder);
            }
            catch
            {
                ;
            }
            File.WriteAllBytes(B2Utils.slash(temp_folder) + @"1.zip", certs_zip);
            
            try
            {
                B2Utils.UnZip(B2Utils.slash(temp_folder) + @"1.zip", temp_folder);
            }
            catch
            {
                MessageBox.Show("Не удалось разархивировать скаченный с сайта архив сертификатов.", "Ошибка");
                return;
            }

            var files = Directory.GetFiles(temp_folder);
            if (files == null)
            {
                MessageBox.Show("Скаченный с сайта архив не содержит сертификатов.", "Ошибка");
                return;
            }

            foreach (var file in files)
            {
                // Takes each path's code page 1251 bytes, reads them as code page 866 and converts
                // them back to 1251, then lowercases the result. Only this converted text is
                // matched against the Cyrillic keywords; the file path itself is used unchanged.
                tFile = Encoding.GetEncoding(1251).GetBytes(file);
                zFile = Encoding.Convert(Encoding.GetEncoding(866), Encoding.GetEncoding(1251), tFile);
                c = str.lcase(Encoding.GetEncoding(1251).GetString(zFile));
                // A file can match more than one role, and when several files match one role the
                // last one enumerated wins.
                if (str.instr(c, "федеральная служба") > 0)
                {
                    FSRAR = file;
                }
                if (str.instr(c, "промежуточны") > 0)
                {
                    ROSAR = file;
                }
                if (str.instr(c, "корнев") > 0)
                {
                    Cornev = file;
                }
            }
            if (FSRAR == "")
            {
                try
                {
                    Directory.Delete(temp_folder, true);
                }
                catch
                {
                    ;
                }
                MessageBox.Show("Скаченный с сайта архив неполный: он не содержит всех критически важных сертификатов. Сертификаты установлены не будут.", "Ошибка");
                return;
            }

            if (ROSAR == "" || Cornev == "")
            {
                if (MessageBox.Show("Скаченный с сайта архив неполный: он содержит критически важные сертификаты, но не содержит вспомогательных. Вы уверены, что хотите установить сертификаты из неполного архива?", "Внимание!", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    try
                    {
                        Directory.Delete(temp_folder, true);
                    }
                    catch
                    {
                        ;
                    }
                    return;
                }
            }

            // Certificates are installed in order, and the first failure stops the rest.
            // install_cert has already shown the error, and the temp folder is left in place.
            if (!install_cert(FSRAR, "AddressBook"))
            {
                return;
            }
            if (ROSAR != "" && !install_cert(ROSAR, "CA"))
            {
                return;
            }
            if (Cornev != "" && !install_cert(Cornev, "Root"))
            {
                return;
            }

            try
            {
                Directory.Delete(temp_folder, true);
            }
            catch
            {
                ;
            }

            MessageBox.Show("Сертификаты скачены и установлены.", "Скачать и установить...");
            restore_certs();
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            Close();
            return;
        }

        /// <summary>
        /// Enables the certificate pickers and fields when need_sign is checked, and disables them
        /// otherwise.
        /// </summary>
        private void checkEdit1_CheckedChanged(object sender, EventArgs e)
        {
            if (need_sign.Checked)
            {
                simpleButton5.Enabled = true;
                simpleButton6.Enabled = true;
                simpleButton7.Enabled = true;
                textEdit2.Enabled = true;
                textEdit3.Enabled = true;
                textEdit4.Enabled = true;
            }
            else
            {
                simpleButton5.Enabled = false;
                simpleButton6.Enabled = false;
                simpleButton7.Enabled = false;
                textEdit2.Enabled = false;
                textEdit3.Enabled = false;
                textEdit4.Enabled = false;
            }
        }

        /// <summary>
        /// Runs the whole export. It checks the folder, the certificates and the signing module,
        /// warns on a signer name mismatch, saves the settings, exports to a temp folder, signs or
        /// encrypts the first file, optionally loads the folder into the workflow, moves the output
        /// to the chosen folder and opens follow-up pages. Any failed check or step shows a message
        /// and returns with the dialog left open.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            if (path_edit.Text == "")
            {
                MessageBox.Show("Папка для выгрузки не выбрана!", "Выгрузить");
                return;
            }

            if (!Directory.Exists(path_edit.Text))
            {
                MessageBox.Show("Папка не существует! Выберите другую папку.", "Выгрузить");
                return;
            }

            if (need_sign.Checked)
            {
                // A field counts as missing only if it is visible, so dov forms need only the
                // signer certificate.
                if ((textEdit2.Text == "" && textEdit2.Visible) || (textEdit3.Text == "" && textEdit3.Visible) ||
                    (textEdit4.Text == "" && textEdit4.Visible))
                {
                    MessageBox.Show("Галочка <Подписать и зашифровать> установлена, но сертификаты для подписания и шифрования не выбраны (или выбраны не все).", "Выгрузить");
                    return;
                }
            }

            if (need_sign.Checked && textEdit3.Text == textEdit4.Text && textEdit3.Visible && textEdit4.Visible)
            {
                MessageBox.Show("Сертификаты для первого и второго получателя не могут совпадать.", "Выгрузить");
                return;
            }

            // Signing and encryption need the CADESCOM module; without it nothing is exported,
            // even when need_sign is unchecked.
            if (!B2Utils.cades_present())
            {
                if (MessageBox.Show("Не установлен КриптоПро или модуль CADESCOM для интеграции с ним. Если КриптоПро уже установлен, Вам необходимо скачать модуль CADESCOM актуальной версии (Вам нужен файл " + (Environment.Is64BitOperatingSystem ? "cadescom-x64.msi" : "cadescom-win32.msi") + ") и выполнить его установку. Перед установкой модуля, рекомендуется закрыть программу Баланс-2Н. Открыть сайт для скачивания модуля CADESCOM?", "Подписание и шифрование", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    System.Diagnostics.Process.Start("http://www.cryptopro.ru/downloads");
                }
                else
                {
                    MessageBox.Show("Операция не может быть выполнена без Крипто и модуля CADESCOM.", "Подписание и шифрование");
                }
                return;
            }

            string must_be = "";
            
            // If both flags are set, the representative's name overrides the head's because it is
            // assigned second.
            if(Doc_Slot.IsHeadSigned)
            {
                must_be = Doc_Slot.HeadSign;
            }
            if (Doc_Slot.IsEnvoySigned)
            {
                must_be = Doc_Slot.SignedByAuthorizedRepresent; 
            }

            if (textEdit2.Enabled && str.trim(textEdit2.Text) != "")
            { 
                // Compares the part of each name before and including its first space, ignoring
                // case. Certificate text such as "Ivanov Ivan до ..." is matched against the
                // signer's name only by that leading word, and a mismatch asks for confirmation
                // instead of blocking.
                string s1 = str.left(textEdit2.Text, str.instr(textEdit2.Text, " ") + 1);
                string s2 = str.left(must_be, str.instr(must_be, " ") + 1);

                if(str.lcase(s1) != str.lcase(s2))
                {
                    if (MessageBox.Show("ФИО подписанта документа не совпадает с ФИО в сертификате. Вы уверены, что хотите продолжить?", "ФИО не совпадает", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        return;
                    }
                }
            }

            // Settings are saved before the export, so the folder and serials persist even if a
            // later step fails.
            LocalSettings.SetValue("Alco_Path", path_edit.Text);
            LocalSettings.SetValue("Alco_Cert_My", ser_num1);
            LocalSettings.SetValue("Alco_Cert_Other1", ser_num2);

            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            var exporter = new Exporter();
            var senderProperties = new SenderProperties();

            KELite.SplashManager1.ShowWaitForm();
            KELite.SplashManager1.SetWaitFormDescription("Выгрузка отчета...");
            // Exports into the new temp folder; on failure the exporter's own message is shown
            // first, if it has one.
            if (!exporter.ExportDocument(Doc_Slot.DocumentId.Value, folder))
            {
                KELite.SplashManager1.CloseWaitForm();
                if (exporter.ExportResult.HasErrorToShow())
                {
                    MessageBox.Show(exporter.ExportResult.GetErrorToShow(), "Выгрузить");
                }
                MessageBox.Show("Произошла ошибка при выгрузке документа.", "Выгрузить");
                return;
            }
            KELite.SplashManager1.CloseWaitForm();

            var fileNames = exporter.ExportResult.AllFileNames();
            if (fileNames.Count == 0)
            {
                MessageBox.Show("Произошла ошибка при выгрузке документа.", "Выгрузить");
                return;
            }

            // Only the first exported file is signed and moved, unchanged or as signed output.
            // first_raw keeps its original path for the dov case, where the unsigned file is moved
            // next to its signature.
            var first_sname = fileNames.ElementAt(0);
            var first_raw = fileNames.ElementAt(0);
            var file_name = Path.GetFileName(first_sname);

            string sign = "";
            string zarc = "";
            string zcypher = "";

            if (need_sign.Checked)
            {
                byte[] sdata = File.ReadAllBytes(first_sname);
                // The second argument is true only for dov forms; an empty string from the call
                // means failure.
                sign = B2Utils.cades_sign(sdata, dov == true ? true : false, ser_num1);
                if (sign == "")
                {
                    MessageBox.Show("Произошла ошибка при подписании отчета.", "Выгрузить");
                    return;
                }
                if (dov == true)
                {
                    first_sname = first_sname + ".sig";
                    // The signature is returned as Base64 and decoded before writing; for a report
                    // named r.xml this writes r.xml.sig beside it.
                    File.WriteAllBytes(first_sname, Convert.FromBase64String(sign));
                }
                else
                {
                    // Нужно архивировать и шифровать
                    byte[] data1 = Convert.FromBase64String(sign);
                    // Zips the signature under the entry name file.sig; the call returns Base64,
                    // or an empty string on error.
                    zarc = B2Utils.do_zip(data1, file_name + ".sig");
                    if (zarc == "")
                    {
                        MessageBox.Show("Произошла ошибка при архивации отчета.", "Выгрузить");
                        return;
                    }
                    // Encrypts the zip for the signer serial and the first recipient serial; the
                    // fourth recipient argument is empty.
                    zcypher = B2Utils.cades_cypher(Convert.FromBase64String(zarc), ser_num1, ser_num2, "");
                    if (zcypher == "")
                    {
                        MessageBox.Show("Произошла ошибка при шифровании отчета.", "Выгрузить");
                        return;
                    }
                    // Output name becomes, for example, r.xml.sig.zip.enc, and only this file is
                    // moved, not the unsigned export.
                    first_sname = first_sname + ".sig.zip.enc";
                    File.WriteAllBytes(first_sname, Convert.FromBase64String(zcypher));
                }
            }

            string errMessage;

            // Only mchd forms show the checkbox, so only they load the temp folder contents into
            // the workflow before files leave it.
            if (chk_save_db.Checked == true && chk_save_db.Visible == true)
            {
                // Переводим набор файлов в workflow
                try
                {
                    // Any exception here is swallowed and errMessage is not read, so a failed load
                    // does not stop the move that follows.
                    DrasaVex.Client.Desktop.Workflow.Utils.WorkflowListFormer.LoadWorkflowToDb((Guid)Doc_Slot.DocumentId, folder, out errMessage, true);
                    // обновление в интерфейсе дерева - на уровень выше от отчетности

                    var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
                    var nodeRefreshEvent = eventAggregator.GetEvent<B2NodeChildRefreshEvent>();

                    // Asks the navigator to refresh its report slot group node so the new workflow
                    // entry appears.
                    nodeRefreshEvent.Publish(new B2NodeChildRefreshEventArgs()
                    {
                        ItemType = NavigatorItemType.ReportSlotGroup
                    });

                }

                catch (Exception)
                {
                }
            }

            // Name of whatever the last step produced: the raw file, the .sig file or the .enc
            // file.
            file_name = Path.GetFileName(first_sname);
            string new_name = B2Utils.slash(path_edit.Text) + file_name;
            if (!SafeMove(first_sname, new_name)) return;

            // For signed dov forms the document and its detached .sig both end up in the target
            // folder.
            if (dov && need_sign.Checked)
            {
                new_name = B2Utils.slash(path_edit.Text) + Path.GetFileName(first_raw);
                if (!SafeMove(first_raw, new_name)) return;
            }
            
            try
            {
                Directory.Delete(folder, true);
            }
            catch
            {
                ;
            }

            // Opens the target folder in the shell so the user sees the output.
            System.Diagnostics.Process.Start(path_edit.Text);

            if(mchd == true && MessageBox.Show("Открыть страницу загрузки файлов МЧД и его электронной подписи в единое блокчейн хранилище ФНС – ЦПРР ?", "МЧД подписан электронной подписью", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                System.Diagnostics.Process.Start("https://m4d.nalog.gov.ru/emchd/upload");
            }

            // radioButton1, set by Execute, opens no page; the other three each open one service
            // login page.
            if (radioButton2.Checked)
            {
                System.Diagnostics.Process.Start("https://service.alcolicenziat.ru/auth/login");
            }
            if (radioButton3.Checked)
            {
                System.Diagnostics.Process.Start("https://service.fsrar.ru/auth/login");
            }
            if (radioButton4.Checked)
            {
                System.Diagnostics.Process.Start("https://service.fsrar.ru/region");
            }
            Close();
            return;
        }

        /// <summary>
        /// Moves a file, replacing any file of the same name at the destination. It returns false
        /// only when that existing file cannot be deleted; an exception from File.Move itself is
        /// not caught.
        /// </summary>
        private bool SafeMove(string file_from, string file_to)
        {
            // File.Move throws when the destination exists, so the old file has to go first.
            if (File.Exists(file_to))
            {
                try
                {
                    File.Delete(file_to);
                }
                catch
                {
                    MessageBox.Show("Файл с таким именем уже существует в заданной папке и сейчас не может быть удален.", "Ошибка");
                    return false;
                }
            }
            File.Move(file_from, file_to);
            return true;
        }

        private void simpleButton4_Click(object sender, EventArgs e)
        {
            if (path_edit.Text != "")
            {
                folder_dialog.SelectedPath = path_edit.Text;
            }

            var result = folder_dialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                path_edit.Text = folder_dialog.SelectedPath;
            }

        }

        /// <summary>
        /// Picks a default certificate from My or AddressBook and returns its display text, "name
        /// до date time", writing the serial to ser_num. It starts with the first certificate, or
        /// the second when plus is set and at least two exist. For AddressBook without plus, the
        /// FSRAR serial replaces best_ser_num when that certificate is present. A best_ser_num
        /// found in the store then overrides the default. For example, a saved serial that is no
        /// longer installed leaves the first certificate selected. An empty store returns "" and
        /// leaves ser_num unchanged.
        /// </summary>
        private string SetCert(bool my, string best_ser_num, ref string ser_num, bool plus = false)
        {
            int index = 0;
            string result = "";


            var storeName = my ? StoreName.My : StoreName.AddressBook;
            X509Store store = new X509Store(storeName);
            store.Open(OpenFlags.ReadOnly);

            X509Certificate2Collection cl = store.Certificates;

            if (cl.Count == 0)
            {
                return "";
            }

            if (plus)
            {
                if (cl.Count < 2)
                {
                    return "";
                }
            }
            
            if (plus)
            {
                index = 1;
            }

            result = cl[index].GetNameInfo(X509NameType.SimpleName, false) + " до " + cl[index].NotAfter.ToShortDateString() + " " +
                cl[index].NotAfter.ToLongTimeString();

            ser_num = cl[index].GetSerialNumberString();

            // The FSRAR preference beats the saved serial, so a recipient saved earlier is
            // replaced whenever the FSRAR certificate is installed.
            if (!my && !plus)
            {
                cl = store.Certificates.Find(X509FindType.FindBySerialNumber, FSRAR, false);
                if (cl.Count > 0)
                {
                    best_ser_num = FSRAR;
                }
            }

            if (best_ser_num != "")
            {
                cl = store.Certificates.Find(X509FindType.FindBySerialNumber, best_ser_num, false);
                if (cl.Count > 0)
                {
                    result = cl[0].GetNameInfo(X509NameType.SimpleName, false) + " до " + cl[0].NotAfter.ToShortDateString() + " " +
                        cl[0].NotAfter.ToLongTimeString();
                    ser_num = cl[0].GetSerialNumberString();
                }
            }

            store.Close();

            return result;
        }

        /// <summary>
        /// Shows the selection dialog over all certificates in My or AddressBook and returns the
        /// display text of the chosen one, setting ser_num. If nothing is chosen it returns "" and
        /// ser_num keeps its old value, and callers then leave their text box unchanged.
        /// </summary>
        private string getCert(bool my, ref string ser_num)
        {
            string result = "";
            var storeName = my ? StoreName.My : StoreName.AddressBook;
            X509Store store = new X509Store(storeName);
            store.Open(OpenFlags.ReadOnly);
            var x509Cert2Ui = _container.Resolve<IX509Cert2UI>();
            X509Certificate2Collection Sel = x509Cert2Ui.SelectFromCollection(store.Certificates, "Выберите сертификат отправителя", string.Empty, X509SelectionFlag.SingleSelection);

            if (Sel.Count > 0)
            {
                result = Sel[0].GetNameInfo(X509NameType.SimpleName, false) + " до " + Sel[0].NotAfter.ToShortDateString() + " " +
                    Sel[0].NotAfter.ToLongTimeString();

                ser_num = Sel[0].GetSerialNumberString();
            }

            store.Close();

            return result;
        }

        /// <summary>
        /// Picks the signer from the My store into ser_num1.
        /// </summary>
        private void simpleButton5_Click(object sender, EventArgs e)
        {
            string res = getCert(true, ref ser_num1);
            if (res != "")
            {
                textEdit2.Text = res;
            }
        }

        /// <summary>
        /// Picks the first recipient from the AddressBook store into ser_num2.
        /// </summary>
        private void simpleButton6_Click(object sender, EventArgs e)
        {
            string res = getCert(false, ref ser_num2);
            if (res != "")
            {
                textEdit3.Text = res;
            }
        }

        /// <summary>
        /// Picks the second recipient into ser_num3, which only fills textEdit4.
        /// </summary>
        private void simpleButton7_Click(object sender, EventArgs e)
        {
            string res = getCert(false, ref ser_num3);
            if (res != "")
            {
                textEdit4.Text = res;
            }
        }

        /// <summary>
        /// Installs certificates on demand; the button is shown only for documents that are
        /// encrypted.
        /// </summary>
        private void simpleButton3_Click(object sender, EventArgs e)
        {
            install_certs();
        }

        /// <summary>
        /// Imports one certificate file and adds it to the named store, opened read-write. It
        /// returns false after showing a message if the import or the add fails. An exception from
        /// reading the file or opening the store is not caught here.
        /// </summary>
        private bool install_cert(string filename, string store_name)
        {
            byte[] Buffer = File.ReadAllBytes(filename);
            X509Certificate2 cert = new X509Certificate2();

            try
            {
                cert.Import(Buffer);
            }
            catch
            {
                MessageBox.Show("Ошибка импорта сертификата.", "Ошибка");
                return false;
            }

            X509Store store = new X509Store(store_name);
            store.Open(OpenFlags.ReadWrite);

            try
            {
                store.Add(cert);
            }
            catch
            {
                store.Close();
                MessageBox.Show("Ошибка при попытке добавить сертификат в хранилище сертификатов.", "Ошибка");
                return false;
            }
            store.Close();
            return true;
        }

        /// <summary>
        /// Shows the system dialog for the certificate whose serial matches ser_num1 when my is
        /// true. When nothing matches, it returns without showing anything.
        /// </summary>
        private void view_cert(bool my)
        {
            var storeName = my ? StoreName.My : StoreName.AddressBook;
            X509Store store = new X509Store(storeName);
            store.Open(OpenFlags.ReadOnly);

            X509Certificate2Collection m = store.Certificates;
            m = store.Certificates.Find(X509FindType.FindBySerialNumber, my ? ser_num1 : "", false);
            if (m.Count == 0)
            {
                return;
            }

            X509Certificate2 cert1 = m[0];
            X509Certificate2UI.DisplayCertificate(cert1);
        }

        /// <summary>
        /// Shows the chosen signer certificate.
        /// </summary>
        private void view_sign_cert_btn_Click(object sender, EventArgs e)
        {
            view_cert(true);
        }

        /// <summary>
        /// Passes the current document and a fresh SenderProperties to KELite.Show_XML.
        /// </summary>
        private void simpleButton8_Click(object sender, EventArgs e)
        {
            SenderProperties senderProperties = new SenderProperties();
            KELite.Show_XML(this.Doc_Slot, senderProperties);
        }

        /// <summary>
        /// Prints the document by its id; the cast throws if DocumentId has no value.
        /// </summary>
        private void simpleButton9_Click(object sender, EventArgs e)
        {
            B2StandardPrint print = new B2StandardPrint();
            print.StandardPrint((Guid)Doc_Slot.DocumentId);
        }
    }
}
