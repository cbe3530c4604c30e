// Stand-in for an XML file type's preview settings: the stylesheet transform, its folder and the files it needs.
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
    public class PreviewSettings : FileTypeSettingsBase
    {
        protected override string SettingIdPrefix => "Preview.";

        public DependencyFile BaseTransform { get; set; }

        public string BaseDirectory { get; set; }

        public ObservableList<DependencyFile> DependencyFiles { get; } = new ObservableList<DependencyFile>();
    }
}
