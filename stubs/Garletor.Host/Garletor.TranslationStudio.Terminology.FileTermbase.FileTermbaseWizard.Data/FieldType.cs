// Stand-in for the studio's file termbase: the types of a descriptive field.
namespace Garletor.TranslationStudio.Terminology.FileTermbase.FileTermbaseWizard.Data
{
    public enum FieldType
    {
        None,
        Text,
        MultilineText,
        Integer,
        Date,
        PickList,
        Confirmation
    }
}
