/*
 * Lets a user pick either a ZIP archive holding an encrypted FATCA notification or an already
 * decrypted XML notification, then shows its kind, reference id and creation time. For a ZIP, the
 * decrypt handler unpacks it into a chosen folder and passes the key file and the chosen receiver
 * certificate to AesManager.DecryptAesKey. It then decrypts and unpacks the payload and takes the
 * first XML file it finds. Both paths end in DeserializeNotification, which fills one of two
 * notification objects and the result group box that the view and open buttons read. The chosen
 * certificate and the output folder are shared form state: Load preloads both from LocalSettings,
 * and the folder is written back once a decrypt passes its checks.
 */
#pragma warning disable IDE0009 // Member access should be qualified.
using DevExpress.XtraEditors;
using CommonServiceLocator;
using Unity;
using NLog;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Client.ExternalComm.FatcaContainer.Helpers;
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using DrasaVex.Client.ExternalComm.FatcaContainer.ErrorNotificationDefinition;
using DrasaVex.Client.ExternalComm.FatcaContainer.ValidNotificationDefinition;

namespace DrasaVex.Client.ExternalComm.FatcaContainer
{
    /// <summary>
    /// Dialog form whose controls are built by InitializeComponent; every action runs from a button
    /// or Load event handler.
    /// </summary>
    public class NotificationForm : XtraForm
    {
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Path of the notification XML being shown. It is set by the XML browse or after
        /// decryption, cleared at the start of each decrypt, and read by DeserializeNotification,
        /// the view handler and the open handler.
        /// </summary>
        private string _notificationPath;
        /// <summary>
        /// Resolved once when the form is constructed, so ServiceLocator.Current must already be
        /// set; it is used only to get the certificate picker.
        /// </summary>
        private readonly IUnityContainer _container = ServiceLocator.Current.GetInstance<IUnityContainer>();
        /// <summary>
        /// Certificate used to decrypt the AES key. It is set either by the picker or on Load by
        /// matching the stored serial, and is kept across picks so the picker can preselect it.
        /// </summary>
        private X509Certificate2 _notifyReceiverCert;
        /// <summary>
        /// At most one of these two is non-null after DeserializeNotification: the valid-file
        /// branch is tried first, and the error branch runs only when no valid-file element exists.
        /// </summary>
        private FATCAValidFileNotificationType _validNotificationObj;
        private FATCAFileErrorNotificationType _errorNotificationObj;

        private System.ComponentModel.IContainer components;
        private GroupBox groupBox;
        private Button btnOpenFile;
        private Button btnViewNotification;
        private Button btnNotifyCert;
        private Button btnBrowseOutput;
        private TextBox txtNotificationFolder;
        private Label lblOutput;
        private Button btnDecryptZip;
        private Button btnBrowseRecCert;
        private TextBox txbNotifyReceiverCert;
        private Label lblReceiverCert;
        private Button btnBrowseNotificationZip;
        private TextBox txtNotificationZip;
        private Label lblZipFile;
        private OpenFileDialog dlgOpen;
        private FolderBrowserDialog dlgOpenFolder;
        private Button btnExit;
        private Label lbNotificationNumTs;
        private Label lbNotificationType;

        public NotificationForm()
        {
            InitializeComponent();
        }

