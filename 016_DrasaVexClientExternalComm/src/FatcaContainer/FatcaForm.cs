/*Formirovanie zashishennogo rasshirjonogo konteinera dannyh v formate ZIP (.zip) dlja peredachi po FATCA
  Standart AES */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Xml;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Web;
using System.Xml.Linq;
using System.Runtime.InteropServices;
using DevExpress.XtraEditors;
using NLog;
using DrasaVex.Client.ExternalComm.FatcaContainer.Helpers;
using Unity;
using CommonServiceLocator;

namespace DrasaVex.Client.ExternalComm.FatcaContainer
{
	public partial class FatcaForm : Form
	{
        /// <summary>
        /// Resolved in a field initializer, so a service locator holding a Unity container must
        /// already be configured when the form is constructed. The container is used only to
        /// resolve the certificate picker in the two certificate browse handlers.
        /// </summary>
        private readonly IUnityContainer _container = ServiceLocator.Current.GetInstance<IUnityContainer>();

        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Both stay null until the user picks a certificate or FatcaForm_Load restores one by its
		/// saved serial number. btnSignXML_Click signs with the sender certificate and encrypts the
		/// session key with each of them. FatcaForm_FormClosing saves their serial numbers.
		/// </summary>
		X509Certificate2 _senderCert = null, _receiverCert = null;
		/// <summary>
		/// Nothing in this class assigns it, so it keeps enum value 0, Cbc, and every "_encryptMode
		/// == EncryptMode.Ecb" test below passes false.
		/// </summary>
		EncryptMode _encryptMode;
		/// <summary>
		/// The three constructor arguments are read later: the XML path and output path in
		/// FatcaForm_Load, and the tax period only as the TaxYear element of the metadata file.
		/// </summary>
		string _xmlPath = null;
        string _taxPeriod = null;
        string _outputPath = null;
		
		/// <summary>
		/// The arguments are only stored here, because the form's controls are filled from them in
		/// FatcaForm_Load. Null or nonexistent paths are allowed and are skipped there.
		/// </summary>
		public FatcaForm(string xmlPath, string taxPeriod, string outputPath)
		{
			InitializeComponent();
            _xmlPath = xmlPath;
            _taxPeriod = taxPeriod;
            _outputPath = outputPath;
        }

        #region ON CLICK HANDLERS
        /// <summary>
        /// Only a non-empty dialog result replaces the XML path. Cancelling leaves the previous
        /// path and the enabled state of the view button unchanged.
        /// </summary>
        private void btnBrowseXml_Click(object sender, EventArgs e)
        {
            var xmlPath = dlgOpen.ShowDialogWithFilter("XML Files (*.xml)|*.xml");
            if (!string.IsNullOrEmpty(xmlPath))
            {
                txtXmlFile.Text = xmlPath;
                btnReportFileView.Enabled = true;
            }
        }
            
