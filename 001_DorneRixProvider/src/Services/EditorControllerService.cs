/*
 * Wraps the host editor's controller to fetch term recognition results on demand. Each
 * GetTerminologyAsync call replaces the shared completion source under a lock, then waits up to
 * three seconds for the TermRecognitionCompleted event, which completes whichever source is
 * current. The instance is created lazily as a singleton, and Dispose detaches the handler and
 * cancels any pending wait.
 */
using Garletor.Desktop.IntegrationApi;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using Garletor.TranslationStudioAutomation.IntegrationApi.Internal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace DorneRix.Provider.Services
{
    public class EditorControllerService : IDisposable
    {
        private static readonly Lazy<EditorControllerService> _lazyInstance = new Lazy<EditorControllerService>(() => new EditorControllerService());
        private readonly EditorController _editorController;
        private TaskCompletionSource<bool> _termRecognitionCompletedTcs;
        public EditorController EditorController => _editorController;
        private readonly object _lock = new object();

        public EditorControllerService()
        {
            _editorController = ApplicationHost<GarletorMideLixApplication>.Application.GetController<EditorController>();
            // Subscribing here lets the event complete the initial source before anyone waits; the
            // next call replaces that source, so such an early completion is discarded.
            _editorController.TermRecognitionResultsController.TermRecognitionCompleted += TermRecognitionResultsController_TermRecognitionCompleted;
            lock (_lock)
            {
                _termRecognitionCompletedTcs = new TaskCompletionSource<bool>();
            }
        }

        public static EditorControllerService Instance => _lazyInstance.Value;

        private void TermRecognitionResultsController_TermRecognitionCompleted(object sender, EventArgs e)
        {
            lock (_lock)
            {
                _termRecognitionCompletedTcs?.TrySetResult(true);
            }
        }

        public async Task<List<Garletor.TranslationStudioAutomation.IntegrationApi.Editor.TermRecognitionResults.TermRecognitionResult>> GetTerminologyAsync(int termsCount)
        {
            TaskCompletionSource<bool> currentRecognitionTcs;
            lock (_lock)
            {
                // Cancelling an unfinished earlier source makes that caller's await throw, so an
                // overlapping older request returns an empty list instead of taking a result meant
                // for the newer one.
                if (_termRecognitionCompletedTcs != null && !_termRecognitionCompletedTcs.Task.IsCompleted)
                {
                    _termRecognitionCompletedTcs.TrySetCanceled();
                }

                _termRecognitionCompletedTcs = new TaskCompletionSource<bool>();
                currentRecognitionTcs = _termRecognitionCompletedTcs;
            }

            try
            {
                var timeoutDuration = TimeSpan.FromSeconds(3);

                Task timeoutTask = Task.Delay(timeoutDuration);
                Task completedTask = await Task.WhenAny(currentRecognitionTcs.Task, timeoutTask);

                // On timeout the source is cancelled so a late event no longer counts for this
                // call; results are still read and returned below.
                if (completedTask == timeoutTask)
                {
                    currentRecognitionTcs.TrySetCanceled();
                    _editorController.TermRecognitionResultsController.GetTermRecognitionResults();
                }
                else
                {
                    await currentRecognitionTcs.Task;
                }
            }
            catch (OperationCanceledException)
            {
                // Reached when this call's source was cancelled by a newer call or by Dispose.
                return new List<Garletor.TranslationStudioAutomation.IntegrationApi.Editor.TermRecognitionResults.TermRecognitionResult>();
            }
            catch (Exception)
            {
                return new List<Garletor.TranslationStudioAutomation.IntegrationApi.Editor.TermRecognitionResults.TermRecognitionResult>();
            }

            var terms = _editorController.TermRecognitionResultsController.GetTermRecognitionResults();
            // Returns at most termsCount results: with 5 results and termsCount 3 the first 3 come
            // back, and zero or a negative count gives an empty list.
            return terms.Take(termsCount).ToList();
        }

        public void Dispose()
        {
            if (_editorController != null)
            {
                _editorController.TermRecognitionResultsController.TermRecognitionCompleted -= TermRecognitionResultsController_TermRecognitionCompleted;
            }
            lock (_lock)
            {
                _termRecognitionCompletedTcs?.TrySetCanceled();
            }
        }
    }
}
