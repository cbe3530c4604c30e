// Stand-in for the studio platform's exception handling service: with no error dialog here, it writes the error to the console.
using System;

namespace Garletor.Desktop.Platform.Services
{
    public class ExceptionHandlingService : IExceptionHandlingService
    {
        public void HandleException(Exception exception) => HandleException(exception, null);

        public void HandleException(Exception exception, string message) =>
            Console.Error.WriteLine((message == null ? "" : message + ": ") + exception);
    }
}
