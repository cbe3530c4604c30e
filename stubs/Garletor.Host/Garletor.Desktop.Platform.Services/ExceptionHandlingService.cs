// Stand-in for the studio platform's handler of unexpected exceptions: with no studio window here, it writes them to the
// error output.
using System;

namespace Garletor.Desktop.Platform.Services
{
    public class ExceptionHandlingService : IExceptionHandlingService
    {
        public void HandleException(Exception exception) => Console.Error.WriteLine(exception);
    }
}
