using Garletor.TranslationStudio.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;


namespace Garletor.TranslationStudio.TermbaseManager.Repository
{
    /// <summary>
    /// Represents a repository for managing termbases.
    /// </summary>
    internal class TermbaseRepository : ITermbaseRepository
    {
        private readonly List<string> _termbasePaths;
        private readonly string _repositoryFilePath;

        /// <summary>
        /// Gets the list of termbase file paths.
        /// </summary>
        public IReadOnlyList<string> TermbasePaths => _termbasePaths.AsReadOnly();

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TermbaseRepository"/> class.
        /// </summary>
        public TermbaseRepository()
        {
            _termbasePaths = new List<string>();
            _repositoryFilePath = CommonPaths.TermbasesRepositoryPath;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Adds a termbase path to the repository, if it does not already exist.
        /// </summary>
        /// <param name="filePath">The file path of the termbase to add.</param>
        /// <exception cref="ArgumentException">Thrown if the file path is null or empty.</exception>
        public void AddTermbase(string filePath)
        {
            if (string.IsNullOrWhiteSpace(filePath))
            {
                throw new ArgumentException("File path cannot be null or empty.", nameof(filePath));
            }
            if (!filePath.EndsWith(".ttb", StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Only .ttb files are supported.", nameof(filePath));
            }

            // Duplicate check ignores case, and the file is written only when the list really
            // changes.
            if (!_termbasePaths.Contains(filePath, StringComparer.OrdinalIgnoreCase))
            {
                _termbasePaths.Add(filePath);
                Save();
            }
        }

        /// <summary>
        /// Removes a termbase path from the repository.
        /// </summary>
        /// <param name="filePath">The file path of the termbase to remove.</param>
        public void RemoveTermbase(string filePath)
        {
            // Unlike AddTermbase, this match is case-sensitive, so a path stored in other case is
            // not removed.
            if (_termbasePaths.Remove(filePath))
            {
                Save();
            }
        }

        #endregion

        #region Load/Save

        /// <summary>
        /// Loads the list of termbases from the XML file.
        /// </summary>
        public void Load()
        {
            // Cleared first so a missing or broken file yields an empty list, never stale entries.
            _termbasePaths.Clear();
            if (!File.Exists(_repositoryFilePath))
                return;

            try
            {
                var xmlDocument = XDocument.Load(_repositoryFilePath);
                var filePaths = xmlDocument.Root?.Elements("Termbase")
                    .Select(x => x.Attribute("path")?.Value)
                    .Where(p => !string.IsNullOrEmpty(p) && File.Exists(p))
                    .ToList();
                if (filePaths != null)
                {
                    _termbasePaths.AddRange(filePaths);
                }
            }
            catch (Exception)
            {
                // Any parse failure gives an empty list rather than a partial one.
                _termbasePaths.Clear();
            }
        }

        /// <summary>
        /// Saves the current list of termbases to the XML file.
        /// </summary>
        public void Save()
        {
            try
            {
                var directory = Path.GetDirectoryName(_repositoryFilePath);
                // Creates the settings folder on first save.
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                var xdoc = new XDocument(
                    new XElement("Termbases",
                        from p in _termbasePaths
                        select new XElement("Termbase", new XAttribute("path", p))
                    )
                );
                xdoc.Save(_repositoryFilePath);
            }
            catch (Exception)
            {
            }
        }
        #endregion

    }
}
