/*
 * Add and Edit modes for the JSON path attribute dialog, numbered 0 and 1.
 */
namespace Filters.UI.Json.Parser
{
    public enum JsonPathAttributeDialogMode
    {
        Add = 0,
        Edit = 1
    }
}
