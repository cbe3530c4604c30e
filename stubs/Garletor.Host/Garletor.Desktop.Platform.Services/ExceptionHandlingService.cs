// Stand-in for the studio platform's handler of unexpected exceptions: it shows them as errors.
using System;

namespace Garletor.Desktop.Platform.Services
{
    public class ExceptionHandlingService : IExceptionHandlingService
    {
        private readonly IMessageService _messageService;

        public ExceptionHandlingService(IMessageService messageService)
        {
            _messageService = messageService;
        }

        public void HandleException(Exception exception) => _messageService.ShowError(exception.ToString(), exception.GetType().Name);

        public void HandleException(Exception exception, string message) =>
            _messageService.ShowError(message + Environment.NewLine + exception, exception.GetType().Name);
    }
}
