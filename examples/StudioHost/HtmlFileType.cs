/*
 * Runs the HTML file type creator's wizard from the command line. It takes the creator from the
 * container and builds its pages on a bundle read from the --bundle file. It can preset the first
 * page's choice, then either drives the wizard to completion (--finish) or shows it modally. On
 * success the bundle, now holding the settings under the file type id, is printed and written
 * back. On refusal or cancel it returns 1 and writes nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Filters.UI.Html.Template;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Settings;
using Garletor.FileTypeSupport.Filters.Html.Settings.Detection;
using Garletor.FileTypeSupport.Filters.Html.Settings.Entity;
using Garletor.FileTypeSupport.Filters.Html.Settings.Parser;
using Garletor.FileTypeSupport.Filters.Html.Settings.Whitespace;
using Garletor.FileTypeSupport.Filters.Html.Settings.Writer;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.Platform.Interfaces.DI;

namespace StudioHost
{
    /// <summary>
    /// `new-file-type html`: the registered HTML file type creator's wizard pages in the wizard window, on the settings
    /// bundle in the file; the import page starts from the choice given with --from (as if the user had made it).
    /// Finishing saves the new file type's settings into the bundle file and prints them.
    /// </summary>
    internal static class HtmlFileType
    {
        internal const string Usage = "new-file-type html [--from dtd|ini <file> | --from html4|html5] [--id <file type id>] [--bundle <file>] [--finish]";

        internal static int Run(IContainer container, string[] args)
        {
            // Of all registered creators, the first one that is an HtmlFileTypeCreator is used;
            // First throws if there is none.
            var creator = container.GetAllInstancesFor<IFileTypeCreator>().OfType<HtmlFileTypeCreator>().First();
            var bundleFile = Option(args, "--bundle");
            // Without --id, the settings are stored under the id Html Custom 1.0.0.0.
            var id = new FileTypeDefinitionId(Option(args, "--id") ?? "Html Custom 1.0.0.0");
            var bundle = Program.ReadBundle(bundleFile);

            var pages = creator.CreateWizardPages(bundle).ToList();
            var from = Option(args, "--from");
            if (from != null)
            {
                var importPage = pages[0].Control;
                // The values html4 and html5 pick the predefined-definition radio buttons. Any
                // other value selects the import button and is then itself looked up as an option
                // whose next argument is the file, e.g. --from dtd x.dtd imports x.dtd.
                var choice = from == "html4" ? "usePredefinedHtml4" : from == "html5" ? "usePredefinedHtml5" : "radioButtonImport";
                ((RadioButton)importPage.Controls.Find(choice, true).Single()).Checked = true;
                if (choice == "radioButtonImport")
                {
                    importPage.Controls.Find("importTextBox", true).Single().Text = Path.GetFullPath(Option(args, from));
                }
            }

            // The wizard gets no extra settings pages and a title built from the id.
            using (var wizard = new FileTypeWizardForm(pages, bundle, id.Id, new KeyValuePair<string, IFileTypeSettingsPage>[0], "New HTML File Type: " + id.Id))
            {
                if (args.Contains("--finish"))
                {
                    // With --finish the form is shown non-modally and Finish is called on it; a
                    // false result names the page that rejected its input and returns 1.
                    wizard.Show();
                    if (!wizard.Finish())
                    {
                        Console.Error.WriteLine("The page refused its input: " + wizard.CurrentTitle);
                        return 1;
                    }
                }
                else if (wizard.ShowDialog() != DialogResult.OK)
                {
                    return 1;
                }
            }

            // Runs only after the wizard completed; the settings are read back from the in-memory
            // bundle before it is saved.
            Print(bundle, id.Id);
            Program.WriteBundle(bundleFile, bundle);
            return 0;
        }

        private static string Option(string[] args, string name)
        {
            var index = Array.IndexOf(args, name);
            // An option's value is the argument after its name; a missing name, or a name in last
            // place, yields null.
            return index >= 0 && index + 1 < args.Length ? args[index + 1] : null;
        }

        /// <summary>The new file type's settings as the bundle now holds them.</summary>
        private static void Print(ISettingsBundle bundle, string id)
        {
            // Each settings type is created empty and filled from the bundle under the file type
            // id.
            T Load<T>() where T : Garletor.FileTypeSupport.Framework.Core.Settings.FileTypeSettingsBase, new()
            {
                var settings = new T();
                settings.PopulateFromSettingsBundle(bundle, id);
                return settings;
            }

            var parser = Load<HtmlParserSettings>();
            Console.WriteLine("Parser rules: " + string.Join(" ", parser.Elements.Select(e => $"{e.Name}({e.TagType}/{e.SegmentationHint}/{e.ContentProtection})")));
            var detection = Load<HtmlDetectionSettings>();
            Console.WriteLine("Root elements: " + string.Join(" ", detection.RootElementNames) + "; doctypes: " + string.Join(", ", detection.DocTypes));
            var entities = Load<HtmlEntitySettings>();
            Console.WriteLine("Convert entities: " + entities.ConvertEntities + "; active sets: " + string.Join(" ", entities.EntitySets.Where(s => s.Active).Select(s => $"{s.Name}({s.ActiveMappings.Count()})")));
            // The USERDEFINED entity set is looked up by name, and its mappings are printed
            // whether or not it is active.
            var user = entities.EntitySets["USERDEFINED"];
            Console.WriteLine("User-defined entities: " + string.Join(" ", user.Mappings.Select(m => $"{m.Name}={m.Char}")));
            var whitespace = Load<WhitespaceHandlingSettings>();
            Console.WriteLine($"Whitespace: {whitespace.WhitespaceSetting}; normalize tags: {whitespace.NormalizeTags}");
            var writer = Load<WriterSettings>();
            Console.WriteLine($"Writer: meta charset {writer.MetaChar}; UTF-8 BOM {writer.Utf8Bom}; language {writer.XmlLanguage}");
        }
    }
}
