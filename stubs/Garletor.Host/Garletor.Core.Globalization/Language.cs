// Stand-in for the studio platform's language type (parts hold it as a property only).
namespace Garletor.Core.Globalization
{
    public class Language
    {
    }
}
