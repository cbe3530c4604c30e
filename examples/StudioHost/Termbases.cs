using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.DI;
using Garletor.TranslationStudio.TermbaseManager.Api;
using Garletor.TranslationStudio.TermbaseManager.ExportWizard.Data;
using Garletor.TranslationStudio.TermbaseManager.ExportWizard.ExportJobPage;
using Garletor.TranslationStudio.TermbaseManager.ImportWizard.Data;
using Garletor.TranslationStudio.TermbaseManager.ImportWizard.ImportJobPage;
using Garletor.TranslationStudio.Terminology.FileTermbase.FileTermbaseWizard;

namespace StudioHost
{
    /// <summary>
    /// The termbase manager's jobs (015), through its service, actions and wizard job pages. The
    /// import and export wizards name WPF views, so here their job pages run as the wizards' last
    /// pages would, on the data the wizards' first pages fill in.
    /// </summary>
    internal static class Termbases
    {
        public const string Usage = "termbases open|remove <termbase.ttb> | list | create <termbase.ttb> <language,...> | import <termbase.ttb> <mtf.xml> | export <termbase.ttb> <out.xml> | view";

        public static int? Run(IContainer container, string[] args)
        {
            var service = container.GetInstance<ITermbaseManagementService>();
            switch (args.Length > 0 ? args[0] : null)
            {
                case "list" when args.Length == 1:
                    return List(service);
                case "open" when args.Length == 2:
                    return service.OpenFileBasedTermbase(Path.GetFullPath(args[1])) == null ? 1 : List(service);
                case "remove" when args.Length == 2:
                    service.SelectedTermbase = Find(service, args[1]);
                    RunAction(container, "RemoveTermbaseAction");
                    return List(service);
                case "create" when args.Length == 3:
                    var launcher = (CreateFileBasedDialogLauncher)container.GetInstance<ICreateFileBasedDialogLauncher>();
                    launcher.AnswerPath = Path.GetFullPath(args[1]);
                    launcher.AnswerLanguages = args[2].Split(',');
                    RunAction(container, "CreateTermbaseAction");
                    return List(service);
                case "import" when args.Length == 3:
                    var importData = new ImportTermsWizardData { TermbaseFilePath = Open(service, args[1]).FilePath };
                    importData.SelectedFiles.Add(Path.GetFullPath(args[2]));
                    var importPage = container.GetInstance<ImportTermsJobViewModel>();
                    importPage.SetSharedData(importData);
                    importPage.OnShow(true);
                    return importPage.Submit() ? 0 : 1;
                case "export" when args.Length == 3:
                    var termbase = Open(service, args[1]);
                    var exportPage = container.GetInstance<ExportTermsJobViewModel>();
                    exportPage.SetSharedData(new ExportTermsWizardData { TermbaseFilePath = termbase.FilePath, TermbaseName = termbase.Name, OutputFilePath = Path.GetFullPath(args[2]) });
                    exportPage.OnShow(true);
                    return exportPage.Submit() ? 0 : 1;
                case "view" when args.Length == 1:
                    return View(container, service);
                default:
                    return null;
            }
        }

        private static int List(ITermbaseManagementService service)
        {
            foreach (var termbase in service.Termbases)
            {
                Console.WriteLine($"{termbase.Name} [{string.Join(", ", termbase.Languages)}] {termbase.FilePath}");
            }
            return 0;
        }

        private static ITermbaseManagementObject Find(ITermbaseManagementService service, string path) =>
            service.Termbases.FirstOrDefault(t => string.Equals(t.FilePath, Path.GetFullPath(path), StringComparison.OrdinalIgnoreCase));

        /// <summary>The termbase as the list holds it, opened (and listed) first where it isn't.</summary>
        private static ITermbaseManagementObject Open(ITermbaseManagementService service, string path) =>
            Find(service, path) ?? service.OpenFileBasedTermbase(Path.GetFullPath(path)) ?? throw new ArgumentException("Cannot open " + path);

        private static void RunAction(IContainer container, string id)
        {
            var action = container.GetInstance<IActionService>().Actions.Single(a => a.Id == id);
            if (action.Enabled)
            {
                action.Execute();
            }
        }

        /// <summary>Shows the studio window with the Termbases view, prints what it shows and closes it.</summary>
        private static int View(IContainer container, ITermbaseManagementService service)
        {
            service.SwitchToTermbaseManagerView();
            service.SelectedTermbase = service.Termbases.FirstOrDefault();
            var form = (Form)container.GetInstance<IStudioWindow>().NativeWindow;
            form.Shown += (sender, e) =>
            {
                Application.DoEvents();
                foreach (var text in Texts(form))
                {
                    Console.WriteLine(text);
                }
                form.Close();
            };
            Application.Run(form);
            return 0;
        }

        private static IEnumerable<string> Texts(Control control)
        {
            if (control is TreeView tree)
            {
                return Nodes(tree.Nodes, "");
            }
            var texts = control.Controls.Cast<Control>().Reverse().SelectMany(Texts);
            return control is Label ? new[] { control.Text }.Concat(texts) : texts;
        }

        private static IEnumerable<string> Nodes(TreeNodeCollection nodes, string indent) =>
            nodes.Cast<TreeNode>().SelectMany(n => new[] { indent + n.Text }.Concat(Nodes(n.Nodes, indent + "  ")));
    }
}
