// Stand-in for the language platform's tag kinds.
namespace Garletor.LanguagePlatform.Core
{
    public enum TagType
    {
        Undefined,
        Start,
        End,
        Standalone,
        LockedContent
    }
}
