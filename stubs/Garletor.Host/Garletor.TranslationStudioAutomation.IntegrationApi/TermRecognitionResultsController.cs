// Stand-in for the editor's term recognition results: no document is open in the stand-in editor, so it
// recognizes no terms and never raises TermRecognitionCompleted.
using System;
using System.Collections.Generic;
using Garletor.TranslationStudioAutomation.IntegrationApi.Editor.TermRecognitionResults;

namespace Garletor.TranslationStudioAutomation.IntegrationApi
{
    public class TermRecognitionResultsController
    {
#pragma warning disable CS0067
        public event EventHandler TermRecognitionCompleted;
#pragma warning restore CS0067

        public List<TermRecognitionResult> GetTermRecognitionResults() => new List<TermRecognitionResult>();
    }
}
