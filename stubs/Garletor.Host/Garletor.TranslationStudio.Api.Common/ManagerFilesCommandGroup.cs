// Stand-in for the studio platform's group of file commands, placed between its neighbour groups.
using System.Windows.Media;
using Garletor.Core.PluginFramework.Util;

namespace Garletor.TranslationStudio.Api.Common
{
    public class ManagerFilesCommandGroup : ITopologicalSortable
    {
        // Kept untyped so that the class loads where WPF does not exist.
        private object _icon;

        public ManagerFilesCommandGroup(string id, string insertAfter, string insertBefore, string title)
        {
            Id = id;
            InsertAfter = insertAfter;
            InsertBefore = insertBefore;
            Title = title;
        }

        public string Id { get; }

        public string InsertAfter { get; }

        public string InsertBefore { get; }

        public string Title { get; set; }

        public bool HasGroupHeader => Title != null;

        public DrawingImage Icon
        {
            get => (DrawingImage)_icon;
            set => _icon = value;
        }
    }
}
