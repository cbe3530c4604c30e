// Stand-in for the XLIFF 2 object model's segment states (the 2.0 state attribute values).
namespace Localization.Xliff.OM.Core
{
    public enum TranslationState
    {
        Initial,
        Translated,
        Reviewed,
        Final,
        NotApplicable
    }
}
