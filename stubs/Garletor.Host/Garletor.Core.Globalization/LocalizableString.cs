// Stand-in for the studio platform's localizable string: its text in the current language.
namespace Garletor.Core.Globalization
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
