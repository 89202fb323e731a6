/*
 * Writes a collection of licenses to an XML file and reads them back. Saving emits a version 2.03
 * root with issuer and timestamp attributes and one Product node holding each license's own XML.
 * Loading checks the root name and requires format major version 2. It then collects License nodes
 * from every Product node whose id matches the one SaveToFile writes. Each failure path returns
 * null with a message in rErrorMessage.
 */
using System;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Enums;
using System.Collections.Generic;
using System.Xml.Linq;

namespace DrasaVex.Solver.LicsCommon {
    class OiLicFile
    {
        public static void SaveToFile(string aFileName, IReadOnlyCollection<License> aLics)
        {
            using (var xDest = XmlFormer.CreateForFileWriting(aFileName))
            {
                xDest.StartXml();
                xDest.OpenNode("OILicenses");
                xDest.AddAttribute("version", "2.03");
                // The issuer is the machine name and the user name joined by a slash, for example
                // HOST/user.
                string xIssuer = Stuff.Combine(Environment.MachineName, "/", Environment.UserName);
                xDest.AddAttribute("issuer", xIssuer);
                // Round-trip ISO 8601 format, which keeps the local time together with its offset.
                xDest.AddAttribute("issue_time", DateTime.Now.ToString("o"));
                xDest.OpenNode("Product");
                xDest.AddAttribute("id", "B2Next");
                foreach (var xLic in aLics)
                {
                    xLic.WriteToXmlFormer(xDest);
                }
                // Closes Product and then the root, the reverse of the order in which they were
                // opened.
                xDest.CloseNode();
                xDest.CloseNode();
                xDest.EndXml();
            }
        }

        public static List<License> LoadFromFile(string aFileName, out string rErrorMessage)
        {
            rErrorMessage = null;

            var xResult = new List<License>();
            int xMajor = 0;
            int xMinor = 0;

            XDocument xTopNode = XmlTools.OpenXDocument(aFileName, out rErrorMessage);
            if (xTopNode == null)
            {
                return null;
            }
            if (xTopNode.Root.Name.LocalName != "OILicenses")
            {
                rErrorMessage = "Неверный формат файла лицензий: Ожидается корневой узел OILicenses.";
                return null;
            }
            if (!XmlTools.TryVersionAttribute(xTopNode.Root, "version", out xMajor, out xMinor, false))
            {
                rErrorMessage = "Неверный формат файла лицензий: Отсутствует или неверно указана версия формата.";
                return null;
            }
            // Any minor version is accepted: 2.03 and 2.7 load, while 3.0 fails.
            if (xMajor != 2)
            {
                rErrorMessage = "Неверный формат файла лицензий: Ожидается версия формата = 2.*.";
                return null;
            }
            bool xGetSomething = false;
            // Licenses from several matching Product nodes are merged into one list. Product nodes
            // with other ids are ignored.
            foreach (var xProductNode in xTopNode.Root.Elements("Product"))
            {
                var xProdID = XmlTools.StringAttribute(xProductNode, "id", "");
                if (xProdID == "B2Next")
                {
                    xGetSomething = true;
                    foreach (var xLicNode in xProductNode.Elements("License"))
                    {
                        var xLic = License.ReadFromXNode(xLicNode, out rErrorMessage);
                        // One unreadable license aborts the whole load. rErrorMessage then holds
                        // the reader's message, and no partial list is returned.
                        if (xLic == null)
                        {
                            return null;
                        }
                        xResult.Add(xLic);
                    }
                }
            }
            // A matching Product node with no License nodes still counts, so the result is an
            // empty list rather than null.
            if (xGetSomething == false)
            {
                rErrorMessage = "Файл не содержит раздела с лицензиями, подходящими для данной программы.";
                return null;
            }

            return xResult;
        }
    }
}