        private void btnBrowseNotificationZip_Click(object sender, EventArgs e)
        {
            // ShowDialogWithFilter is called as an extension on the dialog; a blank or whitespace
            // result leaves the form unchanged.
            string fileName = dlgOpen.ShowDialogWithFilter("ZIP-файл (*.zip)|*.zip|XML-файл (*.xml)|*.xml");
            if (!string.IsNullOrWhiteSpace(fileName))
            {
                // Hides the previous result first so a stale notification is not shown for the new
                // file.
                groupBox.Visible = false;
                txtNotificationZip.Text = fileName;
                // Lower-casing lets ".ZIP" and ".XML" match too; any other extension only updates
                // the path box.
                string ext = Path.GetExtension(txtNotificationZip.Text).ToLower();
                if (ext == ".zip")
                {
                    btnBrowseRecCert.Enabled = true;
                    btnBrowseOutput.Enabled = true;
                    btnDecryptZip.Enabled = true;
                    txtNotificationFolder.Enabled = true;
                    txbNotifyReceiverCert.Enabled = true;
                    // Fills the output folder only when it is empty, keeping a folder loaded from
                    // settings or picked earlier.
                    if (string.IsNullOrEmpty(txtNotificationFolder.Text))
                        txtNotificationFolder.Text = Path.GetTempPath();
                }
                else if (ext == ".xml")
                {
                    // A plain XML needs no decryption, so the certificate and folder inputs are
                    // disabled and cleared and the file is parsed at once. Clearing the
                    // certificate text means a later ZIP decrypt fails its presence check until a
                    // certificate is picked again, even though _notifyReceiverCert itself is kept.
                    _notificationPath = fileName;
                    btnBrowseRecCert.Enabled = false;
                    btnBrowseOutput.Enabled = false;
                    btnDecryptZip.Enabled = false;
                    txtNotificationFolder.Enabled = false;
                    txbNotifyReceiverCert.Enabled = false;
                    txbNotifyReceiverCert.Text = string.Empty;
                    txtNotificationFolder.Text = string.Empty;
                    btnNotifyCert.Enabled = false;
                    try
                    {
                        DeserializeNotification();
                    }
                    catch (Exception ex)
                    {
                        // A parse failure is shown and logged here instead of escaping the click
                        // handler.
                        ex.DisplayException(this.Text, _logger, "Ошибка при чтении уведомления по FATCA.");
                    }
                }

            }
        }

        private void btnBrowseRecCert_Click(object sender, EventArgs e)
        {
            // StoreName.My with no location opens the current user's personal store, read-only
            // here.
            System.Security.Cryptography.X509Certificates.X509Store store = new System.Security.Cryptography.X509Certificates.X509Store(System.Security.Cryptography.X509Certificates.StoreName.My);
            store.Open(OpenFlags.ReadOnly);
            IX509Cert2UI icert2Ui = _container.Resolve<IX509Cert2UI>();
            // Single selection, with the serial of the previously chosen certificate passed along
            // (null when none); an empty result keeps the previous choice.
            X509Certificate2Collection coll = icert2Ui.SelectFromCollection(store.Certificates, "Выберите сертификат получателя", string.Empty, X509SelectionFlag.SingleSelection, _notifyReceiverCert?.SerialNumber);
            if (coll.Count > 0)
            {
                _notifyReceiverCert = coll[0];
                // The box shows the simple name plus the expiry date and time. The decrypt handler
                // checks this text, not the field, for presence.
                txbNotifyReceiverCert.Text = _notifyReceiverCert.GetNameInfo(X509NameType.SimpleName, false)
                + " до " + _notifyReceiverCert.NotAfter.ToShortDateString() + " " + _notifyReceiverCert.NotAfter.ToLongTimeString();
                btnNotifyCert.Enabled = true;
            }
            store.Close();
        }

        private void btnNotifyCert_Click(object sender, EventArgs e)
        {
            if (_notifyReceiverCert != null)
            {
                System.Security.Cryptography.X509Certificates.X509Certificate2UI.DisplayCertificate(_notifyReceiverCert);
            }
        }

        private void btnBrowseOutput_Click(object sender, EventArgs e)
        {
            if (dlgOpenFolder.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtNotificationFolder.Text = dlgOpenFolder.SelectedPath;
            }
        }

