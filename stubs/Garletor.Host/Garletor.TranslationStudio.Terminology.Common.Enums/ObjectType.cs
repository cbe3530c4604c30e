// Stand-in for the studio's file termbase: the kinds of catalog object a termbase keeps (mtCatalog.ObjectType).
namespace Garletor.TranslationStudio.Terminology.Common.Enums
{
    public enum ObjectType
    {
        TermbaseDefinition = 1,
        Layout = 2,
        Filter = 3,
        InputModel = 4,
        ImportDefinition = 5,
        ExportDefinition = 6
    }
}
