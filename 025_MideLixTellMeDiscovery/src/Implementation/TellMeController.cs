/*
 * Turns discovered data into list-view images and items and writes it out through the JSON writer.
 * Each kind of data is discovered on first request and cached in a field, and later requests reuse
 * the cache until CleanUp empties it. Saving reads only those caches, so the matching Get methods
 * must run first or an empty list is written.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garletor.Platform.UI;
using MideLix.TellMeProvider;

namespace MideLix.TellMe.Discovery.Implementation
{
    internal class TellMeController : ITellMeController
    {
        private readonly IDiscoveryService _discoveryService;
        private readonly IJsonWriter<TellMeActionData> _jsonWriter;
        /// <summary>
        /// This list is readonly and filled in place by DiscoverDistinctCommands, while _options
        /// and _projectSettings are replaced by the lists the discovery service returns.
        /// </summary>
        private readonly IList<TellMeActionData> _commands;
        private IList<TellMeActionData> _options;
        private IList<TellMeActionData> _projectSettings;

        public TellMeController(IDiscoveryService discoveryService, IJsonWriter<TellMeActionData> jsonWriter)
        {
            _discoveryService = discoveryService;
            _jsonWriter = jsonWriter;
            _commands = new List<TellMeActionData>();
            _options = new List<TellMeActionData>();
            _projectSettings = new List<TellMeActionData>();
        }

        public bool IsProjectSelected() => _discoveryService.IsProjectSelected();

        public (Bitmap[] images, ListViewItem[] items) GetCommands()
        {
            if (_commands.Count == 0) { DiscoverDistinctCommands(); }
            return Convert(_commands);
        }

        public (Bitmap[] images, ListViewItem[] items) GetOptions()
        {
            // An empty cache triggers discovery, so a discovery that finds nothing is repeated on
            // every call.
            if (_options.Count == 0) { _options = _discoveryService.DiscoverOptions(); }
            return Convert(_options);
        }

        public (Bitmap[] images, ListViewItem[] items) GetProjectSettings()
        {
            if (_projectSettings.Count == 0) { _projectSettings = _discoveryService.DiscoverProjectSettings(); }
            return Convert(_projectSettings);
        }

        public bool SaveCommands(string directoryPath)
        {
            return TryToWrite(directoryPath, "Commands", _commands);
        }

        public bool SaveOptionsProjectSettings(string directoryPath)
        {
            // Options come first, then project settings, and both are written together under the
            // "OptionsSettings" prefix.
            var data = new List<TellMeActionData>(_options);
            data.AddRange(_projectSettings);

            return TryToWrite(directoryPath, "OptionsSettings", data);
        }

        public void CleanUp()
        {
            // Once the caches are empty, the next Get call discovers again.
            _commands.Clear();
            _options.Clear();
            _projectSettings.Clear();
        }

        private void DiscoverDistinctCommands()
        {
            foreach (var action in _discoveryService.DiscoverActions())
            {
                // Duplicates are matched on name, description and category only. The first
                // occurrence wins, so a later action that differs only in id or icon is dropped.
                if (_commands.Any(a => a.Name == action.Name && a.Description == action.Description && a.Category == action.Category)) { continue; }
                _commands.Add(action);
            }
        }

        private (Bitmap[] images, ListViewItem[] items) Convert(IEnumerable<TellMeActionData> data)
        {
            var images = new List<Bitmap>();
            var items = new List<ListViewItem>();
            foreach (var d in data)
            {
                var imageIndex = 0;
                if (d.Icon != null)
                {
                    // Each icon becomes a 16×16 bitmap, and its position in the images array is
                    // the item's image index; for example, the third icon seen gets index 2.
                    images.Add(IconUtil.IconToBitmap(d.Icon, 16, 16));
                    imageIndex = images.Count - 1;
                }
                // The item shows the name and uses the id as its key, the description as its
                // tooltip and the category as a second column.
                var item = new ListViewItem(d.Name, imageIndex)
                {
                    Name = d.Id,
                    ToolTipText = d.Description,
                    SubItems = { d.Category }
                };
                items.Add(item);
            }

            return (images.ToArray(), items.ToArray());
        }

        private bool TryToWrite(string directoryPath, string filePrefix, IEnumerable<TellMeActionData> data)
        {
            try
            {
                _jsonWriter.Write(directoryPath, filePrefix, data);
            }
            catch (Exception)
            {
                // Any exception from the writer is reported only as false, and no detail is kept.
                return false;
            }
            return true;
        }
    }
}
