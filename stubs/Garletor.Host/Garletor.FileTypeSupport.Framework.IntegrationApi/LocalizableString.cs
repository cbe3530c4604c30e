// Stand-in for the studio platform's localizable string: its text in the current language.
namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    public class LocalizableString
    {
        public LocalizableString(string content)
        {
            Content = content;
        }

        public string Content { get; }
    }
}
