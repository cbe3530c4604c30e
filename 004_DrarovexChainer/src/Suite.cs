/*
 * Reads a suite XML file into a data store, a set of installer packages and a set of tasks, and
 * throws SuiteLoadException when the file cannot be read or breaks the suite rules. The
 * constructor first builds the main data frame and points token lookup, ChainerServices and
 * CollectStep at the resulting store, so that later [Name] tokens resolve against items already
 * read. It then reads the Id, Version and Name attributes, the main Data items, every MsiPackage,
 * and every Task, in that order. Because all packages are read before any task, a Package step
 * finds its package wherever the MsiPackage element sits in the file. Each task's child elements
 * are split into workflows by runs of collect and non-collect steps, and GetTask later hands out
 * the task for an operation.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using System.Xml.XPath;
using Drarovex.Chainer.ChainerSteps;
using Drarovex.Chainer.Customisation;
using Drarovex.Chainer.Packages;
using Drarovex.Chainer.Workflows;
using Drarovex.Common;

namespace Drarovex.Chainer
{
    /// <summary>
    /// A suite file: its data store, its packages and its tasks.
    /// <code>
    /// &lt;Suite Id="{guid}" Version="1.0.0" Name="..."&gt;
    ///   &lt;Data Name="..." Type="string|bool|int"&gt;value&lt;/Data&gt;                  main data items
    ///   &lt;MsiPackage Name="..." Path="x.msi" Tracked="true|false" RemoveAll="true|false"&gt;
    ///     &lt;Property Name="..." For="install|remove"&gt;value&lt;/Property&gt;
    ///   &lt;/MsiPackage&gt;
    ///   &lt;Task Operation="install|remove|repair"&gt;                                   steps, in order:
    ///     &lt;Collect Class="..." Module="x.dll" Description="..." Condition="..."&gt;&lt;Data .../&gt;&lt;/Collect&gt;
    ///     &lt;Package Name="..." Description="..." Condition="..."/&gt;
    ///     &lt;Command Description="..." Condition="..." SuccessIf="..." CancelledIf="..."&gt;command line&lt;/Command&gt;
    ///   &lt;/Task&gt;
    /// &lt;/Suite&gt;
    /// </code>
    /// Values and paths may hold [Name] tokens for data items, and %NAME% for environment variables; the data item
    /// SuiteFolder is the suite file's folder. Conditions are C# expressions that may use the customisation API
    /// (Drarovex.Chainer.Customisation). Collect steps that follow each other form one data-collection workflow;
    /// package and command steps that follow each other form one system-alteration workflow.
    /// </summary>
    internal class Suite
    {
        /// <summary>
        /// Keyed by operation; a second Task element with the same Operation replaces the first.
        /// </summary>
        private readonly IDictionary<Task.TaskOperation, Task> tasks = new Dictionary<Task.TaskOperation, Task>();
        /// <summary>
        /// Package names match ignoring case, and a later MsiPackage with the same name replaces an
        /// earlier one.
        /// </summary>
        private readonly IDictionary<string, InstallerPackage> packages = new Dictionary<string, InstallerPackage>(StringComparer.OrdinalIgnoreCase);

        /// <exception cref="SuiteLoadException">If the file cannot be read or breaks the rules above.</exception>
        internal Suite(PathString path)
        {
            Trace.WriteLine("In Suite.Suite");
            XPathNavigator root;
            try
            {
                using (var reader = XmlReader.Create(path.ToString()))
                {
                    // SelectSingleNode gives null when the document element is not Suite; that
                    // case is handled just below.
                    root = new XPathDocument(reader).CreateNavigator().SelectSingleNode("/Suite");
                }
            }
            catch (Exception e) when (e is XmlException || e is System.IO.IOException || e is UnauthorizedAccessException)
            {
                // Only read and parse failures are wrapped here; any other exception propagates
                // unchanged.
                throw new SuiteLoadException($"The suite file '{path}' cannot be read: {e.Message}", e);
            }
            if (root == null)
            {
                // The cast picks the SuiteLoadException overload that takes an inner exception,
                // not the one that takes an XML node.
                throw new SuiteLoadException($"The suite file '{path}' has no Suite element.", (Exception)null);
            }

            // The store must exist and be wired to the token lookup before ReadData runs, so that
            // each expanded value can use items already placed in the main frame.
            var mainData = new SymbolTableFrame();
            // Set before any Data item is read, so values can refer to [SuiteFolder].
            mainData["SuiteFolder"] = path.Parent().ToString();
            DataStore = new SymbolTableStack(mainData);
            // Keys missing from the store resolve to null.
            TokenString.Lookup = key => DataStore.ContainsKey(key) ? DataStore[key] : null;
            ChainerServices.DataStore = DataStore;
            CollectStep.Store = DataStore;

            Id = Attribute(root, "Id", true);
            try
            {
                // A FormatException from parsing, as for "1.x", becomes a SuiteLoadException that
                // names the element.
                Version = new Version(Attribute(root, "Version", true));
            }
            catch (FormatException)
            {
                throw new SuiteLoadException("The suite's Version is not a version number.", root);
            }
            // Without a Name attribute, the suite takes the base name of its file.
            Name = Attribute(root, "Name", false) ?? path.BaseName;
            ReadData(root, mainData);
            // Needs the Id and Version read above.
            Program.Tracker = new PackageTracker(Id, Version);

            // All packages are read before any task, so Package steps can find them.
            foreach (XPathNavigator node in root.Select("MsiPackage"))
            {
                ReadPackage(node);
            }
            foreach (XPathNavigator node in root.Select("Task"))
            {
                ReadTask(node);
            }
            Trace.WriteLine("Out Suite.Suite");
        }

        public SymbolTableStack DataStore { get; }

        public string Id { get; }

        public Version Version { get; }

        public string Name { get; }

        /// <exception cref="InvalidOperationException">If the suite has no such task.</exception>
        internal Task GetTask(Task.TaskOperation operation)
        {
            // ReadTask rejects RemoveOrRepair, so asking for that operation always throws here.
            if (!tasks.TryGetValue(operation, out var task))
            {
                throw new InvalidOperationException($"The suite '{Name}' has no {TaskOperationNames.Verb(operation)} task.");
            }
            return task;
        }

        public override string ToString()
        {
            return $"{GetType().FullName}: {Name} ({Id}, version {Version}), {packages.Count} packages, {tasks.Count} tasks";
        }

        private static string Attribute(XPathNavigator node, string name, bool required)
        {
            // GetAttribute returns an empty string for a missing attribute, so an absent attribute
            // and an empty one are handled alike: null, or an exception when the attribute is
            // required.
            var value = node.GetAttribute(name, "");
            if (value == "" && required)
            {
                throw new SuiteLoadException($"The {node.Name} element needs a {name} attribute.", node);
            }
            return value == "" ? null : value;
        }

        private static bool Flag(XPathNavigator node, string name)
        {
            var value = Attribute(node, name, false);
            // An absent flag is false; text that XmlConvert.ToBoolean rejects throws
            // FormatException.
            return value != null && XmlConvert.ToBoolean(value);
        }

        // Data items, with tokens expanded in document order, so that an item can use the ones before it.
        private static void ReadData(XPathNavigator parent, SymbolTableFrame frame)
        {
            foreach (XPathNavigator node in parent.Select("Data"))
            {
                var name = Attribute(node, "Name", true);
                // Tokens are expanded before conversion, so a bool or int item may take its text
                // from an earlier item. For example, A = "3" followed by B, typed int, with the
                // text [A], gives B = 3.
                var value = new TokenString(node.Value).Expand();
                try
                {
                    // A missing Type means string; Type names are matched case-sensitively.
                    switch (Attribute(node, "Type", false) ?? "string")
                    {
                        case "bool":
                            frame[name] = XmlConvert.ToBoolean(value);
                            break;
                        case "int":
                            frame[name] = int.Parse(value);
                            break;
                        case "string":
                            frame[name] = value;
                            break;
                        default:
                            // This is not a FormatException, so it passes through the catch below
                            // unchanged.
                            throw new SuiteLoadException($"The data item '{name}' has an unknown Type.", node);
                    }
                }
                catch (FormatException)
                {
                    throw new SuiteLoadException($"The data item '{name}' is not of its Type.", node);
                }
            }
        }

        private void ReadPackage(XPathNavigator node)
        {
            // Read outside the try, so a missing Name keeps its own element-specific message.
            var name = Attribute(node, "Name", true);
            MsiPackage package;
            try
            {
                package = new MsiPackage(name, Flag(node, "Tracked"), new TokenString(Attribute(node, "Path", true)), Flag(node, "RemoveAll"));
            }
            catch (Exception e) when (!(e is SuiteLoadException))
            {
                // Any failure from Flag or the package constructor is reported with the package's
                // name; a SuiteLoadException, such as one for a missing Path, is passed on as it
                // is.
                throw new SuiteLoadException($"The package '{name}' cannot be read: {e.Message}", e);
            }
            var install = new Dictionary<string, TokenString>();
            var remove = new Dictionary<string, TokenString>();
            foreach (XPathNavigator property in node.Select("Property"))
            {
                // Only For="remove" goes to the removal list; "install", an absent For or any
                // other value goes to installation.
                var target = Attribute(property, "For", false) == "remove" ? remove : install;
                // Values stay unexpanded TokenStrings here; a repeated property name in the same
                // list keeps the last value.
                target[Attribute(property, "Name", true)] = new TokenString(property.Value);
            }
            package.InstallationProperties = install;
            package.RemovalProperties = remove;
            packages[name] = package;
            // Registered in both places: locally so Package steps can find it, and in
            // ChainerServices for customisation code.
            ChainerServices.Packages[name] = package;
        }

        private void ReadTask(XPathNavigator node)
        {
            var verb = Attribute(node, "Operation", true);
            // Matching ignores case; RemoveOrRepair parses as a verb but is rejected as a task
            // operation.
            if (!TaskOperationNames.TryParse(verb, out var operation) || operation == Task.TaskOperation.RemoveOrRepair)
            {
                throw new SuiteLoadException($"'{verb}' is not an install, remove or repair task.", node);
            }
            var workflows = new List<WorkflowBase>();
            var steps = new List<StepBase>();
            var collecting = false;
            // Consecutive steps of the same kind share one workflow. For example, Collect,
            // Collect, Package, Command, Collect gives three workflows: a collection workflow with
            // two steps, an alteration workflow with two steps, and a collection workflow with one
            // step.
            foreach (XPathNavigator child in node.SelectChildren(XPathNodeType.Element))
            {
                var step = ReadStep(child, operation);
                var isCollect = step is CollectStep;
                // The count check keeps the first step from closing off an empty workflow.
                if (steps.Count > 0 && isCollect != collecting)
                {
                    workflows.Add(MakeWorkflow(steps, collecting));
                    steps = new List<StepBase>();
                }
                collecting = isCollect;
                steps.Add(step);
            }
            // Flushes the last run of steps; a Task element with no step children yields a task
            // with no workflows.
            if (steps.Count > 0)
            {
                workflows.Add(MakeWorkflow(steps, collecting));
            }
            tasks[operation] = new Task(operation, workflows);
        }

        private static WorkflowBase MakeWorkflow(IList<StepBase> steps, bool collecting)
        {
            // Collect runs get the plain workflow, which shows the collector UI; every other run
            // gets the system-alteration workflow.
            return collecting ? new WorkflowBase(steps) : new SystemAlterationWorkflow(steps);
        }

        private StepBase ReadStep(XPathNavigator node, Task.TaskOperation operation)
        {
            StepBase step;
            switch (node.Name)
            {
                case "Collect":
                    // The step's own items go into a separate frame, but they are expanded at load
                    // time like main items, so they can use main data.
                    var localData = new SymbolTableFrame();
                    ReadData(node, localData);
                    step = new CollectStep(Attribute(node, "Class", true), new TokenString(Attribute(node, "Module", true)), localData);
                    break;
                case "Package":
                    var name = Attribute(node, "Name", true);
                    // The package must already be read, which the constructor guarantees by
                    // reading all packages first.
                    if (!packages.TryGetValue(name, out var package))
                    {
                        throw new SuiteLoadException($"There is no package named '{name}'.", node);
                    }
                    // The step is told the task's operation, so the same package can be installed,
                    // removed or repaired depending on the task.
                    step = new PackageStep(package, operation);
                    break;
                case "Command":
                    // The command text is trimmed of surrounding whitespace and kept as a
                    // TokenString, not expanded here.
                    var command = new Command(new TokenString(node.Value.Trim()));
                    var success = Attribute(node, "SuccessIf", false);
                    var cancelled = Attribute(node, "CancelledIf", false);
                    // Each check is optional; without one, the command keeps whatever default it
                    // has.
                    if (success != null)
                    {
                        command.SuccessCheck = new Expression<bool>(new TokenString(success));
                    }
                    if (cancelled != null)
                    {
                        command.CancelledCheck = new Expression<bool>(new TokenString(cancelled));
                    }
                    step = new CommandStep(command);
                    break;
                default:
                    // Any element other than Collect, Package or Command fails the whole load.
                    throw new SuiteLoadException($"'{node.Name}' is not a step.", node);
            }
            // Null when absent.
            step.StepDescription = Attribute(node, "Description", false);
            var condition = Attribute(node, "Condition", false);
            if (condition != null)
            {
                step.Condition = new Expression<bool>(new TokenString(condition));
                // Lets the condition expression use the customisation API.
                step.Condition.References.Add("Drarovex.Chainer.Customisation");
            }
            return step;
        }
    }
}
