/*
 * Keeps a record of which suites and packages are installed, in an XML file under the common
 * application data folder. The file holds a Tracker root with Suite elements (Id and Version
 * attributes), each containing Package elements keyed by Guid. A reserved phantom suite entry is
 * written when the file is first created, and PhantomRegister and related methods file packages
 * under it. Each query goes through RootNode, which reloads the file into the shared XmlDocument,
 * so answers always reflect what is on disk. Every edit changes that document through a navigator
 * and then calls Save to write it back, so no reload may happen between the edit and Save.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using Drarovex.Chainer.Customisation;
using Drarovex.Common;


namespace Drarovex.Chainer
{
    class PackageTracker
    {
        internal PackageTracker(String loadedSuiteID, Version loadedSuiteVersion)
        {
            Trace.WriteLine("In PackageTracker.PackageTracker");

            if (loadedSuiteID == null)
            {
                throw new System.ArgumentNullException("loadedSuiteID");
            }

            if (loadedSuiteVersion == null)
            {
                throw new System.ArgumentNullException("loadedSuiteVersion");
            }

            currentSuiteID = loadedSuiteID;
            suiteVersion = loadedSuiteVersion;
            // The tracking file lives at
            // CommonApplicationData\Drarovex\Chainer\PackageTracking.xml; the relative part is
            // combined through PathString's / operator.
            packageTrackingFilePath = new FileSpy().SpecialFolderPath(Environment.SpecialFolder.CommonApplicationData);
            packageTrackingFilePath /= new PathString("Drarovex\\Chainer\\PackageTracking.xml");

            // On first use, the directory and a starter file are created holding only the phantom
            // suite, with version 1.0.0. This guarantees the phantom Suite element that
            // PhantomRegister relies on.
            if (!File.Exists(packageTrackingFilePath.ToString()))
            {
                Program.Logger.TrackingLog.Info("Creating tracking file.");
                Directory.CreateDirectory(packageTrackingFilePath.Parent().ToString());
                File.WriteAllText(packageTrackingFilePath.ToString(), String.Format("<?xml version='1.0' encoding='UTF-8' standalone='yes'?><Tracker Version='1.0'><Suite Id='{0}' Version='1.0.0' /></Tracker>", PHANTOM_SUITE_ID), Encoding.UTF8);
            }

            Trace.WriteLine("Out PackageTracker.PackageTracker");
        }

        internal bool IsPackageRegisteredInSuite(Guid packageID)
        {
            Trace.WriteLine("PackageTracker.IsPackageRegisteredInSuite");
            if (packageID == Guid.Empty)
            {
                throw new ArgumentException("Tracked packages must have an ID.");
            }

            return IsPackageRegisteredInSuite(packageID, currentSuiteID);
        }

        internal bool IsPackagePhantomRegistered(Guid packageID)
        {
            Trace.WriteLine("PackageTracker.IsPackagePhantomRegistered");
            if (packageID == Guid.Empty)
            {
                throw new ArgumentException("Tracked packages must have an ID.");
            }

            return IsPackageRegisteredInSuite(packageID, PHANTOM_SUITE_ID);
        }

        internal bool IsPackageRegisteredAnywhere(Guid packageID)
        {
            Trace.WriteLine("PackageTracker.IsPackageRegisteredAnywhere");
            if (packageID == Guid.Empty)
            {
                throw new ArgumentException("Tracked packages must have an ID.");
            }

            // Matches a Package element under any suite, the phantom suite included.
            return RootNode.SelectSingleNode(String.Format("//Package[@Id='{0}']", packageID)) != null;
        }

        internal bool IsPackageRegisteredForAnyOtherSuite(Guid packageID)
        {
            Trace.WriteLine("PackageTracker.IsPackageRegisteredForAnyOtherSuite");
            if (packageID == Guid.Empty)
            {
                throw new ArgumentException("Tracked packages must have an ID.");
            }

            // Leaves out both the phantom suite and the current suite, so only real installs by
            // other suites count.
            return RootNode.SelectSingleNode(String.Format("//Suite[@Id != '{0}' and @Id != '{1}']/Package[@Id = '{2}']", PHANTOM_SUITE_ID, currentSuiteID, packageID)) != null;
        }

        internal Version? SuiteVersionRegistered()
        {
            Trace.WriteLine("PackageTracker.SuiteVersionRegistered");

            var suite = RootNode.SelectSingleNode(String.Format("//Suite[@Id='{0}']", currentSuiteID));

            // Reads the Version attribute of the current suite's entry; null means the suite has
            // no entry. System.Version throws if the stored text is not a valid version.
            return suite == null ? null : new(suite.GetAttribute("Version", ""));
        }

        internal bool IsSuiteDowngrading()
        {
            var registeredVersion = SuiteVersionRegistered();
            // True only when an entry exists and the loaded version is lower, e.g. loaded 2.0.5
            // against registered 2.1.0.
            return registeredVersion != null && suiteVersion < registeredVersion;
        }

        internal bool IsSuiteSame()
        {
            var registeredVersion = SuiteVersionRegistered();
            // System.Version compares component by component, so 1.0 and 1.0.0 do not count as the
            // same.
            return registeredVersion != null && suiteVersion == registeredVersion;
        }

        internal void RegisterSuite()
        {
            Trace.WriteLine("In PackageTracker.RegisterSuite");

            Program.Logger.TrackingLog.Info($"Registering suite {currentSuiteID} (version {suiteVersion}).");

            // A suite that is already present is left alone, even if its stored version differs;
            // UpdateSuiteVersion changes the version.
            if (SuiteVersionRegistered() != null)
            {
                Program.Logger.TrackingLog.Info("Suite already registered.");
            }
            else
            {
                var root = RootNode.SelectSingleNode("/Tracker");

                // The new Suite is inserted as the first child of Tracker. MoveToFirstChild puts
                // the navigator on that new element, so the attributes that follow land on it.
                root!.PrependChildElement(null, "Suite", null, null);
                root.MoveToFirstChild();
                root.CreateAttribute(null, "Id", null, currentSuiteID);
                root.CreateAttribute(null, "Version", null, suiteVersion.ToString());

                Save();
            }

            Trace.WriteLine("Out PackageTracker.RegisterSuite");
        }

        internal void DeregisterSuite()
        {
            Trace.WriteLine("In PackageTracker.DeregisterSuite");

            Program.Logger.TrackingLog.Info($"Deregistering suite {currentSuiteID} (version {suiteVersion}).");

            // Matches on both Id and Version, so an entry recorded under a different version is
            // not removed.
            var suite = RootNode.SelectSingleNode(String.Format("//Suite[@Id='{0}' and @Version='{1}']", currentSuiteID, suiteVersion));

            if (suite != null)
            {
                // Removes the Suite element together with every Package recorded under it.
                suite.DeleteSelf();
                Save();
            }

            Trace.WriteLine("Out PackageTracker.DeregisterSuite");
        }

        internal void UpdateSuiteVersion()
        {
            Trace.WriteLine("In PackageTracker.UpdateSuiteVersion");

            Program.Logger.TrackingLog.Info($"Setting suite {currentSuiteID} to version {suiteVersion}.");

            var suite = RootNode.SelectSingleNode(String.Format("//Suite[@Id='{0}']", currentSuiteID));

            // The suite entry must already exist. The navigator moves onto the Version attribute,
            // and SetValue replaces that attribute's text.
            suite!.MoveToAttribute("Version", "");
            suite.SetValue(suiteVersion.ToString());
            Save();

            Trace.WriteLine("Out PackageTracker.UpdateSuiteVersion");
        }

        internal void Register(Guid packageID)
        {
            Trace.WriteLine("PackageTracker.Register");
            if (packageID == Guid.Empty)
            {
                throw new ArgumentException("Tracked packages must have an ID.");
            }

            Register(packageID, currentSuiteID);
        }

        internal void PhantomRegister(Guid packageID)
        {
            Trace.WriteLine("PackageTracker.PhantomRegister");
            if (packageID == Guid.Empty)
            {
                throw new ArgumentException("Tracked packages must have an ID.");
            }

            // Files the package under the phantom suite rather than the current one.
            Register(packageID, PHANTOM_SUITE_ID);
        }

        internal void Deregister(Guid packageID)
        {
            Trace.WriteLine("PackageTracker.Deregister");
            if (packageID == Guid.Empty)
            {
                throw new ArgumentException("Tracked packages must have an ID.");
            }

            Deregister(packageID, currentSuiteID);
        }

        internal void PhantomDeregister(Guid packageID)
        {
            Trace.WriteLine("PackageTracker.PhantomDeregister");
            if (packageID == Guid.Empty)
            {
                throw new ArgumentException("Tracked packages must have an ID.");
            }

            Deregister(packageID, PHANTOM_SUITE_ID);
        }

        /// <summary>
        /// Unlike the single-argument wrappers, this overload does not reject Guid.Empty.
        /// </summary>
        internal bool IsPackageRegisteredInSuite(Guid packageID, String suiteID)
        {
            return RootNode.SelectSingleNode(String.Format("//Suite[@Id='{0}']/Package[@Id='{1}']", suiteID, packageID)) != null;
        }

        internal void Register(Guid packageID, String suiteID)
        {
            Trace.WriteLine("In PackageTracker.Register");

            Program.Logger.TrackingLog.Info($"Registering package {packageID} in suite {suiteID}.");

            // Registering twice is a no-op, so each suite holds at most one Package per Id.
            if (IsPackageRegisteredInSuite(packageID, suiteID))
            {
                Program.Logger.TrackingLog.Info($"Package {packageID} already registered in suite {suiteID}.");
            }
            else
            {
                // The suite's entry must already exist (through RegisterSuite, or the phantom
                // entry from file creation). The Package is prepended and the navigator moved onto
                // it before the Id attribute is added.
                var suite = RootNode.SelectSingleNode(String.Format("//Suite[@Id='{0}']", suiteID));

                suite!.PrependChildElement(null, "Package", null, null);
                suite.MoveToFirstChild();
                suite.CreateAttribute(null, "Id", null, packageID.ToString());

                Save();
            }

            Trace.WriteLine("Out PackageTracker.Register");
        }

        private void Deregister(Guid packageID, String suiteID)
        {
            Trace.WriteLine("In PackageTracker.Deregister");

            Program.Logger.TrackingLog.Info($"Deregistering package {packageID} from suite {suiteID}.");

            // Removing a package that is not registered only logs a message; the file is not
            // rewritten.
            if (!IsPackageRegisteredInSuite(packageID, suiteID))
            {
                Program.Logger.TrackingLog.Info($"Package {packageID} isn't registered in suite {suiteID}.");
            }
            else
            {
                var package = RootNode.SelectSingleNode(String.Format("//Suite[@Id='{0}']/Package[@Id='{1}']", suiteID, packageID));

                package!.DeleteSelf();
                Save();
            }

            Trace.WriteLine("Out PackageTracker.Deregister");
        }

        private void Save()
        {
            Trace.WriteLine("In PackageTracker.Save");
            // Writes out the document as changed by the caller's navigator; the document was
            // loaded by the RootNode access made for that edit.
            document.Save(packageTrackingFilePath.ToString());
            Trace.WriteLine("Out PackageTracker.Save");
        }

        /// <summary>
        /// Shared by every operation and reloaded from disk on each RootNode access, so edits held
        /// only in memory are lost on the next access.
        /// </summary>
        private XmlDocument document = new XmlDocument();
        private PathString packageTrackingFilePath;
        private String currentSuiteID;
        private Version suiteVersion;
        /// <summary>
        /// The reserved Id of the phantom suite, written into a new tracking file and excluded by
        /// IsPackageRegisteredForAnyOtherSuite.
        /// </summary>
        private const String PHANTOM_SUITE_ID = "^PHANTOM^";

        private XPathNavigator RootNode
        {
            get
            {
                // Reloading on every access picks up changes made to the file by other processes,
                // at the cost of reading the file on each query.
                document.Load(packageTrackingFilePath.ToString());
                return document.CreateNavigator();
            }
        }
    }
}
