/*
 * Tests for pieces of the desktop client: stored user settings, wait windows, address-item
 * parsing, control cloning, grid binding and the licence viewer run as its own program.
 * LocalSettings.Instance is one shared object backed by the user's settings file, so the
 * update-source test puts back the value it found. The licence test writes input files to a temp
 * directory, runs the viewer once per file and looks for one .htm per input in the system temp
 * path.
 */
using System.Collections.Generic;
using System.IO;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Client.Main.Common.Address;
using DrasaVex.Client.Main.Common.Controls;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.Enums;
using Xunit;

namespace DrasaVex.Tests
{
    /// <summary>The client's base parts: user settings (028), address rules (031), a report control's clone (001), the licence viewer (025).</summary>
    public class ClientBaseTests
    {
        [Fact]
        public void LocalSettingsAreSavedToTheUsersFileAndReadBack()
        {
            var settings = LocalSettings.Instance;
            settings.NavigatorTreeWidth = 420;
            settings.SelectNdsPart = new List<string> { "R1", "R3" };
            settings.UpdateModeVal = UpdateMode.LocalNetUpd;
            Assert.Equal(420, settings.NavigatorTreeWidth);
            Assert.Equal(new[] { "R1", "R3" }, settings.SelectNdsPart);
            Assert.Equal(UpdateMode.LocalNetUpd, settings.UpdateModeVal);
            // By the time of this read the width must already be in the settings file, written as
            // the quoted text "420".
            Assert.Contains("\"420\"", File.ReadAllText(LocalSettings.GetSettingsFilePath()));
        }

        [Fact]
        public void NoStoredUpdateSourceIsTheWebTheOptionsFormShows()
        {
            // The stored value is kept so that the finally block can put it back; a null becomes
            // the empty string there.
            var stored = LocalSettings.GetValue("UpdateMode");
            LocalSettings.SetValue("UpdateMode", "");
            // An empty stored value has to read back as the web update source.
            try { Assert.Equal(UpdateMode.WebUpd, LocalSettings.Instance.UpdateModeVal); }
            finally { LocalSettings.SetValue("UpdateMode", stored ?? ""); }
        }

        [Fact]
        public void TheProtocolBrowserTakesItsTextWhereTheHostHasNoBrowserEngine()
        {
            // the export protocol's window (040 LogBrowserForm) shows its report this way; under Mono no document is made
            using (var browser = new XWebBrowser())
                browser.DisplayHtml("<p>Ошибки и замечания отсутствуют.</p>");
        }

        [Fact]
        public void AWaitAfterACancellableOneShowsNoCancelButton()
        {
            // The cancellable wait is closed at once, so the next wait must not inherit its cancel
            // button.
            using (WaitFormManager.Show("Подождите", "Идет экспорт данных...", EnWait.ShowCancelBtn)) { }
            using (WaitFormManager.Show("Подождите", "Идет сохранение данных..."))
                Assert.False(WaitFormManager.CancelVisible);   // it kept the closed wait's cancel button
        }

        [Fact]
        public void AddressItemsSplitIntoNameAndAbbreviation()
        {
            // The abbreviation can come last: "проезд" is split off and "10-ый Пигмалионовский" is
            // left as the name.
            Assert.True(AddrUtils.SplitAddressItem("10-ый Пигмалионовский проезд", out var name, out var abbrev));
            Assert.Equal(("10-ый Пигмалионовский", "проезд"), (name, abbrev));
            // It can also come first: "ул Ленина" gives "ул" and "Ленина".
            Assert.True(AddrUtils.SplitAddressItem("ул Ленина", out name, out abbrev));
            Assert.Equal(("Ленина", "ул"), (name, abbrev));
            // A single word has nothing to split, so the call returns false.
            Assert.False(AddrUtils.SplitAddressItem("город", out name, out abbrev));
            // Upper-case input is mapped to the canonical lower-case form with its trailing dot.
            Assert.Equal("влд.", AddrUtils.GetCanonicalKladrAbbrev("ВЛД"));
        }

        [Fact]
        public void ADateEditClonesIntoADateEditWithPropertiesOfItsOwn()
        {
            var edit = new DrasaVex.Client.Main.ViewModel.B2DateEdit { Value = "01.02.2024" };
            var clone = edit.Clone();
            Assert.Equal("01.02.2024", clone.Value);
            // The clone needs its own Properties object, so changing it leaves the original
            // untouched.
            Assert.NotSame(edit.Properties, clone.Properties);
        }

        /// <summary>
        /// Its property names are the FieldName values set on the first two grid columns.
        /// </summary>
        public class GridRow { public string Inn { get; set; } public decimal Sum { get; set; } }

        [Fact]
        public void AGridFormShowsTheRowsItIsGiven()
        {
            using (var form = new DrasaVex.Client.Main.Common.AaaVisualTemplates.TestForm())
            {
                // First throws if the form has no OiGridControl among its top-level controls.
                var grid = System.Linq.Enumerable.First(System.Linq.Enumerable.OfType<OiGridControl>(form.Controls));
                var view = (OiGridView)grid.MainView;
                view.Columns[0].FieldName = "Inn";
                view.Columns[1].FieldName = "Sum";
                grid.DataSource = new List<GridRow> { new GridRow { Inn = "7701234567", Sum = 1500.5m }, new GridRow { Inn = "7709876543", Sum = 320m } };
                Assert.Equal(2, view.RowCount);
                // Row 1 is the second list item, so the rows keep the list's order.
                Assert.Equal("7709876543", view.GetRowCellValue(1, view.Columns[0]));
                Assert.Equal(1500.5m, view.GetRowCellValue(0, "Sum"));
            }
        }

        [Fact]
        public void LicenceViewerTurnsAProgramLicenceAndAConnectorCardIntoHtml()
        {
            var dir = Programs.TempDir();
            var licences = Path.Combine(dir, "B2N_viewer_test.oilic");
            File.WriteAllText(licences, "<Licenses Owner=\"OOO Romashka\"><License Kind=\"Ndfl\" Count=\"10\"/><License Kind=\"Rsv\" Count=\"5\"/></Licenses>");
            var card = Path.Combine(dir, "LicB2DConnector_21_viewer_test.xml");
            File.WriteAllText(card, "<B2RegCards><Client Inn=\"7701234567\"/><BoxId>box-42</BoxId></B2RegCards>");
            foreach (var file in new[] { licences, card })
            {
                // The viewer's output is named after the input file without its extension and
                // placed in the system temp path.
                var html = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(file) + ".htm");
                // Deleting it first means a file left by an earlier run cannot pass the check
                // below.
                File.Delete(html);
                Programs.Run("LicenceViewer.exe", dir, file);
                // On failure the expected path is shown as the message.
                Assert.True(File.Exists(html), html);
            }
            var page = File.ReadAllText(Path.Combine(Path.GetTempPath(), "B2N_viewer_test.htm"));
            Assert.Contains("OOO Romashka", page);
            Assert.Contains("Rsv", page);
            // The card's page must carry the BoxId element's text.
            Assert.Contains("box-42", File.ReadAllText(Path.Combine(Path.GetTempPath(), "LicB2DConnector_21_viewer_test.htm")));
        }
    }
}
