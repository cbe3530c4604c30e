/*
 * Blocks the UI thread until a WebView2 control has a CoreWebView2, while pumping Windows messages
 * so the asynchronous startup can progress. A faulted task, or any other exception raised along
 * the way, is turned into a FileTypeSupportException that carries a localized message.
 */
using Garletor.FileTypeSupport.Framework;
using System;
using System.IO;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Preview.UI.Controllers.Internal
{
    internal static class WebView2Helpers
    {
        public static void WaitForInitialization(WebView2 control)
        {
            try
            {
                // Passing null as the browser folder leaves runtime discovery to WebView2; only
                // the user data folder is chosen here.
                var coreWebViewEnvironmentTask = CoreWebView2Environment.CreateAsync(null, GetUserDataFolder());
                Task ensureCoreWebView2Task = null;

                while (control.CoreWebView2 is null)
                {
                    // DoEvents lets the queued continuations of the startup tasks run on this
                    // thread. Without it, CoreWebView2 would never be set and the loop would not
                    // end.
                    Application.DoEvents();

                    if (coreWebViewEnvironmentTask.Exception != null)
                    {
                        HandleInitializationException(coreWebViewEnvironmentTask.Exception);
                    }

                    if (coreWebViewEnvironmentTask.IsCompleted)
                    {
                        // Result is read only once the task has completed. A faulted task has
                        // already been turned into an exception above, so Result does not throw
                        // here.
                        ensureCoreWebView2Task = control.EnsureCoreWebView2Async(coreWebViewEnvironmentTask.Result);
                    }

                    if (ensureCoreWebView2Task?.Exception != null)
                    {
                        HandleInitializationException(ensureCoreWebView2Task?.Exception);
                    }
                }
            }
            catch (Exception exception) when (!(exception is FileTypeSupportException))
            {
                HandleInitializationException(exception);
            }
        }

        private static void HandleInitializationException(Exception ex)
        {
            // Task faults arrive as an AggregateException. A lone WebView2RuntimeNotFoundException
            // gets the dedicated runtime-not-found message.
            if (ex is AggregateException ae &&
                ae.InnerExceptions.Count == 1 &&
                ae.InnerExceptions[0] is WebView2RuntimeNotFoundException)
            {
                throw new FileTypeSupportException(StringResources.WebView2NotFoundError, ae.InnerExceptions[0]);
            }

            // Any other failure, including an aggregate with several inner exceptions, is reported
            // with the generic message, which includes ex.Message.
            throw new FileTypeSupportException(string.Format(StringResources.WebView2UnknownError, ex.Message), ex);
        }

        private static string GetUserDataFolder()
        {
            // Use a custom folder so that preview works when Drarovex
            // is installed in an administrative (read-only) location.
            return Path.Combine(Path.GetTempPath(), "DrarovexPreview");
        }
    }
}
