// Stand-in for the studio platform's contract of a settings page control: the control edits the settings it is given.
namespace Garletor.FileTypeSupport.Framework.Core.Settings
{
    public interface IFileTypeSettingsAware<TSettings>
    {
        TSettings Settings { get; set; }
    }
}