        /// <summary>
        /// Runs the whole decrypt pipeline. State from any earlier notification is cleared first,
        /// so a failed run leaves nothing viewable. Each check below shows a message and returns
        /// before any file is touched.
        /// </summary>
        private void btnDecryptZip_Click(object sender, EventArgs e)
        {
            string confirmText;
            groupBox.Visible = false;
            _errorNotificationObj = null;
            _validNotificationObj = null;
            _notificationPath = null;
            if (string.IsNullOrWhiteSpace(txtNotificationZip.Text))
            {
                XtraMessageBox.Show("Не указан архив с уведомлением.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (string.IsNullOrWhiteSpace(txbNotifyReceiverCert.Text))
            {
                XtraMessageBox.Show("Не указан сертификат получателя.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Validity is compared against local time, and the user may still choose to proceed
            // with an out-of-date certificate.
            if (_notifyReceiverCert != null
                && (_notifyReceiverCert.NotBefore > DateTime.Now || DateTime.Now > _notifyReceiverCert.NotAfter))
            {
                confirmText = "Истек либо не наступил срок действия сертификата получателя уведомления.\nПродолжить все равно?";
                if (XtraMessageBox.Show(confirmText, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    return;
            }
            if (string.IsNullOrEmpty(txtNotificationFolder.Text))
            {
                XtraMessageBox.Show("Не выбрана папка для расшифрованного уведомления.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (!Directory.Exists(txtNotificationFolder.Text))
            {
                XtraMessageBox.Show("Выбранная папка для расшифрованного уведомления не существует.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The subfolder is named after the archive: folder C:\Temp and archive D:\in\abc.zip
            // give C:\Temp\abc. An existing one is deleted with all its contents only after the
            // user confirms.
            string outputFolder = txtNotificationFolder.Text + "\\" + Path.GetFileNameWithoutExtension(txtNotificationZip.Text);
            if (Directory.Exists(outputFolder))
            {
                confirmText = $"В выбранной папке для расшифрованного уведомления уже существует подпапка {Path.GetFileNameWithoutExtension(txtNotificationZip.Text)}.\nУдалить подпапку и ее содержимое?";
                if (XtraMessageBox.Show(confirmText, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    Directory.Delete(outputFolder, true);
                else
                    return;
            }
            // Remembers the output folder for the next Load only once all the checks above have
            // passed.
            if (!string.IsNullOrWhiteSpace(txtNotificationFolder.Text) && Directory.Exists(txtNotificationFolder.Text))
                LocalSettings.Instance.FatcaNotifyOutputDir = txtNotificationFolder.Text;
            string notificationFolder = "";
            try
            {
                // The key and payload files are searched for in the folder ZipManager returns
                // here, not in outputFolder.
                notificationFolder = ZipManager.ExtractArchive(txtNotificationZip.Text, txtNotificationFolder.Text, true);
            }
            catch (Exception ex)
            {
                ex.DisplayException(this.Text, _logger, "Не удалось распаковать архив с уведомлением по FATCA.");
                return;
            }
            string fileAesKeyPath = "";
            string filePayloadPath = "";
            // Only the top level is searched, and the first entry returned for each pattern is
            // used when several exist.
            string[] filesArrayAes = Directory.GetFiles(notificationFolder, "*_Key", SearchOption.TopDirectoryOnly);
            string[] filesArrayPayload = Directory.GetFiles(notificationFolder, "*_Payload", SearchOption.TopDirectoryOnly);
            if (filesArrayAes.Length == 0)
            {
                XtraMessageBox.Show("Не найден файл, содержащий зашифрованный ключ AES.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (filesArrayPayload.Length == 0)
            {
                XtraMessageBox.Show("Не найден зашифрованный файл с данными (Payload).", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            fileAesKeyPath = filesArrayAes[0];
            filePayloadPath = filesArrayPayload[0];
            byte[] encryptedKeyIV = null;
            byte[] aesKeyIV = null;
            byte[] aesIV = null;
            try
            {
                encryptedKeyIV = File.ReadAllBytes(fileAesKeyPath);
                // DecryptAesKey receives the raw key-file bytes and the receiver certificate; its
                // result holds the key followed by the IV.
                aesKeyIV = AesManager.DecryptAesKey(encryptedKeyIV, _notifyReceiverCert);
                aesIV = AesManager.GenerateRandomKey(16, true);
                // The blob is split by position: bytes 32–47 become the 16-byte IV and bytes 0–31
                // the 32-byte key, so a 48-byte blob splits exactly. A shorter blob gives a
                // shorter IV. The IV must be taken first because the next line overwrites aesKeyIV
                // with its first 32 bytes.
                aesIV = aesKeyIV.Skip(32).Take(16).ToArray(); //При расшифровании используется оригинальный AesIV (переданный вместе с ключом AES). 
                aesKeyIV = aesKeyIV.Take(32).ToArray();
                // Decrypted output sits next to the payload: ABC_Payload becomes
                // ABC_Payload_decrypted.zip in the same folder.
                string decryptedPayload = Path.Combine(Path.GetDirectoryName(filePayloadPath), Path.GetFileName(filePayloadPath).Replace("_Payload", "_Payload_decrypted.zip"));
                AesManager.DecryptFile(filePayloadPath, decryptedPayload, aesKeyIV, aesIV, false);
                // This overload returns the list of extracted files. If the list is null or empty,
                // the code falls through to the completion message with nothing parsed.
                var lsFilesOfPayload = ZipManager.ExtractArchive(decryptedPayload, true);
                if (lsFilesOfPayload != null && lsFilesOfPayload.Count > 0)
                {
                    // Only an exact ".xml" or ".XML" extension matches, so a mixed-case ".Xml" is
                    // reported as missing.
                    _notificationPath = lsFilesOfPayload.FirstOrDefault(r => Path.GetExtension(r) == ".xml" || Path.GetExtension(r) == ".XML");
                    if (!string.IsNullOrEmpty(_notificationPath))
                    {
                        // True means no FATCA element was found and a message was already shown,
                        // so the completion message is skipped. False, including a successful
                        // parse, reaches it.
                        if (DeserializeNotification())
                            return;
                    }
                    else
                    {
                        XtraMessageBox.Show("После расшифровки в архиве не обнаружен XML-файл.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                XtraMessageBox.Show("Расшифровка уведомления завершена.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Any failure in reading, key decryption, payload decryption, extraction or
                // parsing lands here, including DeserializeNotification's wrapped schema message.
                ex.DisplayException(this.Text, _logger, "Ошибка при расшифровке уведомления по FATCA.");
            }
            finally
            {
                // Drops the local references to the key material once the handler finishes,
                // whichever way it exits.
                if (encryptedKeyIV != null)
                    encryptedKeyIV = null;
                if (aesKeyIV != null)
                    aesKeyIV = null;
                if (aesIV != null)
                    aesIV = null;
            }
        }

        /// <summary>
        /// Reachable only after DeserializeNotification showed the group box; the valid object is
        /// used if present, otherwise the error object is passed.
        /// </summary>
        private void btnViewNotification_Click(object sender, EventArgs e)
        {
            NotificationContentForm ntfForm = new NotificationContentForm(_notificationPath);
            if (_validNotificationObj != null)
                ntfForm.LoadValidFileNotification(_validNotificationObj);
            else
                ntfForm.LoadErrorNotification(_errorNotificationObj);
            ntfForm.ShowDialog(this);
        }

        private void btnOpenFile_Click(object sender, EventArgs e)
        {
            // Hands the XML path to Process.Start so the system opens it; nothing happens without
            // a path.
            if (!string.IsNullOrEmpty(_notificationPath))
                System.Diagnostics.Process.Start(_notificationPath);
        }

        /// <summary>
        /// Parses _notificationPath and updates the result group. It returns true only when the XML
        /// holds neither notification element, and exceptions from reading the file or
        /// deserializing escape to the caller.
        /// </summary>
        private bool DeserializeNotification()
        {
            _validNotificationObj = null;
            _errorNotificationObj = null;
            groupBox.Visible = false;
            XDocument notificationXml;
            // DTD processing is prohibited and no resolver is set, so a document with a DTD fails
            // to load and no external resource is fetched.
            var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            using (XmlReader reader = XmlReader.Create(_notificationPath, readerSettings))
                notificationXml = XDocument.Load(reader);
            if (notificationXml != null)
            {
                XNamespace xmlns1 = "urn:fatca:fatcavalidfilenotification";
                // Descendants searches the whole tree, so the notification may be wrapped in other
                // elements; the first match is used.
                XElement notificationVFN = notificationXml.Descendants(xmlns1 + "FATCAValidFileNotification").FirstOrDefault();
                string notificationId = string.Empty;
                string notificationDate = string.Empty;
                if (notificationVFN != null)
                {
                    try
                    {
                        // Deserialized from the element's own text. A schema mismatch is rethrown
                        // with the file name so the caller's message points at it.
                        _validNotificationObj = FATCAValidFileNotificationType.FromXmlString(notificationVFN.ToString());
                    }
                    catch (Exception ex)
                    {
                        throw new Exception($"Ошибка при чтении XML-файла {Path.GetFileName(_notificationPath)}.\n Проверьте соответствие содержимого XML-файла схеме XSD.", ex);
                    }
                    groupBox.Visible = true;
                    if (_validNotificationObj != null)
                    {
                        try
                        {
                            notificationId = _validNotificationObj.FATCANotificationHeaderGrp.FATCANotificationRefId;
                            // Id and creation time are for display only, so any failure here is
                            // ignored and leaves empty strings in the label. The timestamp is read
                            // as UTC and shown as dd.MM.yyyy HH:mm:ss.
                            DateTime date = XmlConvert.ToDateTime((_validNotificationObj).FATCANotificationHeaderGrp.FATCANotificationCreateTs, XmlDateTimeSerializationMode.Utc);
                            notificationDate = date.ToString("dd.MM.yyyy HH:mm:ss");
                        }
                        catch { /* ignored */}

                        // With no record error group, the file was accepted and the labels turn
                        // green; code NVF picks a different title than other valid codes. A
                        // present group switches to the red record-level title.
                        if (_validNotificationObj.FATCARecordErrorGrp == null)
                        {
                            lbNotificationType.ForeColor = lbNotificationNumTs.ForeColor = System.Drawing.Color.Green;
                            lbNotificationType.Text = _validNotificationObj.FATCANotificationHeaderGrp.FATCANotificationCd == FATCANotificationCdType.NVF ? Properties.Resources.NVFNotificationTitle + "." : Properties.Resources.ValidFileNotificationTitle + ".";
                        }

                        else
                        {
                            lbNotificationType.ForeColor = lbNotificationNumTs.ForeColor = System.Drawing.Color.Red;
                            lbNotificationType.Text = Properties.Resources.RecordLevelErrorTitle + ".";
                        }

                        btnViewNotification.Visible = true;
                        btnOpenFile.Visible = true;
                    }
                }
                else
                {
                    // Tried only when no valid-file element exists; this kind is always labelled
                    // red.
                    XNamespace xmlns2 = "urn:fatca:fatcafileerrornotification";
                    XElement notificationFen = notificationXml.Descendants(xmlns2 + "FATCAFileErrorNotification").FirstOrDefault();
                    if (notificationFen != null)
                    {
                        try
                        {
                            _errorNotificationObj = FATCAFileErrorNotificationType.FromXmlString(notificationFen.ToString());
                        }
                        catch (Exception ex)
                        {
                            throw new Exception($"Ошибка при чтении XML-файла {Path.GetFileName(_notificationPath)}.\n Проверьте соответствие содержимого XML-файла схеме XSD.", ex);
                        }
                        if (_errorNotificationObj != null)
                        {
                            try
                            {
                                notificationId = _errorNotificationObj.FATCANotificationHeaderGrp.FATCANotificationRefId;
                                DateTime date = XmlConvert.ToDateTime((_errorNotificationObj).FATCANotificationHeaderGrp.FATCANotificationCreateTs, XmlDateTimeSerializationMode.Utc);
                                notificationDate = date.ToString("dd.MM.yyyy HH:mm:ss");
                            }
                            catch { /* ignored */}
                        }
                        // The group is shown even if deserialization returned null, in which case
                        // id and date stay empty.
                        groupBox.Visible = true;
                        lbNotificationType.ForeColor = lbNotificationNumTs.ForeColor = System.Drawing.Color.Red;
                        lbNotificationType.Text = Properties.Resources.FileErrorNotificationTitle + ".";
                        btnViewNotification.Visible = true;
                        btnOpenFile.Visible = true;
                    }
                    else
                    {
                        // With neither element found, the group box stays hidden and the id label
                        // keeps its old text.
                        MessageBox.Show($"В XML-файле {Path.GetFileName(_notificationPath)} не найдено уведомление по FATCA.",
                                     "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return true;
                    }
                }
                // Written for both found kinds, with empty parts if the header could not be read.
                lbNotificationNumTs.Text = $"Уведомление IRS: Id {notificationId} от {notificationDate}.";
            }
            return false;
        }

        private void ResetNotificationTab()
        {
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Preselects the first certificate whose serial exactly equals the stored
        /// FatcaSenderCertSerial and restores the output folder. A missing or deleted stored folder
        /// falls back to the temp path.
        /// </summary>
        private void NotificationForm_Load(object sender, EventArgs e)
        {
            System.Security.Cryptography.X509Certificates.X509Store store;

            string notifySenderSerial = LocalSettings.Instance.FatcaSenderCertSerial;
            if (!string.IsNullOrEmpty(notifySenderSerial))
            {
                store = new System.Security.Cryptography.X509Certificates.X509Store(System.Security.Cryptography.X509Certificates.StoreName.My);
                store.Open(OpenFlags.ReadOnly);
                foreach (var cert in store.Certificates.Cast<X509Certificate2>().Where(cert => cert.SerialNumber == notifySenderSerial))
                {
                    _notifyReceiverCert = cert;
                    txbNotifyReceiverCert.Text = _notifyReceiverCert.GetNameInfo(X509NameType.SimpleName, false)
                    + " до " + _notifyReceiverCert.NotAfter.ToShortDateString() + " " + _notifyReceiverCert.NotAfter.ToLongTimeString();
                    btnNotifyCert.Enabled = true;
                    break;
                }
                store.Close();
            }
            string notifyOutput = LocalSettings.Instance.FatcaNotifyOutputDir;

            if (string.IsNullOrEmpty(notifyOutput) || !Directory.Exists(notifyOutput))
            {
                if (string.IsNullOrEmpty(txtNotificationFolder.Text))
                    txtNotificationFolder.Text = System.IO.Path.GetTempPath();
            }
            else
                txtNotificationFolder.Text = notifyOutput;
        }

        /// <summary>
        /// Disposes the designer components, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. The result group and its two buttons start hidden. The decrypt
        /// button, the output folder box and its browse button, and the certificate browse and view
        /// buttons start disabled. The certificate box is read-only, so it changes only through the
        /// picker or Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotificationForm));
            groupBox = new GroupBox();
            btnOpenFile = new Button();
            btnViewNotification = new Button();
            btnNotifyCert = new Button();
            btnBrowseOutput = new Button();
            txtNotificationFolder = new TextBox();
            lblOutput = new Label();
            btnDecryptZip = new Button();
            btnBrowseRecCert = new Button();
            txbNotifyReceiverCert = new TextBox();
            lblReceiverCert = new Label();
            btnBrowseNotificationZip = new Button();
            txtNotificationZip = new TextBox();
            lblZipFile = new Label();
            dlgOpen = new OpenFileDialog();
            dlgOpenFolder = new FolderBrowserDialog();
            btnExit = new Button();
            lbNotificationNumTs = new Label();
            lbNotificationType = new Label();
            groupBox.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox
            // 
            groupBox.Controls.Add(lbNotificationNumTs);
            groupBox.Controls.Add(lbNotificationType);
            groupBox.Controls.Add(btnOpenFile);
            groupBox.Controls.Add(btnViewNotification);
            groupBox.Location = new System.Drawing.Point(14, 258);
            groupBox.Margin = new Padding(3, 4, 3, 4);
            groupBox.Name = "groupBox";
            groupBox.Padding = new Padding(3, 4, 3, 4);
            groupBox.Size = new System.Drawing.Size(630, 107);
            groupBox.TabIndex = 80;
            groupBox.TabStop = false;
            groupBox.Visible = false;
            // 
            // btnOpenFile
            // 
            btnOpenFile.Location = new System.Drawing.Point(270, 68);
            btnOpenFile.Margin = new Padding(3, 4, 3, 4);
            btnOpenFile.Name = "btnOpenFile";
            btnOpenFile.Size = new System.Drawing.Size(117, 31);
            btnOpenFile.TabIndex = 68;
            btnOpenFile.Text = "Открыть файл";
            btnOpenFile.UseVisualStyleBackColor = true;
            btnOpenFile.Visible = false;
            btnOpenFile.Click += new EventHandler(btnOpenFile_Click);
            // 
            // btnViewNotification
            // 
            btnViewNotification.Location = new System.Drawing.Point(7, 68);
            btnViewNotification.Margin = new Padding(3, 4, 3, 4);
            btnViewNotification.Name = "btnViewNotification";
            btnViewNotification.Size = new System.Drawing.Size(243, 31);
            btnViewNotification.TabIndex = 66;
            btnViewNotification.Text = "Просмотр данных из уведомления";
            btnViewNotification.UseVisualStyleBackColor = true;
            btnViewNotification.Visible = false;
            btnViewNotification.Click += new EventHandler(btnViewNotification_Click);
            // 
            // btnNotifyCert
            // 
            btnNotifyCert.Enabled = false;
            btnNotifyCert.Location = new System.Drawing.Point(527, 97);
            btnNotifyCert.Margin = new Padding(3, 4, 3, 4);
            btnNotifyCert.Name = "btnNotifyCert";
            btnNotifyCert.Size = new System.Drawing.Size(117, 31);
            btnNotifyCert.TabIndex = 79;
            btnNotifyCert.Text = "Просмотр";
            btnNotifyCert.UseVisualStyleBackColor = true;
            btnNotifyCert.Click += new EventHandler(btnNotifyCert_Click);
            // 
            // btnBrowseOutput
            // 
            btnBrowseOutput.Enabled = false;
            btnBrowseOutput.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnBrowseOutput.Location = new System.Drawing.Point(485, 164);
            btnBrowseOutput.Margin = new Padding(3, 4, 3, 4);
            btnBrowseOutput.Name = "btnBrowseOutput";
            btnBrowseOutput.Size = new System.Drawing.Size(35, 31);
            btnBrowseOutput.TabIndex = 78;
            btnBrowseOutput.Text = "...";
            btnBrowseOutput.UseVisualStyleBackColor = true;
            btnBrowseOutput.Click += new EventHandler(btnBrowseOutput_Click);
            // 
            // txtNotificationFolder
            // 
            txtNotificationFolder.Enabled = false;
            txtNotificationFolder.Location = new System.Drawing.Point(14, 167);
            txtNotificationFolder.Margin = new Padding(3, 4, 3, 4);
            txtNotificationFolder.Name = "txtNotificationFolder";
            txtNotificationFolder.Size = new System.Drawing.Size(461, 23);
            txtNotificationFolder.TabIndex = 71;
            // 
            // lblOutput
            // 
            lblOutput.AutoSize = true;
            lblOutput.Location = new System.Drawing.Point(14, 148);
            lblOutput.Name = "lblOutput";
            lblOutput.Size = new System.Drawing.Size(284, 17);
            lblOutput.TabIndex = 77;
            lblOutput.Text = "Папка для расшифрованного уведомления";
            // 
            // btnDecryptZip
            // 
            btnDecryptZip.Enabled = false;
            btnDecryptZip.Location = new System.Drawing.Point(14, 218);
            btnDecryptZip.Margin = new Padding(3, 4, 3, 4);
            btnDecryptZip.Name = "btnDecryptZip";
            btnDecryptZip.Size = new System.Drawing.Size(202, 31);
            btnDecryptZip.TabIndex = 72;
            btnDecryptZip.Text = "Расшифровать уведомление";
            btnDecryptZip.UseVisualStyleBackColor = true;
            btnDecryptZip.Click += new EventHandler(btnDecryptZip_Click);
            // 
            // btnBrowseRecCert
            // 
            btnBrowseRecCert.Enabled = false;
            btnBrowseRecCert.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnBrowseRecCert.Location = new System.Drawing.Point(485, 97);
            btnBrowseRecCert.Margin = new Padding(3, 4, 3, 4);
            btnBrowseRecCert.Name = "btnBrowseRecCert";
            btnBrowseRecCert.Size = new System.Drawing.Size(35, 31);
            btnBrowseRecCert.TabIndex = 76;
            btnBrowseRecCert.Text = "...";
            btnBrowseRecCert.UseVisualStyleBackColor = true;
            btnBrowseRecCert.Click += new EventHandler(btnBrowseRecCert_Click);
            // 
            // txbNotifyReceiverCert
            // 
            txbNotifyReceiverCert.Location = new System.Drawing.Point(14, 101);
            txbNotifyReceiverCert.Margin = new Padding(3, 4, 3, 4);
            txbNotifyReceiverCert.Name = "txbNotifyReceiverCert";
            txbNotifyReceiverCert.ReadOnly = true;
            txbNotifyReceiverCert.Size = new System.Drawing.Size(461, 23);
            txbNotifyReceiverCert.TabIndex = 70;
            // 
            // lblReceiverCert
            // 
            lblReceiverCert.AutoSize = true;
            lblReceiverCert.Location = new System.Drawing.Point(14, 81);
            lblReceiverCert.Name = "lblReceiverCert";
            lblReceiverCert.Size = new System.Drawing.Size(476, 17);
            lblReceiverCert.TabIndex = 75;
            lblReceiverCert.Text = "Сертификат получателя для расшифрования (из хранилища «Личное»)";
            // 
            // btnBrowseNotificationZip
            // 
            btnBrowseNotificationZip.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnBrowseNotificationZip.Location = new System.Drawing.Point(485, 31);
            btnBrowseNotificationZip.Margin = new Padding(3, 4, 3, 4);
            btnBrowseNotificationZip.Name = "btnBrowseNotificationZip";
            btnBrowseNotificationZip.Size = new System.Drawing.Size(35, 31);
            btnBrowseNotificationZip.TabIndex = 74;
            btnBrowseNotificationZip.Text = "...";
            btnBrowseNotificationZip.UseVisualStyleBackColor = true;
            btnBrowseNotificationZip.Click += new EventHandler(btnBrowseNotificationZip_Click);
            // 
            // txtNotificationZip
            // 
            txtNotificationZip.Location = new System.Drawing.Point(14, 34);
            txtNotificationZip.Margin = new Padding(3, 4, 3, 4);
            txtNotificationZip.Name = "txtNotificationZip";
            txtNotificationZip.Size = new System.Drawing.Size(461, 23);
            txtNotificationZip.TabIndex = 69;
            // 
            // lblZipFile
            // 
            lblZipFile.AutoSize = true;
            lblZipFile.Location = new System.Drawing.Point(14, 15);
            lblZipFile.Name = "lblZipFile";
            lblZipFile.Size = new System.Drawing.Size(345, 17);
            lblZipFile.TabIndex = 73;
            lblZipFile.Text = "ZIP-архив или XML-файл, содержащий уведомление";
            // 
            // dlgOpen
            // 
            dlgOpen.Title = "Открыть файл";
            // 
            // dlgOpenFolder
            // 
            dlgOpenFolder.RootFolder = Environment.SpecialFolder.MyComputer;
            // 
            // btnExit
            // 
            btnExit.Location = new System.Drawing.Point(527, 387);
            btnExit.Margin = new Padding(3, 4, 3, 4);
            btnExit.Name = "btnExit";
            btnExit.Size = new System.Drawing.Size(117, 31);
            btnExit.TabIndex = 81;
            btnExit.Text = "Закрыть";
            btnExit.UseVisualStyleBackColor = true;
            btnExit.Click += new EventHandler(btnExit_Click);
            // 
            // lbNotificationNumTs
            // 
            lbNotificationNumTs.AutoSize = true;
            lbNotificationNumTs.Location = new System.Drawing.Point(7, 18);
            lbNotificationNumTs.Margin = new Padding(4, 0, 4, 0);
            lbNotificationNumTs.Name = "lbNotificationNumTs";
            lbNotificationNumTs.Size = new System.Drawing.Size(42, 17);
            lbNotificationNumTs.TabIndex = 70;
            lbNotificationNumTs.Text = "label1";
            // 
            // lbNotificationType
            // 
            lbNotificationType.AutoSize = true;
            lbNotificationType.Location = new System.Drawing.Point(7, 44);
            lbNotificationType.Margin = new Padding(4, 0, 4, 0);
            lbNotificationType.Name = "lbNotificationType";
            lbNotificationType.Size = new System.Drawing.Size(42, 17);
            lbNotificationType.TabIndex = 69;
            lbNotificationType.Text = "label2";
            // 
            // NotificationForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(658, 431);
            Controls.Add(btnExit);
            Controls.Add(groupBox);
            Controls.Add(btnNotifyCert);
            Controls.Add(btnBrowseOutput);
            Controls.Add(txtNotificationFolder);
            Controls.Add(lblOutput);
            Controls.Add(btnDecryptZip);
            Controls.Add(btnBrowseRecCert);
            Controls.Add(txbNotifyReceiverCert);
            Controls.Add(lblReceiverCert);
            Controls.Add(btnBrowseNotificationZip);
            Controls.Add(txtNotificationZip);
            Controls.Add(lblZipFile);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Margin = new Padding(3, 4, 3, 4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "NotificationForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Уведомление по FATCA от IRS";
            Load += new EventHandler(NotificationForm_Load);
            groupBox.ResumeLayout(false);
            groupBox.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
