// Stand-in for the studio's file termbase: the display names of the field types.
namespace Garletor.TranslationStudio.Terminology.FileTermbase.FileTermbaseWizard.Data.Converters
{
    public static class TerminologyFieldsConverter
    {
        public static string GetDescription(FieldType fieldType)
        {
            switch (fieldType)
            {
                case FieldType.MultilineText:
                    return "Multiline text";
                case FieldType.PickList:
                    return "Picklist";
                case FieldType.Confirmation:
                    return "Yes/No";
                default:
                    return fieldType.ToString();
            }
        }
    }
}
