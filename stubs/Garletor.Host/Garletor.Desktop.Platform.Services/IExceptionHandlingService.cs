// Stand-in for the studio platform's handler of unexpected exceptions.
using System;

namespace Garletor.Desktop.Platform.Services
{
    public interface IExceptionHandlingService
    {
        void HandleException(Exception exception);

        void HandleException(Exception exception, string message);
    }
}
