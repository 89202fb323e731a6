/*
 * Opens the licence file named by the first command-line argument. An engine turns it into an HTML
 * page in the temp directory and shows it. A missing argument, a missing file or any exception
 * ends the program silently with no output.
 */
using System;
using System.IO;
using System.Linq;

namespace LicenceViewer
{
    public class Program
    {
        public static void Main(string[] args)
        {
            try
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;

                if (args.Any())
                {
                    string src = args[0];
                    if (File.Exists(src))
                    {
                        string licname = Path.GetFileNameWithoutExtension(src);
                        // For example, licence Lic.xml gives the page Lic.htm in the temp
                        // directory.
                        string html = Path.Combine(Path.GetTempPath(),licname +".htm");
                        engine eng = new engine(src, html);
                        eng.exec();
                    }
                }
            }
            catch(Exception)
            {

            }

        }

    }
}
