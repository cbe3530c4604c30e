// Stand-in for the studio platform's confirmation statistics of a file or project read from the projects file: its translated words and the rest.
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi.Implementation
{
    public class ConfirmationStatistics : IConfirmationStatistics
    {
        private readonly int _words;
        private readonly int _translated;

        public ConfirmationStatistics(int words, int translated)
        {
            _words = words;
            _translated = translated;
        }

        public CombinedConfirmationLevel CombinedConfirmationLevel =>
            _translated == 0 ? CombinedConfirmationLevel.Unspecified : _translated >= _words ? CombinedConfirmationLevel.Translated : CombinedConfirmationLevel.Mixed;

        public ICountData this[ConfirmationLevel level] =>
            new CountData(level == ConfirmationLevel.Translated ? _translated : level == ConfirmationLevel.Unspecified ? _words - _translated : 0);
    }
}
