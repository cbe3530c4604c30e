using System;
using System.Linq;
using System.Windows.Forms;
using Filters.UI.Xml2.FileTypeCreator;
using Filters.UI.Xml2.ImportRules;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework;

namespace StudioHost
{
    /// <summary>
    /// xml-rules: the rule import page of the new XML file type wizard, on a file type configuration of its own: the
    /// rule type is chosen, "define the settings based on sample files" selected, the file picked in the page's file
    /// dialog and the page saved; then the rules, namespaces and detection rules it saved are printed.
    /// </summary>
    internal static class XmlRules
    {
        public const string Usage = "xml-rules <xml|xsd|dtd file> [--element-rules]";
        internal const string FileTypeId = "XmlRules";

        public static int Run(string file, bool elementRules)
        {
            var bundle = Import(file, elementRules);
            var parser = new XmlParserSettings();
            parser.PopulateFromSettingsBundle(bundle, FileTypeId);
            foreach (var rule in parser.TranslateRules)
            {
                Console.WriteLine($"structure\t{rule.XPathSelector}\ttranslate={rule.Translate}");
            }
            foreach (var rule in parser.WithinTextRules)
            {
                Console.WriteLine($"inline\t{rule.XPathSelector}");
            }
            var namespaces = new XmlNamespaceSettings();
            namespaces.PopulateFromSettingsBundle(bundle, FileTypeId);
            foreach (var mapping in namespaces.Namespaces)
            {
                Console.WriteLine($"namespace\t{mapping.Prefix}\t{mapping.Uri}{(mapping.IsDefaultNamespace ? "\t(default)" : "")}");
            }
            var detection = new FileTypeDetectionSettings();
            detection.PopulateFromSettingsBundle(bundle, FileTypeId);
            foreach (var root in detection.RootElementNames)
            {
                Console.WriteLine($"detection\tdocument element {root}");
            }
            return parser.TranslateRules.Count + parser.WithinTextRules.Count > 0 ? 0 : 1;
        }

        /// <summary>The settings bundle the import page saved the file type configuration "XmlRules" in.</summary>
        internal static ISettingsBundle Import(string file, bool elementRules)
        {
            var bundle = SettingsUtil.CreateSettingsBundle(null);
            var events = new EventContext();
            using (var form = new Form { Text = "Import rules", ClientSize = new System.Drawing.Size(540, 180) })
            {
                var page = new ImportRulesControl(bundle, events) { FileTypeDefintionId = new FileTypeDefinitionId(FileTypeId), Dock = DockStyle.Fill };
                form.Controls.Add(page);
                form.Show();
                events.RuleTypeSelected(page, elementRules ? ParserRuleType.Element : ParserRuleType.XPath);
                Find<RadioButton>(page, "radioButtonImport").Checked = true;
                AnswerNextFileDialog(System.IO.Path.GetFullPath(file));
                Find<Button>(page, "_browseButton").PerformClick();
                if (!page.Save())
                {
                    Console.WriteLine("The import reported errors.");
                }
            }
            return bundle;
        }

        private static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        /// <summary>
        /// Answers the next file dialog as a user would: types the file's path into its file name box and presses its
        /// Open button.
        /// </summary>
        private static void AnswerNextFileDialog(string path)
        {
            var timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                var fileName = dialog == null ? null : All(dialog).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown && c.Visible);
                var open = dialog == null ? null : All(dialog).OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Open");
                if (fileName == null || open == null)
                {
                    return;
                }
                timer.Stop();
                fileName.Text = path;
                open.PerformClick();
            };
            timer.Start();
        }

        private static System.Collections.Generic.IEnumerable<Control> All(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
    }
}
