/*
 * Turns a licence XML file into an HTML page with an XSLT stylesheet and opens the page. exec
 * creates the transform, and loadTransform picks the stylesheet by file-name prefix. For two of
 * the prefixes, loadTransform first writes an augmented copy of the licence through a ReconfigXML
 * subclass. The chosen input is then transformed into html and shown with the browser command from
 * gtDefBrowser, or else through the shell.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Xml.Xsl;
using Microsoft.Win32;

namespace LicenceViewer
{
    public class engine
    {
        public readonly string licence;
        public readonly string html;
        private XslCompiledTransform transform = null;

        public engine(string licence, string html)
        {
            this.licence = licence;
            this.html = html;
        }

        string loadTransform()
        {

            // Both the name and the prefixes are upper-cased, so the match ignores case:
            // licb2clientedo_1.xml takes the first branch.
            string ret = Path.GetFileName(licence).ToUpper();
            if (ret.StartsWith("LicB2ClientEDO_".ToUpper()))
            {
                reconfigEDO conv = new reconfigEDO(licence);
                conv.exec();
                transform.Load(LicenceStylesheet.Open(typeof(xsltEDO)));

                // The temp copy, which carries the added Signature2 element, is transformed
                // instead of the original file.
                return conv.saveFileName;
            }
            else if (ret.StartsWith("LicB2DConnector_21_".ToUpper()))
            {
                reconfigDiadoc conv = new reconfigDiadoc(licence);
                conv.exec();
                transform.Load(LicenceStylesheet.Open(typeof(xsltDiadoc)));
                
                return conv.saveFileName;
            }
            else
            {
                transform.Load(LicenceStylesheet.Open(typeof(xsltB2N)));
                return licence;
            }
        }

        public void exec()
        {
            // The transform must exist before loadTransform runs, because loadTransform loads the
            // stylesheet into it.
            transform = new XslCompiledTransform();
            string src = this.loadTransform();

            transform.Transform(src, html);

            if (File.Exists(html))
            {
                bool isInternetExplorerStart = false;
                string brws = gtDefBrowser();
                try
                {
                    if (brws != string.Empty)
                    {
                        Process.Start(brws, html);
                        isInternetExplorerStart = true;
                    }

                }
                catch
                {

                }
                // Opens the page through its file association when no browser command was found or
                // starting the browser threw.
                if (!isInternetExplorerStart)
                {
                    try
                    {
                        Process.Start(html);
                    }
                    catch
                    {
                    }
                }
            }
        }
        private string gtDefBrowser()
        {
            string execPath = string.Empty;
            RegistryKey regkey = null;
            regkey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Clients\StartMenuInternet");

            string val = "IEXPLORE.EXE";
            if (!string.IsNullOrEmpty(val))
            {
                regkey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Clients\StartMenuInternet\" + val + @"\shell\open\command");
                // The key's default value holds the browser's launch command. A missing key yields
                // an empty string, which makes exec use the fallback.
                execPath = (regkey == null) ? string.Empty : regkey.GetValue("").ToString();
            }
            return execPath;

        }

    }
}
