// Stand-in for the studio platform's exception handling service.
using System;

namespace Garletor.Desktop.Platform.Services
{
    public interface IExceptionHandlingService
    {
        void HandleException(Exception exception);

        void HandleException(Exception exception, string message);
    }
}
