/*
 * Finds a warrant identifier and two INN values for a document, reading them from the attached XML
 * file where possible and from stored document keys otherwise. GetWarrantAttr looks up the
 * document's workflow and takes the first attached file of type EMchd. If that file is not on
 * disk, it is first written there from the database. The file is then parsed through LoadDocument.
 * docNum chooses the XPath layout: some layouts have no prefix and some use the EMCHD_1 namespace.
 * Any value the file did not yield is then filled from DocKeyCommand using fixed key strings.
 */
using DrasaVex.Client.Desktop.Workflow;
using DrasaVex.CoreLib.XmlPath;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Workflow.Command;
using DrasaVex.Domain.Workflow.Edit;
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.XPath;

namespace DrasaVex.Client.Desktop.MCHD
{
    public static class MchUtils
    {
        /// <summary>
        /// All three outputs start empty. guid is read from an attribute of the node chosen by
        /// docNum. inn2 comes from the ИННФЛ attribute under СвУпПред, and inn1 from the first of
        /// three alternative nodes under СвДоверит.
        /// </summary>
        public static void GetWarrantAttr(Guid docId, string docNum, out String guid, out String inn1, out String inn2)
        {
            guid = "";
            inn1 = "";
            inn2 = "";
            String s1 = "";
            String s2 = "";
            String s3 = "";
            String s4 = "";
            // Set only after the INN lookups finish without an exception. It is set even when no
            // node matched, in which case the empty INNs are kept and the stored-key fallback
            // below is skipped.
            bool completed = false;

            if (!IsEmptyWorkflowCommand.Execute(docId))
            {
                var w = WorkflowManager.GetWorklflow(docId);
                if (w.Any(a => a.File.FileType == AttachedFileType.EMchd))
                {
                    // When several EMchd attachments exist, only the first one in workflow order
                    // is used.
                    var w1 = w.FirstOrDefault(f => f.File.FileType == AttachedFileType.EMchd);

                    // A missing file is recreated from the stored bytes, creating its folder
                    // first. Exceptions from this write are not caught here and reach the caller.
                    if (!File.Exists(w1.FullFileName))
                    {
                        if (!Directory.Exists(Path.GetDirectoryName(w1.FullFileName)))
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(w1.FullFileName));
                        }
                        File.WriteAllBytes(w1.FullFileName, GetFileDataCommand.Execute(w1.File.Id));
                    }

                    if (File.Exists(w1.FullFileName))
                    {
                        try
                        {
                            var doc = LoadDocument(w1.FullFileName);
                            XPathNavigator navigator = doc.CreateNavigator();
                            XmlNamespaceManager nsmgr = new XmlNamespaceManager(navigator.NameTable);
                            String s = "";
                            String sp = "";
                            // Numbers not listed leave s empty, so no guid is read from the file.
                            // The four namespaced numbers register the dv prefix on nsmgr before
                            // querying, because XPath rejects a prefix it cannot resolve.
                            switch (docNum)
                            {
                                case "891":
                                    s = "//Файл/Документ/СвДов";
                                    sp = "НомДовер";
                                    break;
                                case "1004":
                                    s = "//Файл/Документ";
                                    sp = "РегНомДовер";
                                    break;
                                case "955":
                                    s = "//Доверенность/Документ/Довер/СвДов";
                                    sp = "НомДовер";
                                    break;
                                case "1024":
                                case "1058":
                                case "974":
                                case "1062":
                                    s = "//dv:Доверенность/dv:Документ/dv:Довер/dv:СвДов";
                                    sp = "НомДовер";
                                    nsmgr.AddNamespace("dv", "urn://x-artefacts/EMCHD_1");
                                    break;
                            }

                            if (s != "")
                            {
                                guid = XmlUtils.GetValueAttr(doc, s, sp, nsmgr);
                            }
                        }
                        catch (Exception)
                        {
                            // ignored
                        }

                        // The INN read reloads the file in its own try block, so a failure while
                        // reading guid does not stop it.
                        try
                        {
                            var doc = LoadDocument(w1.FullFileName);
                            if (docNum == "891")
                            {
                                var nav = doc.CreateNavigator().SelectSingleNode("//Файл/Документ/СвУпПред/СвПред/СведФизЛ/@ИННФЛ");
                                if (nav != null)
                                {
                                    inn2 = nav.Value;
                                }
                                // The principal's INN is tried in this order: НПЮЛ/@ИННЮЛ, then
                                // ИО/@ИННЮЛ, then НПФЛ/@ИННФЛ. The first node found wins.
                                nav = doc.CreateNavigator().SelectSingleNode("//Файл/Документ/СвДоверит/НПЮЛ/@ИННЮЛ");
                                if (nav != null)
                                {
                                    inn1 = nav.Value;
                                }
                                else
                                {
                                    nav = doc.CreateNavigator().SelectSingleNode("//Файл/Документ/СвДоверит/ИО/@ИННЮЛ");
                                    if (nav != null)
                                    {
                                        inn1 = nav.Value;
                                    }
                                    else
                                    {
                                        nav = doc.CreateNavigator().SelectSingleNode("//Файл/Документ/СвДоверит/НПФЛ/@ИННФЛ");
                                        if (nav != null)
                                        {
                                            inn1 = nav.Value;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // The dv prefix is always registered here but only appears in the
                                // paths when p is set to "dv:". Numbers other than 955 and the
                                // four namespaced ones, for example 1004, keep the default d and
                                // the unprefixed paths.
                                var nsm = new XmlNamespaceManager(new NameTable());
                                nsm.AddNamespace("dv", "urn://x-artefacts/EMCHD_1");
                                String p = "";
                                String d = "//Файл/Документ/Довер";
                                // Paths of the 5.0x layout; EMCHD_1 nests the representative
                                // under Пред and the principal under Доверит, as the warrant import reads it.
                                String pred = "СвПред/", ul = "НПЮЛ/@ИННЮЛ", io = "ИО/@ИННЮЛ", fl = "НПФЛ/@ИННФЛ";
                                if (docNum == "955")
                                {
                                    d = "//Доверенность/Документ/Довер";
                                }
                                else if (docNum == "1024" || docNum == "1058" || docNum == "974" || docNum == "1062")
                                {
                                    p = "dv:";
                                    d = "//dv:Доверенность/dv:Документ/dv:Довер";
                                    pred = "Пред/";
                                    ul = "dv:Доверит/dv:РосОргДовер/dv:СвРосОрг/@ИННЮЛ";
                                    io = "dv:Доверит/dv:ИнОргДовер/dv:СвИнОрг/@ИННЮЛ";
                                    fl = "dv:Доверит/dv:ФЛДовер/@ИННФЛ";
                                }
                                // For 955 the path is
                                // "//Доверенность/Документ/Довер/СвУпПред/СвПред/СведФизЛ/@ИННФЛ".
                                // For 1024 it is
                                // "//dv:Доверенность/dv:Документ/dv:Довер/dv:СвУпПред/dv:Пред/dv:СведФизЛ/@ИННФЛ".
                                var nav1 = doc.CreateNavigator().SelectSingleNode(d + "/" + p + "СвУпПред/" + p + pred + p + "СведФизЛ/@ИННФЛ", nsm);
                                if (nav1 != null)
                                {
                                    inn2 = nav1.Value;
                                }
                                nav1 = doc.CreateNavigator().SelectSingleNode(d + "/" + p + "СвДоверит/" + ul, nsm);
                                if (nav1 != null)
                                {
                                    inn1 = nav1.Value;
                                }
                                else
                                {
                                    nav1 = doc.CreateNavigator().SelectSingleNode(d + "/" + p + "СвДоверит/" + io, nsm);
                                    if (nav1 != null)
                                    {
                                        inn1 = nav1.Value;
                                    }
                                    else
                                    {
                                        nav1 = doc.CreateNavigator().SelectSingleNode(d + "/" + p + "СвДоверит/" + fl, nsm);
                                        if (nav1 != null)
                                        {
                                            inn1 = nav1.Value;
                                        }
                                    }
                                }
                            }
                            completed = true;
                        }
                        catch (Exception)
                        {
                            // ignored
                        }
                    }

                    // Empties the workflow list once the file has been processed, and the
                    // reference is dropped afterwards.
                    w.Clear();
                }
                w = null;
            }
            // A guid that is missing or blank after the file step is taken from a document key
            // chosen by docNum. For numbers outside both case groups, s1 stays empty and is passed
            // on unchanged.
            if (String.IsNullOrWhiteSpace(guid))
            {
                switch (docNum)
                {
                    case "891":
                    case "955":
                    case "974":
                    case "1024":
                    case "1058":
                    case "1062":
                        s1 = "7000001000020000000000000000";
                        break;
                    case "1004":
                        s1 = "6000002000020000000000000000";
                        break;
                }
                guid = DocKeyCommand.Execute(docId.ToString(), s1);
            }
            // inn1 takes the first non-blank of s2, s3 and s4. If all three are blank, it ends up
            // as s4 anyway. inn2 comes from its own key.
            if (!completed)
            {
                s2 = DocKeyCommand.Execute(docId.ToString(), "0100003000020000000000000000");
                s3 = DocKeyCommand.Execute(docId.ToString(), "0100023000020000000000000000");
                s4 = DocKeyCommand.Execute(docId.ToString(), "0100040000020000000000000000");
                inn1 = !String.IsNullOrWhiteSpace(s2) ? s2 : !String.IsNullOrWhiteSpace(s3) ? s3 : s4;
                inn2 = DocKeyCommand.Execute(docId.ToString(), "0200012000020000000000000000");
            }
        }

        /// <summary>
        /// Parses the whole file into an in-memory XPathDocument. DTDs are ignored and no resolver
        /// is set, so no external resources are fetched. The reader is disposed once parsing is
        /// complete.
        /// </summary>
        private static XPathDocument LoadDocument(String fileName)
        {
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
            using (var reader = XmlReader.Create(fileName, settings))
            {
                return new XPathDocument(reader);
            }
        }
    }
}
