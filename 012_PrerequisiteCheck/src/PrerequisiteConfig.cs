/*
 * Holds the shape that Program deserializes prerequisites.json into: one list of prerequisite
 * entries.
 */
using System.Collections.Generic;

namespace PrerequisiteCheck
{
    internal class PrerequisiteConfig
    {
        public List<PrerequisiteItem> Prerequisites { get; set; }
    }

    internal class PrerequisiteItem
    {
        public string Name { get; set; }
        public string DownloadUrl { get; set; }
        public string SHA512 { get; set; }
        public string InstallerArguments { get; set; }
        /// <summary>
        /// Selects the check in Program.IsPrerequisiteInstalled, and DetectionValue is passed to
        /// that check.
        /// </summary>
        public string DetectionType { get; set; }
        public string DetectionValue { get; set; }
    }
}
