/*
 * Loads a licence XML document and writes a copy of it to the temp directory under the same file
 * name. If the document's B2RegCards element carries an XML-DSig signature with an embedded
 * certificate, the copy also gets a Signature2 element: the certificate's serial, validity dates,
 * subject and issuer, the signature value in hex and the licence file name. reconfig stores the
 * found nodes in fields, createNodes fills further fields from the certificate, and saveDoc writes
 * the result. saveFileName is set only by that save, so read it after exec.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace LicenceViewer
{
    public abstract class ReconfigXML
    {
        string xmlSRC;
        XmlDocument doc;
        XmlNamespaceManager nsmgr;

        XmlNode B2RegCards;

        XmlNode SignedInfo;
        XmlNode SignatureValue;
        XmlNode X509Certificate;


        string _saveFileName;

        IList<X509CertHelper.KVPair<string, string>> lstSubject;
        IList<X509CertHelper.KVPair<string, string>> lstIssuer;
        string SerialNumber;
        string NotBefore;
        string NotAfter;
        string strSignatureValue;

        public ReconfigXML(string xmlSRC)
        {
            this.xmlSRC = xmlSRC;

            doc = new XmlDocument();
            // A null resolver keeps the loader from fetching any external DTDs or entities that
            // the licence references.
            doc.XmlResolver = null;
            nsmgr = new XmlNamespaceManager(doc.NameTable);
            // Binds the sgn prefix to the XML-DSig namespace so that XPath can reach the Signature
            // element.
            nsmgr.AddNamespace("sgn", "http://www.w3.org/2000/09/xmldsig#");
            
            doc.Load(this.xmlSRC);
        }

        public void exec()
        {
            reconfig();
        }

        /// <summary>
        /// Put licence into own format
        /// </summary>
        private void reconfig()
        {
            // Finds the first B2RegCards element anywhere in the document. Without one the method
            // returns before saving, and saveFileName stays null.
            B2RegCards = doc.DocumentElement.SelectSingleNode("//B2RegCards");
            if (B2RegCards == null)
                return;

            XmlNode signature = doc.DocumentElement.SelectSingleNode("//B2RegCards/sgn:Signature", nsmgr);
            if (signature != null)
            {
                // Children are looked up by name without a prefix, which matches signatures
                // written in the default XML-DSig namespace.
                SignedInfo = signature["SignedInfo"];
                SignatureValue = signature["SignatureValue"];
                
                XmlNode KeyInfo = signature["KeyInfo"];
                if (KeyInfo != null)
                    KeyInfo = KeyInfo["X509Data"];
                if (KeyInfo != null)
                    X509Certificate = KeyInfo["X509Certificate"];

                if (SignedInfo != null && SignatureValue != null && X509Certificate != null)
                {
                    createRevealed();
                }
            }
            // The copy is saved even when no complete signature was found, as long as B2RegCards
            // exists.
            saveDoc();
        }

        public string saveFileName { get { return _saveFileName; } }

        Stream saveStream()
        {
            string filename = Path.GetFileName(xmlSRC);
            string tempPath = Path.GetTempPath();
            // FileMode.Create truncates the file, so running again with the same licence
            // overwrites the earlier copy.
            _saveFileName = Path.Combine(tempPath, filename);

            Stream ret = new FileStream(saveFileName, FileMode.Create);
            return ret;
        }

        void createRevealed()
        {
            string strb64x509 = X509Certificate.InnerText;
            // The element text is a base64-encoded certificate. Invalid base64 throws
            // FormatException, and the exception leaves exec.
            X509Certificate2 c = new X509Certificate2(Convert.FromBase64String(strb64x509));

            XmlElement el = doc.CreateElement("Signature2");

            assignCertInfo(c, el);
            B2RegCards.AppendChild(el);
        }

        void saveDoc()
        {
            using (Stream inStream = saveStream())
            {
                doc.Save(inStream);
            }
        }

        /// <summary>
        /// Appends a child named tag to master. Empty text leaves the child without content. Each
        /// pair in attribs becomes an attribute, so a later pair with the same key replaces an
        /// earlier one; CN and G both map to the same label.
        /// </summary>
        void appendElement(XmlElement master, string tag, string text="", IList<X509CertHelper.KVPair<string, string>> attribs = null)
        {
            XmlElement el = null;
            el = doc.CreateElement(tag);
            if (!String.IsNullOrEmpty(text))
            {
                el.InnerText = text;
            }
            
            if (attribs != null && attribs.Any())
            {
                foreach (var att in attribs)
                {
                    var attr = doc.CreateAttribute(att.key);
                    attr.Value = att.value;
                    el.Attributes.Append(attr);
                }
            }

            master.AppendChild(el);
        }


        void assignCertInfo(X509Certificate2 certificate, XmlElement master)
        {

            createNodes(certificate);

            appendElement(master, "Serial", SerialNumber);
            appendElement(master, "NotBefore", NotBefore);
            appendElement(master, "NotAfter", NotAfter);
            appendElement(master, "Subject", "", this.lstSubject);
            appendElement(master, "Issuer", "", lstIssuer);
            appendElement(master, "SignatureValue", strSignatureValue);
            appendElement(master, "SignedFile", Path.GetFileName(this.xmlSRC));

        }
        
        public static string BytesToHexString(byte[] bytes)
        {
            // Each byte becomes two lowercase hex digits plus a space, so {0x0A, 0xFF} gives "0a
            // ff " with a trailing space.
            StringBuilder hexString = new StringBuilder(bytes.Length * 2);
            foreach (byte b in bytes)
            {
                hexString.AppendFormat("{0:x2} ", b);
            }
            return hexString.ToString();
        }
        
        void createNodes(X509Certificate2 certificate)
        {
            SerialNumber = certificate.SerialNumber;
            // Only the date part is kept, written as day.month.year with a two-digit day and
            // month.
            NotBefore = certificate.NotBefore.Date.ToString("dd.MM.yyyy");
            NotAfter = certificate.NotAfter.Date.ToString("dd.MM.yyyy");

            strSignatureValue = string.Empty;
            // The signature is stored as base64 in the XML. It is decoded and shown again as
            // spaced hex.
            if (SignatureValue != null)
                strSignatureValue = BytesToHexString(Convert.FromBase64String(SignatureValue.InnerText));

            lstSubject = X509CertHelper.ParsStringToList(certificate.Subject);
            lstIssuer = X509CertHelper.ParsStringToList(certificate.Issuer);
        }

    }
}