		/// <summary>
		/// The steps run in a fixed order, and each file they create feeds the next. First inputs
		/// are checked and the optional schema check runs. Then the payload is signed and zipped,
		/// the zip is AES-encrypted, and the session key is encrypted for the receiver and the
		/// sender. Next the metadata XML is written, and the metadata, receiver key file and
		/// encrypted payload are packed into one ZIP named after fileNamePart. Any failure shows an
		/// error and returns early, which can leave files from earlier steps in the output folder.
		/// </summary>
		private void btnSignXML_Click(object sender, EventArgs e)
        {
			// IsError shows its own message, so the handler only stops here.
			if (IsError())
			{
				return;
			}

			// In test mode the user must confirm first, because the payload is altered below
			// before signing.
			if (cbMakeFileTest.Checked && XtraMessageBox.Show("Внимание! Вы выбрали режим тестовой отправки. Отправляемые данные не будут учтены налоговой службой США." +
				"\nПродолжить?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
			{
				return;
			}

			// A missing file stops the run before anything is written. When schema validation is
			// off, an existing file goes straight on to loading.
			if (File.Exists(txtXmlFile.Text))
            {
				if (cbValidateXml.Checked)
				{
					// The cursor is saved and restored around the verification call because it can
					// take noticeable time on a large report.
					var oldCursor = Cursor.Current;
					Cursor.Current = Cursors.WaitCursor;

					var verifyXmlForm = new VerifyXmlForm();
					var isValid = verifyXmlForm.VerifyFatcaXml(txtXmlFile.Text);

					Cursor.Current = oldCursor;

					// When verification fails, its form is shown modally, and the user can still
					// choose to continue, so invalid XML can reach the container.
					if (!isValid)
					{
						verifyXmlForm.ShowDialog();

						if (XtraMessageBox.Show("XML-файл с отчетом по FATCA 8966 содержит ошибки или предупреждения.\n" +
							" Продолжить формирование транспортного контейнера?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
						{
							return;
						}
					}
				}
			}
            else
            {
				XtraMessageBox.Show("Указанный путь к XML-файлу с отчетом по FATCA 8966 является несуществующим.", Text, 
					MessageBoxButtons.OK, MessageBoxIcon.Error);

				return;
			}

            try
            {
				// The whole file is parsed even when not in test mode, because SendingCompanyIN is
				// read from this document below. Malformed XML throws here and is reported by the
				// outer catch.
				XDocument xdoc = XDocument.Load(XmlReader.Create(File.OpenRead(txtXmlFile.Text)));

				byte[] XMLData = null;
				try
				{
					// In test mode the payload is the re-serialized, edited document, so its bytes
					// differ from the file on disk. Otherwise the raw file bytes are signed
					// unchanged.
					if (cbMakeFileTest.Checked)
					{
						// Any element whose full text value is exactly FATCA1 to FATCA4 gets the
						// digit 1 placed before its last digit. For example, FATCA2 becomes
						// FATCA12 and FATCA4 becomes FATCA14. Other values are left alone.
						foreach (var item in xdoc.Descendants().Where(el => el.Value == "FATCA1" || el.Value == "FATCA2"
						|| el.Value == "FATCA3" || el.Value == "FATCA4"))
						{
							switch (item.Value)
							{
								case "FATCA1":
									item.Value = "FATCA11";
									break;
								case "FATCA2":
									item.Value = "FATCA12";
									break;
								case "FATCA3":
									item.Value = "FATCA13";
									break;
								case "FATCA4":
									item.Value = "FATCA14";
									break;
							}
						}

						var ms = new MemoryStream();
						xdoc.Save(ms);
						XMLData = ms.ToArray();
					}
					else
					{
						XMLData = File.ReadAllBytes(txtXmlFile.Text);
					}
				}
				catch (Exception exception)
				{
					exception.DisplayException(Text, _logger, "Ошибка при создании файла для тестовой отправки.");
					return;
				}

				// The sender identifier names the payload, metadata and final archive files and
				// fills FATCAEntitySenderId, so an empty value aborts before any file is written.
				var senderName = GetSendingCompanyIn(xdoc);
				if (string.IsNullOrEmpty(senderName))
				{
					XtraMessageBox.Show("Не удалось извлечь SendingCompanyIN из файла с отчетом по FATCA 8966.", Text,
						MessageBoxButtons.OK, MessageBoxIcon.Error);

					return;
				}

				var curDir = Path.GetDirectoryName(txtXmlFile.Text);
				var outputPath = txtOutputFolder.Text;

                var signXML = false;
                string plainDecSender = null;
                string pathPlainZip = null;
                try
                {
                    var signatureType = XmlSignatureType.Enveloping;

                    // The signed bytes are written to <sender>_Payload.xml in the output folder.
                    // Exceptions from signing, writing or zipping all end the run with the same
                    // signing error message.
                    var SignedBytes = XmlManager.Sign(signatureType, XMLData, _senderCert, true);
                    plainDecSender = Path.Combine(outputPath, senderName + "_Payload.xml");
                    pathPlainZip = plainDecSender.Replace(".xml", ".zip");
                    File.WriteAllBytes((plainDecSender), SignedBytes);

                    try
                    {
                        ZipManager.CreateArchive((plainDecSender), (pathPlainZip));
                    }
                    catch (Exception exception)
                    {
                        exception.DisplayException(Text, _logger, "Ошибка при подписании отчета по FATCA 8966.");
                        return;
                    }

                    signXML = true;
                }
                catch (Exception exception)
                {
                    exception.DisplayException(Text, _logger, "Ошибка при подписании отчета по FATCA 8966.");
                    return;
                }

                if (signXML)
				{
					byte[] aesKey = null;
					byte[] iv = null;
					string fileEncrypted = null;
					string fileEncryptedNoExtention = null;
					string fileNamePart = null;
					string keySender = null;

					try
					{
						// The key length in bytes is AesManager.KeySize divided by 8; for example,
						// a 256-bit size gives 32 bytes. The IV is 16 bytes, the AES block size.
						aesKey = AesManager.GenerateRandomKey(AesManager.KeySize / 8, false);
						iv = AesManager.GenerateRandomKey(16, _encryptMode == EncryptMode.Ecb);

						fileEncrypted = (pathPlainZip).Replace(".zip", "");
						fileEncryptedNoExtention = fileEncrypted;

						// The zipped signed payload is encrypted into the extensionless file,
						// which later goes into the final archive.
						AesManager.EncryptFile((pathPlainZip), (fileEncrypted), aesKey, iv, _encryptMode == EncryptMode.Ecb);

						// The receiver's key file is written next to the payload zip, that is in
						// the output folder, under a fixed name. fileEncrypted now holds this key
						// file, not the encrypted payload.
						fileEncrypted = Path.GetDirectoryName(pathPlainZip) + "\\000000.00000.TA.840_Key";
						// The same key and IV are encrypted once with the receiver certificate and
						// once, below, with the sender certificate, so the sender can later
						// decrypt a container it prepared.
						AesManager.EncryptAesKey(aesKey, iv, _receiverCert, fileEncrypted, _encryptMode == EncryptMode.Ecb);

						var dateTime = DateTime.UtcNow;
						// The format gives year, month, day, a literal T, hours, minutes, seconds,
						// milliseconds and a literal Z, all in UTC, followed by an underscore and
						// the sender identifier. The same value names the sender key file, the
						// final archive and the readme, and fills SenderFileId.
						fileNamePart = dateTime.ToString("yyyyMMddTHHmmssfffZ") + "_" + senderName;
						keySender = outputPath + "\\" + fileNamePart + "_Key_Sender";
						AesManager.EncryptAesKey(aesKey, iv, _senderCert, keySender, _encryptMode == EncryptMode.Ecb);
					}
					catch (Exception exception)
					{
						exception.DisplayException(Text, _logger, "Ошибка при шифровании отчета по FATCA 8966.");
						return;
					}

					XmlWriter xw = null;
					var date = "";
					// This second UTC reading, at second precision, fills FileCreateTs, so it can
					// differ slightly from the time inside fileNamePart.
					date = (DateTime.UtcNow).ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ssZ");
					{
						XmlWriterSettings xset = new XmlWriterSettings();
						xset.Indent = true;
						xset.IndentChars = "\t";
						xset.OmitXmlDeclaration = false;
						xset.NewLineHandling = NewLineHandling.Replace;
						xset.CloseOutput = true;

						string metaFile;
						metaFile = outputPath + "\\" + senderName + "_Metadata.xml";

                        try
                        {
                            xw = XmlWriter.Create(metaFile, xset);
                            // Elements are written in a fixed order under the root namespace. The
                            // extra attribute only declares the xsi prefix.
                            xw.WriteStartElement("FATCAIDESSenderFileMetadata", "urn:fatca:idessenderfilemetadata");
                            xw.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                            xw.WriteStartElement("FATCAEntitySenderId");
                            xw.WriteString(senderName);
                            xw.WriteEndElement();
                            xw.WriteStartElement("FATCAEntityReceiverId");
                            xw.WriteString("000000.00000.TA.840");
                            xw.WriteEndElement();
                            xw.WriteStartElement("FATCAEntCommunicationTypeCd");
                            xw.WriteString("RPT");
                            xw.WriteEndElement();
                            xw.WriteStartElement("SenderFileId");
                            xw.WriteString(fileNamePart);
                            xw.WriteEndElement();
                            xw.WriteStartElement("FileFormatCd");
                            xw.WriteString("XML");
                            xw.WriteEndElement();
                            xw.WriteStartElement("BinaryEncodingSchemeCd");
                            xw.WriteString("NONE");
                            xw.WriteEndElement();
                            xw.WriteStartElement("FileCreateTs");
                            xw.WriteString(date);
                            xw.WriteEndElement();
                            xw.WriteStartElement("TaxYear");
                            xw.WriteString(_taxPeriod);
                            xw.WriteEndElement();
                            xw.WriteStartElement("FileRevisionInd");
                            xw.WriteString("false");
                            xw.WriteEndElement();
                            xw.WriteEndDocument();
                            xw.Close();
                            xw.Flush();
                        }
                        catch (Exception exception)
                        {
                            exception.DisplayException(Text, _logger, "Ошибка при формировании метаданных.");
                            return;
                        }
                        finally
                        {
                            if (xw != null)
                            {
                                xw.Close();
                            }
                        }


                        // The archive is created from the metadata file, and then the receiver key
                        // file and the encrypted payload are added. The sender's key file is not
                        // added to it.
                        ZipManager.CreateArchive((metaFile), (outputPath + "\\" + fileNamePart + ".zip"));

						ZipManager.UpdateArchive((aesKey != null ? (fileEncrypted) : (fileEncrypted)), (outputPath + "\\" + fileNamePart + ".zip"));
						ZipManager.UpdateArchive((fileEncryptedNoExtention), (outputPath + "\\" + fileNamePart + ".zip"));

						// Cleanup removes the metadata, the receiver key, the encrypted payload,
						// the payload zip and the signed payload, each on its own so that one
						// failure does not stop the rest. The sender key file is kept in both
						// branches.
						if (cbDeleteWorkFiles.Checked)
						{
							DeleteWorkFile(metaFile);
							DeleteWorkFile(fileEncrypted);
							DeleteWorkFile(fileEncryptedNoExtention);
							DeleteWorkFile(pathPlainZip);
                            DeleteWorkFile(plainDecSender);
						}
						else
						{
							try
							{
								// The argument order must match the indexes CreateTableOfContent
								// reads: archive, signed payload, payload zip, receiver key,
								// encrypted payload, metadata, sender key, readme.
								var tableOfContent = CreateTableOfContent(fileNamePart + ".zip", plainDecSender, pathPlainZip, 
									fileEncrypted, fileEncryptedNoExtention, metaFile, keySender, fileNamePart + "_Readme.txt");

								if (curDir != null)
								{
									var readMeFile = Path.Combine(outputPath, fileNamePart + "_Readme.txt");
									// The readme is written in code page 1251, the Windows
									// Cyrillic encoding, to match its Russian text.
									File.WriteAllBytes(readMeFile, Encoding.GetEncoding(1251).GetBytes(tableOfContent));
								}
							}
							catch (Exception exception)
							{
								exception.DisplayException(Text, _logger, "Ошибка при создании списка служебных файлов.");
							}
						}

						// Answering yes opens the output folder in the shell.
						if (XtraMessageBox.Show($"Транспортный контейнер для отправки в IRS успешно сформирован (имя файла: {fileNamePart + ".zip"})." +
							"\n\nОткрыть папку с этим файлом?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
							Process.Start(outputPath);
						}
					}
				}
			}
			catch (Exception exc)
			{
                // Catches anything the inner catches don't, including XML load errors, archive
                // creation failures and the shell call above.
                exc.DisplayException(Text, _logger, "Ошибка при формировании транспортного контейнера по FATCA 8966");
			}
		}

        /// <summary>
        /// Matches on local name only, so SendingCompanyIN is found with any namespace or prefix,
        /// and the first one in document order wins. A missing element or an exception gives an
        /// empty string, which makes the caller stop.
        /// </summary>
        private string GetSendingCompanyIn(XDocument xdoc)
	    {
	        string companyIn = string.Empty;

	        try
	        {
                var element = xdoc.Descendants().Where(e => e.Name.LocalName == "SendingCompanyIN").FirstOrDefault();
                if (element != null)
                {
                    companyIn = element.Value;
                }
	        }
            catch (Exception exception)
            {
				_logger.Error(exception, "Ошибка при получении значения SendingCompanyIN из XML-файла отчета.");
				companyIn = string.Empty;
            }

	        return companyIn;
	    }
						      
	    /// <summary>
	    /// Returns true to cancel. The empty-field checks come first, then the output folder must
	    /// exist, then each certificate's validity window is checked. Certificates that are expired
	    /// or not yet valid only warn, and choosing No cancels.
	    /// </summary>
	    private bool IsError()
		{
			if (string.IsNullOrWhiteSpace(txtXmlFile.Text))
			{
				XtraMessageBox.Show("Не указан XML-файл с отчетом по FATCA 8966.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return true;
			}

			if (string.IsNullOrWhiteSpace(txtOutputFolder.Text))
			{
				XtraMessageBox.Show("Не указана папка для создаваемого транспортного контейнера.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return true;
			}

			if (!Directory.Exists(txtOutputFolder.Text))
			{
				XtraMessageBox.Show("Указанный путь для создаваемого транспортного контейнера является несуществующим.", Text, 
					MessageBoxButtons.OK, MessageBoxIcon.Error);

				return true;
			}
						
			if (string.IsNullOrWhiteSpace(txtSenderCert.Text))
			{
				XtraMessageBox.Show("Не выбран сертификат отправителя.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return true;
			}

			if (string.IsNullOrWhiteSpace(txtReceiverCert.Text))
			{
				XtraMessageBox.Show("Не выбран сертификат получателя.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return true;
			}

            // One local-time reading is used for both checks, and NotBefore and NotAfter are
            // compared against it as local times.
            var now = DateTime.Now;
            if (_senderCert != null)
			{
				if (_senderCert.NotBefore > now || now > _senderCert.NotAfter)
				{
					var message = "Истек либо не наступил срок действия сертификата отправителя.\nПродолжить все равно?";

					if (XtraMessageBox.Show(message, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
					{
						return true;
					}
				}
			}

            if (_receiverCert != null)
			{
				if (_receiverCert.NotBefore > now || now > _receiverCert.NotAfter)
				{
					var message = "Истек либо не наступил срок действия сертификата получателя.\nПродолжить все равно?";

					if (XtraMessageBox.Show(message, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
					{
						return true;
					}
				}
			}

			return false;
		}

        /// <summary>
        /// Needs at least eight paths in the order given by the caller, or indexing throws.
        /// files[0] is described as the container, and files[1] to files[7] are numbered 1 to 7 as
        /// service files. Only file names, not folders, appear in the text.
        /// </summary>
        private string CreateTableOfContent(params string[] files)
		{
			var sb = new StringBuilder(300);
			var count = 1;

			sb.AppendFormat("Сформирован транспортный контейнер, готовый для отправки в IRS:");
			sb.AppendLine();
			sb.AppendLine();
            sb.AppendFormat("\t{0} - ZIP-архив, содержащий отчет по FATCA 8966, подписанный сертификатом отправителя и зашифрованный сеансовым ключом.", Path.GetFileName(files[0]));
			sb.AppendLine();
			sb.AppendLine();

            sb.AppendFormat("В результате формирования транспортного контейнера {0} были созданы также следующие служебные файлы:", Path.GetFileName(files[0]));
			sb.AppendLine();
			sb.AppendLine();
            sb.AppendFormat("\t{0}. {1} - отчет по FATCA 8966, подписанный сертификатом отправителя.", count++, Path.GetFileName(files[1]));
			sb.AppendLine();
			sb.AppendLine();
            sb.AppendFormat("\t{0}. {1} - ZIP-архив, содержащий отчет по FATCA 8966, подписанный сертификатом отправителя.", count++, Path.GetFileName(files[2]));
			sb.AppendLine();
			sb.AppendLine();
            sb.AppendFormat("\t{0}. {1} - сеансовый ключ, зашифрованный сертификатом получателя.", count++, Path.GetFileName(files[3]));
			sb.AppendLine();
			sb.AppendLine();
            sb.AppendFormat("\t{0}. {1} - зашифрованный сеансовым ключом ZIP-архив, содержащий отчет по FATCA 8966, подписанный сертификатом отправителя.", count++, Path.GetFileName(files[4]));
			sb.AppendLine();
			sb.AppendLine();
            sb.AppendFormat("\t{0}. {1} - XML-файл с метаданными.", count++, Path.GetFileName(files[5]));
			sb.AppendLine();
			sb.AppendLine();
            sb.AppendFormat("\t{0}. {1} - сеансовый ключ, зашифрованный сертификатом отправителя. Для персонального использования, в целях расшифрования ранее подготовленного к отправке отчета.", count++, Path.GetFileName(files[6]));
			sb.AppendLine();
			sb.AppendLine();
            sb.AppendFormat("\t{0}. {1} - список служебных файлов, созданных в процессе формирования транспортного контейнера.", count, Path.GetFileName(files[7]));

			return sb.ToString();
		}

        /// <summary>
        /// A failure on one file is shown and logged but not rethrown, so the caller's next
        /// deletions still run. A missing file is skipped silently.
        /// </summary>
        private void DeleteWorkFile(string path)
        {
            try
            {
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }
            catch (Exception exception)
            {
                exception.DisplayException(Text, _logger, "Ошибка при удалении служебных файлов.");
            }
        }

        /// <summary>
        /// Lists certificates from the current user's Personal store. Only the first certificate
        /// returned is used, and an empty result keeps the previous choice. The current serial
        /// number, or null when none is chosen, is passed to the picker.
        /// </summary>
        private void btnBrowseCert_Click_1(object sender, EventArgs e)
        {
			var store = new X509Store(StoreName.My);
			store.Open(OpenFlags.ReadOnly);

            var x509Cert2UI = _container.Resolve<DrasaVex.Client.Desktop.Module.Interface.IX509Cert2UI>();

			var certs = x509Cert2UI.SelectFromCollection(store.Certificates, "Выберите сертификат отправителя", string.Empty,
				X509SelectionFlag.SingleSelection, _senderCert == null ? null : _senderCert.SerialNumber);

            if (certs.Count > 0)
			{
				_senderCert = certs[0];
				txtSenderCert.Text = _senderCert.GetNameInfo(X509NameType.SimpleName, false) + " до " + _senderCert.NotAfter.ToShortDateString()
				+ " " + _senderCert.NotAfter.ToLongTimeString();
				btnSenderCert.Enabled = true;
			}

            store.Close();
		}

		/// <summary>
		/// Same as the sender browse handler, but reads the current user's Other People store and
		/// sets the receiver certificate.
		/// </summary>
		private void btnBrowseKeyCert_Click_1(object sender, EventArgs e)
		{
			var store = new X509Store(StoreName.AddressBook);
			store.Open(OpenFlags.ReadOnly);

            var x509Cert2UI = _container.Resolve<DrasaVex.Client.Desktop.Module.Interface.IX509Cert2UI>();

			var certs = x509Cert2UI.SelectFromCollection(store.Certificates, "Выберите сертификат получателя", string.Empty,
				X509SelectionFlag.SingleSelection, _receiverCert == null ? null : _receiverCert.SerialNumber);

			if (certs.Count > 0)
			{
				_receiverCert = certs[0];
				txtReceiverCert.Text = _receiverCert.GetNameInfo(X509NameType.SimpleName, false) + " до " + _receiverCert.NotAfter.ToShortDateString()
					+ " " + _receiverCert.NotAfter.ToLongTimeString();
				btnReceiverCert.Enabled = true;
			}

			store.Close();
		}

        #endregion ON CLICK HANDLERS

        /// <summary>
        /// Restores the form's state. The XML path is accepted only if the file exists and its
        /// extension is exactly ".xml" or ".XML". The output folder is taken from the constructor
        /// path, else from the saved setting, else from the XML file's folder. Each certificate is
        /// restored as the first certificate in its store whose serial number matches the saved
        /// one.
        /// </summary>
        private void FatcaForm_Load(object sender, EventArgs e)
		{
            #region INITIALIZATION
            var ext = Path.GetExtension(_xmlPath);
            if (File.Exists(_xmlPath) && (ext == ".xml" || ext == ".XML"))
            {
                txtXmlFile.Text = _xmlPath;
                btnReportFileView.Enabled = true;
            }

            var dir = DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.Instance.FatcaContainerDir;
            if (!string.IsNullOrWhiteSpace(_outputPath) && Directory.Exists(_outputPath))
            {
                SetOutputFolder(_outputPath);
            }
            else if (!string.IsNullOrEmpty(dir) && Directory.Exists(dir))
            {
                SetOutputFolder(dir);
            }
            else if (!string.IsNullOrWhiteSpace(txtXmlFile.Text) && File.Exists(txtXmlFile.Text))
            {
                SetOutputFolder(Path.GetDirectoryName(txtXmlFile.Text));
            }

            // sender cert
            var senderCertSerial = DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.Instance.FatcaSenderCertSerial;
            if (!string.IsNullOrEmpty(senderCertSerial))
            {
                var store = new X509Store(StoreName.My);
                store.Open(OpenFlags.ReadOnly);

                // Stops at the first match. If no certificate matches, the field and text box stay
                // empty.
                foreach (X509Certificate2 cert in store.Certificates.Cast<X509Certificate2>().Where(cert => cert.SerialNumber == senderCertSerial))
                {
                    _senderCert = cert;
                    txtSenderCert.Text = _senderCert.GetNameInfo(X509NameType.SimpleName, false) + " до " + _senderCert.NotAfter.ToShortDateString()
                        + " " + _senderCert.NotAfter.ToLongTimeString();
                    btnSenderCert.Enabled = true;
                    break;
                }

                store.Close();
            }

            // receiver cert
            var receiverCertSerial = DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.Instance.FatcaReceiverCertSerial;
            if (!string.IsNullOrEmpty(receiverCertSerial))
            {
                var store = new X509Store(StoreName.AddressBook);
                store.Open(OpenFlags.ReadOnly);

                foreach (X509Certificate2 cert in store.Certificates.Cast<X509Certificate2>().Where(cert => cert.SerialNumber == receiverCertSerial))
                {
                    _receiverCert = cert;
                    txtReceiverCert.Text = _receiverCert.GetNameInfo(X509NameType.SimpleName, false) + " до " + _receiverCert.NotAfter.ToShortDateString()
                        + " " + _receiverCert.NotAfter.ToLongTimeString();
                    btnReceiverCert.Enabled = true;
                    break;
                }

                store.Close();
            }
            #endregion INITIALIZATION
		}

		/// <summary>
		/// BeginInvoke defers SelectAll until focus handling has finished, so the selection is not
		/// reset right away. The sender must be a MaskedTextBox, or the cast throws.
		/// </summary>
		private void txbTaxYear_Enter(object sender, EventArgs e)
		{
			BeginInvoke(new Action(() => SetMaskedTextBoxSelectAll((MaskedTextBox)sender)));
		}

		private void SetMaskedTextBoxSelectAll(MaskedTextBox txtbox)
		{
			txtbox.SelectAll();
		}

		private void label1_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Both view buttons start disabled and are enabled only once a certificate is set, and the
		/// null check covers the remaining case.
		/// </summary>
		private void btnSenderCert_Click(object sender, EventArgs e)
		{
			if (_senderCert != null) X509Certificate2UI.DisplayCertificate(_senderCert);
		}

		private void btnReceiverCert_Click(object sender, EventArgs e)
		{
			if (_receiverCert != null) X509Certificate2UI.DisplayCertificate(_receiverCert);
		}

		/// <summary>
		/// Runs on every close, including btnExit_Click. The folder text is saved even when empty,
		/// while a serial number is saved only for a certificate that was chosen, so an unset
		/// certificate keeps its earlier setting.
		/// </summary>
		private void FatcaForm_FormClosing(object sender, FormClosingEventArgs e)
		{
            DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.Instance.FatcaContainerDir = txtOutputFolder.Text;
            if (_senderCert != null)
			{
                DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.Instance.FatcaSenderCertSerial = _senderCert.SerialNumber;
			}
            if (_receiverCert != null)
			{
                DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.Instance.FatcaReceiverCertSerial = _receiverCert.SerialNumber;
			}
        }

		/// <summary>
		/// Opens the support page in the default browser through the shell.
		/// </summary>
		private void linkIrsPublicKey_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Process.Start("https://ides-support.com/");
		}

		/// <summary>
		/// The checkbox's state is read directly in btnSignXML_Click, so nothing happens on change.
		/// </summary>
		private void cbValidateXml_CheckedChanged(object sender, EventArgs e)
		{

		}

		private void btnExit_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Opens the report with whatever program the shell associates with its extension.
		/// </summary>
		private void btnReportFileView_Click(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(txtXmlFile.Text) && File.Exists(txtXmlFile.Text))
			{
				Process.Start(txtXmlFile.Text);
			}
		}

		private void btnOutupFolderDialog_Click(object sender, EventArgs e)
		{
			if (dlgOpenFolder.ShowDialog() == DialogResult.OK)
			{
				SetOutputFolder(dlgOpenFolder.SelectedPath);
			}
		}

		private void btnOutputFolderOpen_Click(object sender, EventArgs e)
		{
			if (!string.IsNullOrWhiteSpace(txtOutputFolder.Text) && Directory.Exists(txtOutputFolder.Text))
			{
				Process.Start(txtOutputFolder.Text);
			}
		}

		/// <summary>
		/// Nonexistent paths are ignored, so the Open button is enabled only after a folder that
		/// exists has been set through here.
		/// </summary>
		private void SetOutputFolder(string path)
		{
			if (Directory.Exists(path))
			{
				txtOutputFolder.Text = path;
				btnOutputFolderOpen.Enabled = true;
			}
		}

		/// <summary>
		/// Cbc is value 0 and so is the default for the field above. Each choice is passed on only
		/// as a boolean meaning ECB.
		/// </summary>
		private enum EncryptMode
		{
			Cbc = 0,
			Ecb = 1
		}
    }
}
