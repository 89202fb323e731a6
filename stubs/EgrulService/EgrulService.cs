// Stand-in for the outside EGRUL service (the state register of legal persons) that the desktop client's tax payer
// wizard asks by INN (020 PassportDataManager: GET <EgrulServiceAddress>?inn=<INN>). It listens on that address
// (argument 1, else the client's default http://127.0.0.1:18085/egrul) and answers from the records of a data file
// (argument 2, else egrul-records.xml beside the program): the record whose attribute ИНН equals the asked INN, as
// <ЕГРЮЛ><СвЮЛ>...</СвЮЛ></ЕГРЮЛ>; an INN it holds no record for gets 404.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace EgrulService
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : "http://127.0.0.1:18085/egrul";
            string dataFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "egrul-records.xml");
            XDocument records = XDocument.Load(dataFile);

            var listener = new HttpListener();
            listener.Prefixes.Add(address.TrimEnd('/') + "/");
            listener.Start();
            Console.WriteLine("EGRUL stand-in on " + address + ", " + records.Root.Elements().Count() + " records from " + dataFile);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string inn = (context.Request.QueryString["inn"] ?? string.Empty).Trim();
                XElement record = records.Root.Elements().FirstOrDefault(r => (string)r.Attribute("ИНН") == inn);
                Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " inn=" + inn + (record == null ? ": no record" : ": found"));
                byte[] body;
                if (record == null)
                {
                    context.Response.StatusCode = 404;
                    body = Encoding.UTF8.GetBytes("no record for INN " + inn);
                }
                else
                {
                    body = Encoding.UTF8.GetBytes(new XDocument(new XElement(records.Root.Name, record)).ToString(SaveOptions.DisableFormatting));
                    context.Response.ContentType = "text/xml; charset=utf-8";
                }
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }
    }
}
