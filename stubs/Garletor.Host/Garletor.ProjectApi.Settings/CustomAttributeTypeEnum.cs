// Stand-in for the studio platform's kinds of custom project attributes.
namespace Garletor.ProjectApi.Settings
{
    public enum CustomAttributeTypeEnum
    {
        Text,
        Html,
        File,
        Date,
        WebPage,
        PlainTextNotification,
        Hyperlink,
        HyperlinkWithAttributes,
        List,
        ListMultiple
    }
}
