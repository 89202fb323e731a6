/*
 * Tests building a print form from an XML template and a data document, showing it in the preview
 * window, counting pages of a PFR part through proxied interfaces, and the sick-leave service's
 * failure reply. Template and Build prepare one part with a fixed ИНН item and one item for the
 * expression under test. They write a small data document to a temporary folder and run the engine
 * into a swap folder. The page tests then read the report back from the returned document. Answers
 * stands in for IPfrPrintProvider and IPrnProvider through transparent proxies, so
 * B2PrnProviderPFR runs without real documents.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Xml;
using CommonServiceLocator;
using DrasaVex.Client.ExternalComm.Eln;
using DrasaVex.Client.Main.Module.Interface.PrintDoc;
using DrasaVex.Client.PrintDoc.Visual;
using RENBERIO.Report;
using Unity;
using Unity.ServiceLocation;
using Xunit;

namespace DrasaVex.Tests
{
    /// <summary>024's print-form engine builds a document's print form into report pages in its swap folder; 016's sick-leave lookup without its service.</summary>
    public class PrintTests
    {
        /// <summary>
        /// The first item joins a literal with the ИНН attribute of the data document's НП element;
        /// the path after DataXML: puts a backslash between elements and a colon before the
        /// attribute. The bands argument is appended after the first band inside the Part.
        /// </summary>
        static string Template(string expr, string bands = "") => "<?xml version='1.0' encoding='utf-8'?><DocTemplate><Fonts Name='Arial' Size='10'/>" +
            "<Part Paper='A4' Margins='10,10,10,10'><Band><Item Rect='0,0,900,50' Expr=\"'ИНН ' + DataXML:Документ\\НП:ИНН\"/>" +
            "<Item Rect='0,60,900,50' Expr=\"" + expr + "\"/></Band>" + bands + "</Part></DocTemplate>";

        static (VPDX, OiXMLDoc, string) Build(string expr, string bands = "")
        {
            var dir = Programs.TempDir();
            var data = Path.Combine(dir, "doc.xml");
            File.WriteAllText(data, "<?xml version='1.0' encoding='utf-8'?><Документ><НП ИНН='7701234567'/><Сумма>1234.5</Сумма></Документ>");
            var template = new XmlDocument();
            template.LoadXml(Template(expr, bands));
            // The swap path ends in a separator and its "0" subfolder is created up front; the
            // first test looks for the page file P.1.oip there.
            var swap = Path.Combine(dir, "oip") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(Path.Combine(swap, "0"));
            // With SilentLastError set, the first test checks for build errors through IsLastError
            // and LastErrorText.
            var engine = new VPDX { SilentLastError = true };
            return (engine, (OiXMLDoc)engine.SilentCreateOIP(data, template, swap), swap);
        }

        [Fact]
        public void APrintFormOfADocumentIsBuiltIntoPages()
        {
            var (engine, doc, swap) = Build("'Сумма ' + DataXML:Документ\\Сумма");
            Assert.False(engine.IsLastError(), engine.LastErrorText());
            var report = doc.GetReport();
            // The short content fits on one page; pages are numbered from 1, while a page's items
            // are indexed from 0.
            Assert.Equal(1u, report.CountPageInReport());
            var page = report.Pages(1);
            var texts = Enumerable.Range(0, page.Count).Select(i => page[i].Text).ToList();
            Assert.Contains("ИНН 7701234567", texts);
            Assert.Contains("Сумма 1234.5", texts);
            Assert.True(File.Exists(Path.Combine(swap, "0", "P.1.oip")), "the page file in the swap folder");
        }

        [Fact]
        public void APageCountFirstInItsBandIsFilledIn()
        {
            // CountPages() sits first in its own band and must be filled in with the page total,
            // 1.
            var (_, doc, _) = Build("'x'", "<Band><Item Rect='0,0,300,50' Expr='CountPages()'/></Band>");
            var page = doc.GetReport().Pages(1);
            Assert.Contains("1", Enumerable.Range(0, page.Count).Select(i => page[i].Text));
        }

        [Fact]
        public void APrintFormExpressionWithMismatchedOperandsIsReported()
        {
            // The data value is used with * and a number, and the build throws with a
            // mismatched-operands message instead of producing pages.
            var error = Assert.ThrowsAny<Exception>(() => Build("DataXML:Документ\\Сумма * 2"));
            Assert.Contains("Несовместимые операнды", error.Message);
        }

        [Fact]
        public void ThePrintPreviewWindowIsBuiltWithItsZoomSlider()
        {
            using (var preview = new PreViewXtra())
            {
                // Walks every descendant control depth-first, so a track bar nested inside other
                // panels is still found.
                System.Collections.Generic.IEnumerable<System.Windows.Forms.Control> all(System.Windows.Forms.Control c) =>
                    c.Controls.Cast<System.Windows.Forms.Control>().SelectMany(k => new[] { k }.Concat(all(k)));
                Assert.Contains(all(preview), c => c is DevExpress.XtraEditors.ZoomTrackBarControl);
            }
        }

        [Fact]
        public void ThePreviewDrawsThePageWithItsText()
        {
            var (_, doc, _) = Build("'Сумма ' + DataXML:Документ\\Сумма");
            // Counts sampled page pixels darker than half brightness; it is checked only after
            // Execute and the using block have finished.
            int dark = 0;
            using (var preview = new PreViewXtra())
            using (var timer = new System.Windows.Forms.Timer { Interval = 300 })
            {
                System.Collections.Generic.IEnumerable<System.Windows.Forms.Control> all(System.Windows.Forms.Control c) =>
                    c.Controls.Cast<System.Windows.Forms.Control>().SelectMany(k => new[] { k }.Concat(all(k)));
                // The timer is started before Execute, and its Tick stops it so the page is
                // inspected once, then closes the preview after counting.
                timer.Tick += (s, e) =>
                {
                    timer.Stop();
                    // The largest PictureBox holding an image is taken as the rendered page.
                    var page = all(preview).OfType<System.Windows.Forms.PictureBox>().Where(p => p.Image != null).OrderByDescending(p => p.Width * p.Height).First();
                    // Every second pixel in each direction is sampled; more than 20 dark samples
                    // means text was drawn on the page.
                    using (var image = new System.Drawing.Bitmap(page.Image))
                        for (int y = 0; y < image.Height; y += 2)
                            for (int x = 0; x < image.Width; x += 2)
                                if (image.GetPixel(x, y).GetBrightness() < 0.5f) dark++;
                    preview.Close();
                };
                timer.Start();
                preview.Execute(doc.GetReport());
            }
            Assert.True(dark > 20, "the page's text drawn in the preview: " + dark + " dark points");
        }

        /// <summary>Answers an interface's calls through a function; value types it leaves unanswered get their default.</summary>
        class Answers : RealProxy
        {
            /// <summary>
            /// Chooses the return value for each intercepted call; null means the call is left
            /// unanswered.
            /// </summary>
            readonly Func<IMethodCallMessage, object> answer;
            public Answers(Type type, Func<IMethodCallMessage, object> answer) : base(type) { this.answer = answer; }
            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var type = ((MethodInfo)call.MethodBase).ReturnType;
                // A null answer for a value-type result becomes its default, such as false for
                // bool or 0 for int; void and reference types stay null.
                var ret = answer(call) ?? (type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null);
                // No out arguments are returned with the result.
                return new ReturnMessage(ret, null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void ThePagesOfAPfrCertificateAreCountedForTheCertificateInItsKey()
        {
            // Holds the certificate number last passed to SetSubdoc, starting at -1 before any
            // call.
            int current = -1;
            // certificate n of the 6-НДФЛ part has n blocks, one page each
            var part = (IPfrPrintProvider)new Answers(typeof(IPfrPrintProvider), c =>
                c.MethodName == "SetSubdoc" ? (object)((current = (int)c.Args[0]) >= 0) : c.MethodName == "GetCount" && c.ArgCount == 1 ? (object)current : null).GetTransparentProxy();
            // The document proxy hands out that part from GetPfrPart and defaults for every other
            // call.
            var doc = (IPrnProvider)new Answers(typeof(IPrnProvider), c => c.MethodName == "GetPfrPart" ? part : null).GetTransparentProxy();
            // The key selects certificate 3 of the 6НДФЛ1 part, so the expected count is 3 pages.
            Assert.Equal(3u, new B2PrnProviderPFR { Provider6 = doc }.GetDynamicCount("PFR:6НДФЛ1(3):Page", EnDynamicCount.dcTable));
        }

        [Fact]
        public void TheSickLeaveLookupReportsTheServiceNotAvailable()
        {
            // A locator provider backed by an empty Unity container is set only when none exists,
            // keeping any set earlier.
            if (!ServiceLocator.IsLocationProviderSet)
                ServiceLocator.SetLocatorProvider(() => new UnityServiceLocator(new UnityContainer()));
            var result = new ElnService().GetPrivateLnData("1234567890", "123456789012", "123-456-789 01");
            Assert.False(result.Success);
            // The message must be non-empty and differ from the empty-answer text, so the failure
            // comes from the request itself rather than from a reply without data.
            Assert.False(string.IsNullOrEmpty(result.Mess) || result.Mess == "Ответ на запрос не содержит данных.", result.Mess);
        }
    }
}
