// Stand-in for the studio's command that changes the usage of the selected files.
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Common.AddFilesControl.Events;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;

namespace Garletor.TranslationStudio.Common.AddFilesControl.Commands
{
    public class ChangeFileUsageCommand : FileDataControllerCommand
    {
        private readonly IEventAggregator _eventAggregator;

        public ChangeFileUsageCommand(IEventAggregator eventAggregator, IFileDataController controller, bool isMergeAvailable)
        {
            _eventAggregator = eventAggregator;
        }

        public override void Execute(object parameter) => _eventAggregator.Publish(new FileUsageChangedEvent());
    }
}
