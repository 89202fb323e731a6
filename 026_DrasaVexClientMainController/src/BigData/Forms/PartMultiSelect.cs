/*
 * Checklist dialog of document parts plus an optional extra check box. GetListPart reads the
 * code-to-name pairs from the additional template, the constructor shows them, and after OK the
 * caller reads GetResult and GetCheck.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors;
using DrasaVex.Client.Main.Controller.StandardReport;

namespace DrasaVex.Client.Main.Controller.BigData.Forms
{
    /// <summary>Asks which sections (parts) of a document an operation covers; optionally one extra yes/no option.</summary>
    public class PartMultiSelect : XtraForm
    {
        private readonly Dictionary<string, string> _parts;
        private readonly CheckedListBox _list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        private readonly CheckEdit _option = new CheckEdit { Dock = DockStyle.Bottom };

        public PartMultiSelect(string caption, string text, string option, Dictionary<string, string> parts, List<string> checkedParts, bool optionChecked = false)
        {
            _parts = parts;
            Text = caption;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(460, 380);
            // Each item is the code/name pair itself, checked when its code is in checkedParts. A
            // null checkedParts leaves every item unchecked.
            foreach (var p in parts)
                _list.Items.Add(new KeyValuePair<string, string>(p.Key, p.Value), checkedParts != null && checkedParts.Contains(p.Key));
            // Format displays only the name, while the stored item keeps the code that GetResult
            // needs.
            _list.Format += (s, e) => e.Value = ((KeyValuePair<string, string>)e.ListItem).Value;
            var ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new SimpleButton { Text = "Отмена", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(_list);
            Controls.Add(new Label { Text = text, Dock = DockStyle.Top, Height = 60 });
            _option.Text = option;
            _option.Checked = optionChecked;
            // A null or empty option hides the check box, and GetCheck then returns optionChecked
            // unchanged.
            _option.Visible = !string.IsNullOrEmpty(option);
            Controls.Add(_option);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>The checked sections, code to caption.</summary>
        public Dictionary<string, string> GetResult()
        {
            // Returns the checked items in list order. Their codes are unique because they came
            // from the parts dictionary, so ToDictionary cannot hit a duplicate.
            return _list.CheckedItems.Cast<KeyValuePair<string, string>>().ToDictionary(p => p.Key, p => p.Value);
        }

        public bool GetCheck()
        {
            return _option.Checked;
        }

        /// <summary>The document's sections, code to name, as the additional template lists them (the parts the form shows).</summary>
        public static Dictionary<string, string> GetListPart(ReportParams rp)
        {
            var result = new Dictionary<string, string>();
            // rp.AddTemplate is loaded as an XML path or URI. If main_templates is missing,
            // Element returns null and the foreach throws.
            var root = XDocument.Load(rp.AddTemplate).Root;
            foreach (var t in root.Element("main_templates").Elements("main_template"))
            {
                var type = (string)t.Attribute("type") ?? "";
                // partCode is taken in preference to code. For example, main_template with code
                // "A", partCode "P1" and partName "Sheet" adds P1 -> Sheet; an entry without
                // partName maps the code to itself.
                var code = (string)t.Attribute("partCode") ?? (string)t.Attribute("code") ?? "";
                // Skips entries with no code, repeats of a code already taken (the first one
                // wins), and parts that PartVisibleDef.VisiblePart rejects for this type and rp.
                if (code == "" || result.ContainsKey(code) || !PartVisibleDef.VisiblePart(type, code, rp)) continue;
                result.Add(code, (string)t.Attribute("partName") ?? code);
            }
            return result;
        }
    }
}
