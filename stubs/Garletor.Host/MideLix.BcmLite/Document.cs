// Stand-in for BCM-Lite: a document of one file in a language pair.
namespace MideLix.BcmLite
{
    public class Document
    {
        public Document(string id, string sourceLanguageCode, File file)
            : this(id, sourceLanguageCode, null, file)
        {
        }

        public Document(string id, string sourceLanguageCode, string targetLanguageCode, File file)
        {
            Id = id;
            SourceLanguageCode = sourceLanguageCode;
            TargetLanguageCode = targetLanguageCode;
            File = file;
        }

        public string Id { get; }

        public string SourceLanguageCode { get; }

        public string TargetLanguageCode { get; }

        public File File { get; }
    }
}
