// Stand-in for the studio platform's formatting item (font name, size, colour, bold, ...).
namespace Garletor.FileTypeSupport.Framework.Formatting
{
    public interface IFormattingItem
    {
        string FormattingName { get; }

        string StringValue { get; }
    }
}
